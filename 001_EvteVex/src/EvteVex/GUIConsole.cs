/*
 * Forwards each Unity OnGUI call to the attached OConsole, and draws nothing until SetConsole
 * supplies one.
 */
using UnityEngine;

namespace EvteVex
{
    public class GUIConsole : MonoBehaviour
    {
        private OConsole mConsole;
        public void SetConsole(OConsole con)
        {
            mConsole = con;
        }

        void OnGUI()
        {
            if (mConsole != null)
            {
                mConsole.OnGUI();
            }
        }
    }
}
