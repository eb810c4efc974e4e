/*
 * Runs a level's countdown, HUD and pause and fail flow, and holds the camera and minimap items
 * that the stop scripts reach through FindObjectOfType. Start applies the sound preference and
 * initialises the ad SDKs. Update lowers the timer unless halt is set, refreshes the timer and
 * money texts, copies the steering options from mainmenuScript into RCC_Settings, and opens the
 * fail panel with ads on timeout. The On* handlers change Time.timeScale, load scenes and remove
 * the pause, fail and complete banners by name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class level_manager : MonoBehaviour
{
    public GameObject pausePanel;
    public GameObject completePanel;
    public GameObject failPanel;

    public GameObject map;
    GameObject soundScriptObj;
    public RCC_Camera cam;

    public bl_MiniMapItem item;
    public bl_MiniMapItem item2;
    public bl_MiniMapItem item02;
    public bl_MiniMapItem item02D;
    public bl_MiniMapItem item3;
    public bl_MiniMapItem item4;

    /// <summary>
    /// Seconds left, set in the Inspector; it is lowered by Time.deltaTime, so it falls more slowly
    /// when timeScale is reduced.
    /// </summary>
    public float timer;

    int score;

    Text timerText;
    Text Score;
    /// <summary>
    /// Static so that other scripts can stop the countdown; Start clears it on every scene load.
    /// </summary>
    public static bool halt;

    public GameObject car;

    public bool adbool;
    public bool heyzapbool;
    public static bool soundBool;

    // Use this for initialization
    void Start()
    {
        // GetInt returns 0 for a missing key, so music is on unless sound has been saved as a
        // nonzero value.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            this.gameObject.GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            this.gameObject.GetComponent<AudioSource>().enabled = false;
        }

        adbool = true;
        heyzapbool = true;
        admob.Admob.Instance().initAdmob("ADMOB_BANNER_ID_GAME", "ADMOB_INTERSTITIAL_ID");
        admob.Admob.Instance().loadInterstitial();
        Heyzap.HeyzapAds.Start("HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        Heyzap.HZInterstitialAd.Fetch();
        Advertisement.Initialize("UNITY_ADS_GAME_ID");
        StartApp.StartAppWrapper.init();
        StartApp.StartAppWrapper.loadAd();
        halt = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!halt)
        {
            // Stays a float; the display below truncates it, so 12.7 shows as 12.
            timer -= Time.deltaTime;
        }
        // Both HUD texts are looked up by name every frame, so objects named Timer and Score must
        // exist in the scene.
        timerText = GameObject.Find("Timer").GetComponent<Text>();
        timerText.text = "  " + (int)timer;

        Score = GameObject.Find("Score").GetComponent<Text>();
        Score.text = "  " + PlayerPrefs.GetInt("money");

        if (mainmenuScript.steeringon)
        {

            RCC_Settings.Instance.useSteeringWheelForSteering = true;

        }
        else
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
        }

        if (mainmenuScript.tilton)
        {

            RCC_Settings.Instance.useAccelerometerForSteering = true;

        }
        else
        {
            RCC_Settings.Instance.useAccelerometerForSteering = false;
        }

        // Fails once the shown value would be 0 (0.9 truncates to 0). This block then runs every
        // frame, so the flags below stop each ad from repeating.
        if (timer < 1)
        {
            failPanel.SetActive(true);
            // If map was left unassigned in the Inspector, it is found by name here.
            if (map == null)
            {
                map = GameObject.Find("map");
            }
            map.SetActive(false);

            // Tries Heyzap first, then Unity Ads, then StartApp, showing at most one interstitial
            // per scene load; an ADSUNLOCK value of 1 skips all ads.
            if (heyzapbool && PlayerPrefs.GetInt("ADSUNLOCK") != 1)
            {
                if (Heyzap.HZInterstitialAd.IsAvailable())
                {

                    Heyzap.HZInterstitialAd.Show();
                    Heyzap.HZInterstitialAd.Fetch();
                    heyzapbool = false;
                }
                else if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                    heyzapbool = false;
                }
                else
                {
                    StartApp.StartAppWrapper.showAd();
                    StartApp.StartAppWrapper.loadAd();
                    heyzapbool = false;
                }
            }
            if (adbool && PlayerPrefs.GetInt("ADSUNLOCK") != 1)
            {
                admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "failleft");
                admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0, "failright");
                admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 250), admob.AdPosition.BOTTOM_RIGHT, 0, "ADMOB_NATIVE_ID_GAME", "faillarger");

                adbool = false;
            }

        }

    }

    public void OnPause()
    {
        pausePanel.SetActive(true);
        // Near zero rather than 0, so code driven by deltaTime, such as the timer, nearly stops: a
        // 60 fps frame removes about 0.0000017 seconds.
        Time.timeScale = 0.0001f;
        map.SetActive(false);

        this.gameObject.GetComponent<AudioSource>().Pause();
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "pauseleft");
            admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0, "pauseright");
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 250), admob.AdPosition.BOTTOM_RIGHT, 0, "ADMOB_NATIVE_ID_GAME", "pauselarger");
        }
    }

    public void Onreplay()
    {
        // The new scene takes over after this frame, so the lines below still run; timeScale is
        // reset because it is global and survives the reload.
        Application.LoadLevel(Application.loadedLevel);
        Time.timeScale = 1;
        // Removes all three banner groups by name, whichever screen was showing them.
        admob.Admob.Instance().removeNativeBanner("pauselarger");
        admob.Admob.Instance().removeBanner("pauseleft");
        admob.Admob.Instance().removeBanner("pauseright");

        admob.Admob.Instance().removeNativeBanner("faillarger");
        admob.Admob.Instance().removeBanner("failleft");
        admob.Admob.Instance().removeBanner("failright");

        admob.Admob.Instance().removeNativeBanner("complarger");
        admob.Admob.Instance().removeBanner("compleft");
        admob.Admob.Instance().removeBanner("compright");
    }
    public void OnHome()
    {
        // Static, so the value can still be read in the mainmenu scene after the load.
        soundBool = true;
        Application.LoadLevel("mainmenu");
        Time.timeScale = 1;
        // adbool keeps the interstitial to one showing, and only if one is loaded and ads are
        // locked.
        if (adbool && PlayerPrefs.GetInt("ADSUNLOCK") != 1 && admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();

            adbool = false;
        }
        admob.Admob.Instance().removeNativeBanner("pauselarger");
        admob.Admob.Instance().removeBanner("pauseleft");
        admob.Admob.Instance().removeBanner("pauseright");

        admob.Admob.Instance().removeNativeBanner("faillarger");
        admob.Admob.Instance().removeBanner("failleft");
        admob.Admob.Instance().removeBanner("failright");

        admob.Admob.Instance().removeNativeBanner("complarger");
        admob.Admob.Instance().removeBanner("compleft");
        admob.Admob.Instance().removeBanner("compright");
    }

    public void OnResume()
    {
        pausePanel.SetActive(false);
        // Restores normal speed after OnPause's near-zero scale.
        Time.timeScale = 1;
        map.SetActive(true);
        this.gameObject.GetComponent<AudioSource>().Play();
        admob.Admob.Instance().removeNativeBanner("pauselarger");
        admob.Admob.Instance().removeBanner("pauseleft");
        admob.Admob.Instance().removeBanner("pauseright");
    }

    public void OnNext()
    {

        Application.LoadLevel("levelselection");
        admob.Admob.Instance().removeNativeBanner("complarger");
        admob.Admob.Instance().removeBanner("compleft");
        admob.Admob.Instance().removeBanner("compright");
    }

}
