/*
 * Holds the game's persistent state in one object that survives scene loads. That state covers
 * money as gesamtVermoegen, super cash, idle-boost and away-bonus values, settings, and one
 * SceneData per product scene in SceneVars. Awake keeps the first instance in the static control
 * field, loads the save files, and creates two starter scenes when LevelsAvaillable is still 0.
 * Save writes everything as a "temp" file set, reads it back with checkFile, and only then writes
 * the "dat" set; Load reads "dat" first and falls back to "temp" on any exception. The other
 * methods change money, pay away cash from each scene's idleCash and lastTimeHere, and schedule
 * Android reminders each time a save runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using System.Linq;

public class GameControl : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it is null until the first instance has woken up.
    /// </summary>
    public static GameControl control; // this double make, that other Gameobjects can directly excess the instance of this script

    /// <summary>
    /// Load appends to this list, and the methods below index it by lastopend and by 0 to
    /// LevelsAvaillable-1, so it needs at least LevelsAvaillable entries.
    /// </summary>
    public List<SceneData> SceneVars;
    /// <summary>
    /// Starts at -1, but Awake sets it to 0 before loading; getCurrentSceneVars, saveCurrentTime
    /// and the away-cash methods use it as the current scene's index.
    /// </summary>
    public int lastopend = -1;


    int superCash;
    public int nextScene = 2;

    /// <summary>
    /// Count of scenes that Save writes and checks as files 0 to LevelsAvaillable-1; a value of 0
    /// after Load makes Awake create the starter scenes.
    /// </summary>
    public int LevelsAvaillable;

    /// <summary>
    /// Set while Save is writing so that an overlapping call skips, and cleared at the end of every
    /// Save call.
    /// </summary>
    bool busy; //Speicher
    string loadEnding = string.Empty;
    /// <summary>
    /// Message of the exception that made the fallback load fail as well; getErrorString returns
    /// it.
    /// </summary>
    string lastError = string.Empty;

    /// <summary>
    /// startIdleBoost sets these four fields together; isactiveIdleBoost clears idleBoostActive
    /// once more seconds than idleBoostLaufzeit have passed since idleBoostStartTime.
    /// </summary>
    public DateTime idleBoostStartTime;
    public bool idleBoostActive;
    public TimeSpan idleBoostLaufzeit = new TimeSpan(0, 0, 0);
    public int idleBoostFaktor;

    /// <summary>
    /// Multiplier applied by collectAwayCashBonus; incAwayBonusFaktor raises it in steps of 0.1.
    /// </summary>
    public float awayBonusFaktor = 2f;
    public BigNumber TotalIdleCash = new BigNumber();

    /// <summary>
    /// shelfmath is initialized in Awake after Load; setUnlockPrice and NotificationsPrepare take
    /// prices from it.
    /// </summary>
    [HideInInspector]
    public ShelfMath shelfmath = new ShelfMath();

    public bool init;
    private BigNumber gesamtVermoegen = new BigNumber();
    /// <summary>
    /// Set to 1 when both load attempts fail; while it is nonzero, Save writes nothing, so the
    /// files on disk are not replaced by the fallback state.
    /// </summary>
    public int errornotice;

    /// <summary>
    /// UTC time before which getTimeToNextVideo reports a wait; setVideoWatched moves it forward by
    /// SolidLevelInfo.info.VideoWait.
    /// </summary>
    public DateTime nextVideo;


    //codes
    public bool usedFacebookCode;
    public bool usedSecretCode;
    public bool usedPlayStoreCode;

    //Audio
    public bool isMutedSounds;
    public bool isMutedMusic;

    //Ite for IAP Betweengame
    public DateTime lastDataSend;

    //Language
    public int language;

    //Timestamp and retention index (who's who game)
    public int TimeStamp;
    /// <summary>
    /// Raised by Start on each run that falls on a new UTC date, and sent with the InfoReturn
    /// analytics event.
    /// </summary>
    public int retention;

    int trycounter;

    /// <summary>
    /// Header record written to playerInfo.&lt;ending&gt;. It mirrors the GameControl fields one to
    /// one, with gesamtVermoegen split into coefficient and exponent. BinaryFormatter stores fields
    /// by name, so renaming or retyping one here can make existing save files unreadable.
    /// </summary>
    [System.Serializable]
    private class PlayerData
    {
        public double vermoegenCoeff;
        public int vermoegenExp;
        public int superCash;
        public int LevelsAvaillable;
        public DateTime idleBoostStartTime;
        public bool idleBoostActive;
        public TimeSpan idleBoostLaufzeit;
        public int idleBoostFaktor;
        public bool init;
        public DateTime nextVideo;

        //Codes
        public bool usedFacebookCode;
        public bool usedSecretCode;
        public bool usedPlayStoreCode;
        //Audio
        public bool isMutedSounds;
        public bool isMutedMusic;
        //Ite for IAP Betweengame
        public DateTime LastDataSend;

        //Language
        public int language;

        //Timestamp and retention index (who's who game)
        public int TimeStamp;
        public int retention; 

        public float awayBonusFaktor = 2f;
    }

    /// <summary>
    /// Per-scene state saved to playerInfo&lt;i&gt;.&lt;ending&gt;; a new instance starts locked,
    /// with every level at 1 and one open silo. NotificationsPrepare indexes shelfLevelInfo by silo
    /// number, so SiloCount values must not exceed its five entries.
    /// </summary>
    [System.Serializable]
    public class SceneData
    {
        //Construction and objects
        public DateTime StartOfConstruction;
        public TimeSpan BonusTimeConstruction;
        /// <summary>
        /// NotificationsPrepare skips locked scenes when it looks for the next purchase; cost holds
        /// the unlock price set by setUnlockPrice.
        /// </summary>
        public bool locked = true;
        public BigNumber cost = new BigNumber();

        //old stuff
        public int levelAn1 = 1;
        public int levelAn2 = 1;
        public int levelAb = 1;
        public int levelGSS1 = 1;
        public int levelGSS2 = 1;
        public int levelProd = 1;

        public BigNumber VorratSilo1 = new BigNumber();
        public BigNumber VorratSilo2 = new BigNumber();
        public BigNumber VorratFabrik1 = new BigNumber();
        public BigNumber VorratFabrik2 = new BigNumber();
        public BigNumber VorratRampe = new BigNumber();

        //Away
        public DateTime lastTimeHere = DateTime.Parse("1,1,1");
        /// <summary>
        /// Cash earned per 10 seconds of absence: getAwayCash multiplies it by away seconds / 10,
        /// and NotificationsPrepare divides by its sum over all scenes.
        /// </summary>
        public BigNumber idleCash = new BigNumber();

        //Allgemein
        public int SilosOpen = 1;

        public int[] shelfLevelInfo = new int[] { 1, 1, 1, 1, 1 };
        public int[,] LevelPerShelf = new int[,] { { 1, 1, 1, 1, 1 }, { 1, 1, 1, 1, 1 }, { 1, 1, 1, 1, 1 }, { 1, 1, 1, 1, 1 }, { 1, 1, 1, 1, 1 } };

        public int SiloUnderConstruction = -1;

        //Prestige
        public int prestigeFaktor = 1;
    }

    // Use this for initialization
    void Awake()
    {
        // Setting lastopend first makes the first scene current. The singleton check runs before
        // Load, so a duplicate object is destroyed without reading files or appending to
        // SceneVars.
        lastopend = 0;
        if (control == null)
        {
            DontDestroyOnLoad(gameObject);
            control = this;
        }
        else if (control != this)
        {
            Destroy(gameObject);
            return;
        }

        Load(); //Load Savefile

        // The first starter scene is unlocked and free. For the second, setUnlockPrice runs before
        // the Add, so SceneVars.Count is 1, its own index.
        if (LevelsAvaillable == 0) //Savefile was corrupted or 1st time startup
        {
            SceneData sd = new SceneData();
            sd.locked = false;
            SceneVars.Add(sd);
            sd = new SceneData();
            setUnlockPrice(sd);
            SceneVars.Add(sd);
            LevelsAvaillable = 2;
        }
        shelfmath.init();

        // Reminders scheduled during the previous session are cancelled at startup; the next Save
        // schedules them again.
        NotificationCancelAll();
    }

    // Use this for initialization
    void Start()
    {
        Application.targetFrameRate = 27; //Target 27 - 3^3
        Screen.sleepTimeout = SleepTimeout.NeverSleep; // for no deactivation in case of no input

        //Get/Set Timestamp
        if (TimeStamp == 0)
        {
            // Computed only when no stamp was loaded: seconds since the fixed epoch in the code,
            // truncated to int, and then kept in the header by SaveRoutine.
            TimeStamp = ((int)(System.DateTime.UtcNow - new System.DateTime(2018, 1, 1, 0, 0, 0)).TotalSeconds);
            Debug.Log(TimeStamp);
        }

        //PlayerDataSend LiveTime
        if (lastDataSend.Date != DateTime.UtcNow.Date)
        {
            // Stamping lastDataSend first limits this block to once per UTC calendar day;
            // retention is reported, incremented and reported again.
            lastDataSend = System.DateTime.UtcNow;

            AnalyticsEvent.AchievementStep(retention, "WelcomeBack");

            retention++;

            string s = "InfoReturn";
            Dictionary<string, object> dict = new Dictionary<string, object>();

            dict.Add("supercash", (float)control.getSuperCash());
            // Money is reported only through its exponent, cast to float.
            dict.Add("cashExp", (float)control.getGesamtVermoegen().getExp());

            dict.Add("musicOn", !control.isMutedMusic);
            dict.Add("SoundsOn", !control.isMutedSounds);

            dict.Add("WhosWho", TimeStamp);
            dict.Add("WelcomeBackIR", retention);

            AnalyticsEvent.Custom(s, dict);
            Debug.Log("InfoReturn");

            AnalyticsEvent.AchievementStep(retention, "WelcomeBack");
        }
    }

    void Update()
    {
        // Adds a BigNumber with coefficient 1 and exponent money through incVermoegen, so an
        // active idle boost multiplies it too. Clearing apply makes the amount count once.
        if (apply) { incVermoegen(new BigNumber(1, money)); apply = false; }
    }

    void WriteErrorLog(System.Exception e)
    {
        // Opens errorlog.txt in persistentDataPath in append mode, so each call adds one line
        // after earlier entries.
        StreamWriter writer = new StreamWriter(Application.persistentDataPath + "/errorlog.txt",true);
        writer.WriteLine(System.DateTime.Now.ToString() + "----Message:" + e.Message + "---Source:"+e.Source + "---StackTrace" + e.StackTrace);
        writer.Flush();
        writer.Close();
    }
    /// <summary>
    /// Verifies a saved file by reading it back: number -1 means the header playerInfo.&lt;end&gt;,
    /// any other value the scene file playerInfo&lt;number&gt;.&lt;end&gt;. Returns true only when
    /// the file exists and deserializes to the expected type; the object read is discarded, and
    /// each failure is written to the error log.
    /// </summary>
    bool checkFile(int number, string end)
    {
        if (number == -1) //Headerfile
        {
            if (File.Exists(Application.persistentDataPath + "/playerInfo." + end))
            {
                try
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    using FileStream file = File.Open(Application.persistentDataPath + "/playerInfo." + end, FileMode.Open);
                    PlayerData data = (PlayerData)bf.Deserialize(file);
                    file.Close();
                    return true;
                }
                catch (System.Exception e)
                {
                    WriteErrorLog(e);
                    return false;
                }
            }
            else
            {
                WriteErrorLog(new System.Exception("Headerfile not found"));
                return false;
            }
        }
        else //Scene Data
        {
            if (File.Exists(Application.persistentDataPath + "/playerInfo" + number + "." + end))
            {
                try
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    using FileStream file = File.Open(Application.persistentDataPath + "/playerInfo" + number + "." + end, FileMode.Open);
                    SceneData data = (SceneData)bf.Deserialize(file);
                    file.Close();
                    return true;
                }
                catch (System.Exception e)
                {
                   WriteErrorLog(e);
                    return false;
                }
            }
            else
            {
                WriteErrorLog(new System.Exception("Datafile" + number +" not found"));
                return false;
            }
        }
    }

    /// <summary>
    /// Losing focus saves. Gaining focus clears cashCollected, so SaveRoutine leaves lastTimeHere
    /// unchanged until the new session's away cash is collected or bypassed.
    /// </summary>
    void OnApplicationFocus(bool b)
    {

        if (b)
        {
            cashCollected = false;
        }
        else
        {
            Save();
        }
    }
    /// <summary>
    /// Saves only when pausing, not when resuming; if focus loss and pause arrive together, Save's
    /// two-second throttle drops the second call.
    /// </summary>
    void OnApplicationPause(bool b)
    {
        if (b)
        {
            Save();
        }
    }
    void OnApplicationStop()
    {
        Save();
    }
    void OnApplicationQuit()
    {
        Save();
    }
    public void publicSave()
    {
        Save();
    }
    /// <summary>
    /// Its default value lets the first Save pass the two-second check.
    /// </summary>
    private DateTime LastSave;
    /// <summary>
    /// Writes the full state twice: first as the "temp" set, then as the "dat" set that Load reads
    /// first. Each set is written by SaveRoutine and read back with checkFile, with up to 10
    /// rounds. "dat" is written only after "temp" checks out, so a failed "dat" write still leaves
    /// a complete "temp" set for Load's fallback.
    /// </summary>
    void Save()
    {
        // Nothing is saved while a failed load has set errornotice, or while busy is set.
        if (!busy&&errornotice==0)
        {
            // Calls within two seconds of the last save are dropped; LastSave is stamped before
            // writing, so a failing save also starts that interval.
            if ((System.DateTime.UtcNow - LastSave).TotalSeconds > 2)
            {
                
                busy = true;
                LastSave = DateTime.UtcNow;
                Debug.Log("saving...");
                int er = 0;
                int id = 0;
                string fend =string.Empty;
                // id 0 selects the "temp" ending and id 1 the "dat" ending; each pass of this loop
                // handles one id and the loop ends only through a break.
                while (true)
                {
                    if (id == 0)
                    {
                        fend = "temp";
                    }
                    else if (id == 1)
                    {
                        fend = "dat";
                    }
                    // toomanytries counts failed rounds. A round fails if SaveRoutine returns an
                    // error code, the header fails checkFile, or any scene file 0 to
                    // LevelsAvaillable-1 fails it; after 10 failed rounds the set is given up.
                    int toomanytries = 0;
                    bool success = true;
                    do
                    {
                        success = true;
                        er = SaveRoutine(fend);
                        if (er != 0)
                        {
                            WriteErrorLog(new System.Exception("for saveroutine in " + fend + " error #" + er + "in iteration" + toomanytries));
                            Debug.Log("saving went wrong in " + toomanytries + "for " + fend);
                            success = false;
                        }
                        else if (checkFile(-1, fend)) //checking if all the files where saved
                        {
                            for (int i = 0; i < LevelsAvaillable; i++)
                            {
                                if (!checkFile(i, fend))
                                {
                                    Debug.Log("File" + i + " file not ok at " + toomanytries);
                                    success = false;
                                }
                            }
                        }
                        else
                        {
                            Debug.Log("Head file not ok at " + toomanytries);
                            success = false;
                        }

                        if (!success)
                        {
                            toomanytries++;
                        }
                    }
                    while (toomanytries <10 && !success);

                    // Success on "temp" moves on to "dat", and success on "dat" ends the loop. A
                    // "temp" failure ends it without touching "dat", so the previous "dat" set
                    // stays as it was.
                    if (success && id == 0)
                    {
                        id = 1;//Load dat
                    }
                    else if (success && id == 1)
                    {
                        break;
                    }
                    else if (!success && id == 0)
                    {
                        break;
                    }
                    else if (!success && id == 1)
                    {
                        Debug.Log("oje");
                        break;
                    }
                }
                // Reminders are scheduled on every save that got past the busy, errornotice and
                // throttle checks, whether or not the files checked out.
                NotificationsPrepare();

            }
        }
        busy = false;
    }
    /// <summary>
    /// Writes the header and then every scene file for one ending, and returns 0 on success. 11 or
    /// 12 mean the header was not written, 13 an exception while writing it; 21 or 22 mean a scene
    /// was not written, 23 an exception while writing scenes. A scene failure returns early, so
    /// later scene files keep their older content.
    /// </summary>
    int SaveRoutine(string fileversion)
    {
        // The current scene's lastTimeHere is refreshed only after its away cash has been
        // collected; otherwise the older timestamp is saved and the away time keeps growing.
        if(cashCollected)saveCurrentTime();
        try
        {
            //PlayerData....
            BinaryFormatter bf = new BinaryFormatter();
            using FileStream file = File.Create(Application.persistentDataPath + "/playerInfo."+ fileversion);
            PlayerData data = new PlayerData();

            // BigNumber is stored as coefficient and exponent; Load rebuilds it with new
            // BigNumber(coef, exp).
            data.vermoegenCoeff = gesamtVermoegen.getCoef();
            data.vermoegenExp = gesamtVermoegen.getExp();
            data.superCash = superCash;
            data.LevelsAvaillable = LevelsAvaillable;
            data.awayBonusFaktor = awayBonusFaktor;
            data.idleBoostStartTime = idleBoostStartTime;
            data.idleBoostActive = idleBoostActive;
            data.idleBoostLaufzeit = idleBoostLaufzeit;
            data.idleBoostFaktor = idleBoostFaktor;
            data.init = init;
            data.nextVideo = nextVideo;
            data.usedFacebookCode = usedFacebookCode;
            data.usedSecretCode = usedSecretCode;
            data.usedPlayStoreCode = usedPlayStoreCode;
            data.isMutedSounds=isMutedSounds;
            data.isMutedMusic=isMutedMusic;
            data.LastDataSend = lastDataSend;
            data.language = language;
            data.TimeStamp = TimeStamp;
            data.retention = retention;

            if (file != null && data != null) //Failsafe: data was tested
            {
                bf.Serialize(file, data);
                file.Flush();
                file.Close();
            }
            else
            {
                if (file != null) { file.Close(); return 11; }
                return 12;

            }
            
        }
        catch(System.Exception e)
        {
            WriteErrorLog(e);
            return 13;
        }

        try
        {
            // SceneVars[i] throws when the list holds fewer than LevelsAvaillable entries, and the
            // catch turns that into code 23.
            for (int i = 0; i < LevelsAvaillable; i++)
            {
                BinaryFormatter bf = new BinaryFormatter();
                using FileStream file = File.Create(Application.persistentDataPath + "/playerInfo" + i + "." + fileversion);
                SceneData data = SceneVars[i];

                if (file != null && data != null) //Failsafe: data was tested
                {
                    bf.Serialize(file, data);
                    file.Flush();
                    file.Close();
                }
                else
                {
                    if (file != null) { file.Close(); return 21; }
                    return 22;

                }
            }
        }
        catch (System.Exception e)
        {
            WriteErrorLog(e);
            return 23;
        }
        
        return 0;
    }

    /// <summary>
    /// 0 selects the first attempt on the "dat" set and 1 the fallback on "temp"; it is never
    /// reset, so it stays at 1 after a fallback.
    /// </summary>
    int loadCycle = 0;
    /// <summary>
    /// Reads the header into the fields, then scene files 0 to LevelsAvaillable-1 into SceneVars.
    /// An exception while reading the "dat" set clears SceneVars and calls Load once more with
    /// "temp"; a second failure sets errornotice to 1 and keeps the message in lastError.
    /// </summary>
    public void Load()
    {

        //PlayerData

        if (loadCycle == 0)
        {
            loadEnding = "dat";
        }
        else if (loadCycle == 1)
        {
            loadEnding = "temp";
        }

        try
        {
            // A missing header raises no exception: the fields keep their current values. With
            // LevelsAvaillable still 0, no scene file is read, which leaves the first-start case
            // for Awake.
            if (File.Exists(Application.persistentDataPath + "/playerInfo."+loadEnding))
            {
                BinaryFormatter bf = new BinaryFormatter();
                using FileStream file = File.Open(Application.persistentDataPath + "/playerInfo." + loadEnding, FileMode.Open);
                PlayerData data = (PlayerData)bf.Deserialize(file);
                file.Close();

                gesamtVermoegen = new BigNumber(data.vermoegenCoeff, data.vermoegenExp);
                superCash = data.superCash;
                // The header's LevelsAvaillable decides how many scene files must exist in the
                // loop below.
                LevelsAvaillable = data.LevelsAvaillable;
                awayBonusFaktor = data.awayBonusFaktor;
                idleBoostStartTime = data.idleBoostStartTime;
                idleBoostActive = data.idleBoostActive;
                idleBoostLaufzeit = data.idleBoostLaufzeit;
                idleBoostFaktor = data.idleBoostFaktor;
                init = data.init;
                nextVideo = data.nextVideo;
                usedFacebookCode = data.usedFacebookCode;
                usedSecretCode = data.usedSecretCode;
                usedPlayStoreCode = data.usedPlayStoreCode;
                isMutedSounds = data.isMutedSounds;
                isMutedMusic = data.isMutedMusic;
                lastDataSend = data.LastDataSend;
                language = data.language;
                TimeStamp = data.TimeStamp;
                retention = data.retention; 


            }

            //SceneData
            for (int i = 0; i < LevelsAvaillable; i++)
            {
                if (File.Exists(Application.persistentDataPath + "/playerInfo" + i + "." + loadEnding))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    using FileStream file = File.Open(Application.persistentDataPath + "/playerInfo" + i + "." + loadEnding, FileMode.Open);
                    SceneData data = (SceneData)bf.Deserialize(file);
                    file.Close();

                    SceneVars.Add(data);
                }
                else
                {
                    // A scene the header counts but that is missing breaks this set like a corrupt file.
                    throw new System.Exception("Datafile" + i + " not found");
                }
            }

            Debug.Log(Application.persistentDataPath);
        }
        catch (System.Exception e)
        {
            if (loadCycle == 0)
            {
                loadCycle = 1;//Start the second loading circle
                Debug.Log("Data corupted. Loading reserve file");
                // Cleared before the retry because scenes from the failed set may already have
                // been appended.
                SceneVars.Clear();
                Load();
            }
            else if (loadCycle == 1)
            {
                errornotice = 1;
                Debug.Log("Loading went wrong: " + e.Message);
                lastError = e.Message;
            }
        }

    }

    /// <summary>
    /// Throws if lastopend is outside SceneVars, which includes its initial -1 before Awake runs.
    /// </summary>
    public SceneData getCurrentSceneVars()
    {
        return SceneVars[lastopend];
    }

    /// <summary>
    /// The unlock price uses SceneVars.Count before the Add, which is the new scene's index: with
    /// two scenes, the new one is priced by berechneShelfBasisKosten(0, 1, 2). LevelsAvaillable is
    /// raised with it, so the next Save writes its file.
    /// </summary>
    public void addNewProduct()
    {
        SceneData sd = new SceneData();
        setUnlockPrice(sd);
        SceneVars.Add(sd);
        LevelsAvaillable++;
    }
    void setUnlockPrice(SceneData sd)
    {
        sd.cost = shelfmath.berechneShelfBasisKosten(0, 1, SceneVars.Count);
    }

    public BigNumber getGesamtVermoegen()
    {
        return gesamtVermoegen;
    }

    /// <summary>
    /// Needs strictly more money than f: with gesamtVermoegen at 100, paying 100 returns false and
    /// changes nothing.
    /// </summary>
    public bool decVermoegen(BigNumber f)
    {
        if (f < gesamtVermoegen)
        {
            gesamtVermoegen -= f;
            return true;
        }
        else
        {
            return false;
        }

    }
    /// <summary>
    /// Income is multiplied by idleBoostFaktor while the boost runs; the isactiveIdleBoost call
    /// also ends a boost that has expired.
    /// </summary>
    public void incVermoegen(BigNumber f)
    {
        if (isactiveIdleBoost())
        {
            gesamtVermoegen += f * idleBoostFaktor;
        }
        else
        {
            gesamtVermoegen += f;
        }   
    }
    /// <summary>
    /// Stamping UTC now on the current scene ends its away period for getAwayTime.
    /// </summary>
    public void saveCurrentTime()
    {
        SceneVars[lastopend].lastTimeHere = System.DateTime.UtcNow;
    }
    public TimeSpan getAwayTime(int i)
    {
        if (SceneVars[i].lastTimeHere.Year != 2001)
        {
            return System.DateTime.UtcNow - SceneVars[i].lastTimeHere;
        }
        else
        {
            return TimeSpan.FromSeconds(0);
        }

    }
    public float getAwayBonusFactor()
    {
        return awayBonusFaktor;
    }
    public void incAwayBonusFaktor()
    {
        // Raised only while at most 3, so it can end at most one 0.1 step above 3.
        if (awayBonusFaktor <= 3)
        {
            awayBonusFaktor += 0.1f;
        }
    }

    public bool OpenAwayCashMenu()
    {
        // The away menu is offered only after more than 30 seconds away from the current scene.
        if(getAwayTime(lastopend)>new TimeSpan(0, 0, 30))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Pays idleCash once per 10 seconds away: 120 seconds with idleCash 5 gives 120 / 10 × 5 = 60.
    /// An index outside SceneVars returns a new default BigNumber instead of throwing.
    /// </summary>
    public BigNumber getAwayCash(int i)
    {
        if (i < 0 || i >= SceneVars.Count)
        {
            return new BigNumber();
        }
        else
        {
            return (getAwayTime(i).TotalSeconds / 10 * SceneVars[i].idleCash);
        }

    }
    /// <summary>
    /// Only positive amounts are stored on the current scene; a zero or negative value is ignored
    /// before init is set and throws afterwards.
    /// </summary>
    public void setIdleCash(double c,int e)
    {
        BigNumber bn = new BigNumber(c, e);
        if (bn.largerThanZero())
        {
            getCurrentSceneVars().idleCash = bn ;
        }
        else if (control.init)
        {
            throw new UnityException("IdleCash tried to be set to Zero");
        }
        
    }

    public BigNumber getIdleCash()
    {
        return SceneVars[lastopend].idleCash;
    }

    public int getSuperCash()
    {
        return superCash;
    }

    public void incSuperCash( int f)
    {
        superCash += f;
    }

    public bool decSuperCash(int f)
    {
        if (f <= superCash)
        {
            superCash -= f;
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool cashCollected;
    /// <summary>
    /// Adds the away cash and sets cashCollected, so the next SaveRoutine moves lastTimeHere to now
    /// and the same absence is not paid again.
    /// </summary>
    public void collectAwayCash() {

        incVermoegen(getAwayCash(lastopend));
        cashCollected = true;
        MessageCashGained(getAwayCash(lastopend));
    }
    public void collectAwayCashBonus()
    {
        // Same flow as collectAwayCash, with the amount multiplied by awayBonusFaktor.
        incVermoegen(getAwayCash(lastopend)* getAwayBonusFactor());
        cashCollected = true;
        MessageCashGained(getAwayCash(lastopend)* getAwayBonusFactor());
    }
    /// <summary>
    /// Ends the away period without paying: only cashCollected is set.
    /// </summary>
    public void collectAwayCashBypass()
    {
        cashCollected = true;
    }
    /// <summary>
    /// Result of getBonusValue. It holds either a super-cash amount, where whatBonus returns true,
    /// or a cash amount, where isBonus marks the doubled variant.
    /// </summary>
    public class BonusReturn
    {
        BigNumber Cash;
        int SuperCash;
        bool isSuperCash;
        bool isDoubleBonus;

        public BonusReturn(int superCash)
        {
            SuperCash = superCash;
            isSuperCash = true;
        }
        public BonusReturn(BigNumber cash, bool DoubleBonus)
        {
            Cash = cash;
            isDoubleBonus = DoubleBonus;
            isSuperCash = false;
        }

        public bool whatBonus()
        {
            return isSuperCash;
        }
        public int getBonusSC()
        {
            return SuperCash;
        }
        public BigNumber getBonusC()
        {
            return Cash;
        }
        public bool isBonus()
        {
            return isDoubleBonus;
        }
    }

    /// <summary>
    /// Pays cash when Random.value is above 0.1, about nine times in ten, and super cash otherwise.
    /// The cash amount is total idle cash × a random factor from 0.5 to 1.5 × f × 10, at least 1;
    /// for example, idle 20 with factor 1.0 and f 2 gives 400. It is added directly to
    /// gesamtVermoegen, so the idle boost does not apply. f must lie within 0.1 of 1 or 2, which
    /// sets isBonus to false or true; any other f throws.
    /// </summary>
    public BonusReturn getBonusValue(float f)
    {
        if (UnityEngine.Random.value > 0.1)
        {
            BigNumber c = (getTotalIdleCash()*(UnityEngine.Random.value+0.5f)*f* (10f));
            if (c < new BigNumber(1, 0)) { c = new BigNumber(1, 0); }
            gesamtVermoegen += c;

            if (Mathf.Abs(1 - f) < 0.1) { return new BonusReturn(c, false); }
            else if (Mathf.Abs(2 - f) < 0.1) {return new BonusReturn(c, true);}
            else { throw new UnityException("invalid bonusreturn"+f); }
            
        }
        else
        {
            // Truncating Random.value*3+2 gives 2, 3 or 4, and 5 only when Random.value is exactly
            // 1.
            int sc=(int)(UnityEngine.Random.value*3+2);
            superCash += sc;
            return new BonusReturn(sc);
        }
    }

    //IdleBoost
    public void startIdleBoost(int Faktor,TimeSpan Laufzeit)
    {
        idleBoostStartTime = System.DateTime.UtcNow;
        idleBoostFaktor = Faktor;
        idleBoostLaufzeit = Laufzeit;
        idleBoostActive = true;
    }

    /// <summary>
    /// The check also ends the boost: once elapsed seconds exceed idleBoostLaufzeit,
    /// idleBoostActive is stored as false and stays false until startIdleBoost runs again.
    /// </summary>
    public bool isactiveIdleBoost()
    {
        if (idleBoostActive)
        {
            idleBoostActive = ((System.DateTime.UtcNow - idleBoostStartTime).TotalSeconds <= idleBoostLaufzeit.TotalSeconds);
            return (idleBoostActive);
        }
        return false;
    }

    //Bauzeit

    public void SiloConstructionStarted()
    {
        // The bonus is reset together with the start time, so bonus time from an earlier
        // construction does not carry over.
        getCurrentSceneVars().StartOfConstruction = System.DateTime.UtcNow;
        getCurrentSceneVars().BonusTimeConstruction = TimeSpan.Zero;
    }

    /// <summary>
    /// Subtracts both elapsed time and BonusTimeConstruction from the wait for silo ID, and turns
    /// negative once construction is done. A 600-second wait with 200 seconds elapsed and 100
    /// seconds of bonus gives 300 seconds.
    /// </summary>
    public TimeSpan SiloConstructionRemaining(int ID)
    {
        return SolidLevelInfo.info.warteZeiten[ID] - (System.DateTime.UtcNow - getCurrentSceneVars().StartOfConstruction) - getCurrentSceneVars().BonusTimeConstruction;
    }

    /// <summary>
    /// ID is not used; the result is elapsed time plus bonus for the current scene.
    /// </summary>
    public TimeSpan SiloConstructionAlready(int ID)
    {
        return ((System.DateTime.UtcNow - getCurrentSceneVars().StartOfConstruction) + getCurrentSceneVars().BonusTimeConstruction);
    }

    /// <summary>
    /// Sums idleCash over the first LevelsAvaillable scenes; getBonusValue and the reminder delays
    /// use the total.
    /// </summary>
    public BigNumber getTotalIdleCash()
    {

        BigNumber total = new BigNumber();
        for(int i = 0; i < LevelsAvaillable; i++)
        {
            total += SceneVars[i].idleCash;
        }
        return total;
    }

    /// <summary>
    /// Clearing is allowed only while init is false; after that the call throws and leaves the
    /// money as it is.
    /// </summary>
    public void eraseGesamtVermoegen()
    {
        if (!init)
        {
            gesamtVermoegen.setZero();
        }
        else
        {
            throw new UnityException("shall set money to zero but must not");
        }
    }

    //used in Superfreezer because where is no other way ;))
    [HideInInspector]public bool apply;
    /// <summary>
    /// Exponent of the amount that Update adds when apply is set.
    /// </summary>
    [HideInInspector]public int money;

    //"Textmessages" in Playscreen
    TextMessage MessageBox;
    public void MessageNoCash()
    {
        findMessageBox();
        MessageBox.noCash();
    }
    public void MessageNoSuperCash()
    {
        findMessageBox();
        MessageBox.noSuperCash();
    }
    public void MessageCashGained(BigNumber b)
    {
        findMessageBox();
        MessageBox.GainedMoney(b);
    }
    public void MessageSuperCashGained(int i)
    {
        findMessageBox();
        MessageBox.GainedSuperCash(i);
    }
    /// <summary>
    /// Looks up the object tagged TextMessage once and caches its component; the Message methods
    /// throw if no object has that tag.
    /// </summary>
    void findMessageBox()
    {
        if (MessageBox == null)
        {
            MessageBox = GameObject.FindWithTag("TextMessage").GetComponent<TextMessage>();
        }
    }
    public void MessageCustom(string s,bool b)
    {
        findMessageBox();

        MessageBox.custom(s,b);

    }
    public string getErrorString()
    {
        return lastError;
    }
    public int getErrorNumb()
    {
        return errornotice;
    }

    int bottleNeck;
    public void setBottleNeck(int i)
    {
        bottleNeck = i;
    }
    public int getBottleNeck()
    {
        return bottleNeck;
    }
    public bool AmIBottleNeck(int i)
    {
        if(i==bottleNeck)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Returns zero once nextVideo has passed, so callers never get a negative wait.
    /// </summary>
    public TimeSpan getTimeToNextVideo()
    {
        if (System.DateTime.UtcNow.CompareTo(nextVideo)<0)
        {
            return nextVideo-System.DateTime.UtcNow;
        }
        else
        {
            return TimeSpan.FromSeconds(0);
        }
    }
    public void setVideoWatched()
    {
        nextVideo = (System.DateTime.UtcNow + SolidLevelInfo.info.VideoWait);
    }
    public void NotificationCancelAll()
    {
        Assets.SimpleAndroidNotifications.NotificationManager.CancelAll();
    }
    /// <summary>
    /// Schedules up to four reminders. For each unlocked scene it finds the cheapest shelf upgrade
    /// (level below 5, silo already open) and the cheapest next silo whose price is still above
    /// current money. It then sets reminders for when idle income would cover them, a fixed 12-hour
    /// reminder, and one for unlocking the last scene.
    /// </summary>
    public void NotificationsPrepare()
    {
        int sceneIndex = 0;
        int IngID;
        int IngScenario;
        int IngLevel;
        BigNumber tmpIngPrice;
        // Start values with exponent 99999 are replaced by any real price found; the matching -1
        // indices mean nothing has been found yet.
        BigNumber nearestIng = new BigNumber(1,99999);
        BigNumber tmpSiloPrice;
        int nearestIngID = -1;
        int nearestSiloID = -1;
        int nearestIngScenario = -1;
        int nearestIngLevel = -1;
        BigNumber nearestSilo = new BigNumber(1, 99999);
        int nearestSiloScenario = -1;
        // sceneIndex follows the list position, so SiloCount and SiloPrice need an entry for each
        // scene in SceneVars.
        foreach (GameControl.SceneData sd in SceneVars)
        {
            for (int h = 0; h < SolidLevelInfo.info.SiloCount[sceneIndex]; h++)
            {
                // Silo h counts as open when SilosOpen is at least h+1: with SilosOpen at 2, only
                // shelves 0 and 1 are checked.
                if (sd.shelfLevelInfo[h] < 5 && sd.SilosOpen>=h+1&&!sd.locked)
                {
                    IngID = h;
                    IngScenario = sceneIndex;
                    IngLevel = sd.shelfLevelInfo[h];
                    tmpIngPrice = shelfmath.berechneShelfBasisKosten(IngID, IngLevel, IngScenario);
                    if (tmpIngPrice < nearestIng && tmpIngPrice>getGesamtVermoegen())
                    {
                        nearestIng = tmpIngPrice;
                        nearestIngID = IngID;
                        nearestIngScenario = IngScenario;
                        nearestIngLevel = IngLevel;
                    }
                }
            }
            if (sd.SilosOpen < SolidLevelInfo.info.SiloCount[sceneIndex] && !sd.locked)
            {
                // SilosOpen also serves as the index of the next silo to buy in this scene's price
                // list.
                tmpSiloPrice = SolidLevelInfo.info.SiloPrice[sceneIndex][sd.SilosOpen];
                if (tmpSiloPrice < nearestSilo && tmpSiloPrice>getGesamtVermoegen())
                {
                    nearestSilo = tmpSiloPrice;
                    nearestSiloScenario = sceneIndex;
                }
            }
            sceneIndex++;
        }

        // The reminders below divide by the total idle cash, so they wait until there is some.
        bool hasIdleCash = getTotalIdleCash().getCoef() > 0;
        if (nearestIngScenario != -1 && hasIdleCash) { 
            // Missing money divided by total idle cash gives a number of 10-second idle periods,
            // hence the ×10 below: price 1000, money 400 and idle 20 give 30 periods, so 300
            // seconds.
            BigNumber diffToReach = (nearestIng - getGesamtVermoegen())/(getTotalIdleCash());
            int secondsToReach = diffToReach.ToInt32();
            // A -1 from ToInt32 skips this reminder.
            if (secondsToReach != -1)
            {
                TimeSpan tts = TimeSpan.FromSeconds(secondsToReach*10);
                string productName;
                // Scene indices 0 to 4 map to product names; any other index gets ".".
                switch (nearestIngScenario)
                {
                    case 0: productName = LanguageManager.lang.brownie; break;
                    case 1: productName = LanguageManager.lang.cookie; break;
                    case 2: productName = LanguageManager.lang.pancake; break;
                    case 3: productName = LanguageManager.lang.donut; break;
                    case 4: productName = LanguageManager.lang.cupcake; break;
                    default: productName = "."; break;
                }
                Assets.SimpleAndroidNotifications.NotificationParams notificationParamsIngredientShelf = new Assets.SimpleAndroidNotifications.NotificationParams
                {
                    Id = 1,
                    Delay = tts,
                    Title = LanguageManager.lang.notification_ingredient_title,
                    Message = productName+": "+LanguageManager.lang.notification_ingredient_message,
                    Ticker = LanguageManager.lang.notification_ingredient_ticker,
                    Sound = false,
                    Vibrate = true,
                    Light = false,
                    SmallIcon = Assets.SimpleAndroidNotifications.NotificationIcon.Event,
                    SmallIconColor = new Color(0, 0, 0.5f),
                    LargeIcon = "app_icon"
                };
                Assets.SimpleAndroidNotifications.NotificationManager.SendCustom(notificationParamsIngredientShelf);
            }
        }

        // The 12-hour reminder is scheduled on every call, whatever the player's progress.
        Assets.SimpleAndroidNotifications.NotificationParams notificationParamsIdle = new Assets.SimpleAndroidNotifications.NotificationParams
        {
            Id = 2,
            Delay = System.TimeSpan.FromHours(12),
            Title = LanguageManager.lang.notification_24h_title,
            Message = LanguageManager.lang.notification_24h_message,
            Ticker = LanguageManager.lang.notification_24h_ticker,
            Sound = false,
            Vibrate = true,
            Light = false,
            SmallIcon = Assets.SimpleAndroidNotifications.NotificationIcon.Event,
            SmallIconColor = new Color(0, 0, 0.5f),
            LargeIcon = "app_icon"
        };
        Assets.SimpleAndroidNotifications.NotificationManager.SendCustom(notificationParamsIdle);

        if (nearestSiloScenario != -1 && hasIdleCash)
        {
            BigNumber diffToReach = (nearestSilo - getGesamtVermoegen()) / (getTotalIdleCash());
            int secondsToReach = diffToReach.ToInt32();
            if (secondsToReach != -1)
            {
                TimeSpan tts = TimeSpan.FromSeconds(secondsToReach*10);
                string productName;
                switch (nearestSiloScenario)
                {
                    case 0: productName = LanguageManager.lang.brownie; break;
                    case 1: productName = LanguageManager.lang.cookie; break;
                    case 2: productName = LanguageManager.lang.pancake; break;
                    case 3: productName = LanguageManager.lang.donut; break;
                    case 4: productName = LanguageManager.lang.cupcake; break;
                    default: productName = "."; break;
                }
                Assets.SimpleAndroidNotifications.NotificationParams notificationParamsNextSilo = new Assets.SimpleAndroidNotifications.NotificationParams
                {
                    Id = 3,
                    Delay = tts,
                    Title = LanguageManager.lang.notification_ingredientsilo_title,
                    Message = productName + ": " + LanguageManager.lang.notification_ingredientsilo_message,
                    Ticker = LanguageManager.lang.notification_ingredientsilo_ticker,
                    Sound = false,
                    Vibrate = true,
                    Light = false,
                    SmallIcon = Assets.SimpleAndroidNotifications.NotificationIcon.Event,
                    SmallIconColor = new Color(0, 0, 0.5f),
                    LargeIcon = "app_icon"
                };
                Assets.SimpleAndroidNotifications.NotificationManager.SendCustom(notificationParamsNextSilo);
            }
        }

        //Product
        if (control.SceneVars[control.LevelsAvaillable-1].locked)
        {
            // Only the last scene in the list is considered; its cost was set by setUnlockPrice
            // when Awake or addNewProduct created it.
            BigNumber nextprice = control.SceneVars[control.LevelsAvaillable - 1].cost;
            if (getGesamtVermoegen() < nextprice && hasIdleCash)
            {
                BigNumber diffToReach = (nextprice - getGesamtVermoegen()) / (getTotalIdleCash());
                int secondsToReach = diffToReach.ToInt32();
                if (secondsToReach>-1)
                {
                    TimeSpan tts = TimeSpan.FromSeconds(secondsToReach * 10);
                    Assets.SimpleAndroidNotifications.NotificationParams notificationParamsProduct = new Assets.SimpleAndroidNotifications.NotificationParams
                    {
                        Id = 4,
                        Delay = tts,
                        Title = LanguageManager.lang.notification_pastry_title,
                        Message = LanguageManager.lang.notification_pastry_message,
                        Ticker = LanguageManager.lang.notification_pastry_ticker,
                        Sound = false,
                        Vibrate = true,
                        Light = false,
                        SmallIcon = Assets.SimpleAndroidNotifications.NotificationIcon.Event,
                        SmallIconColor = new Color(0, 0, 0.5f),
                        LargeIcon = "app_icon"
                    };
                    Assets.SimpleAndroidNotifications.NotificationManager.SendCustom(notificationParamsProduct);
                }
                
            }
        }

    }
    //Language / Promotion
    public int getLanguage()
    {
        return language;
    }

    /// <summary>
    /// Only language indices 0 to 4 are accepted; any other value is ignored and the current
    /// language stays.
    /// </summary>
    public void setLanguage(int i)
    {
        if(i>=0&&i<5)
        language = i;
    }
}
