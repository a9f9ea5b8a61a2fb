/*
 * Loads and caches player head icon textures for UITexture widgets, keyed by a local .jpg path
 * built from an actor id. When a widget's uri changes, the widget moves between per-path lists and
 * reference counts. A path already in the texture map is shown at once, a file on disk is queued
 * for the load coroutine, and anything else is queued for a background download thread, which then
 * queues it for loading as well. Update must run each frame on the main thread: it starts the
 * thread or coroutine when their flags are set, and destroys textures left unreferenced for over
 * 60 seconds. Uploads and deletes post to server addresses read from Lua when the singleton is
 * created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;
using Ionic.Zip;

namespace EvteVex
{
    public class PlayerHeadIconMan : IDisposable
    {
        private static PlayerHeadIconMan pInst;
        /// <summary>
        /// Created lazily on first access, which also runs the constructor's side effects: hooking
        /// every UITexture uri change and deleting the local icon folder.
        /// </summary>
        public static PlayerHeadIconMan Instance
        {
            get
            {
                if (pInst == null)
                {
                    pInst = new PlayerHeadIconMan();
                }
                return pInst;
            }
        }
        /// <summary>
        /// One cached texture per path; mReferenceCount counts widgets currently showing it,
        /// mTimeNotReferenced starts the eviction countdown, and mPermanent exempts an entry from
        /// eviction in Update.
        /// </summary>
        class IconTextureData
        {
            public Texture2D mTex;
            public int mReferenceCount;
            public float mTimeNotReferenced;
            public bool mPermanent;
            public string mFilePath = string.Empty;
        }
        /// <summary>
        /// Registered in the constructor as a permanent entry with a null texture, so any widget
        /// set to this uri is hidden rather than drawn.
        /// </summary>
        private const string DEFAULT_ICON_NAME = "DefaultHead";
        /// <summary>
        /// Path to every widget that wants that path, including widgets still waiting for a
        /// download or load; the loader reads this list to apply a finished texture.
        /// </summary>
        Dictionary<string, List<UITexture>> mIconNameToUITexMap = new Dictionary<string, List<UITexture>>();
        Dictionary<string, IconTextureData> mLoadedTextureMap = new Dictionary<string, IconTextureData>();
        /// <summary>
        /// Filled on the main thread and drained by the download thread, with access to the queue
        /// guarded by mDownloadMutex.
        /// </summary>
        Queue<string> mDownloadUri = new Queue<string>();
        /// <summary>
        /// Fed by both the main thread and the download thread under mLoadQueueMutex, and drained
        /// by LoadTextureCoroutine.
        /// </summary>
        Queue<string> mLoadUri = new Queue<string>();
        object mLoadQueueMutex = new object();
        object mDownloadMutex = new object();
        /// <summary>
        /// Cleared and reused on each call to MapActorIdToIconName, which avoids allocating a
        /// builder per call.
        /// </summary>
        StringBuilder mStrBuilder = new StringBuilder(200);
        /// <summary>
        /// The three server addresses stay null unless the matching Lua function returns exactly
        /// one value.
        /// </summary>
        string mHeadIconDownloadServerAddress = null;
        string mHeadIconUploadServerAddress = null;
        string mHeadIconDeleteServerAddress = null;
        string mLocalHeadIconPath = null;
        /// <summary>
        /// Null means no download thread is running; DownloadHeadIconFunc sets it back to null once
        /// its queue is empty, so Update can start a new thread.
        /// </summary>
        Thread mDownloadThread;
        Coroutine mLoadCoroutine;
        /// <summary>
        /// Set by whoever enqueues work and cleared in Update once a thread or coroutine has been
        /// started.
        /// </summary>
        bool mCheckDownloadThread = false;
        bool mCheckLoadCoroutine = false;
        Texture2D mTemporaryIcon;
        /// <summary>
        /// Keys are collected here during enumeration and removed afterwards, because a Dictionary
        /// cannot be modified while it is being enumerated.
        /// </summary>
        List<string> mTempTexNamesNeedDestroy = new List<string>();

        public string HeadIconDownloadServerAddress { get { return mHeadIconDownloadServerAddress; } }
        public string HeadIconUploadServerAddress { get { return mHeadIconUploadServerAddress; } }
        public string HeadIconDeleteServerAddress { get { return mHeadIconDeleteServerAddress; } }
        protected string LocalHeadIconPath {
            get
            {
                if (mLocalHeadIconPath == null)
                    mLocalHeadIconPath = string.Format("{0}/headicon/", AppConfig.path_context.external_folder);
                return mLocalHeadIconPath;
            }
        }
        private PlayerHeadIconMan()
        {
            // From here on, every SetUriMainTexture call on any UITexture is routed through
            // OnUITextureUriMainTexChanged.
            UITexture.gOnUriTextureChanged = OnUITextureUriMainTexChanged;
            IconTextureData defaultTex = new IconTextureData();
            defaultTex.mPermanent = true;
            mLoadedTextureMap.Add(DEFAULT_ICON_NAME, defaultTex);

            // Clears the cached files each time the manager is created, so icons are fetched again
            // rather than read from an earlier cache.
            FileUtils.DeleteDirectory(LocalHeadIconPath);

            if (mHeadIconDownloadServerAddress == null)
            {
                object[] oaddress = Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.GetHeadIconDownloadAddress");
                if (oaddress != null && oaddress.Length == 1)
                {
                    mHeadIconDownloadServerAddress = (string)oaddress[0];
                }
            }
            if (mHeadIconUploadServerAddress == null)
            {
                object[] oaddress = Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.GetHeadIconUploadAddress");
                if (oaddress != null && oaddress.Length == 1)
                {
                    mHeadIconUploadServerAddress = (string)oaddress[0];
                }
            }
            if (mHeadIconDeleteServerAddress == null)
            {
                object[] oaddress = Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.GetHeadIconDeleteAddress");
                if (oaddress != null && oaddress.Length == 1)
                {
                    mHeadIconDeleteServerAddress = (string)oaddress[0];
                }
            }
        }

        /// <summary>
        /// For example, actor 42 maps to "&lt;external_folder&gt;/headicon/42.jpg"; setting that
        /// uri fires the hook, which shows, loads or downloads the icon.
        /// </summary>
        public void RequestUIDisplay(UITexture uiTex, UInt64 actorId)
        {
            string iconfilename = MapActorIdToIconName(actorId);
            uiTex.SetUriMainTexture(iconfilename);
        }
        public void OnUITextureUriMainTexChanged(UITexture uiTex, string oldUri, string newUri)
        {
            bool tocheckLoaded = false;
            List<UITexture> iconUITexList;
            // Releases the old uri; once the count reaches zero it is clamped and timestamped, and
            // Update destroys the texture 60 seconds later.
            if (mLoadedTextureMap.ContainsKey(oldUri))
            {
                IconTextureData oldIconTexData = mLoadedTextureMap[oldUri];
                oldIconTexData.mReferenceCount--;
                if (oldIconTexData.mReferenceCount <= 0)
                {
                    oldIconTexData.mReferenceCount = 0;
                    oldIconTexData.mTimeNotReferenced = Time.realtimeSinceStartup;
                }
            }
            // A texture that is already cached is applied right away, and the widget is hidden
            // only when the new uri is the default icon.
            if (mLoadedTextureMap.ContainsKey(newUri))
            {
                IconTextureData newIconTexData = mLoadedTextureMap[newUri];
                newIconTexData.mReferenceCount++;
                uiTex.mainTexture = newIconTexData.mTex;
                uiTex.gameObject.SetActive(newUri != DEFAULT_ICON_NAME);
                tocheckLoaded = true;
            }
            if (mIconNameToUITexMap.ContainsKey(oldUri))
            {
                mIconNameToUITexMap[oldUri].Remove(uiTex);
            }
            // An empty uri only detaches the widget from its previous path; nothing is tracked or
            // queued.
            if (string.IsNullOrEmpty(newUri))
            {
                return;
            }
            iconUITexList = null;
            if (!mIconNameToUITexMap.ContainsKey(newUri))
            {
                iconUITexList = new List<UITexture>();
                mIconNameToUITexMap[newUri] = iconUITexList;
            }
            else
            {
                iconUITexList = mIconNameToUITexMap[newUri];
            }
            iconUITexList.Add(uiTex);
            // Already cached, so no load or download is needed; the widget was still added to the
            // list above.
            if (tocheckLoaded)
            {
                return;
            }
            // The uri is used directly as a file path: a file already on disk goes straight to the
            // load queue, and a missing one is queued for download.
            if (File.Exists(newUri))
            {
                lock (mLoadQueueMutex)
                {
                    mLoadUri.Enqueue(newUri);
                    mCheckLoadCoroutine = true;
                }
            }
            else
            {
                lock(mDownloadMutex)
                {
                    mDownloadUri.Enqueue(newUri);
                }
                // Update reads this flag on its next call and starts the download thread if none
                // is running.
                mCheckDownloadThread = true;
            }
        }
        string MapActorIdToIconName(UInt64 actorId)
        {
            mStrBuilder.Length = 0;
            mStrBuilder.Append(LocalHeadIconPath);
            mStrBuilder.Append(actorId);
            mStrBuilder.Append(".jpg");
            return mStrBuilder.ToString();
        }
        /// <summary>
        /// Runs on the worker thread until the queue is empty. A path is queued for loading whether
        /// or not its download succeeded; if no file appeared, the coroutine finds it missing and
        /// the widgets fall back to the default icon.
        /// </summary>
        void DownloadHeadIconFunc()
        {
            while (mDownloadUri.Count > 0)
            {
                string iconfilename = string.Empty;
                lock (mDownloadMutex)
                {
                    iconfilename = mDownloadUri.Dequeue();
                }
                if (!string.IsNullOrEmpty(iconfilename) && !mLoadedTextureMap.ContainsKey(iconfilename) && !File.Exists(iconfilename))
                {
                    DownloadOneIconFile(iconfilename);
                    lock (mLoadQueueMutex)
                    {
                        mLoadUri.Enqueue(iconfilename);
                        mCheckLoadCoroutine = true;
                    }
                }
            }
            mDownloadThread = null;
        }
        /// <summary>
        /// Builds the remote address by replacing the local folder prefix, so
        /// "&lt;local&gt;/headicon/42.jpg" becomes "&lt;download address&gt;42.jpg". The file is
        /// written to a ".temp" name and moved into place only after the whole body has been read,
        /// so the loader's File.Exists check never sees a partial file. Returns false after any
        /// exception.
        /// </summary>
        bool DownloadOneIconFile(string uri)
        {
            string serverAddr = uri.Replace(LocalHeadIconPath, HeadIconDownloadServerAddress);
            string tmpSaveLocation = uri + ".temp";
            string directoryname = Path.GetDirectoryName(uri);
            if (!Directory.Exists(directoryname))
            {
                Directory.CreateDirectory(directoryname);
            }
            try
            {
                WebRequest request = WebRequest.Create(serverAddr);
                request.Timeout = 10000; //wait 10 sec
                request.Method = "GET";
                request.ContentType = "application/octet-stream";
                using (WebResponse webResponse = request.GetResponse()) 
                {
                    using (FileStream fileStream = new FileStream(tmpSaveLocation, FileMode.Create, FileAccess.Write))
                    {
                        using (Stream stream = webResponse.GetResponseStream())
                        {
                            // Reads in 200 KB chunks until Read returns 0 at end of stream.
                            byte[] toDownload = new byte[1024 * 200];
                            int bytesReceived = 1;
                            while (bytesReceived > 0)
                            {
                                bytesReceived = stream.Read(toDownload, 0, toDownload.Length);
                                fileStream.Write(toDownload, 0, bytesReceived);
                                fileStream.Flush();
                            }
                        }  
                    }
                }
                return FileUtils.MoveFile(tmpSaveLocation, uri);
            }
            catch (Exception e)
            {
                LogMan.Logout(LogMan.Tag.Log, "DownloadHeadIcon Failed: {0}, {1}", serverAddr, e.Message);
                return false;
            }
        }
        /// <summary>
        /// Runs on the main thread and handles one queued path at a time, yielding at least one
        /// frame per path so loading is spread over frames.
        /// </summary>
        IEnumerator LoadTextureCoroutine()
        {
            // Yield once first so the handle is assigned in Update before it can be cleared below.
            yield return null;
            while (mLoadUri.Count > 0)
            {
                string loadIconName;
                lock (mLoadQueueMutex)
                {
                    loadIconName = mLoadUri.Dequeue();
                }
                // Skips duplicate queue entries whose texture was already loaded earlier.
                if (!string.IsNullOrEmpty(loadIconName) && !mLoadedTextureMap.ContainsKey(loadIconName))
                {
                    if (!File.Exists(loadIconName))
                    {
                        OnLoadHeadTextureFailed(loadIconName);
                        continue;
                    }
                    string www_path = Util.FormatAssetbundleFullPath(loadIconName);
                    using(WWW www_resource = new WWW(www_path))
                    {
                        while (!www_resource.isDone)
                        {
                            yield return null;
                        }
                        if (www_resource.error != null)
                        {
                            OnLoadHeadTextureFailed(loadIconName);
                            LogMan.Logout(LogMan.Tag.Error, "Load Head Icon {0} Failed", loadIconName);
                        }
                        else
                        {
                            Texture2D tex = www_resource.texture;
                            if (tex == null)
                            {
                                OnLoadHeadTextureFailed(loadIconName);
                                LogMan.Logout(LogMan.Tag.Error, "Not a supported texture file: {0}.", loadIconName);
                            }
                            else
                            {
                                // Stamped now so the entry can still be evicted after 60 seconds
                                // if no live widget ends up counted below.
                                IconTextureData iconTexData = new IconTextureData();
                                mLoadedTextureMap.Add(loadIconName, iconTexData);
                                iconTexData.mTimeNotReferenced = Time.realtimeSinceStartup;
                                iconTexData.mTex = tex;
                                if (mIconNameToUITexMap.ContainsKey(loadIconName))
                                {
                                    List<UITexture> uiTexList = mIconNameToUITexMap[loadIconName];
                                    // Walks backward so RemoveAt does not shift entries not yet
                                    // visited; destroyed Unity widgets compare equal to null and
                                    // are pruned here.
                                    for (int i = uiTexList.Count - 1; i >= 0; --i)
                                    {
                                        if (uiTexList[i] == null)
                                        {
                                            uiTexList.RemoveAt(i);
                                        }
                                        else
                                        {
                                            uiTexList[i].mainTexture = tex;
                                            uiTexList[i].gameObject.SetActive(true);
                                            ++iconTexData.mReferenceCount;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    yield return null;
                }
            }
            // Clearing the handle lets Update start a fresh coroutine the next time work is
            // queued.
            mLoadCoroutine = null;
        }
        /// <summary>
        /// Switches every live widget waiting on this path to the default icon, which hides it.
        /// </summary>
        void OnLoadHeadTextureFailed(string uri)
        {
            if (mIconNameToUITexMap.ContainsKey(uri))
            {
                List<UITexture> uiTexList = mIconNameToUITexMap[uri];
                // A copy is iterated because SetUriMainTexture re-enters
                // OnUITextureUriMainTexChanged, and that call removes the widget from the original
                // list.
                List<UITexture> tempList = new List<UITexture>();
                tempList.AddRange(uiTexList);
                for (int i = tempList.Count - 1; i >= 0; --i)
                {
                    if (tempList[i] != null)
                    {
                        tempList[i].SetUriMainTexture(DEFAULT_ICON_NAME);
                    }
                    else
                    {
                        uiTexList.RemoveAt(i);
                    }
                }
            }
        }
        /// <summary>
        /// Must be called each frame on the main thread, since it starts coroutines and destroys
        /// textures.
        /// </summary>
        public void Update()
        {
            if (mCheckDownloadThread)
            {
                if (mDownloadThread == null)
                {
                    mDownloadThread = new Thread(()=> 
                    {
                        DownloadHeadIconFunc();
                    });
                    mDownloadThread.Start();
                }
                mCheckDownloadThread = false;
            }
            if (mCheckLoadCoroutine)
            {
                if (mLoadCoroutine == null)
                {
                    mLoadCoroutine = Co.Start(LoadTextureCoroutine());
                }
                // The flag is cleared under the queue lock, the same lock the download thread
                // holds when it sets the flag while enqueuing.
                lock(mLoadQueueMutex)
                {
                    mCheckLoadCoroutine = false;
                }
            }
            // An entry is destroyed when it is not permanent, has no references, and has been
            // unreferenced for more than 60 seconds; a widget later asking for that path triggers
            // a fresh load.
            float realtimeSinceStart = Time.realtimeSinceStartup;
            var iconmapenum = mLoadedTextureMap.GetEnumerator();
            while (iconmapenum.MoveNext())
            {
                var icondataitem = iconmapenum.Current.Value;
                if (icondataitem.mReferenceCount == 0 && !icondataitem.mPermanent)
                {
                    if ((realtimeSinceStart - icondataitem.mTimeNotReferenced) > 60.0f)
                    {
                        mTempTexNamesNeedDestroy.Add(iconmapenum.Current.Key);
                        GameObject.Destroy(icondataitem.mTex);
                        icondataitem.mTex = null;
                    }
                }
            }
            iconmapenum.Dispose();
            for (int i = 0; i < mTempTexNamesNeedDestroy.Count; ++i)
            {
                mLoadedTextureMap.Remove(mTempTexNamesNeedDestroy[i]);
            }
            mTempTexNamesNeedDestroy.Clear();
        }

        /// <summary>
        /// Ignores paths that do not exist; otherwise it passes a null texture and the cropped
        /// file's path to the Lua handler.
        /// </summary>
        public void OnCropImage(string path)
        {
            LogMan.Logout(LogMan.Tag.Log, "Unity Receive OnCropImage {0}", path);
            if (!File.Exists(path))
                return;
            Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.OnGetCropImage", (UITexture)null, path);
            
        }

        /// <summary>
        /// Uploads the cropped file for the host player. Only on a successful upload is that file
        /// moved to the player's cache path, then reloaded into any widgets showing it, and a
        /// success message is shown through Lua.
        /// </summary>
        public void SaveCropImage(string path)
        {
            if (!File.Exists(path))
                return;
            var playerId = Singleton<Game>.Instance.GetHostPlayer().CID;
            Action<string, bool> onDownloadComplete = delegate (string fpath, bool result)
            {
                if (result)
                {
                    string localName = MapActorIdToIconName(playerId);
                    if (FileUtils.MoveFile(fpath, localName))
                    {
                        LogMan.Logout(LogMan.Tag.Log, "Copy File from {0} to {1} success", path, localName);

                        ReloadIcon(localName);
                        Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowCommonMsg", null, "UPLOAD_ICON_SUCCESS");
                    }
                }
            };
            Co.Start(UploadHeadIcon(path, playerId, onDownloadComplete));
        }
        /// <summary>
        /// Removes the local cached file at once and sends the remote delete request in a
        /// coroutine.
        /// </summary>
        public void DeletePlayerHeadIcon(UInt64 playerId)
        {
            FileUtils.DeleteFile(MapActorIdToIconName(playerId));
            Co.Start(DeleteRemotePlayerHeadIcon(playerId));
        }

        /// <summary>
        /// Reads the whole file and posts it as the "IconUpload" field, named
        /// "&lt;playerId&gt;.jpg". A response body of exactly "0" counts as success. The finally
        /// block reports the result whether the request succeeds, fails or throws while reading the
        /// file.
        /// </summary>
        IEnumerator UploadHeadIcon(string path, UInt64 playerId, Action<string, bool> onComplete = null)
        {
            bool result = false;
            try
            {
                FileInfo t = new FileInfo(path);

                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                byte[] data = new byte[t.Length];
                fs.Read(data, 0, data.Length);
                fs.Close();

                WWWForm form = new WWWForm();
                form.AddBinaryData("IconUpload", data, playerId.ToString() + ".jpg");

                using (WWW www = new WWW(HeadIconUploadServerAddress, form))
                {
                    yield return www;
                    if (www.error != null)
                    {
                        LogMan.Logout(LogMan.Tag.Error, "Unity Upload HeadIcon Failed {0}", path);
                        yield break;
                    }
                    result = www.text == "0";
                }
            }
            finally
            {
                if (onComplete != null)
                {
                    onComplete(path, result);
                }
            }
        }
        /// <summary>
        /// Posts the remote file name "&lt;playerId&gt;.jpg" and logs the server's reply; a failed
        /// request is only logged.
        /// </summary>
        IEnumerator DeleteRemotePlayerHeadIcon(UInt64 playerId)
        {
            string remoteName = playerId.ToString() + ".jpg";
            WWWForm form = new WWWForm();
            form.AddField("FileName", remoteName);

            using (WWW www = new WWW(HeadIconDeleteServerAddress, form))
            {
                yield return www;
                if (www.error != null)
                {
                    LogMan.Logout(LogMan.Tag.Error, "Unity Delete HeadIcon Failed {0}", playerId);
                    yield break;
                }
                Debug.Log(www.text);
            }
        }
        /// <summary>
        /// Clears the widgets' textures, destroys and drops the cached entry, and requeues the
        /// path, so the loader reads the new file and reapplies it to every widget in
        /// mIconNameToUITexMap, rebuilding the reference count.
        /// </summary>
        void ReloadIcon(string path)
        {
            List<UITexture> uiTexList;
            int i;
            if (mIconNameToUITexMap.ContainsKey(path))
            {
                uiTexList = mIconNameToUITexMap[path];
                for (i = 0; i < uiTexList.Count; ++i)
                {
                    uiTexList[i].mainTexture = null;
                }
            }
            if (mLoadedTextureMap.ContainsKey(path))
            {
                IconTextureData icondata = mLoadedTextureMap[path];
                GameObject.Destroy(icondata.mTex);
                icondata.mTex = null;
                mLoadedTextureMap.Remove(path);
            }
            lock (mLoadQueueMutex)
            {
                mLoadUri.Enqueue(path);
                mCheckLoadCoroutine = true;
            }
        }
        /// <summary>
        /// Sends any path through the same uri pipeline, so a path that is not on disk is queued
        /// for download like an actor icon.
        /// </summary>
        public void ShowTemporaryHeadIcon(string path, UITexture tex)
        {
            if (tex != null)
            {
                tex.SetUriMainTexture(path);
            }
        }

        public void Dispose()
        {

        }
    }
}
