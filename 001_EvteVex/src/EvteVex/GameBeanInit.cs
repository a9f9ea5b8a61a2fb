/*
 * Finds the Bean classes of this assembly by reflection, creates each through its static Instance
 * property and calls its Init one after another, logging each name.
 */
using System;
using System.Linq;
using System.Reflection;

namespace EvteVex
{
    /// <summary>
    /// Creates every Bean of the program (each class T that derives from Bean&lt;T&gt;) and calls its Init.
    /// </summary>
    public static class GameBeanInit
    {
        public static void InitAllBeans()
        {
            // Nothing is created while BeanMan's Instance is null.
            if (Singleton<BeanMan>.Instance == null)
            {
                return;
            }

            // Keeps only classes of the form X : Bean<X> and sorts them by full name with ordinal
            // comparison, so Init runs in the same order on every machine and culture.
            var beanTypes = typeof(GameBeanInit).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && t.BaseType != null && t.BaseType.IsGenericType
                    && t.BaseType.GetGenericTypeDefinition() == typeof(Bean<>)
                    && t.BaseType.GetGenericArguments()[0] == t)
                .OrderBy(t => t.FullName, StringComparer.Ordinal);
            foreach (Type type in beanTypes)
            {
                var bean = (IBeanType)type.BaseType.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static).GetValue(null);
                bean.Init();
                LogMan.Logout(LogMan.Tag.Log, "InitAllBeans {0}", type.Name);
            }
        }
    }
}
