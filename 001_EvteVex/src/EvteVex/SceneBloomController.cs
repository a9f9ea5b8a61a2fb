using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// Sits in a scene and holds its bloom look; on entering the world Game hands it to the image
    /// effect. A scene without one has no bloom.
    /// </summary>
    public class SceneBloomController : MonoBehaviour
    {
        public bool mBloom = false;
        public Color mBloomColor = Color.white;
        public float mThreshold = 0.5f;
        public float mScalar = 0.5f;

        public static void SetBloomParameter()
        {
            DFImageEffect effect = Singleton<Game>.Instance.ImageEffect;
            if (effect == null)
                return;
            SceneBloomController ctrl = Object.FindObjectOfType<SceneBloomController>();
            if (ctrl != null)
                effect.SetBloomEffect(ctrl.mBloom, ctrl.mBloomColor, ctrl.mThreshold, ctrl.mScalar);
            else
                effect.SetBloomEffect(false, Color.white, 0.5f, 0.5f);
        }
    }
}
