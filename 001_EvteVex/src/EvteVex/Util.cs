/*
 * Static helpers for a Unity client: attaching and parenting GameObjects, name searches through
 * transform hierarchies (breadth- or depth-first), downward ray and capsule casts that find ground
 * height, per-platform asset-bundle and Lua path formatting, and position or radius lookups for
 * actors by ID through the game's managers. The layer masks declared first feed the ground casts,
 * which write their cast origins into shared static scratch vectors on every call. The
 * breadth-first search and the full-path formatter each reuse one static container and empty it
 * before returning or appending. Most path getters only forward to AppConfig.path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;

using System.Security.Cryptography;

using GNET;


namespace EvteVex
{
	public class Util
	{
		/// <summary>
		/// Mask with 11 bits set (layers 5, 9–13, 15, 16, 22, 27, 28); the ground casts clear these
		/// bits so those layers are never hit.
		/// </summary>
		public static int IgnoreLayer = (int)((0x1 << 28)
											| (0x1 << 27)
											| (0x1 << 22)
											| (0x1 << 16)
											| (0x1 << 15)
											| (0x1 << 13)
											| (0x1 << 12)
											| (0x1 << 11)
											| (0x1 << 10)
											| (0x1 << 9)
											| (0x1 << 5));
		/// <summary>
		/// Complement of 13 layer bits, so a cast with this mask hits every layer except 5, 9–18
		/// and 21, and 27.
		/// </summary>
		public static int CameraCastLayer = ~((int)((0x1 << 27)
												| (0x1 << 21)
												| (0x1 << 18)
												| (0x1 << 17)
												| (0x1 << 16)
												| (0x1 << 15)
												| (0x1 << 14)
												| (0x1 << 13)
												| (0x1 << 12)
												| (0x1 << 11)
												| (0x1 << 10)
												| (0x1 << 9)
												| (0x1 << 5)));
		/// <summary>
		/// Complement of 8 layer bits: every layer except 5, 9, 10, 17, 18, 21, 22 and 27 is hit.
		/// </summary>
		public static int ClickCastLayer = ~((int)((0x1 << 27)
													| (0x1 << 22)
													| (0x1 << 21)
													| (0x1 << 18)
													| (0x1 << 17)
													| (0x1 << 10)
													| (0x1 << 9)
													| (0x1 << 5)));
		/// <summary>
		/// Shared work queue for FindChildBreadthTransform; the search needs it empty on entry and
		/// clears it on both exits.
		/// </summary>
		private static BetterQueue<Transform> mFindAssistQueue = new BetterQueue<Transform>(64);
		/// <summary>
		/// Scratch vectors for cast origins; each ground query overwrites them before use, so they
		/// carry no state between calls.
		/// </summary>
		private static Vector3 tempPos = Vector3.zero;
		private static Vector3 tempPos2 = Vector3.zero;
		/// <summary>
		/// Reused by FormatAssetbundleFullPath, which empties it at the start of each call.
		/// </summary>
		private static StringBuilder assetBundlePath = new StringBuilder();
		/// <summary>
		/// 连接物件
		/// </summary>
		/// <param name="majorObject">附着节点物件</param>
		/// <param name="minorObject">被附着物件</param>
		/// <param name="majorName">附着节点骨骼</param>
		/// <param name="minorName">被附着点骨骼</param>
		public static void Attatch(GameObject majorObject, GameObject minorObject, string majorName, string minorName)
		{
			// Both bones are found depth-first by name under their own objects; if either is
			// missing the attach silently does nothing.
			GameObject minorBone = Util.FindChild(minorObject, minorName);
			if (null == minorBone)
				return;
			GameObject majorBone = Util.FindChild(majorObject, majorName);
			if (null == majorBone)
				return;

			// Since minorBone was found under minorObject, the overload below ends with minorBone
			// placed on majorBone.
			Attatch(majorBone, minorObject, minorBone);
		}

		/// <summary>
		/// 连接物件
		/// </summary>
		/// <param name="majorBone">附着节点骨骼</param>
		/// <param name="minorObject">被附着物件</param>
		/// <param name="minorBone">被附着点骨骼</param>
		public static void Attatch(GameObject majorBone, GameObject minorObject, GameObject minorBone)
		{
			if (majorBone == null || minorObject == null || minorBone == null)
				return;
			Transform iPart = minorObject.transform;
			// The pose of minorObject expressed in minorBone's space; when minorBone is a
			// descendant, this is the inverse of the bone's offset inside the object.
			Matrix4x4 directTran = minorBone.transform.worldToLocalMatrix * iPart.localToWorldMatrix;
			Vector4 column1 = directTran.GetColumn(1);
			Vector4 column2 = directTran.GetColumn(2);
			// Rebuilds the rotation from the matrix's Z (forward) and Y (up) columns, which leaves
			// scale out of the rotation.
			Quaternion rotationNew = Quaternion.LookRotation(new Vector3(column2.x,column2.y,column2.z),new Vector3(column1.x,column1.y,column1.z));
			iPart.parent = null;
			iPart.parent = majorBone.transform;			
			// Column 3 is the translation; giving minorObject this local pose under majorBone puts
			// minorBone exactly at majorBone (scale aside).
			iPart.localPosition = directTran.GetColumn(3);
			iPart.localRotation = rotationNew;
			// Scale is forced to one rather than derived from the matrix.
			iPart.localScale = Vector3.one;
		}

        /// <summary>
        /// 实例化资源
        /// </summary>
        /// <param name="target">被实例化的原物体</param>
        /// <returns></returns>
        public static GameObject GameObjectInstantiate(GameObject target)
        {
            // When the ResourceMan bean exists, creation goes through it; otherwise a plain Unity
            // clone of target is made.
            if (Bean<ResourceMan>.Instance != null)
            {
				// 运行态下, 由ResourceMan实例化
				return Bean<ResourceMan>.Instance.GameObjectInstantiate(target);
            }

			// 编辑态下，根据target gameobject来创建新的
			return UnityEngine.Object.Instantiate(target)  as GameObject; 
        }

        /// <summary>
        /// parentObj为空时，返回空
		/// childObj为空时，返回空
        /// </summary>
		/// <param name="parentObj"> 父节点
		/// <param name ="childObj"> 节点
		/// <param name ="isPrefab"> True
		/// <param name ="isFollowParentActive"> True
		/// <returns></returns>
        public static GameObject AddChild(GameObject parentObj, GameObject childObj, bool isPrefab = true, bool isFollowParentActive = true)
        {
            // Null parent or child yields null before anything is instantiated.
            if (parentObj == null || childObj == null)
                return null;

			GameObject obj = null;


			// Instantiated from Prefab
			if (isPrefab){
				// With isPrefab a new instance is created and parented; without it, childObj
				// itself is moved under parentObj.
				obj = GameObjectInstantiate(childObj);}
			else
				obj = childObj;

            if (parentObj == null)
                return null;
            if (obj == null)
                return null;
            Transform t = obj.transform;
            // 对Transform进行设置
            t.parent = parentObj.transform;
            // Local position, rotation and scale are reset so the child sits exactly on the
            // parent's origin.
            t.localPosition = Vector3.zero;   
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            // The parent's layer is copied onto the child and all of its descendants.
            TraverseSetGameObjectLayer(obj, parentObj.layer);


			// Only activeSelf is matched, so an active parent makes the child active and an
			// inactive parent deactivates it.
			if (isFollowParentActive)
            {
                if (obj.activeSelf != parentObj.activeSelf)
                    obj.SetActive(parentObj.activeSelf);
            }
            return obj;
        }

        /// <summary>
        /// childObj为空时，返回空，
        /// </summary>
        public static GameObject AddChildWithSelfParent(GameObject childObj, bool isPrefab = true, bool isFollowParentActive = true)
        {

            if (childObj == null)
                return null;
            // The child's current local position, scale and rotation are captured so the copy
            // placed under the same parent gets the same local transform; childObj must have a
            // parent.
            float posX = childObj.transform.localPosition.x;
            float posY = childObj.transform.localPosition.y;
            float posZ = childObj.transform.localPosition.z;

            float scalX = childObj.transform.localScale.x;
            float scalY = childObj.transform.localScale.y;
            float scalZ = childObj.transform.localScale.z;

            float roationX = childObj.transform.localRotation.x;
            float roationY = childObj.transform.localRotation.y;
            float roationZ = childObj.transform.localRotation.z;
            float roationW = childObj.transform.localRotation.w;
            // Forwards the captured values; with isPrefab false the object is re-parented to its
            // own parent and its local transform restored.
            return Util.AddChildWithSelfParentPosAndScale(childObj, isPrefab, isFollowParentActive,
                      posX, posY, posZ, scalX, scalY, scalZ, roationX, roationY, roationZ, roationW);
        }

        public static GameObject AddChildWithPosAndScale(GameObject parentObj, GameObject childObj, bool isPrefab = true, bool isFollowParentActive = true,
                                                                                        float posX = 0f, float posY = 0f, float posZ = 0f, float scalX = 1f, float scalY = 1f, float scalZ = 1f,
                                                                                        float roationX = 0f, float roationY = 0f, float roationZ = 0f, float roationW = 0f)
        {

            // AddChild resets the transform first; the values below then overwrite it.
            GameObject obj = Util.AddChild(parentObj, childObj, isPrefab, isFollowParentActive);
            if (obj != null)
            {
                obj.transform.localPosition = new Vector3(posX, posY, posZ);
                obj.transform.localScale = new Vector3(scalX, scalY, scalZ);
                // An all-zero quaternion (the default for the four rotation arguments) is not a
                // valid rotation, so it is read as identity; e.g. (0,0,0,0) gives identity,
                // (0,0,0,1) is used as given.
                obj.transform.localRotation = (roationX == 0f && roationY == 0f && roationZ == 0f && roationW == 0f)
                    ? Quaternion.identity : new Quaternion(roationX, roationY, roationZ, roationW);

                return obj;
            }

            return null;
        }

        public static GameObject AddChildWithSelfParentPosAndScale(GameObject childObj, bool isPrefab = true, bool isFollowParentActive = true,
                                         float posX = 0f, float posY = 0f, float posZ = 0f, float scalX = 1f, float scalY = 1f, float scalZ = 1f,
                                         float roationX = 0f, float roationY = 0f, float roationZ = 0f, float roationW = 0f)
        {
            if (childObj == null)
                return null;
            // Uses childObj's current parent as the new parent, so the result becomes a sibling of
            // childObj.
            GameObject outputObj = AddChildWithPosAndScale(childObj.transform.parent.gameObject
                                        , childObj
                                        , isPrefab
                                        , isFollowParentActive
                                        , posX, posY, posZ, scalX, scalY, scalZ
                                        , roationX, roationY, roationZ, roationW
                                        );

            return outputObj;
        }

        public static void CreateScrollViewItems(UIGrid grid, List<GameObject> lst, GameObject prefab, int count, bool bDrag = false)
        {
            // The list is a pool: it grows to count but never shrinks, and surplus items are only
            // deactivated.
            if (lst == null)
                return;
            int i = 0;

            // Missing items are created from index lst.Count up to count-1; e.g. 3 pooled and
            // count 5 creates two items named prefab name plus _3 and _4.
            if (lst.Count < count)
            {
                GameObject obj = null;
                for (i = lst.Count; i < count; ++i)
                {
                    obj = GameObjectInstantiate(prefab);
                    Transform t = obj.transform;
                    // 对Transform进行设置
                    t.parent = grid.transform;
                    t.localPosition = Vector3.zero;
                    t.localRotation = Quaternion.identity;
                    t.localScale = Vector3.one;
                    // Names carry the pool index, so item names stay stable across calls.
                    obj.name = string.Format("{0}_{1}", prefab.name, i);

                    if (bDrag)
                    {
                        if (null == obj.GetComponent<UIDragScrollView>())
                        {
                            obj.AddComponent<UIDragScrollView>();
                        }
                    }
                    lst.Add(obj);
                }
            }

            // The first count entries are shown; Unity's bool conversion skips destroyed or null
            // entries.
            for (i = 0; i < count; ++i)
            {
                if (lst[i])
                    if (!lst[i].activeSelf)
                        lst[i].SetActive(true);
            }
            // i continues from count, so every pooled item past count is hidden; e.g. 5 pooled and
            // count 2 hides indices 2, 3 and 4.
            for (; i < lst.Count; ++i)
            {
                if (lst[i])
                    if (lst[i].activeSelf)
                        lst[i].SetActive(false);
            }
            // Called after visibility changes so the grid lays out only the items now active.
            grid.Reposition();
        }

        public static bool CompareArray(byte[] arr1, byte[] arr2)
        {
            // Any null argument returns false, even when both are null.
            if (arr1 == null || arr2 == null)
                return false;

            // 如果是同一个对象
            if (arr1.Equals(arr2))
                return true;

            // Different lengths fail fast; otherwise bytes are compared in order and the first
            // mismatch returns false.
            if (arr1.Length != arr2.Length)
                return false;

            for (int i = 0; i < arr1.Length; i++)
            {
                if (arr1[i] != arr2[i])
                    return false;
            }
            return true;
        }

        // 对话界面点选类型 
        public static int InputInterfaceClickType()
        {
            // Casts the current action's eType to int for callers outside the enum's scope.
            return (int)Bean<ProcessingInputInterface>.Instance.CurrentAction.eType;
        }


        /// <summary>
        /// 查找父对像的父对像
        /// <param name="name">父对像的名字</param>
        /// </summary>
        public static GameObject FindParentDepth(GameObject root, string name)
        {
            GameObject obj = null;
            if (root == null)
                return obj;
            // Starts from the parent, so root itself is never matched; recursion climbs one level
            // per call and returns the nearest ancestor with that exact name, or null at the top.
            Transform parent = root.transform.parent;
            if (parent != null)
            {
                if (parent.name.Equals(name))
                {
                    obj = parent.gameObject;
                    return obj;
                }
                else
                {
                    return FindParentDepth(parent.gameObject, name);
                }
            }
            return obj;
        }

        /// <summary>
        /// 广度优先查找子对像
        /// <param name="name">子对像的名字</param>
        /// </summary>
        public static GameObject FindChildBreadth(GameObject root, string name)
        {
            if (root == null)
                return null;
            // Returns the matching GameObject, or null when no descendant has that name.
            Transform f = FindChildBreadthTransform(root.transform, name);
            if (f != null)
                return f.gameObject;
            return null;
        }

        static private Transform FindChildBreadthTransform(Transform root, string name)
        {
            // Breadth-first walk: each dequeued node checks only its direct children by name, so a
            // shallower match wins over a deeper one and root itself is never matched.
            mFindAssistQueue.Enqueue(root);

            int cnt = 0;
            while (mFindAssistQueue.Count > 0)
            {
                Transform qt = mFindAssistQueue.Dequeue();

                // Transform.FindChild looks up a direct child; a name containing '/' is read as a
                // path below qt.
                Transform ret = qt.FindChild(name);
                if (ret != null)
                {
                    // Cleared before returning so the shared queue is empty for the next search.
                    mFindAssistQueue.Clear();
                    return ret;
                }

                // Children are queued in index order, which fixes the tie-break between matches at
                // the same depth.
                cnt = qt.childCount;
                for (int i = 0; i < cnt; ++i)
                {
                    Transform child = qt.GetChild(i);
                    mFindAssistQueue.Enqueue(child);
                }
            }
            mFindAssistQueue.Clear();
            return null;
        }

        /// <summary>
        /// 深度优先查找子对像
        /// <param name="name">子对像的名字</param>
        /// </summary>
        public static GameObject FindChild(GameObject root, string name)
        {
            if (root == null)
                return null;
            // Returns the matching GameObject, or null when no descendant has that name.
            Transform f = FindChildTransform(root.transform, name);
            if (f != null)
                return f.gameObject;
            return null;
        }

        static private Transform FindChildTransform(Transform root, string name)
        {
            if (root == null)
                return null;
            // Direct children of the current node are checked before descending, so a match one
            // level down beats one deeper in an earlier branch.
            Transform child = root.FindChild(name);
            if (child != null)
                return child;
            // Otherwise recurses into each child in index order and returns the first hit found in
            // that subtree.
            int cnt = root.childCount;
            for (int i = 0; i < cnt; ++i)
            {
                child = root.GetChild(i);
                Transform ret = FindChildTransform(child, name);
                if (ret != null)
                    return ret;
            }

            return null;
        }

        /// <summary>
        /// 设置物体layer
        /// </summary>
        /// <param name="layer">如果为-1，则无变化</param>
        public static void TraverseSetGameObjectLayer(GameObject obj, int layer)
        {
			if(!obj)
                return;
            // Assigns layer to obj, then recurses through every descendant; a null or destroyed
            // obj stops that branch.
            obj.layer = layer;
            Transform t = obj.transform;
            int cnt = t.childCount;
            for (int i = 0; i < cnt; ++i)
            {
                Transform child = t.GetChild(i);
                TraverseSetGameObjectLayer(child.gameObject, layer);
            }
        }

        /// <summary>
        /// 查找子对像组件
        /// </summary>
        public static T FindChildComponent<T>(GameObject root, string childName) where T : Behaviour
        {
            if (null == root)
            {
                // A null root is logged as an error with the requested child name and yields null.
                LogMan.Logout(LogMan.Tag.Error, "root is null childName({0})", childName);
                return null;
            }

            // The child is found breadth-first and only that object is checked for T, not its
            // descendants.
            GameObject c = FindChildBreadth(root, childName);
            if (c == null)
                return null;
            return c.GetComponent<T>();
        }

        /// <summary>
        /// 查找子对像组件
        /// </summary>
        public static Component FindChildComponent(GameObject root, string childName, string componentName)
        {
            if (null == root)
            {
                LogMan.Logout(LogMan.Tag.Error, "root is null childName({0}),componentName({1})", childName, componentName);
                return null;
            }

            GameObject c = FindChildBreadth(root, childName);
            if (c == null)
                return null;
            return c.GetComponent(componentName);
        }

		public static T GetComponentInChildren<T>(GameObject root) where T : Component{

			// Pre-order depth-first search: root first, then each child's whole subtree in index
			// order.
			Component find = root.GetComponent<T>();

			if(find != null)
				return find as T;
			else{

				Transform ival = root.transform;
				int cnt = ival.childCount;
				// Active state is never checked, so inactive children are searched too.
				for (int i = 0; i < cnt; ++i){
					find = GetComponentInChildren<T>(ival.GetChild(i).gameObject);
					if(find != null) return find as T;
				}

				return null;
			}
		}  

   public static float GetGroundHeight(Vector3 pos, bool onlyTerrian = false, int ignoreLayer = 0)
        {
            // Ray starts at y = 1000 straight above pos, so surfaces above that height are ignored
            // and the highest surface below it is hit.
            tempPos = pos;
            tempPos.y = 1000.0f;
            RaycastHit hitInfo;
            // onlyTerrian limits the cast to layer 23; otherwise all layers except layer 2
            // (Unity's Ignore Raycast) and the IgnoreLayer set are hit.
            int ignore = onlyTerrian ? 0x1 << 23 : ~(0x1 << 2) & ~(IgnoreLayer);
            // ignoreLayer is a bit mask removed in both modes; passing a mask with bit 23 while
            // onlyTerrian is set leaves nothing to hit.
            ignore = ignore & ~(ignoreLayer);
            if (Physics.Raycast(tempPos, Vector3.down, out hitInfo, Mathf.Infinity, ignore))
            {
                // Lifted by 0.002 above the hit; e.g. a hit at y = 5 returns 5.002.
                return hitInfo.point.y + 0.002f;
            }
            else
            {
                // On a miss the caller's own height is returned unchanged.
                return pos.y;
            }
        }

        public static Vector3 GetGroundPos(Vector3 pos, bool onlyTerrian = false, int ignoreLayer = 0)
        {
            // Only y changes; x and z are kept from the input.
            pos.y = GetGroundHeight(pos, onlyTerrian, ignoreLayer);
            return pos;
        }

        public static bool GetGroundPosNormal(Vector3 pos, out Vector3 groundPos, out Vector3 groundNormal, bool onlyTerrian = false)
        {
            tempPos = pos;
            tempPos.y = 1000.0f;
            RaycastHit hitInfo;
			int ignore = onlyTerrian ? 0x1 << 23 : ~(0x1 << 2) & ~(IgnoreLayer);
            // Same cast and mask as GetGroundHeight, but without an extra ignore mask.
            if (!Physics.Raycast(tempPos, Vector3.down, out hitInfo, Mathf.Infinity, ignore))
            {
                // A miss reports an upward normal and the input position, with false so callers
                // can tell it apart from a real hit.
                groundNormal = Vector3.up;
                groundPos = pos;
                return false;
            }

            groundPos = hitInfo.point;
            groundPos.y += 0.002f;
            groundNormal = hitInfo.normal;
            return true;
        }

        public static Vector3 GetActorGroundPos(Vector3 pos, float radius, bool onlyTerrian = false, int additionLayer = 0)
        {
            // A capsule from y = 200 to 300 is swept down, which finds ground that a thin ray
            // through the centre might miss; its radius is 0.1 smaller than the given one.
            tempPos = tempPos2 = pos;
            tempPos.y = 200.0f;
            tempPos2.y = 300.0f;
            RaycastHit hitInfo;
            int ignore = onlyTerrian ? 0x1 << 23 : ~(0x1 << 2) & ~(IgnoreLayer);
            // Unlike GetGroundHeight, the extra mask here is ORed in, adding layers to the cast
            // instead of removing them.
            ignore = ignore | additionLayer;
            // On a miss pos is returned unchanged; on a hit only y moves, to the contact height
            // plus 0.002.
            if (Physics.CapsuleCast(tempPos, tempPos2, radius - 0.1f, Vector3.down, out hitInfo, Mathf.Infinity, ignore))
            {
                pos.y = hitInfo.point.y;
                pos.y += 0.002f;
            }
            return pos;
        }

        public static GameObject CreateGameObject(string name = null, ulong id = 0, int layer = 0, bool noDestoryOnload = false)
        {
            // A new object at the world origin with unit scale and no rotation.
            GameObject obj = new GameObject();
            Transform tran = obj.transform;
            tran.position = Vector3.zero;
            tran.localScale = Vector3.one;
            tran.rotation = Quaternion.identity;
            if (!string.IsNullOrEmpty(name))
            {
                obj.name = name;
            }
            // Zero means no change; a new GameObject's layer is already 0.
            if (layer != 0)
            {
                obj.layer = layer;
            }
            if (id != 0)
            {
                // A non-zero id is stored on an attached ObjectIdentifier; id 0 attaches none.
                ObjectIdentifier oId = obj.AddComponent<ObjectIdentifier>();
                oId.m_iID = id;
            }
            if (noDestoryOnload)
            {
                // Keeps the object alive across scene loads.
                GameObject.DontDestroyOnLoad(obj);
            }
            return obj;
        }

        public static GameObject CreateGameObject(string name, BackgroundType background, RenderLayer layer)
        {
            // The background argument is not used; only name and layer are passed on.
            return CreateGameObject(name, 0, (int)layer);
        }


        /// <summary>
        /// 功能描述:标准化资源路径，标准化处理，assetbundle格式
        /// 入参说明:bundle为Assetbundle路径
        /// </summary>
		/// <param name="bundle">原路径</param>
		/// <returns>返回标准化后路径</returns>
		public static string FormatAssetBundleFilePath(string bundle)
        {
            // In the editor the path is always made absolute, whatever the platform setting.
            if (Application.isEditor)
            {
                return Path.GetFullPath(bundle);
            }
            // Windows and Mac get an absolute path, Android keeps the path as given, and any other
            // platform returns null.
            switch (PlatformInfo.Platform)
            {
                case Platform.Windows:
                case Platform.Mac:
                    return Path.GetFullPath(bundle);
                case Platform.Android:
                    return bundle;
            }
            return null;
        }
        /// <summary>
        /// 功能描述:标准化资源全路径，标准化处理，包括URL格式
        /// 入参说明:bundle为AssetbundleFullPath路径
        /// </summary>
		/// <param name="bundle">原路径</param>
		/// <returns>返回标准化后路径</returns>
		public static string FormatAssetbundleFullPath(string bundle)
        {
            // Empties the shared builder so earlier results do not leak into this one.
            assetBundlePath.Remove(0, assetBundlePath.Length);
            if (Application.isEditor)
            {
                assetBundlePath.Append("file://");
                return assetBundlePath.Append(Path.GetFullPath(bundle)).ToString();
            }
            switch (PlatformInfo.Platform)
            {
                case Platform.Windows:
                case Platform.Mac:
                    assetBundlePath.Append("file://"); 
                    return assetBundlePath.Append(Path.GetFullPath(bundle)).ToString();
                case Platform.Android:
                    if (!bundle.StartsWith("jar:file://"))
                    {
                        assetBundlePath.Append("file://");
                        return assetBundlePath.Append(Path.GetFullPath(bundle)).ToString();
                    }
                    else
                    {
                        return bundle;
                    }  
            }
            // Platforms other than Windows, Mac and Android return null.
            return null;
        }

        public static void setToggleTab(List<UIToggle> roleToggles, int idx = 0)
        {
            // Exactly one toggle is set true; an idx outside the list sets them all false.
            for (int i = 0; i < roleToggles.Count; i++)
            {
                if (i == idx)
                {
                    roleToggles[i].value = true;
                }
                else
                {
                    roleToggles[i].value = false;
                }
            }
        }

        public static string getPlayerIcon(int occupation)
        {
            // e.g. occupation 3 gives Head_Party90_3.
            return string.Format("Head_Party90_{0}", occupation);
        }

        public static int GetIdxByBattleCamp(BATTLE_CAMP campType)
        {
            // Camp values start at 1 and indices at 0, so camp 1 maps to index 0;
            // GetBattleCampByIdx is the inverse.
            return (int)campType - 1;
        }

        public static BATTLE_CAMP GetBattleCampByIdx(int idx)
        {
            // Inverse of GetIdxByBattleCamp: index 0 gives camp value 1.
            return (BATTLE_CAMP)(idx + 1);
        }

        public static string LuaPath(string name)
        {
            if (name != null)
            {
                // A .lua suffix is stripped case-insensitively, then the remaining dots become
                // slashes; e.g. ui.main.lua becomes ui/main.
                if (name.ToLower().EndsWith(".lua"))
                {
                    int index = name.LastIndexOf(".");
                    name = name.Substring(0, index);
                }
                name = name.Replace(".", "/");
            }

            // Editor
            if (Application.isEditor)
            {
                // With a null name the Lua root folder is returned; otherwise the module file path
                // with .lua appended.
                if (name == null)
                    return Application.dataPath + "/Code/ClientScript/ulua/lua/";
                else
                    return Application.dataPath + "/Code/ClientScript/ulua/lua/" + name + ".lua";
            }
            else
            {
                // Outside the editor the folder and file paths come from AppConfig.path instead of
                // the project's data folder.
                if( name == null )
                    return AppConfig.path.ExternalLuaFolders;
                else
                    return AppConfig.path.GetLuaFile(name);
            }
        }

        /// <summary>
        /// Resolution of name is left entirely to AppConfig.path.
        /// </summary>
        public static string GetExternalDataPath(string name)
        {
            return AppConfig.path.GetDataFile(name);
        }

        // 获取外部资源路径
        public static string GetExternalDataFolder()
        {
            string path = AppConfig.path.ExternalDataFolders;
            return path;
        }

        // 获取Res/config的目录
        public static string GetLocalFilePath(string name)
        {
            return AppConfig.path.GetLocaleFile(name);
        }

        public static string GetClientConfFile(string name)
        {
            return AppConfig.path.GetClientConfFile(name);
        }

		// 不由客户端和DependMerge共用，但为了方便和整合，增加此文件夹
		public static string GetDependMergePath(string name){
		
			return AppConfig.path.GetDependMergeFile(name);
		}

		public static string GetExternalGvoiceFolder()
		{
			return AppConfig.path.ExternalGvoiceFolder;
		}

        public static string ExternalUILocaleFolders(string name)
        {
            return AppConfig.path.GetUILocaleFile(name);
        }

        public static string GetExternalMP4Folder()
        {
            return AppConfig.path.ExternalMP4Folder;
        }

        public static string GetExternalLogFolder()
        {
            return AppConfig.path.ExternalLogFolder;
        }

        public static bool CheckObjIsNull(object obj)
        {
            // Compares as plain object, so Unity's overloaded == does not apply; a destroyed Unity
            // object passed here still counts as non-null.
            return obj == null;
        }

        static int CheckRuntimeFile()
        {
            // Outside the editor the check always reports 0.
            if (!Application.isEditor)
                return 0;
            // In the editor, -2 is returned when the LuaWrap folder is missing or has no files,
            // and 0 otherwise.
            string streamDir = AppConst.uLuaPath + "/Source/LuaWrap/";
            if (!Directory.Exists(streamDir))
            {
                return -2;
            }
            if (Directory.GetFiles(streamDir).Length == 0)
            {
                return -2;
            }
            return 0;
        }

        public static bool CheckEnvironment()
        {
            // Always returns true.
            return true;
        }
        public static bool isApplePlatform
        {
            get
            {
                // True for iOS players and for the macOS editor and player; false on every other
                // platform.
                return (
                        Application.platform == RuntimePlatform.IPhonePlayer ||
                        Application.platform == RuntimePlatform.OSXEditor ||
                        Application.platform == RuntimePlatform.OSXPlayer);
            }
        }

        public static string md5file(string file)
        {
            try
            {
                // The whole file is hashed; the result is 32 lowercase hex characters, two per
                // hash byte.
                FileStream fs = new FileStream(file, FileMode.Open);

                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(fs);
                fs.Close();

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    sb.Append(retVal[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file, is rethrown as a plain Exception carrying
                // the original message.
                throw new Exception("md5file() fail, error:" + ex.Message);
            }
        }

        public static object[] CallMethod(string module, string func, params object[] args)
        {
            string funcName = module + "." + func;
            // Every (Clone) in the combined name is removed, so module Panel(Clone) with func Show
            // calls Panel.Show.
            funcName = funcName.Replace("(Clone)", "");
            return Bean<LuaScriptMgr>.Instance.CallLuaFunction(funcName, args);
        }

        public static bool GetTargetPos(ulong idTarget, out Vector3 targetPos)
        {
            targetPos = Vector3.zero;
            // The ID kind is tested in the order NPC, player, matter, sub-object; an ID matching
            // none returns false with targetPos zero.
            if (Global.ISNPCID(idTarget))
            {
                NPC tNPC = Singleton<Game>.Instance.NPCMan.GetNPC(idTarget);
                if (tNPC == null)
                    return false;
                targetPos = tNPC.ServerPos;
            }
            else if (Global.ISPLAYERID(idTarget))
            {
                Player tPlayer = Singleton<Game>.Instance.PlayerMan.GetPlayer(idTarget);
                if (tPlayer == null)
                    return false;
                // The host player's position comes from GetPos, while other players use the
                // server-reported position.
                if (tPlayer.IsHostPlayer())
                {
                    targetPos = tPlayer.GetPos();
                }
                else
                {
                    targetPos = (tPlayer as ElsePlayer).ServerPos;
                }
            }
            else if (Global.ISMATTERID(idTarget))
            {
                DynamicObject tDynamicObject = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(idTarget);
                if (tDynamicObject == null)
                    return false;
                targetPos = tDynamicObject.ServerPos;
            }
            else if (Global.ISSUBOBJID(idTarget))
            {
                SubObj tSubObj = Singleton<Game>.Instance.SubObjMan.GetSubObj(idTarget);
                if (tSubObj == null)
                    return false;
                targetPos = tSubObj.ServerPos;
            }
            else
            {
                return false;
            }
            return true;
        }

        public static bool GetTargetPosAndRad(ulong idTarget, out Vector3 targetPos, out float radius)
        {
            targetPos = Vector3.zero;
            radius = 0f;
            // Same lookup as GetTargetPos, also returning the target's touch radius; both outputs
            // stay zero when false is returned.
            if (Global.ISNPCID(idTarget))
            {
                NPC tNPC = Singleton<Game>.Instance.NPCMan.GetNPC(idTarget);
                if (tNPC == null)
                    return false;
                targetPos = tNPC.ServerPos;
                radius = tNPC.TouchRadius;
            }
            else if (Global.ISPLAYERID(idTarget))
            {
                Player tPlayer = Singleton<Game>.Instance.PlayerMan.GetPlayer(idTarget);
                if (tPlayer == null)
                    return false;
                if (tPlayer.IsHostPlayer())
                {
                    targetPos = tPlayer.GetPos();
                }
                else
                {
                    targetPos = (tPlayer as ElsePlayer).ServerPos;
                }
                radius = tPlayer.TouchRadius;
            }
            else if (Global.ISMATTERID(idTarget))
            {
                DynamicObject tDynamicObject = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(idTarget);
                if (tDynamicObject == null)
                    return false;
                targetPos = tDynamicObject.ServerPos;
                radius = tDynamicObject.TouchRadius;
            }
            else if (Global.ISSUBOBJID(idTarget))
            {
                SubObj tSubObj = Singleton<Game>.Instance.SubObjMan.GetSubObj(idTarget);
                if (tSubObj == null)
                    return false;
                targetPos = tSubObj.ServerPos;
                radius = tSubObj.TouchRadius;
            }
            else
            {
                return false;
            }
            return true;
        }

        public static Vector3 GetTargetPosById(ulong targetId)
        {
            Vector3 targetPos = Vector3.zero;
            float targetHeight = 0.0f;
            // Only NPCs and players resolve to an object; anything else leaves position and height
            // at zero.
            GameObject target = GetActorGameObject(targetId);
            if (target)
            {
                targetPos = target.transform.position;
                targetHeight = GUIHudHelper.GetGameObjectHeight(target);
            }
            // Aims at mid-height; e.g. an object at y = 0 and 2 units tall gives y = 1.
            return targetPos + new Vector3(0, targetHeight / 2, 0);
        }

		public static GameObject GetActorGameObject(ulong actorID)
		{
			if (Global.ISNPCID(actorID))
			{
				// A missing manager is treated like a missing actor and yields null.
				NPC target = (Singleton<Game>.Instance.NPCMan != null)?Singleton<Game>.Instance.NPCMan.GetNPC(actorID):null;
				if (target != null)
				{
					return target.RootObject;
				}
			}
			else if (Global.ISPLAYERID(actorID))
			{
				Player target = (Singleton<Game>.Instance.PlayerMan != null)?Singleton<Game>.Instance.PlayerMan.GetPlayer(actorID):null;
				if (target != null)
				{
					return target.RootObject;
				}
			}

			return null;
		}

		public static Color GetNameColor(int camp)
        {
            // camp is matched against BATTLE_CAMP values; any other value falls to the default
            // colour.
            if (camp == (int)BATTLE_CAMP.BATTLE_CAMP_1)
                return PlayerUtil.NAMECOLS[1]; // 敌对玩家，红条
            else if (camp == (int)BATTLE_CAMP.BATTLE_CAMP_2)
                return PlayerUtil.NAMECOLS[3]; // 中立玩家，橙条
            else
                return PlayerUtil.NAMECOLS[2]; // 默认绿条
        }

        public static void CleanCache()
        {
            // Success is only logged.
            if (Caching.CleanCache())
            {
                LogMan.Logout(LogMan.Tag.Log, "Caching.CleanCache True");
            }
            else
            {
                LogMan.Logout(LogMan.Tag.Log, "Caching.CleanCache False");
				// On failure a retry is scheduled for the next reboot; the assignment replaces any
				// delegate OnReboot held before.
				Bean<AppMananger>.Instance.OnReboot = delegate()
				{
					CleanCache();

					return;
				};
            }
        }

        public static void SetGameObjectScale(GameObject go, float x, float y, float z)
        {
            if (go == null)
                return;
            // A null object is ignored; otherwise only localScale is set.
            go.transform.localScale = new Vector3(x, y, z);
        }

        //非常用
        public static string parseDictToJson(Dictionary<string, string> dict)
        {
            string outputString = "";
            string splitString = "";
            int flagIdx = 0;
            // Builds "key":"value" pairs in enumeration order, comma-separated from the second
            // pair on; keys and values are inserted as-is, e.g. a=1, b=2 gives {"a":"1","b":"2"},
            // and an empty dictionary gives {}.
            foreach (KeyValuePair<string, string> kv in dict)
            {
                if (flagIdx == 0)
                {
                    splitString = string.Format("\"{0}\":\"{1}\"", kv.Key, kv.Value);
                }
                else
                {
                    splitString = string.Format(",\"{0}\":\"{1}\"", kv.Key, kv.Value);
                }
                outputString = string.Format("{0}{1}", outputString, splitString);
                flagIdx += 1;
            }
            // The caller's dictionary is emptied after conversion.
            dict.Clear();
            outputString = "{" + outputString + "}";
            return outputString;
        }

    }
}
