/*
 * Platform request outcomes: -1 means canceled, 0 failed, and positive values tell which request's
 * result arrived.
 */
using UnityEngine;

namespace EvteVex
{
    public enum resultType
    {
        OldPlatformRequestCanceled = -1,
        OldPlatformRequestFailed = 0,
        OldPlatformLoginResult = 1,
        OldPlatformRegisterResult = 2,
        OldPlatformQuickRegisterResult = 3,
        OldPlatformConversionResult = 4
    };
}
