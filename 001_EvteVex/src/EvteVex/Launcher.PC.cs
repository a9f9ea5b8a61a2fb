/*
 * Platform helpers for the PC launcher: constants for window show states, static calls to
 * maximize, minimize or restore the window and to open a file selector, and a register request
 * taking account fields.
 */
namespace EvteVex {
  using System;

  using UnityEngine;


  using Type = System.Type;

  internal class WinPlatformFunc {

    private const int SW_SHOWMINIMIZED = 2;
    private const int SW_SHOWMAXIMIZED = 3;
    private const int SW_SHOWRESTORE = 1;

    public static void MaximizeWindow() {
    }

    public static void MinimizeWindow() {
    }

    public static void RestoreWindow() {
    }


    public static string OpenFileSelector(string filter) {
      return string.Empty;
    }





    /// <summary>
    /// Marked Serializable so its five public string fields can be written out by a serializer as
    /// one register payload.
    /// </summary>
    [Serializable]
    private class PCRegisterData {
      public string openId;
      public string productCode;
      public string userName;
      public string passWord;
      public string signWord;
    }

    public void RequestRegister(string openId, string productCode, string userName, string passWord, string signWord) {


    }
  }
}
