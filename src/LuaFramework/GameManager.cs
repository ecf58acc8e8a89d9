/*
 * Builds the UI root, makes sure the data directory holds the packaged files, then syncs it
 * against the server's files.dat before starting the resource manager and Lua. A missing data
 * directory, lua folder or files.dat triggers OnExtractResource, which copies the packaged files
 * and then runs OnUpdateResource; otherwise the update runs directly. Download results go to
 * ThreadManager as events. Completion handlers only park their event in a field under m_lockObj,
 * so Update finishes the work on the main thread. A second flow fetches the files listed after the
 * "[" line of files.dat and reports progress through onDownFile.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using LuaFramework;
using System;
using DG.Tweening;

namespace LuaFramework {
    public class GameManager : Manager {


        /// <summary>
        /// Counts failed download attempts across both the startup update and appended downloads;
        /// it is never reset and only shows up in the retry text.
        /// </summary>
        int retryCount = 0;
        bool isDownloadSuccessful;
        void Start() { Init(); }

        #region 

        /// <summary>
        /// Seconds to wait before retrying a failed request; each wait loop adds Time.deltaTime
        /// once per frame until the sum reaches this value.
        /// </summary>
        float TryTime = 1f;
        #endregion

        /// <summary>
        /// Set only at the end of OnResourceInited, so pause and focus events are forwarded to Lua
        /// only after the Lua "Game" module has been loaded and told OnInitOK.
        /// </summary>
        protected static bool initialize = false;

        /// <summary>
        /// Pending completion events stored by the ThreadManager handlers and consumed by Update;
        /// both are read and written only under m_lockObj.
        /// </summary>
        ThreadEvent OnUpdateFinish_ee;
        ThreadEvent OnUpdateGameFileFinish_ee;
        List<string> downloadFiles = new List<string>();
        /// <summary>
        /// Appended file names queued by AppendGameDownFile that still need downloading;
        /// OnUpdateGameResource walks it in order.
        /// </summary>
        List<string> m_AppendDownFileList = new List<string>();
        /// <summary>
        /// Set by StopGameDownFile. OnUpdateGameResource checks it only while waiting on an
        /// in-flight request, not during retry waits.
        /// </summary>
        bool m_IsStopAppendDownFile = false;
        int m_AppendMaxErrorCount = 3;
        /// <summary>
        /// Remaining failure budget for one StartGameDownFile batch, reset from
        /// m_AppendMaxErrorCount. It is shared by all files in the batch, not kept per file.
        /// </summary>
        int m_AppendErrorCount;
        string downloadFileVersion;
        /// <summary>
        /// Versions read from the previous .ver file by PreGameDownFile. newDownloadFileVersionList
        /// holds what gets written back, so only files confirmed or downloaded in this session
        /// survive into the next .ver file.
        /// </summary>
        Dictionary<string, string> downloadFileVersionList = new Dictionary<string, string>();
        Dictionary<string, string> newDownloadFileVersionList = new Dictionary<string, string>();
        /// <summary>
        /// Path-to-hash entries from the part of files.dat after the "[" line. LoadAppendFileList
        /// fills it only once the startup update finishes, so AppendGameDownFile returns -1 for
        /// every name before then.
        /// </summary>
        static Dictionary<string, string> AppendFileList = new Dictionary<string, string>();
        /// <summary>
        /// Guards the pending event fields and newDownloadFileVersionList, which the ThreadManager
        /// handlers touch.
        /// </summary>
        static readonly object m_lockObj = new object();

        /// <summary>
        /// 初始化游戏管理器
        /// </summary>
        void Init() {
            InitGui();
            DontDestroyOnLoad(gameObject);  //防止销毁自己
            GameObject titlePanel = GameObject.Find("LogicApp/UIRoot/Camera/TitlePanel");
            if (null != titlePanel) {
                titlePanel.SetActive(true);
            }
            // Starts one of two coroutine chains; both end by queuing the UpdateFinish event that
            // leads to OnResourceInited.
            CheckExtractResource(); //释放资源  



            // -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen from dimming.
            Screen.sleepTimeout = -1;
            Application.targetFrameRate = 45;



        }
        /// <summary>
        /// Rebuilds AppendFileList from the local files.dat. Lines up to and including the "["
        /// marker are skipped, and each later "path|hash" line becomes an entry. For example, the
        /// lines "a.unity3d|x", "[", "b.unity3d|y" yield only b.unity3d → y. A path repeated after
        /// the marker makes Dictionary.Add throw.
        /// </summary>
        private void LoadAppendFileList() {
            AppendFileList.Clear();
            bool inAppendList = false;
            string dataPath = Util.DataPath;
            string[] fileLists = File.ReadAllLines(dataPath + "files.dat");
            for (int i = 0; i < fileLists.Length; i++) {
                string[] keyValue = fileLists[i].Split('|');
                if (inAppendList) {
                    AppendFileList.Add(keyValue[0], keyValue[1]);
                }
                else {
                    if ("[" == keyValue[0]) {
                        inAppendList = true;
                    }
                }
            }
        }
        #region 解压缩动态加载UI
        /// <summary>
        /// 初始化界面
        /// </summary>

        public void InitGui() {
            string uiRootName = "UIRoot";
            GameObject uiRoot = GameObject.Find(uiRootName);
            // Returns early when a UIRoot object already exists, so a repeat call does not create
            // a second root.
            if (uiRoot != null) {
                return;
            }
            GameObject go = Util.LoadPrefab(uiRootName);
            uiRoot = Instantiate(go);
            uiRoot.name = uiRootName;
        }
        #endregion





        /// <summary>
        /// 释放资源
        /// </summary>
        public void CheckExtractResource() {
            // All three must exist to skip extraction. A data directory that lacks lua/ or
            // files.dat is treated as never extracted, and OnExtractResource wipes it.
            bool isExists = (Directory.Exists(Util.DataPath)) &&
              (Directory.Exists(Util.DataPath + "lua/")) &&
              File.Exists(Util.DataPath + "files.dat");
            if (!isExists) {

            }
            else {
                StartCoroutine(OnUpdateResource());
                return;
            }   //文件已经解压过了，自己可添加检查文件列表逻辑
            StartCoroutine(OnExtractResource());    //启动释放协成 
        }

        /// <summary>
        /// Recreates the data directory from scratch and copies files.dat from the app content
        /// path. It then copies every file listed before the "[" marker, yielding a frame per file
        /// so the loading text can update. On Android each copy is read through WWW instead of
        /// File. When it finishes it chains into OnUpdateResource.
        /// </summary>
        IEnumerator OnExtractResource() {
            string dataPath = Util.DataPath;  //数据目录
            string resPath = Util.AppContentPath(); //游戏包资源目录

            // Deleting the whole directory first discards any partial or stale contents from an
            // earlier run.
            if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
            Directory.CreateDirectory(dataPath);

            string infile = resPath + "files.dat";
            string outfile = dataPath + "files.dat";
            if (File.Exists(outfile)) File.Delete(outfile);


            string message = "正在解包文件:>files.dat";
            HZMJLoading.GetInstance().SetProccessText(true, message, 0, true, true);

            if (Application.platform == RuntimePlatform.Android) {
                WWW www = new WWW(infile);
                yield return www;

                if (www.isDone) {
                    File.WriteAllBytes(outfile, www.bytes);
                }
                yield return 0;
            } else {
                if (File.Exists(infile)) {
                    File.Copy(infile, outfile, true);
                }
            }
            yield return new WaitForEndOfFrame();

            //释放所有文件到数据目录
            if (File.Exists(outfile)) {
                string[] files = File.ReadAllLines(outfile);
                foreach (var file in files) {
                    string[] fs = file.Split('|');
                    // The "[" line ends the base list; entries after it are left for the
                    // appended-download flow.
                    if ("[" == fs[0]) {
                        break;
                    }
                    infile = resPath + fs[0];
                    outfile = dataPath + fs[0];
                    message = "正在解包文件:>" + fs[0];
                    HZMJLoading.GetInstance().SetProccessText(true, message, 0, true, true);


                    string dir = Path.GetDirectoryName(outfile);
                    if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);

                    if (Application.platform == RuntimePlatform.Android) {
                        WWW www = new WWW(infile);
                        yield return www;

                        if (www.isDone) {
                            File.WriteAllBytes(outfile, www.bytes);
                        }
                        yield return 0;
                    } else {
                        if (File.Exists(outfile)) {
                            File.Delete(outfile);
                        }
                        if (File.Exists(infile)) {
                            File.Copy(infile, outfile, true);
                        }
                    }
                    yield return new WaitForEndOfFrame();

                }  ///for


            }


            message = "解包完成!!!";
            HZMJLoading.GetInstance().SetProccessText(true, message, 1, true, true);
            yield return new WaitForSeconds(0.1f);


            message = string.Empty;

            //释放完成，开始启动更新资源
            StartCoroutine(OnUpdateResource());

        }
        /// <summary>
        /// 检查更新资源
        /// </summary>
        /// <returns></returns>
        IEnumerator OnUpdateResource() {
            // Downloads the server's files.dat, retrying until it succeeds, and saves it over the
            // local copy. If its MD5 matches the one recorded in filesVersion.dat, the
            // file-by-file check is skipped. Otherwise each base entry whose local file is missing
            // or has a different MD5 is downloaded and queued to ThreadManager as an UpdateExtract
            // event. It always ends by queuing UpdateFinish with the new MD5 and the data path.
            downloadFiles.Clear();

            string dataPath = Util.DataPath;  //数据目录

            string url = AppConst.WebUrl;
            // The timestamp goes into a v= query parameter so each run requests the server files
            // with a new URL.
            string random = System.DateTime.Now.ToString("yyyymmddhhmmss");

            string listUrl = url + "files.dat?v=" + random;
            Debug.LogWarning("LoadUpdate---->>>" + listUrl);

            WWW www = null;
            // There is no retry limit: the loop only exits once files.dat downloads without error,
            // waiting TryTime between attempts.
            while (true) {
                if (www != null) www.Dispose();
                www = new WWW(listUrl);
                yield return www;

                if (www.error != null) {

                    HZMJLoading.GetInstance().SetProccessText(true, "正在尝试重启下载", 0, true, true);
                    float waitTime = 0;
                    while (true) {
                        yield return new WaitForEndOfFrame();
                        waitTime += Time.deltaTime;
                        if (waitTime >= TryTime) {
                            break;
                        }
                    }
                    continue;
                } else {
                    if (!Directory.Exists(dataPath)) {
                        Directory.CreateDirectory(dataPath);
                    }
                    File.WriteAllBytes(dataPath + "files.dat", www.bytes);
                    break;
                }
            }


            string filesMd5 = Util.md5file(dataPath + "files.dat");

            // filesVersion.dat is written only in OnUpdateFinishDispose, after a complete run. An
            // interrupted update therefore leaves the old hash, and the next launch checks every
            // file again.
            bool isNeedLoad = true;

            if (File.Exists(dataPath + "filesVersion.dat")) {
                string[] versionLines = File.ReadAllLines(dataPath + "filesVersion.dat");
                if (versionLines != null && versionLines[0] == filesMd5) {
                    isNeedLoad = false;
                }
            }

            string message = string.Empty;
            if (isNeedLoad == true) {
                // www still holds the files.dat response here, so its text, split on '\n', drives
                // the per-file loop.
                string filesText = www.text;
                string[] files = filesText.Split('\n');

                for (int i = 0; i < files.Length; i++) {
                    if (string.IsNullOrEmpty(files[i])) continue;
                    string[] keyValue = files[i].Split('|');
                    string f = keyValue[0];
                    if ("[" == f) {
                        break;
                    }
                    string localfile = (dataPath + f).Trim();
                    // Entries whose path would resolve outside the data directory, such as "../x",
                    // are logged and skipped.
                    if (!IsUnderDataPath(dataPath, localfile)) {
                        Debug.LogWarning("LoadUpdate skip---->>>" + f);
                        continue;
                    }


                    string path = Path.GetDirectoryName(localfile);
                    if (!Directory.Exists(path)) Directory.CreateDirectory(path);

                    string fileUrl = url + keyValue[0] + "?v=" + random;
                    bool iscmp = false;
                    // Asset bundles whose URL does not contain /lua/ are fetched with a ".cmp"
                    // suffix. iscmp travels with the bytes in the extract event.
                    if (!fileUrl.Contains("/lua/") && fileUrl.Contains(".unity3d")) {
                        iscmp = true;
                        fileUrl = url + keyValue[0] + ".cmp?v=" + random;
                    }
                    bool canUpdate = !File.Exists(localfile);
                    if (!canUpdate) {
                        string remoteMd5 = keyValue[1].Trim();
                        string localMd5 = Util.md5file(localfile);
                        canUpdate = !remoteMd5.Equals(localMd5);
                        // The outdated file is deleted before downloading. If the app stops
                        // mid-download, the file is then missing, and the next run downloads it
                        // again.
                        if (canUpdate) File.Delete(localfile);
                    }
                    if (canUpdate) {   //本地缺少文件
                        HZMJLoading.GetInstance().SetProccessText(true, keyValue[0] + " " + "下载中" + ": " + "0 %", 0, true, true);



                        // Retries until success. A request counts as stalled when its progress has
                        // not risen for more than 10 seconds; it is then disposed and retried
                        // after TryTime. For example, progress stuck at 0.4 since Time.time 20 is
                        // abandoned once Time.time passes 30.
                        while (true)
                        {
                            float nprss = 0;
                            float ntime = Time.time;
                            bool isError = false;
                            if (www != null) www.Dispose();
                            www = new WWW(fileUrl);
                            while (!www.isDone) {
                                if (www.progress > nprss) {
                                    nprss = www.progress;
                                    ntime = Time.time;
                                    HZMJLoading.GetInstance().SetProccessText(true, keyValue[0] + " " + "下载中" + ": " + ((int)(www.progress * 100)).ToString() + "%", www.progress, true, true);
                                    yield return new WaitForEndOfFrame();
                                } else {
                                    if (Time.time - ntime > 10f) {
                                        www.Dispose();
                                        isError = true;
                                        break;
                                    }
                                    yield return new WaitForEndOfFrame();
                                }
                            }

                            if (isError || www.error != null) {
                                retryCount++;
                                HZMJLoading.GetInstance().SetProccessText(true, keyValue[0] + " " + "正在尝试重启下载 " + retryCount, 0, true, true);
                                float waitTime = 0;
                                while (true) {
                                    yield return new WaitForEndOfFrame();
                                    waitTime += Time.deltaTime;
                                    if (waitTime >= TryTime) {
                                        break;
                                    }
                                }
                                continue;
                            } else {
                                break;
                            }
                        }
                        HZMJLoading.GetInstance().SetProccessText(true, keyValue[0] + " " + "下载完成", 1, true, true);
                        yield return new WaitForEndOfFrame();

                        ThreadEvent ev = new ThreadEvent();
                        ev.Key = "UpdateExtract";
                        ev.func = OnJieYaWanCheng;
                        ev.evParams.Add(iscmp);
                        ev.evParams.Add(localfile);
                        ev.evParams.Add(www.bytes);
                        ThreadManager.AddEvent(ev);
                    }   //尝试下载文件结束
                }

            } //最外层 结束
            yield return new WaitForEndOfFrame();
            message = "更新完成!!";
            HZMJLoading.GetInstance().SetProccessText(true, message, 1, true, true);
            {
                // UpdateFinish is queued even when nothing was downloaded. Its handler only stores
                // the event, and Update completes the startup.
                ThreadEvent ev = new ThreadEvent();
                ev.Key = "UpdateFinish";
                ev.func = OnUpdateFinish;
                ev.evParams.Add(filesMd5);
                ev.evParams.Add(dataPath);
                ThreadManager.AddEvent(ev);
            }
        }
        void OnJieYaWanCheng(ThreadEvent ee) {

        }
        /// <summary>
        /// Resolves both paths with Path.GetFullPath and checks, ordinally, that the file's full
        /// path starts with the root plus a trailing separator. With root "/data/app/",
        /// "/data/app/lua/a.lua" passes, while "/data/app/../x" resolves to "/data/x" and fails.
        /// "/data/app2/x" also fails because the separator is part of the prefix. An empty dataPath
        /// falls back to the current directory.
        /// </summary>
        private static bool IsUnderDataPath(string dataPath, string localfile) {
            string root = Path.GetFullPath(string.IsNullOrEmpty(dataPath) ? "." : dataPath);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString())) {
                root += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(localfile);
            return full.StartsWith(root, StringComparison.Ordinal);
        }
        void OnUpdateFinish(ThreadEvent ee) {
            // Only records the event under the lock; the follow-up work runs later in Update on
            // the main thread.
            lock (m_lockObj) {
                OnUpdateFinish_ee = ee;
            }
        }
        void Update() {
            // Runs each pending completion once and then clears it. The lock is held while the
            // handlers run, so a ThreadManager handler setting one of these fields waits until
            // they finish.
            lock (m_lockObj) {
                if (OnUpdateFinish_ee != null) {
                    OnUpdateFinishDispose(OnUpdateFinish_ee);
                    OnUpdateFinish_ee = null;
                }
                if (OnUpdateGameFileFinish_ee != null) {
                    OnUpdateGameFileFinishDispose(OnUpdateGameFileFinish_ee);
                    OnUpdateGameFileFinish_ee = null;
                }
            }
        }
        void OnUpdateFinishDispose(ThreadEvent ee) {
            // Hides the loading text and loads the appendable file list. It records the files.dat
            // MD5 so the next launch can skip the per-file check, then starts ResManager with
            // OnResourceInited as its callback.
            HZMJLoading.GetInstance().SetProccessText(false, string.Empty, 0, false, false);
            LoadAppendFileList();
            string filesMd5 = (string)ee.evParams[0];
            string dataPath = (string)ee.evParams[1];
            File.WriteAllLines(dataPath + "filesVersion.dat", new string[] { filesMd5 });
            isDownloadSuccessful = true;


            ResManager.initialize(OnResourceInited);
        }

        #region S_S
        /// <summary>
        /// 设置添加游戏文件重新尝试次数
        /// </summary>
        /// <param name="n"></param>
        public void SetAppendMaxErrorCount(int n) {
            m_AppendMaxErrorCount = n;
        }

        public void PreGameDownFile(string versionFile) {
            // Loads "<versionFile>.ver" from the data directory as "path|version" lines into
            // downloadFileVersionList, skipping empty lines, then deletes the file.
            // SaveGameDownFile later rewrites it from newDownloadFileVersionList alone. Call this
            // before AppendGameDownFile, because it clears the queue and both version maps.
            downloadFileVersion = versionFile;
            downloadFileVersionList.Clear();
            newDownloadFileVersionList.Clear();
            m_AppendDownFileList.Clear();
            string dataPath = Util.DataPath;
            if (!Directory.Exists(dataPath)) {
                Directory.CreateDirectory(dataPath);
            }
            string fileName = dataPath + versionFile + ".ver";
            string path = Path.GetDirectoryName(fileName);
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);

            if (File.Exists(fileName)) {
                string[] downFileList = File.ReadAllLines(fileName);
                for (int i = 0; i < downFileList.Length; i++) {
                    if (string.Empty == downFileList[i]) {
                        continue;
                    }
                    string[] keyValue = downFileList[i].Split('|');
                    downloadFileVersionList.Add(keyValue[0], keyValue[1]);
                }
                File.Delete(fileName);
            }
        }

        public int AppendGameDownFile(string fileName) {
            // Returns -1 for a name not in AppendFileList. Returns 1 when the previous .ver
            // recorded the same hash; the entry is then carried into newDownloadFileVersionList
            // and saved at once. Returns 0 after queuing the file for StartGameDownFile. A second
            // call with the same up-to-date name throws from Dictionary.Add.
            if (!AppendFileList.ContainsKey(fileName)) {
                Debug.LogError("AppendGameDownFile: " + fileName + "--- 文件不存在");
                return -1;
            }
            bool isdown = false;
            if (downloadFileVersionList.ContainsKey(fileName) && AppendFileList[fileName] == downloadFileVersionList[fileName]) {
                newDownloadFileVersionList.Add(fileName, downloadFileVersionList[fileName]);
                isdown = true;
                SaveGameDownFile();
            }

            if (isdown) {
                return 1;
            }
            m_AppendDownFileList.Add(fileName);
            Debug.LogError("试图下载：" + fileName);

            return 0;
        }
        public void StartGameDownFile() {
            // With nothing queued it reports state 4 at once and starts no coroutine. Otherwise it
            // reports state 0, restores the failure budget, clears any earlier stop request and
            // starts OnUpdateGameResource.
            if (m_AppendDownFileList.Count <= 0) {
                if (onDownFile != null) {
                    onDownFile(string.Empty, 0, 4);
                }
                return;
            }

            if (onDownFile != null) {
                onDownFile(string.Empty, 0, 0);
            }


            m_AppendErrorCount = m_AppendMaxErrorCount;
            m_IsStopAppendDownFile = false;
            StartCoroutine(OnUpdateGameResource());
        }
        void SaveGameDownFile() {
            // Rewrites the .ver file with one "path|version" line per entry of
            // newDownloadFileVersionList. An empty name set through PreGameDownFile skips the
            // write.
            if (string.Empty == downloadFileVersion) {
                return;
            }
            string dataPath = Util.DataPath;

            string fileName = dataPath + downloadFileVersion + ".ver";
            if (File.Exists(fileName)) File.Delete(fileName);
            string[] allFiles = new string[newDownloadFileVersionList.Count];

            int i = 0;
            foreach (KeyValuePair<string, string> v in newDownloadFileVersionList) {
                allFiles[i++] = v.Key + "|" + v.Value;
            }

            File.WriteAllLines(fileName, allFiles);
        }
        public void StopGameDownFile() {
            m_IsStopAppendDownFile = true;
        }
        IEnumerator OnUpdateGameResource() {
            // Downloads each queued file as "<path>.cmp" with the same stall timeout and TryTime
            // wait as the startup update. A stop request ends the whole batch with state 6, and
            // running out of m_AppendErrorCount ends it with state 5. Each success records the
            // file's AppendFileList hash and queues an UpdateGameFile event. After the loop an
            // UpdateGameFileFinish event is queued.
            string url = AppConst.WebUrl;
            string random = System.DateTime.Now.ToString("yyyymmddhhmmss");
            string dataPath = Util.DataPath;
            for (int i = 0; i < m_AppendDownFileList.Count; i++) {
                string localfile = (dataPath + m_AppendDownFileList[i]).Trim();
                // A path outside the data directory is skipped without costing any of the failure
                // budget.
                if (!IsUnderDataPath(dataPath, localfile)) {
                    Debug.LogWarning("AppendGameDownFile skip: " + m_AppendDownFileList[i]);
                    continue;
                }
                string path = Path.GetDirectoryName(localfile);
                if (!Directory.Exists(path)) Directory.CreateDirectory(path);

                string fileUrl = url + m_AppendDownFileList[i] + ".cmp?v=" + random;

                WWW www=null;
                while (true)
                {
                    float nprss = 0;
                    float ntime = Time.time;
                    bool isError = false;
                    if (www != null) www.Dispose();
                    www = new WWW(fileUrl);
                    while (!www.isDone) {
                        if (m_IsStopAppendDownFile) {
                            if (onDownFile != null) {
                                onDownFile(string.Empty, 1, 6);
                            }
                            yield break;
                        }
                        if (www.progress > nprss) {
                            nprss = www.progress;
                            ntime = Time.time;
                            if (onDownFile != null) {
                                onDownFile(m_AppendDownFileList[i], www.progress, 1);
                            }
                            yield return new WaitForEndOfFrame();
                        } else {
                            if (Time.time - ntime > 10f) {
                                www.Dispose();
                                isError = true;
                                if (onDownFile != null) {
                                    onDownFile(m_AppendDownFileList[i], nprss, 2);
                                }
                                break;
                            }
                            yield return new WaitForEndOfFrame();
                        }
                    }

                    if (isError || www.error != null) {
                        retryCount++;
                        // With the default budget of 3, the third failed attempt anywhere in the
                        // batch ends it, even if the failures were on different files.
                        m_AppendErrorCount--;
                        if (m_AppendErrorCount <= 0) {
                            www.Dispose();
                            if (onDownFile != null) {
                                onDownFile(string.Empty, 0, 5);
                            }
                            yield break;
                        }
                        float waitTime = 0;
                        while (true) {
                            yield return new WaitForEndOfFrame();
                            waitTime += Time.deltaTime;
                            if (waitTime >= TryTime) {
                                break;
                            }
                        }
                        continue;
                    } else {
                        break;
                    }
                }
                // Locked because the UpdateGameFile handler saves this dictionary and may run
                // while the coroutine is still adding to it.
                lock (m_lockObj) {
                    newDownloadFileVersionList.Add(m_AppendDownFileList[i], AppendFileList[m_AppendDownFileList[i]]);
                }
                if (onDownFile != null) {
                    onDownFile(m_AppendDownFileList[i], 1, 3);
                }

                ThreadEvent ev = new ThreadEvent();
                ev.Key = "UpdateGameFile";
                ev.func = OnUpdateGameFile;
                ev.evParams.Add(localfile);
                ev.evParams.Add(www.bytes);
                ThreadManager.AddEvent(ev);
            }
            {
                ThreadEvent ev = new ThreadEvent();
                ev.Key = "UpdateGameFileFinish";
                ev.func = OnUpdateGameFileFinish;
                ThreadManager.AddEvent(ev);
            }
        }
        void OnUpdateGameFile(ThreadEvent ee) {
            // Saves the .ver file after each completed file, so progress recorded so far survives
            // if the batch is stopped.
            lock (m_lockObj) {
                SaveGameDownFile();
            }
        }
        void OnUpdateGameFileFinish(ThreadEvent ee) {
            lock (m_lockObj) {
                OnUpdateGameFileFinish_ee = ee;
            }
        }
        void OnUpdateGameFileFinishDispose(ThreadEvent ee) {
            // Runs from Update on the main thread: saves the .ver file once more and reports state
            // 4.
            SaveGameDownFile();
            if (onDownFile != null) {
                onDownFile(string.Empty, 1, 4);
            }
        }
        #endregion
        /// <summary>
        /// 启动某个更新失败
        /// </summary>
        /// <returns></returns>
        void OnUpdateFailed(string file) {
            string message = "更新失败," + file;
            HZMJLoading.GetInstance().SetProccessText(true, message, 0, true, true);
        }

        /// <summary>
        /// 资源初始化结束
        /// </summary>
        public void OnResourceInited() {
            // Lua must start before the DoFile calls, and the Network and NetworkGame scripts are
            // loaded before the network managers are initialised. Setting initialize last lets
            // pause and focus events reach Lua only after "Game" has received OnInitOK.
            LuaManager.InitStart();
            LuaManager.DoFile("Logic/Game");         //加载游戏
            LuaManager.DoFile("Logic/Network");      //启动网络
            LuaManager.DoFile("Logic/NetworkGame");      //启动网络

            NetManager.OnInit();     //初始化网络
            NetGameManager.OnInit();     //初始化网络
            Util.CallMethod("Game", "OnInitOK");   //初始化完成
            initialize = true;
        }
        public void OnGameResourceInited(string gameName) {
            object[] args = new object[] { gameName };
            Util.CallMethod("Game", "GameDownLoadEvent", args);//下载游戏资源结束   
        }

        /// <summary>
        /// APP暂停 硬退
        /// </summary>
        /// <param name="focus"></param>
        void OnApplicationPause(bool isPause) {
            if (initialize) {
                object[] args = new object[] { isPause };
                Util.CallMethod("Game", "OnApplicationPause", args);
            }
        }
        /// <summary>
        /// APP 失去焦点 软退
        /// </summary>
        /// <param name="focus"></param>
        void OnApplicationFocus(bool isFocus) {
            if (initialize) {
                object[] args = new object[] { isFocus };
                Util.CallMethod("Game", "OnApplicationFocus", args);
            }
        }
        /// <summary>
        /// 析构函数
        /// </summary>
        void OnDestroy() {
            if (NetManager != null) NetManager.Unload();
            if (NetGameManager != null) NetGameManager.Unload();
            // LuaManager closes last, so Lua is still running while the network managers unload.
            if (LuaManager != null) LuaManager.Close();
            Debug.Log("~GameManager was destroyed");
        }



        //文件更新，绑定UI  更换游戏的的时，绑定UI
        #region DownFileDelegate
        public delegate void DownFileDelegate(string file, float progress, int state);
        //file 游戏文件
        //progress 文件下载进度
        //state 状态   0/开始 1/下载中 2/文件下载超时，3/单文件下载完成 4 /全部下载完成 5/文件下载失败尝试结束 6/用户退出
        public static DownFileDelegate onDownFile = null;
        #endregion
    }
}
