using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// An asset holding a list of strings; a skin bundle carries one with the skin's bone names.
    /// </summary>
    public class StringHolder : ScriptableObject
    {
        public string[] content;
    }
}
