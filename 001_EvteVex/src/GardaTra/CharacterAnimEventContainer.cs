using System;
using System.Collections.Generic;
using UnityEngine;

namespace GardaTra
{
    [Serializable]
    public class AnimEventDatabase
    {
        public List<AnimEventParam> mParamDatabase = new List<AnimEventParam>();
    }

    /// <summary>
    /// Sits on a character model and holds the parameters of its animation events; an integer
    /// animation event (CustomAnimationEvent.InvokeInt) names one of them by index.
    /// </summary>
    public class CharacterAnimEventContainer : MonoBehaviour
    {
        public AnimEventDatabase mDataBase = new AnimEventDatabase();

        public AnimEventParam GetEventParameter(int id)
        {
            if (mDataBase == null || id < 0 || id >= mDataBase.mParamDatabase.Count)
                return null;
            return mDataBase.mParamDatabase[id];
        }
    }
}
