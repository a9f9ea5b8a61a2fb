/*
 * Relays Unity's trigger enter and exit events on a GameObject to whichever delegates are
 * assigned, and Get attaches the relay at most once per object so that repeated calls share one
 * instance.
 */
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 当有多个对象的时候，trigger触发只会收最后一个
    /// 通常只是控制碰撞盒，所以让trigger触发对象，是玩家
    /// </summary>
    public class DyObjectTrigger : MonoBehaviour
    {

        public delegate void TriggerEnterDelegate(Collider collider);
        public delegate void TriggerLeaveDelegate(Collider collider);

        /// <summary>
        /// These are public fields, so assigning with = replaces any earlier handler while += adds
        /// another; while a field is null the matching event is ignored.
        /// </summary>
        public TriggerEnterDelegate onEnterTrigger;
        public TriggerLeaveDelegate onExitTrigger;

        void OnTriggerEnter(Collider collider)
        {
            if (onEnterTrigger != null)
            {
                onEnterTrigger(collider);
            }
        }

        void OnTriggerExit(Collider collider)
        {
            if (onExitTrigger != null)
            {
                onExitTrigger(collider);
            }
        }

        public static DyObjectTrigger Get(GameObject go)
        {
            var com = go.GetComponent<DyObjectTrigger>();
            if (com == null)
            {
                com = go.AddComponent<DyObjectTrigger>();
            }

            return com;
        }
    }

}
