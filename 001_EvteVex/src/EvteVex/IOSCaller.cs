/*
 * Every static method here has an empty body or returns a fixed value: false for the bool queries,
 * an empty string for most string queries, and 0 for the battery level. Callers therefore see no
 * platform effect and get the same answers on every call.
 */
using System;
using UnityEngine;

namespace EvteVex
{
public class IOSCaller
{
    public static void IAPManagerUserLogout() { }
    public static void IAPManagerUserLogin() { }
    public static void IAPChangeRoleLogin() { }
    public static bool IAPManagerIsShowUserCenter() { return false;
    }
    public static void IAPManagerShowOrHideToolBar(String serverId, String playerId) {
    }
    public static void IAPManagerMallMM(string gameName, string produceName, int totalPrice, string roleId, string zoneId, string produceId, string exInfo, string userName) {
    }

    public static string IAPManagerGetChannel() { return "";
    }
    public static bool IAPManagerIsShowToolBar() { return false;
    }
    public static void RemoveToolBar() { }
    public static string GetIDFA() { return ""; }
    public static string GetIDFV() { return ""; }
    public static int GetBatteryLevel() { return 0; }

    public static void DataLogin(string gameserverId)
    {
    }

    public static void DataCreateRole(String accountId, String serverId, String serverName, String roleName)
    {
    }

    public static void DataRoleLogin(String accountId, String serverId, int level, String serverName, String roleName)
    {
    }

    public static void DataRoleLogout()
    {
    }

    public static void DataSetLevel(int level)
    {
    }

    public static String DataGetAppId()
    {
        return "";
    }

    public static void BuglySetVersion(string verStr)
    {
    }

    public static void IXinSetBadge(int code)
    {
    }

    public static void IXinAddTags(string tags)
    {
    }

    public static void IXinInitNewTags(string tags)
    {
    }

    public static void IXinDeleteTags(string tags)
    {
    }

    public static void IXinBindAlias(string alias)
    {
    }

    public static void IXinUnbindAlias(string alias)
    {
    }

    public static void IXinUnregisterPush()
    {
    }

    public static void IXinResumPush()
    {
    }

    public static bool IXinIsResiter()
    {
        return false;
    }

    public static void IXinLisTags()
    {
    }


    public static String GetBuglyAppId()
    {
        return "";
    }

    public static void EnterUserCenter(String playerId, String serverId)
    {
    }

    /// <summary>
    /// Returns "internal" for any key, without reading the key.
    /// </summary>
    public static String GetInfoPlistStr(String key)
    {
        return "internal";
    }

    public static void SendEvent(String eventName)
    {
    }

    public static void SendEventWithContent(String eventName, String content)
    {
    }

    public static void SendEventWithMap(String eventName, String mapStr)
    {
    }

    public static void MonyMMInfo(string josn)
    {
    }

    public static void UpdateRoleInfo(String json)
    {
    }

    public static void freeLogin()
    {
    }

    public static void showCustom()
    {
    }

    public static void showFloatMenu()
    {
        
    }

    public static void closeFloatMenu()
    {
        
    }
    /// <summary>
    /// Neither extracts nor copies anything, so nothing appears at dstPath or copyPath.
    /// </summary>
    public static void UnZipCSharp(string zipPath, string dstPath, string copyPath)
    {
    }

    /// <summary>
    /// Always returns an empty string, so it never equals a non-empty hash.
    /// </summary>
    public static string CaculateFileMd5Sharp(string filePath)
    {
        return "";
    }

    public static void RestartApp()
    {
    }
}
}
