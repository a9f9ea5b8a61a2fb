// Engine stand-in, UI part: a bundle's GameObject placeholder can be given the children and
// components that the code looks up. A bundle file that starts with "#prefab" is read as plain
// text, one object a line: its path under the root ("." for the root itself, "/" between names),
// the names of the components it carries, and "field=path" words that point a field of the
// component named before them at the object (or its component of the field's type) at that path;
// a list field gets the object added; a "layer=n" word puts the object on layer n; "pos=x,y,z" and
// "scale=x,y,z" words give it its local position and scale (the UI camera shows 2 units of height
// across the screen's height, so a dialog's unit is 360 px of a 720 px screen); "active=0" leaves
// the object inactive (its copies too) until the code shows it; "trigger" makes the collider before
// it a trigger (NGUI's widget colliders are: a character controller walks through them); "clip=" and
// "event=" words give the Animator before them its clips (Part.world.cs). Nothing else of a prefab
// is described.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public partial class AssetBundle
    {
        static readonly Dictionary<string, Type> s_componentTypes = new Dictionary<string, Type>();

        internal static void BuildPrefab(GameObject root, byte[] data)
        {
            if (data == null || data.Length < 7 || Encoding.ASCII.GetString(data, 0, 7) != "#prefab") return;
            var links = new List<KeyValuePair<Component, string>>();
            foreach (string raw in Encoding.UTF8.GetString(data).Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == '#') continue;
                string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                Transform t = PrefabPath(root, words[0]);
                Component last = null;
                for (int i = 1; i < words.Length; i++)
                {
                    if (words[i].StartsWith("layer=")) { t.gameObject.layer = int.Parse(words[i].Substring(6)); continue; }
                    if (words[i].StartsWith("pos=")) { t.localPosition = PrefabVector(words[i].Substring(4)); continue; }
                    if (words[i].StartsWith("scale=")) { t.localScale = PrefabVector(words[i].Substring(6)); continue; }
                    if (words[i] == "trigger") { ((Collider)last).isTrigger = true; continue; }
                    if (words[i].StartsWith("active=")) { t.gameObject.SetActive(words[i] != "active=0"); continue; }
                    if (words[i].StartsWith("clip=") || words[i].StartsWith("event=")) { AddClipWord(last as Animator, words[i]); continue; }
                    if (words[i].Contains("=")) { links.Add(new KeyValuePair<Component, string>(last, words[i])); continue; }
                    Type type = ComponentType(words[i]);
                    if (type == null) { Debug.LogError("Prefab " + root.name + ": no component type " + words[i]); continue; }
                    last = t.gameObject.GetComponent(type) ?? t.gameObject.AddComponent(type);
                }
            }
            foreach (var link in links)
            {
                string[] parts = link.Value.Split('=');
                FieldInfo f = link.Key == null ? null : link.Key.GetType().GetField(parts[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f == null) { Debug.LogError("Prefab " + root.name + ": no field " + link.Value); continue; }
                GameObject target = PrefabPath(root, parts[1]).gameObject;
                if (typeof(IList).IsAssignableFrom(f.FieldType))
                {
                    var list = (IList)f.GetValue(link.Key);
                    Type item = f.FieldType.IsGenericType ? f.FieldType.GetGenericArguments()[0] : typeof(GameObject);
                    list.Add(item == typeof(GameObject) ? (object)target : target.GetComponent(item));
                }
                else f.SetValue(link.Key, f.FieldType == typeof(GameObject) ? (object)target : target.GetComponent(f.FieldType));
            }
        }

        static Vector3 PrefabVector(string text)
        {
            float[] v = text.Split(',').Select(x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(v[0], v[1], v[2]);
        }

        static Transform PrefabPath(GameObject root, string path)
        {
            Transform t = root.transform;
            if (path == ".") return t;
            foreach (string part in path.Split('/'))
            {
                Transform child = t.Find(part);
                if (child == null) { child = new GameObject(part).transform; child.SetParent(t, false); GameObject.s_all.Remove(child.gameObject); }
                t = child;
            }
            return t;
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
