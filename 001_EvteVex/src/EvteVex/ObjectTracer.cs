/*
 * A component that, when its GameObject is destroyed, reports its key to ResourceMan so resources
 * cached under that key can be cleaned up; nothing happens if ResourceMan no longer exists.
 */
using UnityEngine;

namespace EvteVex
{
    class ObjectTracer : MonoBehaviour
    {
        /// for cache key  
        public string key;

        //trace ui destroy
        void OnDestroy()
        { 
            //UI待删除，清理resource
            if (Bean<ResourceMan>.Instance != null)
            {
                Bean<ResourceMan>.Instance.OnDestroyGameObj(key);
            }
        }

        public void Invoke(string message)
        {
            // 占位
        }
    }

}
