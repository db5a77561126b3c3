/*
 * Keeps one scene-persistent config object that downloads an XML settings file at startup (primary
 * URL, then a backup URL, then a bundled Resources asset) and turns it into per-page ad action
 * lists plus static rate, share, version and screen settings. Game scenes then call runActions
 * with a page name; the matching list is replayed through loadActions, which decides between the
 * SHOWADMOB bridge call and Unity Ads using the shared timer fields adshowenAt, AdmobTimer and
 * nextRotAdIs. Ad removal and rating state live in PlayerPrefs keys that every ad and rating path
 * reads. Native features all go through static calls on Android Java classes. The menu scene is
 * loaded once, guarded by LoadedNextScene, either after the parse or by a 10-second fallback
 * started in Awake.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Must sit on a GameObject that also carries AsyncLoaderObj and the components that receive the
/// SendMessage page events, because this object is never destroyed on scene change.
/// </summary>
public class gameConfigs : MonoBehaviour
{
    /// <summary>
    /// Singleton set in Awake; the parser and the static share method reach settings through it, so
    /// nothing may use it before Awake has run.
    /// </summary>
    public static gameConfigs mee;
    /// <summary>
    /// Minimum number of seconds between two interstitials; the XML attribute "adtoaddelay"
    /// replaces this Inspector value during parsing.
    /// </summary>
    public int AdmobTimer = 90;
    /// <summary>
    /// Selects the XML node "gameconfigs/g" plus this id; Start turns 0 into 1 so that lookup has a
    /// target.
    /// </summary>
    public int gameXML_ID;
    public string adMobID = "admobid";
    public string gameName = "yourgamename";
    /// <summary>
    /// When true, the menu ad and a Unity Ads action on the menu page are set up even if the XML
    /// turns them off.
    /// </summary>
    public bool testingBuild = true;
    private bool needMenuAd = false;
    /// <summary>
    /// Set by an 'a' in any page key string; it makes loadActions alternate between the two ad
    /// sources.
    /// </summary>
    bool needAdRotation = false;
    private string menuAdImgPath = string.Empty;
    public string backupLink = "yourcompanypath/allcomman.xml";
    public string xmlPaths3 = "s3bucketpath/allcomman.xml";
    [HideInInspector]
    public string supportEmail = string.Empty;
    /// <summary>
    /// Time of the last interstitial; starting at -90 with a 90-second timer means the first check
    /// passes as soon as Time.time is above zero.
    /// </summary>
    private float adshowenAt = -90;
    /// <summary>
    /// Seconds after a shown ad before the next ad is preloaded; recomputed as AdmobTimer minus 15
    /// during parsing.
    /// </summary>
    private int requestAt = 75;
    /// <summary>
    /// Base time for the rating prompt, which appears only once Time.time passes popUpTiming plus
    /// ratingTimeInSec.
    /// </summary>
    private float popUpTiming = 1;
    public int ratingTimeInSec;
    public static string descriptionFB;
    public static string imgLinkTo;
    public static string needChartBoost;
    string action = string.Empty;
    /// <summary>
    /// Rotation slot: 1 means try the SHOWADMOB path next, 2 means prefer Unity Ads next.
    /// </summary>
    int nextRotAdIs = 1;
    bool firstTimeImpression = false;



    public string shareIconLink = "https://play.google.com/store/apps/details?id=com.dorrebex.angrysharkrevenge&hl=en";
    [HideInInspector]
    public string description = "Love It... Very addictive game.";

    public static bool IsSubscribePopupOpened;

    //FeedBack
    public void sendGmailFeebBack(string subject, string text)
    {
        // Hands subject, body and supportEmail to the Java side, which builds the mail.
        AndroidJavaClass jclass = new AndroidJavaClass("com.example.passmsg.MainActivity");

        jclass.CallStatic("sendGmail", new object[] { subject, text, supportEmail });


    }


    public static bool ForMobile = true;


    //shareFB
    public static int isFBShareCoinsGive = 0;




    public static bool LoadedNextScene = false;

    //pages
    public static List<string> MENUfs = new List<string>();
    /// <summary>
    /// Each page list holds action names, in XML order, that loadActions replays; they are static,
    /// so they outlive scene changes and only grow.
    /// </summary>
    public static List<string> INGAMEfs = new List<string>();
    public static List<string> LEVELCOMPLETEfs = new List<string>();
    public static List<string> LEVELFAILfs = new List<string>();
    public static List<string> OTHERSfs = new List<string>();


    /// <summary>
    /// Page names that callers pass to runActions; runActions compares against these values.
    /// </summary>
    public static string MENU_page = "menupage";
    public static string INGAME_page = "ingamepage";
    public static string LEVELCOMPLETE_page = "levelcompletpage";
    public static string LEVELFAIL_page = "levelfailpage";
    public static string OTHER_page = "otherspage";

    //actionns
    public static string ACTION_Promo = "Actionpromo";
    public static string myReferrer = string.Empty;
    public static string myEmailJava = string.Empty;
    public static bool ShowDiscountPopup = false;
    public static string ACTION_Admob = "Actionadmob";
    public static string ACTION_Chart = "Actionchartboost";
    public static string menuAdClickLink = string.Empty;
    public static string MoreAdClickLink = "market://search?q=galvidor";
    public static bool needAdRotationVungle = false;
    /// <summary>
    /// PlayerPrefs key whose value "true" turns off every ad path in this class.
    /// </summary>
    public static string NoAdsDone = "noadsdata";
    public static bool ismoreGamesShowing = false;
    public static bool IsFBLoggedIn = false;
    /// <summary>
    /// Keeps the object alive across scenes and starts the forced menu load so the game moves on
    /// even if no XML ever arrives.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        mee = this;

        StartCoroutine(loadNextSceneForceFully(10));

    }







    /// <summary>
    /// Runs as a coroutine so it can wait for the download; the setup checks before it only show
    /// toasts and do not stop startup.
    /// </summary>
    IEnumerator Start()
    {
        // The key is written before the install ping starts, so the ping goes out once per install
        // even if it fails.
        if (ForMobile && !PlayerPrefs.HasKey("firsttimeinstall"))
        {
            PlayerPrefs.SetString("firsttimeinstall", "true");
            StartCoroutine(installstore());
        }
        if (gameName == "yourgamename")
        {
            Debug.LogWarning("Nullll error gamename not mentioned...");
            jarToast("Check: Game name Not mentioned..");
        }

        if (testingBuild)
        {
            jarToast("Check: Its Only For Testing, Not a Release Build, All Ads are ON");
        }

        if (gameXML_ID == 0)
        {
            gameXML_ID = 1;
            Debug.LogWarning("Nullll Error...You forgot to change gameXML_ID..?");
            jarToast("Check: Xml ID not Mentioned.");
        }

        

        if (adMobID == "admobid")
        {
            Debug.LogWarning("Nullll Error...Admob ID..?");
            jarToast("Check: Admob ID not Mentioned.");
        }



        // On success the text is parsed; on error the backup coroutine takes over and in turn
        // falls back to the bundled XML.
        WWW www = new WWW(xmlPaths3);
        yield return www;

        if (www.error == null)
        {
            xmlparseNSetData(www.text);
        }
        else
        {
            Debug.Log("Unity XMl S3 ERROR111: " + www.error);
            StartCoroutine(loadBackupUrl());
            Analytics.gua.sendEventHit("gamexml", "s3error", null, -1);
        }



        // Runs after the primary download returns, whether it worked or not; it does not wait for
        // the backup coroutine.
        AndroidJavaClass javaclass = new AndroidJavaClass("com.example.passmsg.MainActivity");
        javaclass.CallStatic("SetIDsToJar", new object[] { adMobID, gameName });


        // Loaded here only to warn when the bundled fallback is missing; it is parsed only by
        // forlocalXML.
        textAsset = (TextAsset)Resources.Load(xmlNameInResouse);
        if (textAsset == null)
        {
            jarToast("Check: Not Found " + xmlNameInResouse + " XML in Resource");
        }




        if (Advertisement.isSupported && !Advertisement.isInitialized)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }
        else
        {
            Debug.Log("Platform not supported UnityAds");
        }

    }

    /// <summary>
    /// Second source for the config; on failure it logs an analytics event and parses the bundled
    /// copy instead.
    /// </summary>
    IEnumerator loadBackupUrl()
    {
        WWW www = new WWW(backupLink);
        yield return www;

        if (www.error == null)
        {


            Debug.Log("Balutm xml is loading from backup path");
            xmlparseNSetData(www.text);

        }
        else
        {
            Debug.Log("Unity XMl Backup ERROR22: " + www.error);
            Analytics.gua.sendEventHit("gamexml", "backupsiteerror", null, -1);
            forlocalXML();
        }
    }
    /// <summary>
    /// Static, so the first preload happens once per app session; it also keeps the update check in
    /// the menu branch active until that preload is sent.
    /// </summary>
    static bool firstTimeAdmob = true;



    /// <summary>
    /// Shows the native interstitial when the timer allows, and otherwise may show the rating
    /// prompt. Example with AdmobTimer 90 and an ad shown at t=100: the next one is allowed only
    /// after t=190.
    /// </summary>
    void showAdmobAd()
    {
        if (Time.time > adshowenAt + AdmobTimer && PlayerPrefs.GetString(NoAdsDone) != "true")
        {
            string ischeck = new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic<string>("SHOWADMOB", new object[] { });
            // The Java call returns a string, and only a result longer than two characters counts
            // as an ad actually shown.
            if (ischeck.Length > 2)
            {

                firstTimeImpression = true;
                // After a successful native ad the rotation moves to Unity Ads for the next slot.
                nextRotAdIs = 2;
                adshowenAt = Time.time;
                print("balatm ready showing admob in GameConfigs");
                // In rotation mode only every other slot uses this ad, so the preload waits twice
                // as long, e.g. 150 instead of 75 seconds.
                if (needAdRotation)
                {
                    Invoke("nextRequest", requestAt * 2);
                }
                else
                {

                    Invoke("nextRequest", requestAt);
                }
                Analytics.gua.sendEventHit("ADS2", "admob", "done", -1);

            }
            else
            {
                Analytics.gua.sendEventHit("ADS2", "admob", "notready", -1);

                // Falls back to Unity Ads but leaves adshowenAt unchanged, so the next call tries
                // the native ad again without waiting.
                Advertisement.Show("normal");
                nextRotAdIs = 1;
            }
        }
        else
        {
            print("balatm NoAdmobtoDisplay reson=__Noads=" + PlayerPrefs.GetString(NoAdsDone));
            // Reached only when no ad is due or ads are removed; 0 disables prompts. With
            // ratingTimeInSec 60 and a prompt at t=70, popUpTiming becomes 190, so the next prompt
            // needs t>250, a gap of three times the setting.
            if (ratingTimeInSec != 0 && Time.time > popUpTiming + ratingTimeInSec)
            {
                // Only the exact value "false" counts, which is why parsing seeds this key.
                if (PlayerPrefs.GetString("rated") == "false")
                {
                    new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("SHOWRATING", new object[] { "If you enjoy playing " + gameName + ", please take a moment to rate it. Thanks for the support!" });
                    print("balatm showing rating2");
                    popUpTiming = Time.time + ratingTimeInSec * 2;

                }
                else
                {
                    print("mirono tm already rated..");
                }
            }

        }



    }

    /// <summary>
    /// Called by name through Invoke, so renaming it stops all later preloads.
    /// </summary>
    void nextRequest()
    {
        new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("LOADADMOB", new object[] { });
        print("balatm requesteddd admob...");
    }



    void forRateCheck()
    {



    }

    /// <summary>
    /// Sends the first preload once, and only when ads are not removed; if they are removed,
    /// firstTimeAdmob stays true.
    /// </summary>
    public void loadAdmobForMenu()
    {
        if (firstTimeAdmob)
        {
            if (PlayerPrefs.GetString(NoAdsDone) != "true")
            {
                new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("LOADADMOB", new object[] { });
                print("balatm frist ad requesteddd admob...");

                firstTimeAdmob = false;
            }

        }
    }
    public static int currentLevelNumberU5 = 0;
    /// <summary>
    /// System.Version needs at least major.minor, so "3" becomes "3.0" while "1.2" is unchanged;
    /// text that is not numeric throws.
    /// </summary>
    static Version parseVersion(string versionName)
    {
        return new Version(versionName.Contains(".") ? versionName : versionName + ".0");
    }
    /// <summary>
    /// Entry point for scenes: stores the level, replays the page's actions, logs the page and then
    /// sends that page's event to components on this GameObject.
    /// </summary>
    public void runActions(string page, int levelNumber)
    {

        currentLevelNumberU5 = levelNumber;
        if (page == MENU_page)
        {
            loadActions(MENUfs);
            Analytics.gua.sendEventHit("pagesn", "Menu", null, -1);

            // Example: playStoreVersion "1.3" against installed "1.2" activates updatePopup, and
            // isUpdatePopup keeps it from opening twice in a session.
            if (firstTimeAdmob)
            {
                string installedversion = new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic<string>("getVersionName", new object[] { });
                Debug.Log("Balutm versions " + playStoreVersion + ">" + installedversion);
                if (parseVersion(playStoreVersion) > parseVersion(installedversion) && !isUpdatePopup)
                {
                    Debug.Log("Balutm Update version Now..");
                    if (updatePopup)
                    {
                        updatePopup.SetActive(true);
                        isUpdatePopup = true;
                    }
                }
            }


            string referrer = new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic<string>("getReferrernow", new object[] { });
            // These SendMessage calls use the default option, so a component on this GameObject
            // has to define each named method or Unity logs an error.
            gameObject.SendMessage("myreferrer", referrer);

            gameObject.SendMessage("onMenuPageAdEvent");

        }
        else if (page == INGAME_page)
        {
            // The in-game page is where the first preload is requested, so it is in place before
            // the next page wants to show it.
            loadAdmobForMenu();
            loadActions(INGAMEfs);
            print("balatm in Inmgame_________________");
            Analytics.gua.sendEventHit("pagesn", "INGame", null, -1);

            gameObject.SendMessage("onIngamePageEvent");

        }
        else if (page == LEVELCOMPLETE_page)
        {

            loadActions(LEVELCOMPLETEfs);
            print("balatm in LEVELCOMPLETE_page_____________________");
            Analytics.gua.sendEventHit("pagesn", "LComplete", null, -1);

            gameObject.SendMessage("onLevelCompletePageAdEvent");
        }
        else if (page == LEVELFAIL_page)
        {
            loadActions(LEVELFAILfs);
            print("balatm in LEVELFAIL_page__________________");
            Analytics.gua.sendEventHit("pagesn", "LFail", null, -1);

            gameObject.SendMessage("onLevelFailPageAdEvent");
        }
        else if (page == OTHER_page)
        {
            loadActions(OTHERSfs);
            print("balatm in OTHERS_page__________________");
            gameObject.SendMessage("onOthersPageAdEvent");
        }
    }
    /// <summary>
    /// Loop counter stored as a field and used by both loadActions and checkpages, so the two must
    /// never run nested.
    /// </summary>
    int k;
    /// <summary>
    /// Runs each action name once in list order; a name that appears twice, for example from a
    /// repeated key character, runs twice.
    /// </summary>
    void loadActions(List<string> allActions)
    {
        Debug.Log("Balutm LoadActions Count = " + allActions.Count);
        for (k = 0; k < allActions.Count; k++)
        {

            action = allActions[k];
            Debug.Log("Balutm unity Run Action****************" + action);
            if (action == ACTION_Admob)
            {


                if (!needAdRotation)
                {
                    Debug.Log("Balutm no Rotation Ads");
                    showAdmobAd();
                }
                else
                {
                    Debug.Log("Balutm in Rotation Mode=" + nextRotAdIs);
                    // Rotation: slot 1 tries the native ad (success moves to slot 2); slot 2, once
                    // the timer has passed, shows Unity Ads if ready, else the native ad, then
                    // goes back to slot 1 and restarts the timer.
                    if (nextRotAdIs == 1)
                    {
                        showAdmobAd();
                    }
                    else if (nextRotAdIs == 2 && Time.time > adshowenAt + AdmobTimer && PlayerPrefs.GetString(NoAdsDone) != "true")
                    {

                        nextRotAdIs = 1;

                        if (Advertisement.IsReady())
                        {
                            Advertisement.Show("normal");
                        }
                        else
                        {
                            showAdmobAd();
                        }
                        adshowenAt = Time.time;
                    }
                }



            }

            else if (action == ACTION_Chart)
            {
                // The Unity Ads action has no timer of its own; it shows whenever an ad is ready
                // and ads are not removed.
                if (PlayerPrefs.GetString(NoAdsDone) != "true")
                {
                    if (Advertisement.IsReady())
                    {
                        Advertisement.Show("normal");
                        Analytics.gua.sendEventHit("ADS2", "Unity", "done", -1);
                    }
                    else
                    {
                        Analytics.gua.sendEventHit("ADS2", "Unity", "notready", -1);
                    }
                }
                else
                {
                    Debug.Log("balutm no chartboost reson=Noads" + PlayerPrefs.GetString(NoAdsDone));
                }


            }




        }

    }
    /// <summary>
    /// Each character of keys adds the action to one page list, '1' to '5' for menu, in-game,
    /// complete, fail and others. Example "13a" adds it to the menu and level-complete lists and
    /// turns on rotation; other characters are ignored.
    /// </summary>
    void checkpages(string keys, string action)
    {
        for (k = 0; k < keys.Length; k++)
        {
            if (keys[k] == '1')
            {
                MENUfs.Add(action);
            }
            else if (keys[k] == '2')
            {
                INGAMEfs.Add(action);
            }
            else if (keys[k] == '3')
            {
                LEVELCOMPLETEfs.Add(action);
            }
            else if (keys[k] == '4')
            {
                LEVELFAILfs.Add(action);
            }
            else if (keys[k] == '5')
            {
                OTHERSfs.Add(action);
            }
            else if (keys[k] == 'a')
            {
                needAdRotation = true;
            }

            else if (keys[k] == 'v')
            {
                needAdRotationVungle = true;

            }
        }
    }




    /// <summary>
    /// Hides the loading overlay after every scene load and hides the extra buttons everywhere
    /// except the menu scene.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        AsyncLoaderObj.SendMessage("hideme", SendMessageOptions.DontRequireReceiver);
        if (Application.loadedLevelName != ImageLoader.mee.menuLevelName)
        {
            if (PlusButtonsAPIExample.mee)
            {
                PlusButtonsAPIExample.mee.HideButtons();
            }
        }

    }

    public GameObject AsyncLoaderObj;
    /// <summary>
    /// The receiver is optional, so nothing fails when AsyncLoaderObj has no "showme" method.
    /// </summary>
    public void showAsyncLoader()
    {
        AsyncLoaderObj.SendMessage("showme", SendMessageOptions.DontRequireReceiver);
    }

    private TextAsset textAsset;
    public string xmlNameInResouse = "allcommon";

    public XmlDocument xmlDoc;
    /// <summary>
    /// Last fallback for the config; text of two characters or fewer is not parsed.
    /// </summary>
    void forlocalXML()
    {
        textAsset = (TextAsset)Resources.Load(xmlNameInResouse);
        Debug.Log(textAsset != null ? textAsset.text : string.Empty);
        if (textAsset != null)
        {
            if (textAsset.text.Length > 2)
            {
                xmlparseNSetData(textAsset.text);
            }
        }
    }
    public static int Coins_rate;
    public static string Rate_text;
    public static int Rate_Coins;
    public static int Share_Coins;
    public static string Share_text;
    /// <summary>
    /// Reads the config into fields and statics and seeds PlayerPrefs. Apart from "adtoaddelay",
    /// any missing node or attribute that is read directly throws and stops all later steps.
    /// </summary>
    void xmlparseNSetData(string wwwtext)
    {
        xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(wwwtext);

        XmlNode node = xmlDoc.SelectNodes("gameconfigs/mpad")[0];
        // Portrait games take "img1" and landscape games take "img2" as the menu ad image.
        if (node.Attributes.GetNamedItem("need").Value == "true" || testingBuild)
        {
            if (ImageLoader.mee && ImageLoader.mee.isPortraitGame)
            {
                menuAdImgPath = node.Attributes.GetNamedItem("img1").Value;
            }
            else
            {
                menuAdImgPath = node.Attributes.GetNamedItem("img2").Value;
            }
            needMenuAd = true;

            menuAdClickLink = node.Attributes.GetNamedItem("linkto").Value;
            print("menu link to " + menuAdClickLink);
        }

        XmlNode gameNode = xmlDoc.SelectNodes("gameconfigs/g" + gameXML_ID)[0];
        // "st" splits on '_' into at least three tokens: [0] goes to the menu ad loader, [1] holds
        // the Unity Ads page keys and [2] the native ad page keys; fewer tokens throw.
        string[] sectoks = gameNode.Attributes.GetNamedItem("st").Value.Split("_"[0]);
        requestAt = AdmobTimer - 15;
        adshowenAt = -AdmobTimer;

        try
        {
            if (gameNode.Attributes.GetNamedItem("adtoaddelay") != null)
            {
                string timerstring = gameNode.Attributes.GetNamedItem("adtoaddelay").Value;
                if (timerstring != null && timerstring.Length > 0)
                {
                    AdmobTimer = int.Parse(timerstring);
                }
            }

        }
        catch (Exception)
        {
            Debug.Log("BalutmU5 error no adtoaddelay found in xml..");
        }
        // Example: a delay of 60 gives requestAt 45 and adshowenAt -60, so the first ad may show
        // at once; a delay of 10 gives requestAt 1 and adshowenAt -1, so the first ad waits until
        // t>9.
        if (AdmobTimer < 15)
        {
            requestAt = 1;
            adshowenAt = -1;
        }
        else
        {
            requestAt = AdmobTimer - 15;
            adshowenAt = -AdmobTimer;
        }



        // This groups as (needMenuAd and token) or testingBuild, so a testing build always loads
        // the menu ad.
        if (needMenuAd && (sectoks[0] != null) || testingBuild)
        {
            ImageLoader.mee.loadImageForMenuAd(sectoks[0], menuAdImgPath);
        }


        // "0" means no page gets Unity Ads; a testing build then puts it on the menu page only.
        if ((sectoks[1] != null) && (sectoks[1] != "0"))
        {
            checkpages(sectoks[1], ACTION_Chart);
        }
        else if (testingBuild)
        {
            checkpages("1", ACTION_Chart);
        }



        if (sectoks[2] != null)
        {
            checkpages(sectoks[2], ACTION_Admob);
        }



        // The rating countdown starts from the moment the config is parsed.
        popUpTiming = Time.time;
        print("Pellato(TM) Adsetup_200 (23 July 2015),ONE time only");

        // Keys are seeded with "false" so that the equality checks elsewhere see a known value on
        // first run.
        if (!PlayerPrefs.HasKey(NoAdsDone))
        {
            PlayerPrefs.SetString(NoAdsDone, "false");
        }
        if (!PlayerPrefs.HasKey("rated"))
        {
            PlayerPrefs.SetString("rated", "false");
        }

        if (!PlayerPrefs.HasKey("ratedWithCoins"))
        {
            PlayerPrefs.SetString("ratedWithCoins", "false");
        }
        if (!PlayerPrefs.HasKey("gameShared"))
        {
            PlayerPrefs.SetString("gameShared", "false");
        }
        // Without a menu ad the menu loads after menuLevelLoadTime; with one, nothing here loads
        // it, but the 10-second fallback from Awake still applies.
        if (!needMenuAd)
        {
            Invoke("loadmenusomedelay", ImageLoader.mee.menuLevelLoadTime);
        }
        else
        {

        }


        

        //levelversioncheck
        string fromLevelXML = gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/skip")[0].Attributes.GetNamedItem("levelxmlversion").Value;
        // Starts empty, so any non-empty version in the XML raises the update flag on first run
        // and is then stored.
        string storedXMLversion = PlayerPrefs.GetString("XMLVersionNew", string.Empty);
        if (fromLevelXML != storedXMLversion)
        {
            GameConfigs2015.ShouldUpdateXML = true;
            PlayerPrefs.SetString("XMLVersionNew", fromLevelXML);
        }
        GameConfigs2015.SetSkipLevel();

        //gameversion check
        playStoreVersion = gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/skip")[0].Attributes.GetNamedItem("gameversion").Value;


        //isfullscreen
        string isfullscreenQ = gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/skip")[0].Attributes.GetNamedItem("isfullscreen").Value;
        if (isfullscreenQ == "true")
        {
            Screen.fullScreen = true;
        }
        else
        {
            Screen.fullScreen = false;
        }



        // Invariant culture makes "1.3" parse the same on every device locale.
        LcAdDelay = float.Parse(gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/skip")[0].Attributes.GetNamedItem("lcaddelay").Value, System.Globalization.CultureInfo.InvariantCulture);
        LfAdDelay = float.Parse(gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/skip")[0].Attributes.GetNamedItem("lfaddelay").Value, System.Globalization.CultureInfo.InvariantCulture);
        print(LcAdDelay + " Addelays " + LfAdDelay);



        GameConfigs2015.mee.setMoreGames();

        //subscribe
        XmlNode skipNode = gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/skip")[0];
        if (skipNode.Attributes.GetNamedItem("subcribeon") != null)
        {
            if (skipNode.Attributes.GetNamedItem("subcribeon").Value.Length > 1)
            {
                string splittingkeys = skipNode.Attributes.GetNamedItem("subcribeon").Value;
                string[] toks = splittingkeys.Split("_"[0]);
            }
        }


        //fbcoinspending

        if (skipNode.Attributes.GetNamedItem("fbcoinsgive") != null)
        {
            // An empty value resets the share reward flag to 0, while a missing attribute leaves
            // the earlier value.
            if (skipNode.Attributes.GetNamedItem("fbcoinsgive").Value.Length > 0)
            {
                isFBShareCoinsGive = int.Parse(skipNode.Attributes.GetNamedItem("fbcoinsgive").Value);
            }
            else
            {
                isFBShareCoinsGive = 0;
            }
        }




        //More Games


        if (xmlDoc.SelectNodes("gameconfigs/mg1") != null && xmlDoc.SelectNodes("gameconfigs/mg2") != null && xmlDoc.SelectNodes("gameconfigs/mg1")[0] != null)
        {

            // Portrait games read "mg1" and landscape games "mg2"; the page URL is passed to the
            // web view with the "justloaddontshow" mode string.
            if (xmlDoc.SelectNodes("gameconfigs/mg1")[0].Attributes.GetNamedItem("exitlinkto") != null)
            {
                if (ImageLoader.mee.isPortraitGame)
                {

                    BribeviaMoreGames.ExitPageURL = xmlDoc.SelectNodes("gameconfigs/mg1")[0].Attributes.GetNamedItem("exitlinkto").Value;

                }
                else
                {
                    BribeviaMoreGames.ExitPageURL = xmlDoc.SelectNodes("gameconfigs/mg2")[0].Attributes.GetNamedItem("exitlinkto").Value;
                }
                print(BribeviaMoreGames.ExitPageURL + " more games ");
                new AndroidJavaClass("com.bribevia.moregames.webViewClass").CallStatic("showWebView", new object[] { BribeviaMoreGames.ExitPageURL, ImageLoader.mee.gamePackageName, "justloaddontshow" });

            }








        }
        //Rate
        XmlNode rateNode = gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/rate")[0];
        // Levels are split on '_': "3_7_12" adds 3, 7 and 12 to RateLevels_ex, "5" adds 5, and an
        // empty value adds nothing; other text makes int.Parse throw.
        tempCollect = rateNode.Attributes.GetNamedItem("ratingPopupInThisLevels").Value;

        string[] rateLevelTokens = new string[1];
        Rate_text = rateNode.Attributes.GetNamedItem("rateText").Value;

        if (tempCollect.Contains("_"))
        {
            rateLevelTokens = tempCollect.Split("_"[0]);
        }
        else
        {
            rateLevelTokens[0] = tempCollect;
        }
        if (rateLevelTokens.Length > 0)
        {
            for (int gg = 0; gg < rateLevelTokens.Length; gg++)
            {
                if (rateLevelTokens[gg].Length > 0)
                    RateLevels_ex.Add(int.Parse(rateLevelTokens[gg]));
            }
        }
        // An empty "ratecoins" gives the default reward of 1000.
        if ((rateNode.Attributes.GetNamedItem("ratecoins").Value != null && rateNode.Attributes.GetNamedItem("ratecoins").Value.Length > 0))
        {
            Rate_Coins = int.Parse(rateNode.Attributes.GetNamedItem("ratecoins").Value);

        }
        else
        {
            Rate_Coins = 1000;
        }





        //Share
        XmlNode shareNode = gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/share")[0];
        // Same format as the rating levels: '_'-separated numbers that fill ShareLevels_ex, and
        // "sharecoins" defaults to 1000 when empty.
        string sharePopupLevels = shareNode.Attributes.GetNamedItem("sharePopupInThisLevels").Value;

        string[] shareLevelTokens = new string[1];

        Share_text = shareNode.Attributes.GetNamedItem("shareText").Value;
        if (sharePopupLevels.Contains("_"))
        {
            shareLevelTokens = sharePopupLevels.Split("_"[0]);
        }
        else
        {
            shareLevelTokens[0] = sharePopupLevels;
        }
        if (shareLevelTokens.Length > 0)
        {
            for (int gg = 0; gg < shareLevelTokens.Length; gg++)
            {
                if (shareLevelTokens[gg].Length > 0)
                    ShareLevels_ex.Add(int.Parse(shareLevelTokens[gg]));
            }
        }


        if ((shareNode.Attributes.GetNamedItem("sharecoins").Value != null && shareNode.Attributes.GetNamedItem("sharecoins").Value.Length > 0))
        {
            Share_Coins = int.Parse(shareNode.Attributes.GetNamedItem("sharecoins").Value);
        }
        else
        {
            Share_Coins = 1000;
        }


    }

    /// <summary>
    /// Sends the "urlFB" link and the game name to the native share; before the XML loads, or on
    /// any exception, it only logs.
    /// </summary>
    public static void ShareNative300Games()
    {
        try
        {
            if (mee && mee.xmlDoc != null)
            {
                XmlNode shareLinkNode = mee.xmlDoc.SelectNodes("gameconfigs/shareLink")[0];
                string linkInfo = shareLinkNode.Attributes.GetNamedItem("urlFB").Value;

                using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
                {
                    jc.CallStatic("nativeshare", new object[] { linkInfo, mee.gameName });
                }
            }
        }
        catch (Exception)
        {
            Debug.Log("Balutm xml error get Dynamic ShareLink");
        }
    }

    /// <summary>
    /// Shares the LoadedNextScene flag with the forced load, so the menu scene is started only
    /// once.
    /// </summary>
    void loadmenusomedelay()
    {
        Debug.Log("LoadingMenu isOnDemandLevel=" + LoadedNextScene);

        if (!LoadedNextScene)
        {
            LoadedNextScene = true;
            ImageLoader.mee.AsyncOperationObj = Application.LoadLevelAsync(ImageLoader.mee.menuLevelName);
        }

    }

    /// <summary>
    /// Fallback started in Awake; after waitTime seconds it loads the menu unless something already
    /// did.
    /// </summary>
    IEnumerator loadNextSceneForceFully(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        if (!LoadedNextScene)
        {
            LoadedNextScene = true;
            Debug.Log("-- Loading next scene forcefully");
            ImageLoader.mee.AsyncOperationObj = Application.LoadLevelAsync(ImageLoader.mee.menuLevelName);

        }
    }




    void Update()
    {
        forRateCheck();
    }

    /// <summary>
    /// Starts a GET report of a click; the result is only logged and nothing is returned.
    /// </summary>
    public void clickstorePHP(string to, string type)
    {
        StartCoroutine(clickstore(to, type));
    }
    IEnumerator clickstore(string to, string type)
    {
        WWW www = new WWW("http://gamestats.example/gamedownload/click.php?click_from=" + gamePackageID + "&click_to=" + to + "&click_type=" + type);
        yield return www;

        if (www.error == null)
        {
            print("balatm stored click to server.." + to + " " + type);
        }
        else
        {
            print("Error at click to server.." + www.error);
        }

    }
    public static string gamePackageID = "";
    /// <summary>
    /// Install ping sent once per install from Start; a failure is only logged and never retried.
    /// </summary>
    IEnumerator installstore()
    {
        WWW www = new WWW("http://gamestats.example/gamedownload/installcount.php?gamesid=" + gamePackageID);
        yield return www;

        if (www.error == null)
        {
            print("balatm stored install to server..");
        }
        else
        {
            print("Error at install to server.." + www.error);
        }

    }







    public void shareWhatsapp(string msg)
    {
        jarclass("shareWhatsapp", msg);



    }
    public void shareTwitter(string msg)
    {
        jarclass("shareTwitter", msg);



    }
    public void shareFBMessenger(string msg)
    {
        jarclass("shareFBMessenger", msg);


    }


    /// <summary>
    /// Shows a native toast through the generic bridge call.
    /// </summary>
    public void jarToast(string msg)
    {
        jarclass("showUnityMsg", msg);


    }
    /// <summary>
    /// Calls the named static Java method with one string argument, so every method named here has
    /// to accept exactly one string.
    /// </summary>
    public void jarclass(string method, string msg)
    {
        new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic(method, new object[] { msg });

        Debug.Log("JarClass Method=" + method + " LogMsg=" + msg);
    }



    public void usePromoCode(string message, string code)
    {

        new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("showPromoCode", new object[] { message, code });


    }
    /// <summary>
    /// The Java side answers with a string, and only the exact value "true" counts as installed.
    /// </summary>
    public static bool isGameInstalled(string gamePackageID)
    {
        string ischeck = new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic<string>("isInstalled", new object[] { gamePackageID });


        if (ischeck == "true")
        {

            return true;
        }
        return false;


    }

    /// <summary>
    /// An empty id sends four arguments and any other id sends five, so the Java method needs both
    /// forms.
    /// </summary>
    public void showCustomPopup(string message, string yesbuttonname, string cancelbuttonname, string title = "", string id = "")
    {
        Debug.Log("showCustomPopup " + id);
        if (id == string.Empty)
        {
            new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("SHOWPOPUP", new object[] { message, yesbuttonname, cancelbuttonname, title });
        }
        else
        {
            new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("SHOWPOPUP", new object[] { message, yesbuttonname, cancelbuttonname, title, id });
        }
    }

    //Coins
    public static List<int> ShareLevels_ex = new List<int>();
    /// <summary>
    /// Filled by the parser; static, so the level lists survive scene changes.
    /// </summary>
    public static List<int> RateLevels_ex = new List<int>();
   
    [HideInInspector]
    public GameObject updatePopup;

    /// <summary>
    /// Until the XML is parsed, the update check compares against this default.
    /// </summary>
    public static string playStoreVersion = "0.1";
    /// <summary>
    /// Static, so the update popup opens at most once per app session.
    /// </summary>
    static bool isUpdatePopup = false;

    public string tempCollect;

    /// <summary>
    /// Delays used until the XML replaces them with "lcaddelay" and "lfaddelay".
    /// </summary>
    public static float LcAdDelay = 1.3f;
    public static float LfAdDelay = 0.7f;
}
