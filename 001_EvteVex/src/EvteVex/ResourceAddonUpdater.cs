/*
 * Downloads single files on demand, checking each against a server list of relative paths and MD5
 * hashes. GetFullListRoutine fetches that list into mDicFullList, and mFullListState is shared by
 * every routine, so callers wait on a fetch already running instead of starting another. A failed
 * fetch ends as FAILED, and the next FullListStateCheck starts a new one. DownloadSeperateFile
 * waits on that check and replaces a listed local file only when its MD5 differs, retrying and
 * then asking the user.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace EvteVex
{
	public class ResourceAddonUpdater : ResourceUpdater
	{
        enum FULLLIST_STATE
        {
            NONE,
            SUCCESS,
            GRABING,
            FAILED,

        }


        /// <summary>
        /// NONE before any fetch, GRABING while one runs, SUCCESS once the list has been parsed,
        /// FAILED after any other exit; only SUCCESS lets IsAddonFile answer true.
        /// </summary>
        FULLLIST_STATE mFullListState = FULLLIST_STATE.NONE;
        /// <summary>
        /// Keyed by relative path and set only on a successful parse, so it stays null until then.
        /// </summary>
        Dictionary<string, ResourceUpdater.FileInfo> mDicFullList = null;


		public ResourceAddonUpdater(string localRootFolder, string serverRootUrl) : base(RES_TYPE.ADDON, localRootFolder, serverRootUrl)
        {
		}

        public IEnumerator FullListStateCheck()
        {
            if (mFullListState == FULLLIST_STATE.SUCCESS)
            {
                yield break;
            }

            // A fetch starts only from NONE or FAILED; if one is already GRABING, this routine
            // just waits for it below.
            if (mFullListState == FULLLIST_STATE.NONE
                || mFullListState == FULLLIST_STATE.FAILED)
            {
                Co.Start(GetFullListRoutine());
            }

            // Ends once the state leaves GRABING, which may be FAILED, so callers must check
            // again, as IsAddonFile does.
            while (mFullListState == FULLLIST_STATE.GRABING)
            {
                yield return null;
            }
        }

        /// <summary>
        /// True only after a successful fetch, for a non-empty path that is listed with a non-empty
        /// MD5; every other case, including a list still loading, gives false.
        /// </summary>
        public bool IsAddonFile(string reltivePath)
        {
            if (mFullListState != FULLLIST_STATE.SUCCESS)
            {
                return false;
            }

            //为空就返回
            if (string.IsNullOrEmpty(reltivePath) || null == mDicFullList || !mDicFullList.ContainsKey(reltivePath))
            {
                return false;
            }

            FileInfo info = mDicFullList[reltivePath];
            if (null == info || string.IsNullOrEmpty(info.md5))
            {
                return false;
            }

            return true;
        }
        public IEnumerator DownloadSeperateFile(string localeFile, string reltivePath, bool md5Check = true)
        {
            //等待list
            yield return FullListStateCheck();

            if (!IsAddonFile(reltivePath))
            {
                yield break;
            }

            FileInfo info = mDicFullList[reltivePath];
            
            if (null == info || string.IsNullOrEmpty(info.md5))
            {
                yield break;
            }
            string localeMD5 = FileUtils.CaculateFileMd5(localeFile);
            // A matching hash means the local copy is current, and nothing is downloaded.
            if (localeMD5 != info.md5)
            {
                // Deleted before downloading, so if every attempt and retry fails, the old file is
                // gone rather than kept.
                FileUtils.DeleteFile(localeFile);

                WaitResult<bool> result = null;
                do
                {
                    bool gobackSource = false;
                    int tryTimes = 0;
                    // Two attempts per round. The first passes gobackSource false; after a hash
                    // mismatch the next passes true. With md5Check false, the list's own hash
                    // stands in for the download's, so any downloaded file passes.
                    while(tryTimes < 2)
                    {
                        tryTimes++;
                        yield return DownloadRoutine(ServerFilePath + info.base64Path, CachTempFile3, gobackSource);

                        if (File.Exists(CachTempFile3))
                        {
                            //增加MD5校验
                            string md5_download = md5Check ? FileUtils.CaculateFileMd5(CachTempFile3) : info.md5;
                            if (md5_download != info.md5)
                            {
                                gobackSource = true;
                                LogMan.Logout(LogMan.Tag.Warning, "[Addon]DownloadSeperateFile----File check failed {0} :  local {1}, server {2}, path {3} ", reltivePath, md5_download, info.md5, info.base64Path);
                                continue;
                            }
                            // If the move fails, the loop carries on, and the next attempt
                            // downloads again.
                            if (FileUtils.MoveFile(CachTempFile3, localeFile))
                            {
                                LogMan.Logout(LogMan.Tag.Debug, "[Addon]DownloadSeperateFile----Update file {0} :  local {1}, server {2}", reltivePath, localeMD5, info.md5);
                                break;
                            }
                        }
                        else
                        {
                            LogMan.Logout(LogMan.Tag.Warning, "[Addon]DownloadSeperateFile----Update file failed {0} :  local {1}, server {2}, path {3}", reltivePath, localeMD5, info.md5, info.base64Path);
                        }
                    }
                    // Success is judged by the local file existing. Otherwise the user is asked,
                    // and a true answer starts another two-attempt round.
                    if (File.Exists(localeFile))
                    {
                        break;
                    }
                    else
                    {
                        LogMan.Logout(LogMan.Tag.Warning, "[Addon]DownloadSeperateFile failed : {0}", localeFile);
                        result = Bean<AppMananger>.Instance.UserConfirm(Bean<Locale>.Instance.GetBootString("ADDON_SEPERATE_FAILED"));
                    }
                    yield return result.Wait();

                } while (result.Result);//可以重试
            }
        }


        public IEnumerator GetFullListRoutine()
        {
            while (mFullListState == FULLLIST_STATE.GRABING)
            {
                yield return null;
            }

            if (mFullListState == FULLLIST_STATE.SUCCESS)
            {
                yield break;
            }

            mProgress = 0f;
            mInfo = Bean<Locale>.Instance.GetBootString("FULLCHECKING");
            try
            {
                LogMan.Logout(LogMan.Tag.Info, "[Addon]GetFullListRoutine begin : {0}", mFullListState);
                // Set before the routine's first yield, so other callers that reach the wait loops
                // see GRABING and do not start a second fetch.
                mFullListState = FULLLIST_STATE.GRABING;

                int tryTimes = 0;
                Dictionary<string, ResourceUpdater.FileInfo> dic1 = null;
                while (tryTimes < 2)
                {
                    tryTimes++;
                    yield return DownloadRoutine(ServerFileList, CachTempFile3, true);
                    // A missing temp file ends the routine early; the finally below turns that
                    // into FAILED.
                    if (!File.Exists(CachTempFile3))
                    {
                        yield break;
                    }

                    FileUtils.MoveFile(CachTempFile3, CachServerFileList);
                    dic1 = ReadFullList(CachServerFileList);
                    break;
                }

                if (null == dic1)
                {
                    yield break;
                }
                mDicFullList = dic1;
                mFullListState = FULLLIST_STATE.SUCCESS;
            }
            finally
            {
                // The finally runs on every exit, including the early yield breaks, so the state
                // never stays GRABING and the waiting loops are released.
                LogMan.Logout(LogMan.Tag.Info, "[Addon]GetFullListRoutine finally : {0}", mFullListState);
                mProgress = 1f;

                if (mFullListState != FULLLIST_STATE.SUCCESS)
                {
                    mFullListState = FULLLIST_STATE.FAILED;
                }
            }
        }    
    }


}
