// Unity engine stand-in: members the resources part's files use (kept values only), and a bundle
// that starts with "#variants", a shader variant collection's (its variants are art).
namespace UnityEngine
{
    public partial class AssetBundle
    {
        /// <summary>A bundle that starts with "#variants" holds a ShaderVariantCollection named after it, its main asset.</summary>
        void AddVariantCollection()
        {
            if (StartsWith("#variants")) LoadAsset(name, typeof(ShaderVariantCollection));
        }
    }

    public partial class Renderer
    {
        public bool useLightProbes { get; set; } = true;
        public Rendering.ReflectionProbeUsage reflectionProbeUsage { get; set; } = Rendering.ReflectionProbeUsage.BlendProbes;
    }

    public partial class GUISkin
    {
        public GUIStyle verticalScrollbarThumb { get; set; } = new GUIStyle();
    }
}

namespace UnityEngine.Rendering
{
    public enum ReflectionProbeUsage { Off, BlendProbes, BlendProbesAndSkybox, Simple }
}
