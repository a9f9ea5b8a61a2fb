/*
 * Unity component that gives a scene object a ulong ID and a rendered flag, and passes the ID to
 * Global.ISPLAYERID when Unity destroys the object.
 */
using UnityEngine;

/////////////////////////////////////////////////////////////////////////////
///
///  Class:   ObjectIdentifier
///  Base:    MonoBehaviour
///  Purpose: 方便用鼠标等选取技术，给场景元素进行编号，如NPC等
///
/////////////////////////////////////////////////////////////////////////////

namespace EvteVex
{
    public class ObjectIdentifier : MonoBehaviour
    {
        [HideInInspector]
        public ulong m_iID;

        [HideInInspector]
        public bool mIsBeingRendered = false;
        
        
        private void Invoke(string str)
        {
        }

        void OnDestroy()
        {
            Global.ISPLAYERID(m_iID);
        }
    }
}
