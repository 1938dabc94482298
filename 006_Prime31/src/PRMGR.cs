/*
 * Keeps three on-device player profiles, each backed by its own SQLite file under the persistent
 * data path, and syncs them with a remote server. PRMGR acts as a scene singleton: Instance finds
 * or creates the PRMGR object, Start destroys extra copies and begins a version check, and each
 * per-index accessor first calls IsValidProfileIndex, which builds the profile list on first use.
 * Each Profile loads its fields from its file's single info row and writes them back through
 * UpdateDB whenever a setter runs. It also keeps the hash last agreed with the server in a
 * companion ".md5" file. Sync compares that stored hash with the server's hash and with the file's
 * current hash, and from that decides whether to download, upload, create the profile on the
 * server, or ask the caller.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Community.CsharpSqlite;
using LitJson;
using UnityEngine;

public class PRMGR : MonoBehaviour {
    /// <summary>
    /// Raised through DownloadDatabaseEvent after a profile's file has been replaced by a server
    /// download and reopened.
    /// </summary>
    public delegate void OnDownloadDatabase();
    /// <summary>
    /// Receives true only when the unregister request returned OK.
    /// </summary>
    public delegate void OnUndoLoginProfile(bool succeeded);
    public delegate void Callback();
    public delegate void CallbackParam(string param);

    /// <summary>
    /// Holds three entries once built, indexed 0 to 2; it is null before ValidateProfileList runs
    /// and after OnDestroy.
    /// </summary>
    private List<Profile> profileList;
    private bool _versionRequested;
    private bool _versionValid;
    /// <summary>
    /// Set by OnRegister on success and cleared only by PrepareLoginProfile; callers poll it
    /// through IsLoginProfileSucceed.
    /// </summary>
    private bool login_succeed;

    /// <summary>
    /// Only one pending callback of each kind is held, so a second LoginProfile or UndoLoginProfile
    /// call made before the reply replaces the earlier callbacks.
    /// </summary>
    private OnUndoLoginProfile undoLoginProfileCallback;
    private CallbackParam succeed;
    private CallbackParam failed;

    private static PRMGR _instance;
    /// <summary>
    /// Backing delegate for DownloadDatabaseEvent; Profile.OnDownload invokes it directly.
    /// </summary>
    private static OnDownloadDatabase cn;

    public static event OnDownloadDatabase DownloadDatabaseEvent
    {
        // Synchronized makes add and remove run one at a time, so two concurrent subscriptions
        // can't overwrite each other's combined delegate.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add { cn += value; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove { cn -= value; }
    }

    /// <summary>
    /// Index of the profile awaiting a register or unregister reply, -1 until the first such
    /// request. OnRegister and OnUnregister index profileList with it, so only one request is
    /// tracked at a time.
    /// </summary>
    private int registerProfileIndex = -1;
    /// <summary>
    /// Failure text from the last register attempt, cleared on success.
    /// </summary>
    private string registerProfileStatus = string.Empty;

    /// <summary>
    /// Builds the list only on the singleton, or while no singleton is set yet. The files are
    /// profile_0.sqlite to profile_2.sqlite, and each Profile constructor opens or creates its file
    /// immediately.
    /// </summary>
    private void ValidateProfileList() {
        if (_instance == null || _instance == this) {
            if (profileList == null) {
                string path = Application.persistentDataPath + "/profile_";
                profileList = new List<Profile>();
                profileList.Add(new Profile(path + "0.sqlite"));
                profileList.Add(new Profile(path + "1.sqlite"));
                profileList.Add(new Profile(path + "2.sqlite"));
            }
        }
    }

    /// <summary>
    /// Building the list in Awake opens all three databases before any Start runs.
    /// </summary>
    public void Awake() {
        ValidateProfileList();
    }

    public void Start() {
        try {
            // When more than one PRMGR exists, this object is deactivated, destroyed after 0.01 s,
            // and skips the rest of Start; any exception from the lookup is ignored and startup
            // continues.
            var instances = FindObjectsOfType(typeof(PRMGR)) as PRMGR[];
            if (instances.Length > 1) {
                base.gameObject.SetActiveRecursively(false);
                DestroyObject(base.gameObject, 0.01f);
                return;
            }
        }
        catch (System.Exception) { }

        // Kept across scene loads so the profiles' open databases and pending callbacks stay
        // alive.
        DontDestroyOnLoad(base.gameObject);

        _versionRequested = true;
        base.StartCoroutine(SDNet.Instance.VersionCheck(OnNetVersionReply));
    }

    /// <summary>
    /// A non-OK code schedules another check after 10 seconds through DelayVersionCheck, so checks
    /// repeat until the server answers OK. An OK reply sets _versionValid by exact string
    /// comparison with SDNet.VER.
    /// </summary>
    private void OnNetVersionReply(SDNet.ReturnCode code, string res, byte[] bytes) {
        _versionRequested = false;
        if (code == SDNet.ReturnCode.OK) {
            _versionValid = res == SDNet.VER;
            if (_versionValid) {
            }
        }
        else {
            base.StartCoroutine(DelayVersionCheck());
        }
    }

    /// <summary>
    /// Waits 10 seconds, then starts a fresh version check whose reply returns to
    /// OnNetVersionReply.
    /// </summary>
    public System.Collections.IEnumerator DelayVersionCheck() {
        yield return new WaitForSeconds(10f);
        base.StartCoroutine(SDNet.Instance.VersionCheck(OnNetVersionReply));
    }

    /// <summary>
    /// An invalid index reports failure at once through failed; otherwise the profile's Sync passes
    /// the callbacks on to its server replies. whatToDo, when given, is asked to settle a conflict
    /// between local and server data.
    /// </summary>
    public void ProfilesSync(int profileIndex, Callback succeed, Callback failed,
                             Profile.WhatToDo whatToDo = null) {
        if (IsValidProfileIndex(profileIndex)) {
            profileList[profileIndex].Sync(succeed, failed, whatToDo);
        }
        else if (failed != null) {
            failed();
        }
    }

    /// <summary>
    /// Only the registered singleton saves ProfilePrefs and clears _instance. Any instance holding
    /// a list releases its profiles, which writes each info row once more and closes each database.
    /// </summary>
    public void OnDestroy() {
        if (_instance == this) {
            ProfilePrefs.Save();
            _instance = null;
        }
        if (profileList != null) {
            foreach (Profile p in profileList) {
                p.Release();
            }
            profileList.Clear();
            profileList = null;
        }
    }

    /// <summary>
    /// Also makes sure the list exists, so callers can index it as soon as this returns true. The
    /// valid range is 0 to 2.
    /// </summary>
    public bool IsValidProfileIndex(int profileIndex) {
        ValidateProfileList();
        if (profileIndex < 0) return false;
        if (profileIndex >= profileList.Count) return false;
        return true;
    }

    /// <summary>
    /// An out-of-range index counts as empty.
    /// </summary>
    public bool IsProfileEmpty(int profileIndex) {
        return !IsValidProfileIndex(profileIndex) || profileList[profileIndex].Empty;
    }

    /// <summary>
    /// Getters return 0, 0f or an empty string for an invalid index. The setters below ignore
    /// invalid or empty slots, and each accepted set writes the info row immediately.
    /// </summary>
    public int GetProfileXp(int profileIndex) {
        return IsValidProfileIndex(profileIndex) ? profileList[profileIndex].Xp : 0;
    }

    public void SetProfileXp(int profileIndex, int xp) {
        if (IsValidProfileIndex(profileIndex) && !profileList[profileIndex].Empty) {
            profileList[profileIndex].Xp = xp;
        }
    }

    public float GetProfileScore(int profileIndex) {
        return IsValidProfileIndex(profileIndex) ? profileList[profileIndex].Score : 0f;
    }

    public void SetProfileScore(int profileIndex, float score) {
        if (IsValidProfileIndex(profileIndex) && !profileList[profileIndex].Empty) {
            profileList[profileIndex].Score = score;
        }
    }

    public void PushProfileScore(int profileIndex, string level, float score) {
        if (IsValidProfileIndex(profileIndex) && !profileList[profileIndex].Empty) {
            profileList[profileIndex].PushScore(level, score);
        }
    }

    public string GetProfileName(int profileIndex) {
        return IsValidProfileIndex(profileIndex) ? profileList[profileIndex].Name : string.Empty;
    }

    public void SetProfileName(int profileIndex, string name) {
        if (IsValidProfileIndex(profileIndex) && !profileList[profileIndex].Empty) {
            profileList[profileIndex].Name = name;
        }
    }

    public string GetProfileLoginStatus(int profileIndex) {
        return IsValidProfileIndex(profileIndex) ? profileList[profileIndex].LoginStatus : string.Empty;
    }

    public bool IsProfileLogged(int profileIndex) {
        return IsValidProfileIndex(profileIndex) && profileList[profileIndex].IsLogged;
    }

    /// <summary>
    /// Fills only an empty slot and leaves an occupied one unchanged; DeleteProfile empties a slot
    /// so it can be reused.
    /// </summary>
    public void CreateProfile(int profileIndex, string name) {
        if (IsValidProfileIndex(profileIndex) && profileList[profileIndex].Empty) {
            profileList[profileIndex].InitializeBy(name);
        }
    }

    /// <summary>
    /// Same effect as SetProfileName.
    /// </summary>
    public void UpdateProfile(int profileIndex, string name) {
        if (IsValidProfileIndex(profileIndex) && !profileList[profileIndex].Empty) {
            profileList[profileIndex].Name = name;
        }
    }

    /// <summary>
    /// Delete resets the slot to empty with a new UUID and recreates its database file.
    /// </summary>
    public void DeleteProfile(int profileIndex) {
        if (IsValidProfileIndex(profileIndex) && !profileList[profileIndex].Empty) {
            profileList[profileIndex].Delete();
        }
    }

    /// <summary>
    /// Call before LoginProfile, then poll IsLoginProfileSucceed; a failed attempt leaves the flag
    /// as it was.
    /// </summary>
    public void PrepareLoginProfile() {
        login_succeed = false;
    }

    public bool IsLoginProfileSucceed() {
        return login_succeed;
    }

    /// <summary>
    /// The callbacks are stored even for an invalid or empty slot; in that case no request is sent
    /// and neither callback fires. Otherwise the slot's current UUID and the credentials are posted
    /// to the register endpoint, and OnRegister handles the reply.
    /// </summary>
    public void LoginProfile(int profileIndex, string login, string password,
                             CallbackParam succeed, CallbackParam failed) {
        this.succeed = succeed;
        this.failed = failed;
        if (IsValidProfileIndex(profileIndex) && !profileList[profileIndex].Empty) {
            registerProfileIndex = profileIndex;
            string uuid = profileList[profileIndex].UUID;
            SDNet.Instance.NormalRequest(
                SDNet.ServerUrl + "profiles/" + uuid + "/register",
                OnRegister,
                new Dictionary<string, string> {
                    { "uuid", uuid },
                    { "login", login },
                    { "password", password }
                },
                null
            );
        }
    }

    /// <summary>
    /// On OK the reply text goes to Profile.Login, which expects "login,uuid"; for example
    /// "player,abc" sets login and name to "player" and the UUID to "abc". On failure the reply
    /// text is kept as the progress status.
    /// </summary>
    private void OnRegister(SDNet.ReturnCode code, string res, byte[] bytes) {
        if (code == SDNet.ReturnCode.OK) {
            login_succeed = true;
            profileList[registerProfileIndex].Login(res);
            registerProfileStatus = string.Empty;
            if (succeed != null) {
                succeed(res);
            }
        }
        else {
            registerProfileStatus = res;
            if (failed != null) {
                failed(res);
            }
        }
    }

    /// <summary>
    /// profileIndex is not consulted; the status belongs to the last register attempt of any slot.
    /// </summary>
    public string GetProfileLoginProgressStatus(int profileIndex) {
        return registerProfileStatus;
    }

    /// <summary>
    /// As with LoginProfile, an invalid or empty slot sends nothing, and the callback is kept but
    /// not called.
    /// </summary>
    public void UndoLoginProfile(int profileIndex, OnUndoLoginProfile undoLoginProfileCallback) {
        this.undoLoginProfileCallback = undoLoginProfileCallback;
        if (IsValidProfileIndex(profileIndex) && !profileList[profileIndex].Empty) {
            registerProfileIndex = profileIndex;
            string uuid = profileList[profileIndex].UUID;
            SDNet.Instance.NormalRequest(SDNet.ServerUrl + "profiles/" + uuid + "/unregister", OnUnregister, null, null);
        }
    }

    /// <summary>
    /// Only an OK reply clears the local login; the callback runs once either way and is then
    /// dropped.
    /// </summary>
    private void OnUnregister(SDNet.ReturnCode code, string res, byte[] bytes) {
        if (code == SDNet.ReturnCode.OK) {
            profileList[registerProfileIndex].UndoLogin();
        }
        if (undoLoginProfileCallback != null) {
            undoLoginProfileCallback(code == SDNet.ReturnCode.OK);
            undoLoginProfileCallback = null;
        }
    }

    /// <summary>
    /// Empty slots report an empty string even though the Profile holds a freshly generated UUID.
    /// </summary>
    public string GetProfileUUID(int profileIndex) {
        return IsValidProfileIndex(profileIndex) && !profileList[profileIndex].Empty
            ? profileList[profileIndex].UUID : string.Empty;
    }

    public string GetProfilePrefs(int profileIndex) {
        return IsValidProfileIndex(profileIndex) && !profileList[profileIndex].Empty
            ? profileList[profileIndex].Prefs : string.Empty;
    }

    public void SetProfilePrefs(int profileIndex, string prefs) {
        if (IsValidProfileIndex(profileIndex) && !profileList[profileIndex].Empty) {
            profileList[profileIndex].Prefs = prefs;
        }
    }

    /// <summary>
    /// Looks up a scene object named PRMGR and takes its component; if none exists, creates that
    /// object with a new PRMGR, which runs its Awake.
    /// </summary>
    public static PRMGR Instance {
        get {
            if (_instance == null) {
                var obj = GameObject.Find("PRMGR");
                if (obj) {
                    _instance = obj.GetComponent<PRMGR>();
                }
                else {
                    obj = new GameObject("PRMGR");
                    _instance = obj.AddComponent<PRMGR>();
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// Shape of the JSON reply from the profile view request, filled by JsonMapper. md5 is the
    /// server's hash of its copy, and a false succeed makes OnSync create the profile on the
    /// server.
    /// </summary>
    public class ProfileReplay {
        public bool succeed;
        public string md5;
        public double score;
        public int xp;
    }

    public class Profile {
        /// <summary>
        /// This GUID is overwritten by the constructor, and again by OpenDatabase when an info row
        /// is read.
        /// </summary>
        private string uuid = System.Guid.NewGuid().ToString();
        private bool empty;
        private float score;
        private int xp;
        private string name;
        private string login;
        /// <summary>
        /// Hash last agreed with the server, read from and written to filename + ".md5"; OnSync
        /// compares it with both the server's hash and the file's current hash.
        /// </summary>
        private string md5;
        private string filename;
        private string prefs;
        private SQLiteDatabase db;

        /// <summary>
        /// Schema version this code expects; the literal 3 in versionInsert and updateVersion must
        /// change with it.
        /// </summary>
        private const int DBVER = 3;
        private const string versionInsert = "INSERT INTO version(version) VALUES (3);";
        private const string updateVersion = "UPDATE version SET version=3;";
        private const string versionQuery = "SELECT version FROM version;";
        private const string versionCreate = "CREATE TABLE version( version INT );";
        /// <summary>
        /// The info table holds a single row, created by infoInsert, which is why UpdateDB and
        /// infoQuery need no WHERE clause.
        /// </summary>
        private const string infoCreate = "CREATE TABLE info( uuid VARCHAR(64), empty INT, score FLOAT, xp INT, name VARCHAR(64), prefs TEXT, login VARCHAR(255) );";
        private const string infoInsert = "INSERT INTO info( uuid, empty, score, xp, name, prefs, login ) VALUES ('', 1, 0, 0, '', '','');";
        private const string infoQuery = "SELECT * FROM info;";
        private const string scoreCreate = "CREATE TABLE scores( id INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, level VARCHAR(256), score FLOAT );";
        /// <summary>
        /// Adds the xp column and sets it to 0 in the existing row.
        /// </summary>
        private const string migrate2to3 = "ALTER TABLE info ADD COLUMN xp INT; UPDATE info SET xp=0;";

        /// <summary>
        /// Set by each Sync call and read by the replies, so overlapping syncs on the same profile
        /// share the latest callbacks.
        /// </summary>
        private WhatToDo whatToDo;
        private Callback succeed;
        private Callback failed;

        /// <summary>
        /// Each setter writes the whole info row back at once through UpdateDB.
        /// </summary>
        public string Name {
            get { return name; }
            set { name = value; UpdateDB(); }
        }

        public string UUID { get { return uuid; } }

        public bool Empty { get { return empty; } }

        public float Score {
            get { return score; }
            set { score = value; UpdateDB(); }
        }

        public int Xp {
            get { return xp; }
            set { xp = value; UpdateDB(); }
        }

        public string Prefs {
            get { return prefs; }
            set { prefs = value; UpdateDB(); }
        }

        /// <summary>
        /// A profile counts as logged in when login is non-empty, and LoginStatus then returns the
        /// login name.
        /// </summary>
        public bool IsLogged {
            get { return !string.IsNullOrEmpty(login); }
        }

        public string LoginStatus {
            get { return IsLogged ? login : string.Empty; }
        }

        /// <summary>
        /// Starts as an empty slot with a new UUID. OpenDatabase then either loads stored values
        /// over these defaults or creates the schema and writes these defaults.
        /// </summary>
        public Profile(string dbfilename) {
            uuid = System.Guid.NewGuid().ToString();
            empty = true;
            name = string.Empty;
            md5 = string.Empty;
            filename = dbfilename;
            login = string.Empty;
            prefs = string.Empty;
            OpenDatabase();
        }

        /// <summary>
        /// Marks the slot occupied and saves the name; UUID, score and xp keep their current
        /// values.
        /// </summary>
        public void InitializeBy(string name) {
            empty = false;
            this.name = name;
            UpdateDB();
        }

        /// <summary>
        /// replay must contain at least one comma. The part before it becomes both login and name,
        /// the part after it the UUID, and anything after a second comma is ignored.
        /// </summary>
        public void Login(string replay) {
            string[] splits = replay.Split(new[] { ',' });
            uuid = splits[1];
            login = splits[0];
            name = splits[0];
            UpdateDB();
        }

        /// <summary>
        /// Keeps the UUID and name set by Login; only the login marker is cleared.
        /// </summary>
        public void UndoLogin() {
            login = string.Empty;
            UpdateDB();
        }

        /// <summary>
        /// Closes the database before deleting the file and its .md5 companion. It then recreates
        /// the full schema in a new file and writes the reset fields into its info row.
        /// </summary>
        public void Delete() {
            uuid = System.Guid.NewGuid().ToString();
            login = string.Empty;
            empty = true;
            name = string.Empty;
            md5 = string.Empty;
            score = 0f;
            xp = 0;
            prefs = string.Empty;
            db.CloseDatabase();
            System.IO.File.Delete(filename + ".md5");
            System.IO.File.Delete(filename);
            db = new SQLiteDatabase(filename);
            db.ExecuteNonQuery(versionCreate + versionInsert + infoCreate + infoInsert + scoreCreate);
            UpdateDB();
        }

        /// <summary>
        /// The steps run in order: connect, bring the schema up to date, load the info row, then
        /// read the stored server hash.
        /// </summary>
        public void OpenDatabase() {
            // Makes up to 10 connection attempts, 100 ms apart, on the calling thread; a handle
            // with no connection is discarded first so it gets reopened.
            int retry = 10;
            if (db != null && db.Connection() == null) {
                db = null;
            }
            while (retry > 0 && db == null) {
                try {
                    db = new SQLiteDatabase(filename);
                }
                catch (System.Exception ex) {
                    Debug.LogWarning(ex.Message);
                    retry--;
                    System.Threading.Thread.Sleep(100);
                }
            }

            // If the version query returns no row, the file is treated as new and the else branch
            // builds the schema.
            SQLiteDatabaseReader reader = db.ExecuteQuery(versionQuery);
            if (reader.ReadNextRow()) {
                int version = (int)reader["version"];
                reader.Cleanup();
                if (version != DBVER) {
                    // Each step brings an older layout up to date, and version 1 needs both. Then the
                    // stored version is set to 3.
                    if (version == 1) {
                        db.ExecuteNonQuery(scoreCreate);
                    }
                    if (version <= 2) {
                        db.ExecuteNonQuery(migrate2to3);
                    }
                    db.ExecuteNonQuery(updateVersion);
                }

                reader = db.ExecuteQuery(infoQuery);
                if (reader.ReadNextRow()) {
                    uuid = (string)reader["uuid"];
                    empty = (int)reader["empty"] == 1;
                    name = (string)reader["name"];
                    login = (string)reader["login"];
                    prefs = (string)reader["prefs"];
                    // The score column comes back as a double and is narrowed to float.
                    score = (float)(double)reader["score"];
                    xp = (int)reader["xp"];
                }
                reader.Cleanup();
                try {
                    // OpenOrCreate gives an empty hash when no .md5 file exists yet; a read error
                    // is logged and leaves md5 as it was.
                    using (System.IO.FileStream fs = new System.IO.FileStream(filename + ".md5",
                        System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read, System.IO.FileShare.Read)) {
                        byte[] data = new byte[fs.Length];
                        fs.Read(data, 0, (int)fs.Length);
                        md5 = new string(System.Text.ASCIIEncoding.ASCII.GetChars(data));
                    }
                }
                catch (System.Exception ex) {
                    Debug.Log(ex.Message);
                }
            }
            else {
                reader.Cleanup();
                // Builds all three tables, writes the current fields into the new info row, and
                // removes any leftover .md5 so no server hash is kept for this file.
                db.ExecuteNonQuery(versionCreate + versionInsert + infoCreate + infoInsert + scoreCreate);
                UpdateDB();
                System.IO.File.Delete(filename + ".md5");
            }
        }

        /// <summary>
        /// Rewrites every column of the single info row. xp and empty are written into the SQL text
        /// directly, and the text fields and score are bound to the placeholders in the order they
        /// appear.
        /// </summary>
        public void UpdateDB() {
            SQLiteDatabaseReader reader = db.ExecuteQuery(
                "UPDATE info SET uuid=?, name=?, score=?" +
                ", xp=" + xp + ", prefs=?, login=?, empty=" + (empty ? 1 : 0) + ";"
            );
            reader.BindText(uuid);
            reader.BindText(name);
            reader.BindDouble(score);
            reader.BindText(prefs);
            reader.BindText(login);
            reader.Execute();
            reader.Cleanup();
        }

        public void UpdateScore() { }

        /// <summary>
        /// Each call appends a new row, so earlier scores for the same level stay in the table.
        /// </summary>
        public void PushScore(string level, float score) {
            SQLiteDatabaseReader reader = db.ExecuteQuery(
                "INSERT INTO scores (level,score) VALUES(?,?);");
            reader.BindText(level);
            reader.BindDouble(score);
            reader.Execute();
            reader.Cleanup();
            UpdateScore();
        }

        /// <summary>
        /// Asks the server for its record of this UUID, and OnSync decides the next step. The view
        /// URL is built from Config.SERVER_URL, while the follow-up requests use SDNet.ServerUrl.
        /// </summary>
        public void Sync(Callback succeed, Callback failed, WhatToDo whattodo) {
            this.succeed = succeed;
            this.failed = failed;
            whatToDo = whattodo;
            SDNet.Instance.NormalRequest(Config.SERVER_URL + "profiles/" + uuid + "/view", OnSync, null, null);
        }

        /// <summary>
        /// Three hashes decide the outcome: md5 (last agreed), replay.md5 (the server's now) and
        /// local_md5 (the file's now). Server changed, file unchanged: download. Both changed:
        /// whatToDo chooses, or without it succeed is called. Only the file changed: upload.
        /// Neither changed: succeed. Server has no profile: create it with an upload.
        /// </summary>
        private void OnSync(SDNet.ReturnCode code, string res, byte[] bytes) {
            if (code == SDNet.ReturnCode.OK) {
                try {
                    byte[] data = null;
                    string local_md5 = null;
                    // The database is closed so the file can be read whole and hashed, then
                    // reopened before the reply is parsed.
                    db.CloseDatabase();
                    using (System.IO.FileStream fs = new System.IO.FileStream(filename,
                        System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read, System.IO.FileShare.Read)) {
                        data = new byte[fs.Length];
                        fs.Read(data, 0, (int)fs.Length);
                        local_md5 = SDUtil.Md5Sum(data);
                    }
                    db = new SQLiteDatabase(filename);
                    ProfileReplay replay = JsonMapper.ToObject<ProfileReplay>(res);
                    if (replay.succeed) {
                        if (replay.md5 != md5) {
                            if (local_md5 == md5) {
                                // Closed again before the download, which overwrites the file;
                                // OnDownload reopens it.
                                db.CloseDatabase();
                                SDNet.Instance.NormalRequest(SDNet.ServerUrl + "profiles/" + uuid + "/download",
                                    OnDownload, null, null);
                            }
                            else if (whatToDo != null) {
                                // The captured bytes and hash let the handler upload exactly the
                                // file state that was compared.
                                UserChoice userChoice = new UserChoice(this, local_md5, data, replay);
                                whatToDo(userChoice);
                            }
                            else if (succeed != null) {
                                succeed();
                            }
                        }
                        else {
                            if (local_md5 != md5) {
                                UpdateScore();
                                SDNet.Instance.NormalRequest(SDNet.ServerUrl + "profiles/" + uuid + "/update",
                                    OnUpdate, new Dictionary<string, string> {
                                        { "md5", local_md5 },
                                        { "name", name },
                                        { "xp", xp.ToString() },
                                        { "score", score.ToString() }
                                    }, new Dictionary<string, byte[]> {
                                        { "sqlite", data }
                                    });
                            }
                            else if (succeed != null) {
                                succeed();
                            }
                        }
                    }
                    else {
                        SDNet.Instance.NormalRequest(SDNet.ServerUrl + "profiles",
                            OnCreate, new Dictionary<string, string> {
                                { "uuid", uuid },
                                { "md5", local_md5 },
                                { "name", name },
                                { "score", score.ToString() }
                            }, new Dictionary<string, byte[]> {
                                { "sqlite", data }
                            });
                    }
                }
                catch (System.Exception ex) {
                    // Any exception while reading, hashing or parsing is reported through failed.
                    Debug.LogError(ex.Message);
                    if (failed != null) {
                        failed();
                    }
                }
            }
            else if (failed != null) {
                failed();
            }
        }

        /// <summary>
        /// On OK the reply is stored as the agreed hash; succeed is called whatever the code, and
        /// failed is never called here.
        /// </summary>
        private void OnCreate(SDNet.ReturnCode code, string res, byte[] bytes) {
            if (code == SDNet.ReturnCode.OK) {
                md5 = res;
                using (System.IO.FileStream fs = new System.IO.FileStream(filename + ".md5",
                    System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None)) {
                    byte[] data = System.Text.ASCIIEncoding.ASCII.GetBytes(md5);
                    fs.Write(data, 0, data.Length);
                }
            }
            if (succeed != null) {
                succeed();
            }
        }

        /// <summary>
        /// On OK the server's reply becomes the agreed hash, both in memory and in the .md5 file.
        /// </summary>
        private void OnUpdate(SDNet.ReturnCode code, string res, byte[] bytes) {
            if (code == SDNet.ReturnCode.OK) {
                md5 = res;
                using (System.IO.FileStream fs = new System.IO.FileStream(filename + ".md5",
                    System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None)) {
                    byte[] data = System.Text.ASCIIEncoding.ASCII.GetBytes(md5);
                    fs.Write(data, 0, data.Length);
                }
                if (succeed != null) {
                    succeed();
                }
            }
            else if (failed != null) {
                failed();
            }
        }

        /// <summary>
        /// The agreed hash is computed from the downloaded bytes, so it matches local_md5 on the
        /// next sync while the file stays untouched. OpenDatabase reloads all fields from the new
        /// file before listeners and succeed are told.
        /// </summary>
        private void OnDownload(SDNet.ReturnCode code, string res, byte[] bytes) {
            if (code == SDNet.ReturnCode.OK) {
                db.CloseDatabase();
                md5 = SDUtil.Md5Sum(bytes);
                using (System.IO.FileStream fs = new System.IO.FileStream(filename,
                    System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None)) {
                    fs.Write(bytes, 0, bytes.Length);
                }
                using (System.IO.FileStream fs = new System.IO.FileStream(filename + ".md5",
                    System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None)) {
                    byte[] data = System.Text.ASCIIEncoding.ASCII.GetBytes(md5);
                    fs.Write(data, 0, data.Length);
                }
                OpenDatabase();
                if (PRMGR.cn != null) {
                    PRMGR.cn();
                }
                if (succeed != null) {
                    succeed();
                }
            }
            else {
                // The connection was closed before the download request, so it is reopened here.
                db = new SQLiteDatabase(filename);
                if (failed != null) {
                    failed();
                }
            }
        }

        /// <summary>
        /// Writes the fields one last time and closes the connection.
        /// </summary>
        public void Release() {
            UpdateDB();
            db.CloseDatabase();
        }

        /// <summary>
        /// Handed to WhatToDo when both the local file and the server copy changed since the last
        /// agreed hash. Its methods route replies to the profile's OnUpdate or OnDownload, and so
        /// to the callbacks of the Sync that created it.
        /// </summary>
        public class UserChoice {
            private Profile profile;
            private string local_md5;
            private byte[] data;
            private ProfileReplay reply;

            public Profile Profile { get { return profile; } }
            public ProfileReplay Reply { get { return reply; } }

            public UserChoice(Profile profile, string local_md5, byte[] data, ProfileReplay reply) {
                this.profile = profile;
                this.local_md5 = local_md5;
                this.data = data;
                this.reply = reply;
            }

            /// <summary>
            /// Uploads the bytes and hash captured during OnSync, not the file as it is now.
            /// </summary>
            public void UploadLocal() {
                profile.UpdateScore();
                SDNet.Instance.NormalRequest(SDNet.ServerUrl + "profiles/" + profile.UUID + "/update",
                    profile.OnUpdate, new Dictionary<string, string> {
                        { "md5", local_md5 },
                        { "name", profile.Name },
                        { "xp", profile.Xp.ToString() },
                        { "score", profile.Score.ToString() }
                    }, new Dictionary<string, byte[]> {
                        { "sqlite", data }
                    });
            }

            /// <summary>
            /// Replaces the local file with the server copy; OnDownload closes the still-open
            /// connection before writing.
            /// </summary>
            public void DownloadFromServer() {
                SDNet.Instance.NormalRequest(SDNet.ServerUrl + "profiles/" + profile.UUID + "/download",
                    profile.OnDownload, null, null);
            }
        }

        public delegate void WhatToDo(UserChoice userChoice);
    }
}
