/*
 * Base for every head-up floating label: it owns the label's GameObject, shows or hides it, and
 * turns it each frame to face the main camera. Its own Dispose and OnRecycle destroy that object,
 * while subclasses may override them. Static members map each EHudType to a prefab name and a type
 * name by index, and lazily build persistent NGUI panel containers for labels to sit under.
 * CreateGUIHudObject takes a recycled instance from ResourceMan by type name and Resets it, or
 * constructs a new one. Subclasses set m_bIsFinished when they expire, and OnReuse clears it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace EvteVex
{
    public abstract class GUIHudObject : System.IDisposable,IRecycleable
    {
        #region 变量
        /// <summary>
        /// 头顶文字显示数据
        /// </summary>
        public static string[] HudPrefabName = 
        { "pate_label" , "pate_attacknormal",
          "pate_attackcrit","pate_cure","pate_attacknormaleffect","pate_attackbruise",
          "pate_attackbruise","pate_attackbruiseeffect"};//预设名称
        /// <summary>
        /// This array is also indexed by EHudType. These strings are the keys under which instances
        /// are recycled and fetched again, so changing one affects both sides.
        /// </summary>
        public static string[] HudTypeName = 
        { "GUIHudStaticLabel" , "GUIHudAttack",
          "GUIHudCrit","GUIHudCure","GUIHudNormalEffect","GUIHudSelfBruise",
          "GUIHudSelfCrit","GUIHudSelfEffect"};//类型名称


        /// <summary>
        /// The values index the two name arrays above. EHT_MAX equals their length of 8 and has no
        /// label type.
        /// </summary>
        public enum EHudType : uint
        {
            EHT_STATIC = 0,
            EHT_ATTACK,
            EHT_CRIT,
            EHT_CURE,
            EHT_EFFECT,
            EHT_SELF_BRUISE,
            EHT_SELF_CRIT,
            EHT_SELF_EFFECT,
            EHT_MAX    
        }
        #endregion
        #region 函数
        #region 构造与析构
        public static GameObject HudContainer
        {
            get
            {
                // The container is created on first access with a UIPanel at the origin and is
                // kept across scene loads. Labels built by the constructor or by Reset are
                // parented here.
                if (gHudContainer == null)
                {
                    //panel
                    gHudContainer = new GameObject();
                    gHudContainer.AddComponent<UIPanel>();
                    gHudContainer.name = "HudContainer";
                    gHudContainer.layer = 11;//NGUI
                    Transform hudTrans = gHudContainer.transform;
                    hudTrans.position = Vector3.zero;
                    hudTrans.localScale = Vector3.one;
                    hudTrans.rotation = Quaternion.identity;
                    Object.DontDestroyOnLoad(gHudContainer);
                }
                return gHudContainer;
            }
        }
        public static GameObject HostHudContainer
        {
            get
            {
                // A lazy, persistent panel built the same way as HudContainer, under its own name.
                if (gHostHudContainer == null)
                {
                    gHostHudContainer = new GameObject();
                    gHostHudContainer.AddComponent<UIPanel>();
                    gHostHudContainer.name = "HostHudContainer";
                    gHostHudContainer.layer = 11;//NGUI
                    Transform hudTrans = gHostHudContainer.transform;
                    hudTrans.position = Vector3.zero;
                    hudTrans.localScale = Vector3.one;
                    hudTrans.rotation = Quaternion.identity;
                    Object.DontDestroyOnLoad(gHostHudContainer);
                }
                return gHostHudContainer;
            }
        }
        public static GameObject NpcHudContainer
        {
            get
            {
                if (gNpcHudContainer == null)
                {
                    gNpcHudContainer = new GameObject();
                    gNpcHudContainer.AddComponent<UIPanel>();
                    gNpcHudContainer.name = "NpcHudContainer";
                    gNpcHudContainer.layer = 11;//NGUI
                    Transform hudTrans = gNpcHudContainer.transform;
                    hudTrans.position = Vector3.zero;
                    hudTrans.localScale = Vector3.one;
                    hudTrans.rotation = Quaternion.identity;
                    Object.DontDestroyOnLoad(gNpcHudContainer);
                }
                return gNpcHudContainer;
            }
        }
        public static GameObject ElseHudContainer
        {
            get
            {
                GameObject theHudContainer = null;
                //panel 
                if (gElseHudContainer == null)
                {
                    theHudContainer = new GameObject();
                    theHudContainer.AddComponent<UIPanel>();
                    theHudContainer.name = "ElseHudContainer" + 0;
                    theHudContainer.layer = 11;//NGUI
                    Transform hudTrans = theHudContainer.transform;
                    hudTrans.position = Vector3.zero;
                    hudTrans.localScale = Vector3.one;
                    hudTrans.rotation = Quaternion.identity;
                    Object.DontDestroyOnLoad(theHudContainer);
                    gElseHudContainer.Add(theHudContainer);
                }
                else
                {
                    // Picks the first container whose child count is still at or below the
                    // configured HudContainerCapacity. If none qualifies, i equals the list count,
                    // so the new panel is named with that index and appended. With an empty list
                    // the loop is skipped and ElseHudContainer0 is created.
                    int i = 0;
                    for (i = 0; i < gElseHudContainer.Count; i++)
                    {
                        if (gElseHudContainer[i].gameObject.transform.childCount <= DataContainer.Instance.getConstCfg().HudContainerCapacity)
                        {
                            theHudContainer = gElseHudContainer[i];
                            break;
                        }
                    }
                    
                    if (theHudContainer == null)//都不满足容量
                    { 
                        theHudContainer = new GameObject();
                        theHudContainer.AddComponent<UIPanel>();
                        theHudContainer.name = "ElseHudContainer" + i;
                        theHudContainer.layer = 11;//NGUI
                        Transform hudTrans = theHudContainer.transform;
                        hudTrans.position = Vector3.zero;
                        hudTrans.localScale = Vector3.one;
                        hudTrans.rotation = Quaternion.identity;
                        Object.DontDestroyOnLoad(theHudContainer);
                        gElseHudContainer.Add(theHudContainer);
                    }               
                }
                return theHudContainer;
            }
        }
        /// <summary>
        /// Each branch asks ResourceMan for a pooled instance keyed by the type name. A hit is
        /// rebound to the new actor through Reset; a miss builds a new object whose constructor
        /// runs Init. EHT_STATIC and EHT_MAX fall through to null, so callers must handle a null
        /// result.
        /// </summary>
        public static GUIHudObject CreateGUIHudObject(GUIHudObject.EHudType eType, GameObject actor, float targetHeight, bool bDirUp)
        {
            if (eType == EHudType.EHT_ATTACK)
            {
                GUIHudAttack pObj = Bean<ResourceMan>.Instance.GetDisposable<GUIHudAttack>(HudTypeName[(uint)eType]);
                if (pObj != null)
                {
                    pObj.Reset(actor, targetHeight, bDirUp);
                    return pObj;
                }
                else
                {
                    return new GUIHudAttack(actor, targetHeight, bDirUp);
                }
            }
            else if (eType == EHudType.EHT_CRIT)
            {
                GUIHudCrit pObj = Bean<ResourceMan>.Instance.GetDisposable<GUIHudCrit>(HudTypeName[(uint)eType]);
                if (pObj != null)
                {
                    pObj.Reset(actor, targetHeight, bDirUp);
                    return pObj;
                }
                else
                {
                    return new GUIHudCrit(actor, targetHeight, bDirUp);
                }
            }

            else if (eType == EHudType.EHT_CURE)
            {
                GUIHudCure pObj = Bean<ResourceMan>.Instance.GetDisposable<GUIHudCure>(HudTypeName[(uint)eType]);
                if (pObj != null)
                {
                    pObj.Reset(actor, targetHeight, bDirUp);
                    return pObj;
                }
                else
                {
                    return new GUIHudCure(actor, targetHeight, bDirUp);
                }
            }
            else if (eType == EHudType.EHT_EFFECT)
            {
                GUIHudNormalEffect pObj = Bean<ResourceMan>.Instance.GetDisposable<GUIHudNormalEffect>(HudTypeName[(uint)eType]);
                if (pObj != null)
                {
                    pObj.Reset(actor, targetHeight, bDirUp);
                    return pObj;
                }
                else
                {
                    return new GUIHudNormalEffect(actor, targetHeight, bDirUp);
                }
            }
            else if (eType == EHudType.EHT_SELF_BRUISE)
            {
                GUIHudSelfBruise pObj = Bean<ResourceMan>.Instance.GetDisposable<GUIHudSelfBruise>(HudTypeName[(uint)eType]);
                if (pObj != null)
                {
                    pObj.Reset(actor, targetHeight, bDirUp);
                    return pObj;
                }
                else
                {
                    return new GUIHudSelfBruise(actor, targetHeight, bDirUp);
                }
            }
            else if (eType == EHudType.EHT_SELF_CRIT)
            {
                GUIHudSelfCrit pObj = Bean<ResourceMan>.Instance.GetDisposable<GUIHudSelfCrit>(HudTypeName[(uint)eType]);
                if (pObj != null)
                {
                    pObj.Reset(actor, targetHeight, bDirUp);
                    return pObj;
                }
                else
                {
                    return new GUIHudSelfCrit(actor, targetHeight, bDirUp);
                }
            }
            else if (eType == EHudType.EHT_SELF_EFFECT)
            {
                GUIHudSelfEffect pObj = Bean<ResourceMan>.Instance.GetDisposable<GUIHudSelfEffect>(HudTypeName[(uint)eType]);
                if (pObj != null)
                {
                    pObj.Reset(actor, targetHeight, bDirUp);
                    return pObj;
                }
                else
                {
                    return new GUIHudSelfEffect(actor, targetHeight, bDirUp);
                }
            }

            return null;
        }
        public abstract void Init();

        #endregion
        #region 基本操作接口
        public virtual string PREFAB_NAME
        {
            get { return string.Empty; }
        }
        public virtual string TYPE_NAME
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// CacheTime is read from ResourceMan each time; RecycleTime is a plain settable value with
        /// no logic here.
        /// </summary>
        public float CacheTime
        {
            get { return Bean<ResourceMan>.Instance.CacheTime; }
        }
        public float RecycleTime { get; set; }

        public GUIHudObject()
        {
            // Init is a virtual call made before any subclass constructor body runs, so fields
            // that subclass constructors assign, such as the actor, are still unset during it.
            Init();
            if (m_ObjectRef)
            {
                // The object is detached first because Unity's DontDestroyOnLoad works on root
                // objects. It is then parented under HudContainer at zero scale, so it stays
                // invisible until something positions it.
                m_ObjectRefTran.parent = null;
                Object.DontDestroyOnLoad(m_ObjectRef);
                //加到hud容器中
                m_ObjectRefTran.parent = HudContainer.transform;
                m_ObjectRefTran.localPosition = Vector3.zero;
                m_ObjectRefTran.localScale = Vector3.zero;
                m_ObjectRefTran.localRotation = Quaternion.identity;
            }
        }

        //每帧更新
        public virtual bool Update()
        {
            // Returns false when the object is missing or inactive, or when the main camera is
            // null. GUIHudStaticLabel uses this result to skip FollowActor.
            if (!IsShow())
            {
                return false;
            }
            Camera pCamera = Singleton<Game>.Instance.GameCamera.MainCamera;
            if (m_ObjectRef != null && pCamera != null)
            {
                // Copying the camera rotation keeps the label facing the view; the write is
                // skipped when the rotation is already equal.
                if (m_ObjectRefTran.rotation != pCamera.transform.rotation)
                {
                    m_ObjectRefTran.rotation = pCamera.transform.rotation;
                }
                return true;
            }
            return false;
        }
        //显示开关 
        public void Show(bool bShow)
        {
            // Toggles only when the state differs. With no object it does nothing, and IsShow then
            // reports false.
            if (m_ObjectRef && m_ObjectRef.activeSelf != bShow)
            {
                m_ObjectRef.SetActive(bShow);
            }
        }
        public bool IsShow()
        {
            return m_ObjectRef != null && m_ObjectRef.activeSelf;
        }
        //释放资源
        public virtual void Dispose()
        {
            if (m_ObjectRef != null)
            {
                Object.Destroy(m_ObjectRef);
                m_ObjectRef = null;
                m_ObjectRefTran = null;
            }
        }
        //回收资源
        public virtual void OnRecycle()
        {
            if (m_ObjectRef != null)
            {
                Object.Destroy(m_ObjectRef);
                m_ObjectRef = null;
                m_ObjectRefTran = null;
            }
            // bEff is cleared so a reused instance starts with it off.
            bEff = false;
        }
        public virtual void OnReuse()
        {
            // Clears the flag that subclasses set when their life expires, so a reused instance
            // counts as running again.
            m_bIsFinished = false;
        }
        public bool IsFinished()
        {
            return m_bIsFinished;
        }
        #endregion
        #endregion
        #region 成员
        protected GameObject m_ObjectRef;//模型
        protected Transform m_ObjectRefTran;
        protected static GameObject gHudContainer;//静态panel
        protected static GameObject gNpcHudContainer;
        protected static GameObject gHostHudContainer;
        /// <summary>
        /// Starts as an empty list and grows in ElseHudContainer whenever every existing panel is
        /// over capacity.
        /// </summary>
        protected static List<GameObject> gElseHudContainer = new List<GameObject>();
        protected bool bEff;
        protected uint m_iFlag; //显示需求标记
        /// <summary>
        /// Subclasses set this to true when their life runs out; it is read through IsFinished.
        /// </summary>
        protected bool m_bIsFinished;
        #endregion
    }
}
