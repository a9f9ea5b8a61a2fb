using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// Sits on a model that has several interchangeable materials (a monster's colour variants,
    /// sys_monster.mat_index): only the one at WorkingIndex is on the model's renderers at a time.
    /// </summary>
    public class MatMutex : MonoBehaviour
    {
        public Material[] mMaterials = new Material[0];
        public int WorkingIndex;

        public void UpdateMatLodLevel()
        {
            if (mMaterials == null || WorkingIndex < 0 || WorkingIndex >= mMaterials.Length || mMaterials[WorkingIndex] == null)
                return;
            Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
            for (int i = 0; i < renderers.Length; ++i)
            {
                renderers[i].sharedMaterial = mMaterials[WorkingIndex];
            }
        }
    }
}
