// Engine stand-in, world part: a scene's placeholder bundle describes the scene's objects in the
// ui part's "#prefab" text (its art, terrain heights among it, is not here), a terrain's collider
// stands for flat ground, and a "#shaders" bundle names the shaders it holds.
namespace UnityEngine
{
    public partial class AssetBundle
    {
        /// <summary>A loaded scene whose bundle starts with "#prefab" gets its objects, under one root named after the scene.</summary>
        internal static void LayScene(string name)
        {
            AssetBundle b = s_loaded.Find(x => x.name == name);
            if (b == null || b.bytes.Length < 7 || System.Text.Encoding.ASCII.GetString(b.bytes, 0, 7) != "#prefab") return;
            Object.Instantiate(b.LoadAsset(name, typeof(GameObject))).name = name;
        }

        /// <summary>A bundle that starts with "#shaders" also holds the shaders named on its other lines (their code is art).</summary>
        void AddListedShaders()
        {
            if (bytes.Length < 8 || System.Text.Encoding.ASCII.GetString(bytes, 0, 8) != "#shaders") return;
            foreach (string line in System.Text.Encoding.UTF8.GetString(bytes).Split('\n'))
                if (line.Trim().Length > 0 && line[0] != '#') m_assets[typeof(Shader).FullName + ":" + line.Trim()] = Shader.Find(line.Trim());
        }
    }

    /// <summary>The terrain's heights are art: its collider is flat ground at its object's height, 10 km across.</summary>
    public partial class TerrainCollider
    {
        public override Bounds bounds => new Bounds(transform.position - new Vector3(0f, 0.5f, 0f), new Vector3(10000f, 1f, 10000f));
    }
}
