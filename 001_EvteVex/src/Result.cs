/// <summary>
/// Outcome codes for data, file and update operations. None takes -1, so Success is 0 and the
/// members after it count up by one.
/// </summary>
public enum Result
{
	None = -1,
	Success,
	Failed,
	DataInit_Fail,
	ArgumentIsNull,
	BadCreation,
	SerializationFail,
	ConfigNotExist,
	FileNotExist,
	DirectoryNotExist,
	PathIsEmptyOrContainInvalidChar,
	PathTooLong,
	IOErrorDuringReading,
	PathFormatNotSupport,
	Unauthorized,
	Canceled,
	FailedToLoadBundleFromBinary,
	UpdateNotComplete,
	UpdateFail_ServerFileList,
	UpdateFail_DownloadFile,
	UpdateFail_ReadNewestClientVersion,
	UpdateFail_ReadLocalVersion,
	UpdateFail_UserCanceled,
	UpdateFail_PIDError,
	UpdateFail_TooOld,
	UpdateFail_NoTreePath,
	UpdateFail_UnZip,
	UpdateFail_PackReplace,
    UpdateFail_ReadNewestResVersion,
    UpdateFail_ReadDownloadAppURL,
	Update_App_ing
}
