/*
 * Holds data for one model: a name that defaults to an empty string and three integer fields.
 */
using LuaInterface;
using UnityEngine;

namespace EvteVex
{
    public class UIModelInfo
    {
        public string  ModelName = "";
        public int prof;
        public int demoType;
        public int playerGender;
    }
}
