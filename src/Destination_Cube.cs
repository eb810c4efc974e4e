/*
 * Ends a level when the taxi's "banda" collider enters this trigger. It releases the second
 * arrived passenger and the taxi, then switches the camera and halts level_manager. It also
 * credits the level reward to the saved money, reports an achievement, and after three seconds
 * shows the completion panel and ads. Start must run first, because it caches the money total and
 * initializes each ad SDK that complete() later uses.
 */
using UnityEngine;
using UnityEngine.UI;
using Heyzap;
using admob;
using StartApp;
using UnityEngine.Advertisements;
    


public class Destination_Cube : MonoBehaviour {

    public GameObject completePanel;
    GameObject Arrman;
    GameObject map;
    GameObject soundScriptObj;
    GameObject car;
    /// <summary>
    /// Money total read once in Start. Every level reward is added to this snapshot, not to a fresh
    /// read.
    /// </summary>
    public int s;
    Animator anim;
    /// <summary>
    /// Static so Arrived_Man2_script can read it. Start resets it because statics keep their value
    /// across scene loads.
    /// </summary>
    public static bool ArrivedManface;
    /// <summary>
    /// Lets complete() show at most one interstitial per scene. It is cleared on whichever ad path
    /// runs.
    /// </summary>
    public bool heyzapbool;



	void Start () {
        heyzapbool = true;
        ArrivedManface = false;
        s = PlayerPrefs.GetInt("money");

        // Initialize and preload ads here so that an interstitial can already be available when
        // complete() runs.
        Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
        Admob.Instance().loadInterstitial();

        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        HZInterstitialAd.Fetch();

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

        StartAppWrapper.init();
        StartAppWrapper.loadAd();

	}
	

