// Unity engine stand-in: members the resources part's files use (kept values only).
namespace UnityEngine
{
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
