/*
 * Runs the main menu. On load it sets up AdMob and StartApp ads, and it shows a splash and a
 * native banner unless the "ADSUNLOCK" preference is 1. Every frame it applies the "sound"
 * preference to the menu's AudioSource and mute overlay. The button handlers switch panels, open
 * store pages or load the level selection, and they remove the native banners tagged "main" and
 * "setting" before leaving. The three control buttons keep at most one of the static arrow,
 * steering and tilt flags true.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using StartApp;

public class mainmenuScript : MonoBehaviour {

	public GameObject MainPanel;
	public GameObject soundoff;

	public GameObject selectedArrow;
	public GameObject arrow;

	public GameObject selectedSteering;
	public GameObject steering;

	public GameObject selectedTilt;
	public GameObject tilt;

	public GameObject anim;

	public AudioClip main;

	/// <summary>
	/// These are static, so the chosen control mode can still be read after OnPlay loads another
	/// scene. Start clears all three, so no mode is selected until a control button is pressed.
	/// </summary>
	public static bool arrowson;
	public static bool steeringon;
	public static bool tilton;
	GameObject soundScriptObj;
	GameObject lvlmanager;
    bool adbool;

    public static bool StartAppBool;

	void Start () 
	{
          Debug.Log (PlayerPrefs.GetInt ("ADSUNLOCK") + "In main");

          StartAppBool = true;
          adbool = true;
          tilton = steeringon = arrowson = false;
          admob.Admob.Instance ().initAdmob (string.Empty, "ADMOB_INTERSTITIAL_ID");
          admob.Admob.Instance ().loadInterstitial ();

	StartAppWrapper.init ();
	StartAppWrapper.loadAd ();

	// The flag is set true earlier in Start, so the splash shows on every load of this menu while
	// ads are locked.
	if(StartAppBool && PlayerPrefs.GetInt ("ADSUNLOCK") != 1)
		{
			StartAppWrapper.showSplash ();
			StartAppBool = false;
		}

   // The banner is tagged "main" so that OnSettings and the leaving handlers can remove it by that
   // tag.
   if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1)
   {
      admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 250), admob.AdPosition.TOP_LEFT, 0 , "ADMOB_NATIVE_BANNER_ID", "main");
   }
	}
	
	// Update is called once per frame
	void Update () 
    {
		 // The preference is read again every frame, so SoundOn and SoundOff only need to write
		 // it. A value of 0 enables the music source and shows the overlay; any other value
		 // disables both.
		 if (PlayerPrefs.GetInt ("sound") == 0) 
		 {
			soundoff.SetActive (true);
			gameObject.GetComponent<AudioSource>().enabled=true;
		}	
		else 
		{
			soundoff.SetActive (false);
			gameObject.GetComponent<AudioSource>().enabled=false;
		}	
	}

    public void OnRateUs(){
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.taxi.driving.game");
        
        admob.Admob.Instance().removeNativeBanner("main");
      
        admob.Admob.Instance().removeNativeBanner("setting");
    }

	public void OnSettings () 
	{
		MainPanel.SetActive (false);
		// The settings view comes from an animation, not a separate panel. OnBack plays "idle" and
		// shows the main panel again.
		anim.GetComponent<Animator>().Play ("settings");
        
        admob.Admob.Instance().removeNativeBanner("main");
	}

	public void OnMoreGames () 
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
        
        admob.Admob.Instance().removeNativeBanner("main");
          admob.Admob.Instance().removeNativeBanner("setting");
	}

	public void OnPrivacyPolicy () 
	{
		Application.OpenURL ("https://studio.example/p/privacy-policy.html");
        
        admob.Admob.Instance().removeNativeBanner("main");
          admob.Admob.Instance().removeNativeBanner("setting");
	}

	public void OnPlay () 
	{
		Application.LoadLevel ("levelselection");
        
        admob.Admob.Instance().removeNativeBanner("main");
        admob.Admob.Instance().removeNativeBanner("setting");
	}

    public void OnBack () 
	{
		MainPanel.SetActive (true);
		anim.GetComponent<Animator>().Play ("idle");

         // The banner is shown again under the "setting" tag, which is why the handlers that leave
         // the menu remove both tags.
         if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) 
         {
               admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 250), admob.AdPosition.TOP_LEFT, 0 , "ADMOB_NATIVE_BANNER_ID", "setting");
         }
	}

	public void SoundOff () 
	{
		PlayerPrefs.SetInt ("sound", 1);
		soundoff.SetActive (false);
	}

	public void SoundOn () 
	{
		PlayerPrefs.SetInt ("sound", 0);
		soundoff.SetActive (true);
	}

	/// <summary>
	/// Any other selected mode is turned off before arrows is selected, so the flags stay mutually
	/// exclusive. For example, with tilt on, tilton becomes false and the tilt button art is
	/// restored, then arrowson becomes true. Pressing it again leaves arrows selected.
	/// </summary>
	public void Arrows () 
	{
		if (steeringon) 
		{
			SelectedSteering ();
		}
		if (tilton) 
		{
			SelectedTilt ();
		}
		arrowson = true;
		selectedArrow.SetActive (true);
		arrow.SetActive (false);
	}

	/// <summary>
	/// Clears arrow mode and puts back the unselected button art. Steering and Tilt call it as well
	/// as its own button.
	/// </summary>
	public void SelectedArrows () 
	{
		arrowson = false;
		selectedArrow.SetActive (false);
		arrow.SetActive (true);
	}

	public void Steering () 
	{
		if (arrowson) 
		{
			SelectedArrows ();
		}
		if (tilton) 
		{
			SelectedTilt ();
		}
		steeringon = true;
		selectedSteering.SetActive (true);
		steering.SetActive (false);
	}

	public void SelectedSteering () 
	{
		steeringon = false;
		selectedSteering.SetActive (false);
		steering.SetActive (true);
	}

	public void Tilt () 
	{
		if (arrowson) 
		{
			SelectedArrows ();
		}
		if (steeringon) 
		{
			SelectedSteering ();
		}
		tilton = true;
		selectedTilt.SetActive (true);
		tilt.SetActive (false);
	}

	public void SelectedTilt () 
	{
		tilton = false;
		selectedTilt.SetActive (false);
		tilt.SetActive (true);
	}
}
