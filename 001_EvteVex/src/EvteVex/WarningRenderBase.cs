/*
 * Base for flat warning shapes: each instance owns a Mesh filled in by its subclass and
 * asynchronously loads a prefab named by PREFAB_NAME, then attaches the mesh to it. Position and
 * rotation are cached, so values set before the load finishes are applied when it completes.
 * CreateWarningRender picks the subclass for a warning type, and Dispose cancels the load handle
 * and destroys the mesh and the loaded object.
 */
using UnityEngine;
using System;

namespace EvteVex
{
	/// <summary>
	/// 警报渲染基类  
	/// </summary>
	public class WarningRenderBase:IDisposable
	{
		/// <summary>
		/// 警报渲染类型枚举
		/// </summary>
		public enum EWarningType : int
		{
			EWT_NONE,
			EWT_SECTOR,
            EWT_CIRCLE,
            EWT_RECT,
		}

		protected Mesh mMesh;
		public bool FollowPlayer
		{
			get { return bFollowPlayer; }
			set { bFollowPlayer = value; }
		}
		protected Vector3 mPos = Vector3.zero;
		protected Quaternion mRotation = Quaternion.identity;
		protected GameObject mRenderObject;
        protected Co.Breaker mBreaker;

        /// <summary>
        /// -1 marks a render with no expiry time.
        /// </summary>
        float mDisappearTime = -1;
        public float DisappearTime
        {
            get { return mDisappearTime; }
            set { mDisappearTime = value; }
        }

	    protected bool bFollowPlayer;
		public WarningRenderBase()
		{
			mMesh = new Mesh();
			// PREFAB_NAME is a virtual call made before subclass constructor bodies run, so
			// overrides must not depend on subclass fields set there; mBreaker holds the handle
			// used to cancel the load.
			LoadingCoroutine.PushCoroutine(Bean<ResourceMan>.Instance.LoadGameObj(PREFAB_NAME, new Action<GameObject>((Obj) =>
			{
				OnLoadRenderComlete(Obj);
			})), out mBreaker);
		}

        void OnLoadRenderComlete(GameObject obj)
		{
            if (obj != null)
            {
                Util.TraverseSetGameObjectLayer(obj, 18);
                mRenderObject = obj;
                if (!mRenderObject.activeSelf)
                {
                    mRenderObject.SetActive(true);
                }
                // Applies any pose stored by SetPosition or SetRotation while the load was
                // pending.
                mRenderObject.transform.position = mPos;
                mRenderObject.transform.rotation = mRotation;
                GameObject.DontDestroyOnLoad(mRenderObject);

                if (mRenderObject != null)
                {
                    // The filter shares this instance's mesh, so later SetParams rebuilds show on
                    // the loaded object without reassignment.
                    mRenderObject.GetComponent<MeshFilter>().mesh = mMesh;
                }
                var meshrd = obj.GetComponent<MeshRenderer>();
                if (meshrd != null)
                {
                    // sharedMaterial is the material asset itself, so this colour applies to every
                    // renderer that uses it.
                    meshrd.sharedMaterial.SetColor("_MainColor", new Color32(223, 85, 85, 81));
                }
            }
		}

		/// <summary>
		/// 创建mesh，看子类实现  
		/// </summary>
		protected virtual void CreateMesh()
		{

		}

		/// <summary>
		/// 设置参数，子类实现  
		/// </summary>
		/// <param name="p1"></param>
		/// <param name="p2"></param>
		public virtual bool SetParams(float p1, float p2)
		{
			return false;
		}
		public void SetPosition(Vector3 pos)
		{
			// Before the prefab loads only the cached value changes; OnLoadRenderComlete applies
			// it later.
			if (mPos != pos)
			{
                mPos = pos;
                if(mRenderObject != null)
                {
                    mRenderObject.transform.position = pos;
                }
			}
		}
		public void SetRotation(Quaternion q)
		{
			if (mRotation != q)
			{
				mRotation = q;
                if(mRenderObject != null)
                {
                    mRenderObject.transform.rotation = q;
                }
			}
		}

		/// <summary>
		/// 工厂创建  
		/// </summary>
		/// <param name="eType">warning类型</param>
		/// <returns>实例</returns>
		static public WarningRenderBase CreateWarningRender(WarningRenderBase.EWarningType eType)
		{
			// EWT_CIRCLE also yields a SectorWarningRender, which draws a full circle when given
			// an angle of 360; EWT_NONE and any other value return null.
			switch(eType)
			{
			    case WarningRenderBase.EWarningType.EWT_SECTOR:
			        return new SectorWarningRender();
                case WarningRenderBase.EWarningType.EWT_CIRCLE:
			        return new SectorWarningRender();
                case WarningRenderBase.EWarningType.EWT_RECT:
			        return new RectWarningRender();
                default:
					return null;
			}
		}

		public virtual string PREFAB_NAME
		{
			get { return "None"; }
		}

		public void Dispose()
		{
		    // Each field is nulled after release, so a second Dispose call does nothing.
		    if (mBreaker != null)
		    {
		        mBreaker.Break();
		        mBreaker = null;
		    }
			// 销毁mesh  
			if (mMesh != null)
			{
				GameObject.Destroy(mMesh);
				mMesh = null;
			}

			if (mRenderObject != null)
			{
				// The object was marked DontDestroyOnLoad, so it outlives scene changes until it
				// is destroyed here.
				GameObject.Destroy(mRenderObject);
				mRenderObject = null;
			}
		}
	}
}
