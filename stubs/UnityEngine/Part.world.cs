// Engine stand-in, world part: a scene's placeholder bundle describes the scene's objects in the
// ui part's "#prefab" text (its art, terrain heights among it, is not here), a terrain's collider
// stands for flat ground, a "#shaders" bundle names the shaders it holds, a "#bones" line makes the
// bundle a skin's (the bone-name holder ahead of the prefab), and a model's Animator gets the clips
// and animation events named in its line.
using System.Linq;

namespace UnityEngine
{
    public partial class AssetBundle
    {
        /// <summary>Whether the bundle's file starts with this tag ("#prefab", "#shaders", ...).</summary>
        bool StartsWith(string tag) => bytes.Length >= tag.Length && System.Text.Encoding.ASCII.GetString(bytes, 0, tag.Length) == tag;

        /// <summary>A loaded scene whose bundle starts with "#prefab" gets its objects, under one root named after the scene.</summary>
        internal static void LayScene(string name)
        {
            AssetBundle b = s_loaded.Find(x => x.name == name);
            if (b == null || !b.StartsWith("#prefab")) return;
            Object.Instantiate(b.LoadAsset(name, typeof(GameObject))).name = name;
        }

        /// <summary>
        /// "clip=name:length" gives the Animator a clip of its state's name; "event=clip:time:function:parameter"
        /// gives that clip an animation event (the parameter, the rest of the word, is its int if a number, else its string).
        /// </summary>
        static void AddClipWord(Animator animator, string word)
        {
            string[] parts = word.Substring(word.IndexOf('=') + 1).Split(new[] { ':' }, 4);
            RuntimeAnimatorController controller = animator.runtimeAnimatorController ?? (animator.runtimeAnimatorController = new RuntimeAnimatorController());
            if (word.StartsWith("clip="))
            {
                controller.animationClips = controller.animationClips.Append(new AnimationClip { name = parts[0], length = float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture) }).ToArray();
                return;
            }
            var evt = new AnimationEvent { time = float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture), functionName = parts[2] };
            if (int.TryParse(parts.Length > 3 ? parts[3] : "", out int i)) evt.intParameter = i; else evt.stringParameter = parts.Length > 3 ? parts[3] : "";
            System.Array.Find(controller.animationClips, c => c.name == parts[0]).AddEvent(evt);
        }

        /// <summary>A bundle that starts with "#shaders" also holds the shaders named on its other lines (their code is art).</summary>
        void AddListedShaders()
        {
            if (!StartsWith("#shaders")) return;
            foreach (string line in System.Text.Encoding.UTF8.GetString(bytes).Split('\n'))
                if (line.Trim().Length > 0 && line[0] != '#') m_assets[typeof(Shader).FullName + ":" + line.Trim()] = Shader.Find(line.Trim());
        }

        /// <summary>A "#prefab" bundle with a "#bones" line is a skin's: ahead of its prefab it holds the client's bone-name holder (EvteVex.StringHolder) with the line's names.</summary>
        void AddBoneNames()
        {
            if (!StartsWith("#prefab")) return;
            string line = System.Text.Encoding.UTF8.GetString(bytes).Split('\n').FirstOrDefault(l => l.StartsWith("#bones "));
            if (line == null) return;
            System.Type holder = System.AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType("EvteVex.StringHolder")).First(t => t != null);
            holder.GetField("content").SetValue(LoadAsset(name + "_bones", holder), line.Split(new[] { ' ', '\r' }, System.StringSplitOptions.RemoveEmptyEntries).Skip(1).ToArray());
        }
    }

    /// <summary>The terrain's heights are art: its collider is flat ground at its object's height, 10 km across.</summary>
    public partial class TerrainCollider
    {
        public override Bounds bounds => new Bounds(transform.position - new Vector3(0f, 0.5f, 0f), new Vector3(10000f, 1f, 10000f));
    }

    /// <summary>The clips' events are sent to the Animator's object at their times while it plays their state.</summary>
    public partial class Animator
    {
        internal bool PlaysSince(int layer, float start) => m_layerStart.TryGetValue(layer, out float s) && s == start;
    }
}
