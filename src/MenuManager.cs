/*
 * Drives the main menu scene. It finds its panels and level buttons by name once, then every frame
 * rebuilds what is visible from three private flags and from PlayerPrefs. Button handlers never
 * touch panels directly: Play, Settings, Back and No only change flags, and SoundOnOff and
 * MusicOnOff only rewrite the stored "SoundOn" and "MusicOn" strings, leaving Update to swap
 * icons, mute the AudioSource and pick the panel. Each level handler shows an interstitial,
 * records the level in the static LevelNo and starts loading the GamePlay scene asynchronously.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
	/// <summary>
	/// Scene panels looked up by name in Start; Update keeps exactly one of Menu, Setting, Escape
	/// and LevelS active.
	/// </summary>
	private GameObject Menu;
	private GameObject Setting;
	private GameObject Escape;
	private GameObject LevelS;
	private GameObject LoadingScreen;
	
	/// <summary>
	/// Public and never assigned in this class, so they must be set on the component; Update shows
	/// one icon of each pair according to the stored string.
	/// </summary>
	public GameObject SoundOn;
	public GameObject SoundOff;
	
	public GameObject MusicOn;
	public GameObject MusicOff;

	/// <summary>
	/// Level buttons. L1 is looked up but this class never toggles it; L2 to L10 are shown or
	/// hidden by their unlock keys in Update.
	/// </summary>
	private GameObject L1;
	private GameObject L2;
	private GameObject L3;
	private GameObject L4;
	private GameObject L5;
	private GameObject L6;
	private GameObject L7;
	private GameObject L8;
	private GameObject L9;
	private GameObject L10;


	/// <summary>
	/// Lock overlays paired with L2 to L10; each one is shown exactly when its button is hidden.
	/// </summary>
	private GameObject Lock2;
	private GameObject Lock3;
	private GameObject Lock4;
	private GameObject Lock5;
	private GameObject Lock6;
	private GameObject Lock7;
	private GameObject Lock8;
	private GameObject Lock9;
	private GameObject Lock10;




	/// <summary>
	/// More than one flag can be true at once; Update resolves that with the priority Setting, then
	/// Escape, then LevelS, and shows the main menu only when all three are false.
	/// </summary>
	private bool isSetting = false;
	private bool isEscape = false;
	private bool isLevelS = false;

	/// <summary>
	/// Static, so the chosen level stays readable after the scene changes to GamePlay; it stays 0
	/// until a level handler runs.
	/// </summary>
	public static int LevelNo = 0;




		

	private void Start ()
	{ 

		// Requested once when the menu opens; No and every level handler request it again right
		// before showing one.
		AdmobAd.Instance().LoadInterstitialAd(true);

		

		
		// Guarded so that a missing analytics instance skips logging instead of dereferencing
		// null.
		if( GoogleAnalytics.instance){GoogleAnalytics.instance.LogScreen ("Menu");}
		

		// Only an explicit "False" survives; any other value, including a key never written, is
		// saved as "True", so sound starts on by default and the key ends up in one of the two
		// states the toggles compare against.
		if (PlayerPrefs.GetString ("SoundOn") == "False") {
						PlayerPrefs.SetString ("SoundOn", "False");
						PlayerPrefs.Save ();
				
				} else {
			PlayerPrefs.SetString ("SoundOn", "True");
			PlayerPrefs.Save ();	
		}	



		if (PlayerPrefs.GetString ("MusicOn") == "False") {
			PlayerPrefs.SetString ("MusicOn", "False");
			PlayerPrefs.Save ();
			
		} else {
			PlayerPrefs.SetString ("MusicOn", "True");
			PlayerPrefs.Save ();	
		}

		

		// GameObject.Find returns only active objects, so these must be active when the scene
		// starts; they are cached here before Update hides any of them.
		Menu = GameObject.Find ("MainMenu");
		Setting = GameObject.Find ("Setting");
		Escape = GameObject.Find ("Escape");
		LevelS = GameObject.Find ("LevelS");
		LoadingScreen = GameObject.Find ("LoadingScreen");
		// Hidden only after the lookup, because once it is inactive it can no longer be found by
		// name; the level handlers show it again.
		LoadingScreen.gameObject.SetActive (false);

		L1 = GameObject.Find ("L1");
		L2 = GameObject.Find ("L2");
		L3 = GameObject.Find ("L3");
		L4 = GameObject.Find ("L4");
		L5 = GameObject.Find ("L5");
		L6 = GameObject.Find ("L6");
		L7 = GameObject.Find ("L7");
		L8 = GameObject.Find ("L8");
		L9 = GameObject.Find ("L9");
		L10 = GameObject.Find ("L10");


		Lock2 = GameObject.Find ("Lock2");
		Lock3 = GameObject.Find ("Lock3");
		Lock4 = GameObject.Find ("Lock4");
		Lock5 = GameObject.Find ("Lock5");
		Lock6 = GameObject.Find ("Lock6");
		Lock7 = GameObject.Find ("Lock7");
		Lock8 = GameObject.Find ("Lock8");
		Lock9 = GameObject.Find ("Lock9");
		Lock10 = GameObject.Find ("Lock10");




	}
	

	/// <summary>
	/// Rebuilds the menu from the flags and PlayerPrefs every frame, so changes made by the
	/// handlers appear on the next frame.
	/// </summary>
	private void Update ()
	{
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			SoundOn.gameObject.SetActive (true);
			SoundOff.gameObject.SetActive (false);
			
		} else if (PlayerPrefs.GetString ("SoundOn") == "False") {
			
			SoundOn.gameObject.SetActive (false);
			
			SoundOff.gameObject.SetActive (true);
			
		}
		
		if (PlayerPrefs.GetString ("MusicOn") == "True") {
			MusicOn.gameObject.SetActive (true);
			MusicOff.gameObject.SetActive (false);
			
			
			// Music is muted on the AudioSource of this same GameObject, not stopped.
			gameObject.GetComponent<AudioSource> ().mute = false;
			
		} else if (PlayerPrefs.GetString ("MusicOn") == "False") {
			
			MusicOn.gameObject.SetActive (false);
			
			MusicOff.gameObject.SetActive (true);
			
			
			gameObject.GetComponent<AudioSource> ().mute = true;
			
			
		}


		

		// GetKey is true on every frame the key is held; only No clears isEscape again.
		if (Input.GetKey (KeyCode.Escape)) {
			
			
			isEscape = true;	
			
			
		}
		
		
		// Example: after Play and then Settings, both isLevelS and isSetting are true, and the
		// Setting panel wins because it is tested first.
		if (!isSetting && !isEscape && !isLevelS) {
			Menu.gameObject.SetActive (true);
			LevelS.gameObject.SetActive (false);
			Setting.gameObject.SetActive (false);
			Escape.gameObject.SetActive (false);
			
			
			
		} else if (isSetting) {

			Menu.gameObject.SetActive (false);
			LevelS.gameObject.SetActive (false);
			Setting.gameObject.SetActive (true);
			Escape.gameObject.SetActive (false);
			
			
			
		} else if (isEscape) {

			// While the quit panel is up, the music is muted whatever MusicOn holds; once No
			// clears isEscape, the MusicOn block above unmutes it on the next frame if music is
			// on.
			if (PlayerPrefs.GetString ("MusicOn") == "True") {
				
				
				gameObject.GetComponent<AudioSource> ().mute = true;
				
			} else if (PlayerPrefs.GetString ("MusicOn") == "False") {
				
				
				gameObject.GetComponent<AudioSource> ().mute = true;
				
			}
			
			
			Menu.gameObject.SetActive (false);
			LevelS.gameObject.SetActive (false);
			Setting.gameObject.SetActive (false);
			Escape.gameObject.SetActive (true);
			
			
		} else if (isLevelS) {

			Menu.gameObject.SetActive (false);
			LevelS.gameObject.SetActive (true);
			Setting.gameObject.SetActive (false);
			Escape.gameObject.SetActive (false);
		
		}


		

		// A stored int of exactly 1 shows the button and hides its lock, and any other value does
		// the reverse. GetInt yields 0 for a key never written, so level 4, for example, stays
		// locked until 1 is stored under "L4".
		if (PlayerPrefs.GetInt ("L2") == 1) {
			L2.gameObject.SetActive (true);
			
			Lock2.gameObject.SetActive (false);
		} else {
			L2.gameObject.SetActive (false);
			
			Lock2.gameObject.SetActive (true);
		}
		
		if (PlayerPrefs.GetInt ("L3") == 1) {
			L3.gameObject.SetActive (true);
			
			Lock3.gameObject.SetActive (false);
			
		} else {
			Lock3.gameObject.SetActive (true);
			L3.gameObject.SetActive (false);
		}
		
		if (PlayerPrefs.GetInt ("L4") == 1) {
			L4.gameObject.SetActive (true);
			
			Lock4.gameObject.SetActive (false);
			
		} else {
			Lock4.gameObject.SetActive (true);
			L4.gameObject.SetActive (false);
			
		}
		
		if (PlayerPrefs.GetInt ("L5") == 1) {
			L5.gameObject.SetActive (true);
			
			Lock5.gameObject.SetActive (false);
			
		} else {
			Lock5.gameObject.SetActive (true);
			L5.gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("L6") == 1) {
			L6.gameObject.SetActive (true);
			
			Lock6.gameObject.SetActive (false);
			
		} else {
			Lock6.gameObject.SetActive (true);
			L6.gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("L7") == 1) {
			L7.gameObject.SetActive (true);
			
			Lock7.gameObject.SetActive (false);
			
		} else {
			L7.gameObject.SetActive (false);
			
			Lock7.gameObject.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("L8") == 1) {
			L8.gameObject.SetActive (true);
			
			Lock8.gameObject.SetActive (false);
			
		} else {
			Lock8.gameObject.SetActive (true);
			L8.gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("L9") == 1) {
			L9.gameObject.SetActive (true);
			
			Lock9.gameObject.SetActive (false);
			
		} else {
			Lock9.gameObject.SetActive (true);
			L9.gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("L10") == 1) {
			L10.gameObject.SetActive (true);
			
			Lock10.gameObject.SetActive (false);
			
		} else {
			Lock10.gameObject.SetActive (true);
			L10.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Only raises isLevelS; the level-select panel appears on the next Update unless isSetting or
	/// isEscape takes priority.
	/// </summary>
	public void Play()
	{
		
		isLevelS = true;
		
		
	}

	public void Settings ()
	{
		
		if(GoogleAnalytics.instance){GoogleAnalytics.instance.LogScreen ("Setting");}
		
		// Overrides every other panel until Back clears it.
		isSetting = true;
		
		if (isEscape) {
			
			

			
		}
	
	}

	/// <summary>
	/// Clears one flag per call, settings first. Example: with isSetting and isLevelS both set, the
	/// first Back returns to level select and the second returns to the main menu. isEscape is left
	/// untouched.
	/// </summary>
	public void Back ()
	{
		if (isSetting) {


			
			isSetting = false;

			
		} else if (isLevelS) {
			isLevelS = false;
			

			
		}
	
	}

	/// <summary>
	/// Flips and saves the stored string; the icons change on the next Update. Only "True" and
	/// "False" are handled, which is what Start leaves in the key.
	/// </summary>
	public void SoundOnOff ()
	{

		
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			
			PlayerPrefs.SetString ("SoundOn", "False");
			PlayerPrefs.Save ();
			
			
		} else if (PlayerPrefs.GetString ("SoundOn") == "False") {
			
			
			PlayerPrefs.SetString ("SoundOn", "True");
			PlayerPrefs.Save ();
			
			
		}


	}

	/// <summary>
	/// Same flip for music; the AudioSource mute follows on the next Update.
	/// </summary>
	public void MusicOnOff ()
	{
		
		if (PlayerPrefs.GetString ("MusicOn") == "True") {
			
			PlayerPrefs.SetString ("MusicOn", "False");
			PlayerPrefs.Save ();
			
		} else if (PlayerPrefs.GetString ("MusicOn") == "False") {
			
			
			PlayerPrefs.SetString ("MusicOn", "True");
			PlayerPrefs.Save ();
			
		}
		

	}

	/// <summary>
	/// Opens the developer's store listing through the platform's URL handler.
	/// </summary>
	public void Store()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}







	/// <summary>
	/// Opens this game's store page through the platform's URL handler.
	/// </summary>
	public void RateUs ()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.hover.car");
	}


	  

	public void Yes()
	{

		// Application.Quit has no effect inside the Unity editor.
		Application.Quit ();


	}



	/// <summary>
	/// Shows an interstitial, logs the event, then clears isEscape so the next Update returns to
	/// whichever panel the remaining flags select and restores the music mute.
	/// </summary>
	public void No()
	{

		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();
		
		if( GoogleAnalytics.instance){GoogleAnalytics.instance.LogScreen ("Not Quiet");}
		
		
		isEscape = false;



	}





	

		/// <summary>
		/// Every level handler uses this order: interstitial, log, LevelNo, loading screen, then
		/// the async load. LevelNo is written before loading begins, so it already holds the choice
		/// when GamePlay starts.
		/// </summary>
		public void LevelOne()
		{
		
		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();

		
			if( GoogleAnalytics.instance){GoogleAnalytics.instance.LogScreen ("Level one");}
			LevelNo = 1;
		// Shown before the load starts so that it covers the menu while GamePlay loads in the
		// background.
		LoadingScreen.gameObject.SetActive (true);
			Application.LoadLevelAsync ("GamePlay");


		}

		public void LevelTwo()
		{

		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();
			if( GoogleAnalytics.instance){GoogleAnalytics.instance.LogScreen ("Level two");}
			LevelNo = 2;
		LoadingScreen.gameObject.SetActive (true);
			Application.LoadLevelAsync ("GamePlay");
		}
		
		public void LevelThree()
		{
		
		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();
			if( GoogleAnalytics.instance){GoogleAnalytics.instance.LogScreen ("Level three");}
			LevelNo = 3;
		LoadingScreen.gameObject.SetActive (true);
			Application.LoadLevelAsync ("GamePlay");
		}
		public void LevelFour()
		{
		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();
			if( GoogleAnalytics.instance){GoogleAnalytics.instance.LogScreen ("Level four");}
			LevelNo = 4;
		LoadingScreen.gameObject.SetActive (true);
			Application.LoadLevelAsync ("GamePlay");
		}
		
		public void LevelFive()
		{
		
		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();
			if( GoogleAnalytics.instance){GoogleAnalytics.instance.LogScreen ("Level five");}
			LevelNo = 5;
		LoadingScreen.gameObject.SetActive (true);
			Application.LoadLevelAsync ("GamePlay");
		}

		public void LevelSix()
		{
		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();
			if( GoogleAnalytics.instance){GoogleAnalytics.instance.LogScreen ("Level six");}
			LevelNo = 6;
		LoadingScreen.gameObject.SetActive (true);
			Application.LoadLevelAsync ("GamePlay");
		}
		
		public void LevelSeven()
		{
		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();
			if( GoogleAnalytics.instance){GoogleAnalytics.instance.LogScreen ("Level seven");}
			LevelNo = 7;
		LoadingScreen.gameObject.SetActive (true);
			Application.LoadLevelAsync ("GamePlay");
		}
		
		public void LevelEight()
		{

		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();
			if( GoogleAnalytics.instance){GoogleAnalytics.instance.LogScreen ("Level eight");}
			LevelNo = 8;
		LoadingScreen.gameObject.SetActive (true);
			Application.LoadLevelAsync ("GamePlay");
		}
		
		public void LevelNine()
		{

		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();
			if( GoogleAnalytics.instance){GoogleAnalytics.instance.LogScreen ("Level nine");}
			LevelNo = 9;
		LoadingScreen.gameObject.SetActive (true);
			Application.LoadLevelAsync ("GamePlay");
		}
		
		/// <summary>
		/// 10 is the highest value any handler writes to LevelNo, matching the "L10" key checked in
		/// Update.
		/// </summary>
		public void LevelTen()
		{
		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();
			if( GoogleAnalytics.instance){GoogleAnalytics.instance.LogScreen ("Level ten");}
			LevelNo = 10;
		LoadingScreen.gameObject.SetActive (true);
			Application.LoadLevelAsync ("GamePlay");
		}


}
