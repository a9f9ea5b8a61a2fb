/*
 * Lazily creates one shared instance per type T, either through CreateInstance or on the first
 * read of Instance. Once BeanMan reports that the application is quitting, Instance stops creating
 * and returns whatever exists, which may be null.
 */
using UnityEngine;


namespace EvteVex
{
    public abstract class Bean<T> : IBeanType where T : class, new()
    {

        private static T instance = null;

        public static T CreateInstance()
        {
            if (Bean<T>.instance == null)
            {
                Bean<T>.instance = new T();
            }

            return Bean<T>.instance;
        }

        public static T Instance
        {
            get
            {
                if (Bean<T>.instance == null && !Singleton<BeanMan>.applicationIsQuitting)
                {
                    return Bean<T>.CreateInstance();
                }

                return Bean<T>.instance;
            }
        }

        public virtual void Init()
        {
            
        }

        public void Clear()
        {
        }
    }

    
}
