// Engine stand-in, UI part: a bundle's GameObject placeholder can be given the children and
// components that the code looks up. A bundle file that starts with "#prefab" is read as plain
// text, one object a line: its path under the root ("." for the root itself, "/" between names)
// and then the names of the components it carries. Nothing else of a prefab is described.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public partial class AssetBundle
    {
        static readonly Dictionary<string, Type> s_componentTypes = new Dictionary<string, Type>();

        internal static void BuildPrefab(GameObject root, byte[] data)
        {
            if (data == null || data.Length < 7 || Encoding.ASCII.GetString(data, 0, 7) != "#prefab") return;
            foreach (string raw in Encoding.UTF8.GetString(data).Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == '#') continue;
                string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                Transform t = root.transform;
                if (words[0] != ".")
                    foreach (string part in words[0].Split('/'))
                    {
                        Transform child = t.Find(part);
                        if (child == null) { child = new GameObject(part).transform; child.SetParent(t, false); GameObject.s_all.Remove(child.gameObject); }
                        t = child;
                    }
                for (int i = 1; i < words.Length; i++)
                {
                    Type type = ComponentType(words[i]);
                    if (type == null) Debug.LogError("Prefab " + root.name + ": no component type " + words[i]);
                    else if (t.gameObject.GetComponent(type) == null) t.gameObject.AddComponent(type);
                }
            }
        }

        static Type ComponentType(string name)
        {
            if (s_componentTypes.TryGetValue(name, out Type type)) return type;
            type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
                .FirstOrDefault(t => (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
            return s_componentTypes[name] = type;
        }
    }
}
