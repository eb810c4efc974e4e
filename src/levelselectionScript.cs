/*
 * Drives the level selection screen. Start sets music from the sound preference, hides the lock
 * overlays for levels unlocked in PlayerPrefs, and shows a native banner. LoadLevel, the button
 * handler, shows at most one interstitial, puts up the loading banners, saves the chosen level,
 * hides the panel and starts the fill animation. The Load coroutine then switches scenes five
 * seconds later. OnBack returns to the main menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class levelselectionScript : MonoBehaviour
{

    /// <summary>
    /// lockN is toggled by the key for level N-1, so no lock exists for level 1.
    /// </summary>
    public GameObject lock2;
    public GameObject lock3;
    public GameObject lock4;
    public GameObject lock5;
    public GameObject lock6;
    public GameObject lock7;
    public GameObject lock8;
    public GameObject lock9;
    public GameObject lock10;

    GameObject levelpanel;
    GameObject fill;
    GameObject soundScriptObj;

    public GameObject unlocklevelbutton;

    public GameObject soundscript;

    private bool adbool;
    void Start()
    {
        Debug.Log(PlayerPrefs.GetInt("lvl1"));

        if (PlayerPrefs.GetInt("sound") == 0)
        {
            this.gameObject.GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            this.gameObject.GetComponent<AudioSource>().enabled = false;
        }

        adbool = true;
        // Only a stored 1 hides the unlock button; a missing key reads as 0 and keeps it visible.
        if (PlayerPrefs.GetInt("UNLOCKLEVELS") == 1)
        {
            unlocklevelbutton.SetActive(false);
        }

        // Each lock compares the previous level's key with that level's number, so lock4 is hidden
        // only when lvl3 holds 3; a missing key reads as 0, so locks start visible.
        if (PlayerPrefs.GetInt("lvl1") == 1)
        {
            lock2.SetActive(false);
        }
        else
        {
            lock2.SetActive(true);
        }

        if (PlayerPrefs.GetInt("lvl2") == 2)
        {
            lock3.SetActive(false);
        }
        else
        {
            lock3.SetActive(true);
        }

        if (PlayerPrefs.GetInt("lvl3") == 3)
        {
            lock4.SetActive(false);
        }
        else
        {
            lock4.SetActive(true);
        }
        if (PlayerPrefs.GetInt("lvl4") == 4)
        {
            lock5.SetActive(false);
        }
        else
        {
            lock5.SetActive(true);
        }

        if (PlayerPrefs.GetInt("lvl5") == 5)
        {
            lock6.SetActive(false);
        }
        else
        {
            lock6.SetActive(true);
        }
        if (PlayerPrefs.GetInt("lvl6") == 6)
        {
            lock7.SetActive(false);
        }
        else
        {
            lock7.SetActive(true);
        }
        if (PlayerPrefs.GetInt("lvl7") == 7)
        {
            lock8.SetActive(false);
        }
        else
        {
            lock8.SetActive(true);
        }
        if (PlayerPrefs.GetInt("lvl8") == 8)
        {
            lock9.SetActive(false);
        }
        else
        {
            lock9.SetActive(true);
        }
        if (PlayerPrefs.GetInt("lvl9") == 9)
        {
            lock10.SetActive(false);
        }
        else
        {
            lock10.SetActive(true);
        }

        admob.Admob.Instance().initAdmob("ADMOB_BANNER_ID_MENU", "ADMOB_INTERSTITIAL_ID");
        admob.Admob.Instance().loadInterstitial();
        // An ADSUNLOCK value of 1 suppresses every ad shown from this screen.
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 80), admob.AdPosition.BOTTOM_RIGHT, 0, "ADMOB_NATIVE_ID_LEVEL", "level");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void LoadLevel(int lvl)
    {
        admob.Admob.Instance().removeNativeBanner("level");
        // adbool limits this to one interstitial per visit to the screen, and the next one is
        // loaded straight away.
        if (adbool && PlayerPrefs.GetInt("ADSUNLOCK") != 1 && admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
            admob.Admob.Instance().loadInterstitial();

            adbool = false;
        }

        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(300, 250), admob.AdPosition.BOTTOM_LEFT, 0, "ADMOB_NATIVE_ID_LOADING", "loadingleft");
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(300, 250), admob.AdPosition.BOTTOM_RIGHT, 0, "ADMOB_NATIVE_ID_LOADING", "loadingright");

            admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "loadingleftbanner");
            admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0, "loadingrightbanner");


        }
        // Saved under levelselected, while the number is also passed directly to Load to pick the
        // scene.
        PlayerPrefs.SetInt("levelselected", lvl);
        // Panel and fill are found by name, so they must be active when the button is pressed.
        levelpanel = GameObject.Find("Panel");
        levelpanel.SetActive(false);
        fill = GameObject.Find("fill");
        fill.GetComponent<Animator>().enabled = true;

        // The wait runs in a coroutine so that the fill animation and loading banners stay on
        // screen during it.
        StartCoroutine(Load(lvl));
    }

    IEnumerator Load(int no)
    {
        // Measured in scaled time, so it lasts five seconds at a timeScale of 1.
        yield return new WaitForSeconds(5f);
        admob.Admob.Instance().removeNativeBanner("loadingleft");
        admob.Admob.Instance().removeNativeBanner("loadingright");
        admob.Admob.Instance().removeBanner("loadingleftbanner");
        admob.Admob.Instance().removeBanner("loadingrightbanner");
        // The scene name is built from the number, so lvl 3 loads Level3.
        Application.LoadLevel("Level" + no);
        yield return null;
    }
    public void OnBack()
    {
        Application.LoadLevel("mainmenu");
        // Removes the banner shown in Start; the scene change takes effect after this frame, so
        // this call still runs.
        admob.Admob.Instance().removeNativeBanner("level");
    }
}