	void Update () {
	
	}
    /// <summary>
    /// Fires for any collider entering, but only colliders tagged "banda" do anything.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag =="banda")
        {
            Arrman= GameObject.Find("ArrivedMan2");
            Arrman.GetComponent<Animation>().enabled=false;
            // Unparenting lets the passenger stay at the drop spot instead of following its former
            // parent. Clearing ArrMan2Bool stops Arrived_Man2_script's walk, and ArrivedManface
            // turns that passenger toward the taxi.
            Arrman.transform.parent = null;
            Passenger_drop2_Script.ArrMan2Bool =false;
            ArrivedManface = true;

            car = GameObject.Find("taxi");
            Rigidbody rb = car.GetComponent<Rigidbody>();
            // Removes every constraint on the taxi's Rigidbody.
            rb.constraints = RigidbodyConstraints.None;                


            FindObjectOfType<level_manager>().cam.ChangeCamera();
            level_manager.halt = true;           
            // Invoking by name delays the panel and ads by 3 seconds after the camera switch and
            // halt.
            Invoke("complete", 3f);
           
           
            // Each branch stores the level number under its own "lvlN" key and sets money to s
            // plus a reward. Levels 1 to 5 pay level × 1000, and levels 6 to 10 pay (level + 1) ×
            // 1000; for example, level 6 gives s + 7000. Because the total is always computed from
            // s, a repeated trigger writes the same total again instead of paying twice. Other
            // levelselected values get no reward or achievement.
            if (PlayerPrefs.GetInt("levelselected")==1)
            {
                PlayerPrefs.SetInt("lvl1",1);
                PlayerPrefs.SetInt("money", s + 1000);

                // Reports the achievement at 100 percent. The callback only logs whether the
                // report succeeded.
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVEL_1", 100, (bool success) => {
                    if (success)
                    {
                        Debug.Log("1st achievement Success");
                    }
                    else
                    {
                        Debug.Log("1st achievement Failed");
                    }
                });
            }

            if (PlayerPrefs.GetInt("levelselected") == 2)
            {
                PlayerPrefs.SetInt("lvl2", 2);
                PlayerPrefs.SetInt("money", s + 2000);

                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVEL_2", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("1st achievement Success");
                    }
                    else
                    {
                        Debug.Log("1st achievement Failed");
                    }
                });
            }

            if (PlayerPrefs.GetInt("levelselected") == 3)
            {
                PlayerPrefs.SetInt("lvl3", 3);
                PlayerPrefs.SetInt("money", s + 3000);

                 Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVEL_3", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("1st achievement Success");
                    }
                    else
                    {
                        Debug.Log("1st achievement Failed");
                    }
                });
            }
            if (PlayerPrefs.GetInt("levelselected") == 4)
            {
                PlayerPrefs.SetInt("lvl4", 4);
                PlayerPrefs.SetInt("money", s + 4000);

                 Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVEL_4", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("1st achievement Success");
                    }
                    else
                    {
                        Debug.Log("1st achievement Failed");
                    }
                });
            }

            if (PlayerPrefs.GetInt("levelselected") == 5)
            {
                PlayerPrefs.SetInt("lvl5", 5);
                PlayerPrefs.SetInt("money", s + 5000);

                 Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVEL_5", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("1st achievement Success");
                    }
                    else
                    {
                        Debug.Log("1st achievement Failed");
                    }
                });
            }
            if (PlayerPrefs.GetInt("levelselected") == 6)
            {
                PlayerPrefs.SetInt("lvl6", 6);
                PlayerPrefs.SetInt("money", s + 7000);

                 Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVEL_6", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("1st achievement Success");
                    }
                    else
                    {
                        Debug.Log("1st achievement Failed");
                    }
                });
            }
            if (PlayerPrefs.GetInt("levelselected") == 7)
            {
                PlayerPrefs.SetInt("lvl7", 7);
                PlayerPrefs.SetInt("money", s + 8000);

                 Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVEL_7", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("1st achievement Success");
                    }
                    else
                    {
                        Debug.Log("1st achievement Failed");
                    }
                });
            }
            if (PlayerPrefs.GetInt("levelselected") == 8)
            {
                PlayerPrefs.SetInt("lvl8", 8);
                PlayerPrefs.SetInt("money", s + 9000);

                 Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVEL_8", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("1st achievement Success");
                    }
                    else
                    {
                        Debug.Log("1st achievement Failed");
                    }
                });
            }
            if (PlayerPrefs.GetInt("levelselected") == 9)
            {
                PlayerPrefs.SetInt("lvl9", 9);
                PlayerPrefs.SetInt("money", s + 10000);

                 Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVEL_9", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("1st achievement Success");
                    }
                    else
                    {
                        Debug.Log("1st achievement Failed");
                    }
                });
            }
            if (PlayerPrefs.GetInt("levelselected") == 10)
            {
                PlayerPrefs.SetInt("lvl10", 10);
                PlayerPrefs.SetInt("money", s + 11000);

                 Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVEL_10", 100, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("1st achievement Success");
                    }
                    else
                    {
                        Debug.Log("1st achievement Failed");
                    }
                });
            }
           
                
        }
        
    }
    /// <summary>
    /// Called by Invoke from OnTriggerEnter. It finds "map" by name, so that object must still be
    /// active at this point.
    /// </summary>
    void complete()
    {
        
        completePanel.SetActive(true);
        map = GameObject.Find("map");
       
        map.SetActive(false);
        // An ADSUNLOCK value of 1 skips every ad. Otherwise it tries a Heyzap interstitial first,
        // then Unity Ads if one is ready, and falls back to StartApp. The Heyzap and StartApp
        // paths each load the next ad right after showing.
        if (heyzapbool && PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            if(HZInterstitialAd.IsAvailable())
            {
                HZInterstitialAd.Show();
                HZInterstitialAd.Fetch();
                heyzapbool = false;
            }
            else
            {
                if(Advertisement.IsReady())
                {
                    Advertisement.Show();
                    heyzapbool = false;
                }
                else
                {
                    StartAppWrapper.showAd();
                    StartAppWrapper.loadAd();
                    heyzapbool = false;
                }
            }

        }

        if(PlayerPrefs.GetInt("ADSUNLOCK")!=1)
        {
            // Shows two standard banners at the top left and top right and a 280×250 native banner
            // at the bottom right. Each is registered under the name given as the last argument.
            admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "compleft");
            admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0, "compright");
            admob.Admob.Instance().showNativeBannerRelative(
            new admob.AdSize(280, 250), admob.AdPosition.BOTTOM_RIGHT, 0, "YOUR_ADMOB_NATIVE_AD_ID", "complarger");   
        }
        

        
    }  
}
