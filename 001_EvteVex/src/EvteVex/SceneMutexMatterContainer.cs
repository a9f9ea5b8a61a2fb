using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// Sits on a scene object that is shown for one country only (mCountry, 0-based; -1 for all)
    /// or for one ruler figure only (mKingFigure: 0 no ruler, 1 a king, 2 a queen; -1 for any).
    /// SceneMutexMatterMan tells the scene's country and ruler; the objects that fit are shown,
    /// the others hidden, and the shown ruler places are listed in mLstSceneMutexMatterKing.
    /// </summary>
    public class SceneMutexMatterContainer : MonoBehaviour
    {
        public int mCountry = -1;
        public int mKingFigure = -1;

        public static List<SceneMutexMatterContainer> mLstSceneMutexMatterKing = new List<SceneMutexMatterContainer>();
        private static List<SceneMutexMatterContainer> sContainers = new List<SceneMutexMatterContainer>();
        private static int sCountry = -1;
        private static int sKingFigure = 0;

        void Awake()
        {
            sContainers.Add(this);
            Apply(this);
        }

        void OnDestroy()
        {
            sContainers.Remove(this);
            mLstSceneMutexMatterKing.Remove(this);
        }

        public static void UpdateMutexMatterCountry(int country)
        {
            sCountry = country;
            Refresh();
        }

        public static void UpdateMutexMatterKing(int kingFigure)
        {
            sKingFigure = kingFigure;
            Refresh();
        }

        private static void Refresh()
        {
            mLstSceneMutexMatterKing.Clear();
            for (int i = sContainers.Count - 1; i >= 0; --i)
            {
                if (sContainers[i] == null)
                    sContainers.RemoveAt(i);
                else
                    Apply(sContainers[i]);
            }
        }

        private static void Apply(SceneMutexMatterContainer c)
        {
            bool show = (c.mCountry < 0 || c.mCountry == sCountry) && (c.mKingFigure < 0 || c.mKingFigure == sKingFigure);
            c.gameObject.SetActive(show);
            if (show && c.mKingFigure > 0 && !mLstSceneMutexMatterKing.Contains(c))
                mLstSceneMutexMatterKing.Add(c);
        }
    }
}
