/*
 * Runs the in-game screen state through the PanelName string, which its own button handlers and
 * other scripts such as the collision and destination handlers set. Update reads that name every
 * frame; for each recognised name it shows one panel, toggles the input controls and sets the time
 * scale. The same Update applies the landed flag to the car's gravity and door animation. Scene
 * changes reload either the current scene or the Menu scene, and an interstitial ad is shown once
 * on game over or completion and again on every resume.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

    public GameObject HoverCar;
    public bool isLanded;
    public GameObject CarAnim;
    public GameObject PauseP;
    public GameObject GameOver;
    public GameObject GamePlay;
    public GameObject LevelComplet;
    public GameObject InputCntrol;
    public string PanelName;
    /// <summary>
    /// Holds 1 until the first game-over or completion interstitial is shown, then 2, so each scene
    /// load shows that ad only once.
    /// </summary>
    int adLatch;
	// Use this for initialization
	void Start () 
    {
        adLatch = 1;
        AdmobAd.Instance().LoadInterstitialAd(true);
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("GamePlay");
        }

        // Found by name; Update fetches its Rigidbody every frame, so this object must exist in
        // the scene.
        HoverCar = GameObject.Find("HoverCar Prefab");
        PanelName = "GamePlay";
	}
	
	// Update is called once per frame
	void Update () 
    {
        // A name matching none of the cases leaves the panels and the time scale as they were.
        switch(PanelName)
        {
            case "GamePlay":
                GamePlay.gameObject.SetActive(true);
                PauseP.gameObject.SetActive(false);
                GameOver.gameObject.SetActive(false);
                LevelComplet.gameObject.SetActive(false);
                InputCntrol.gameObject.SetActive(true);
                
                Time.timeScale = 1;
                break;
            case "PausePanel":
                GamePlay.gameObject.SetActive(false);
                PauseP.gameObject.SetActive(true);
                GameOver.gameObject.SetActive(false);
                LevelComplet.gameObject.SetActive(false);
                InputCntrol.gameObject.SetActive(false);
                // A time scale of 0 stops physics and scaled time while paused; the GamePlay case
                // sets it back to 1.
                Time.timeScale = 0;
                break;
            case "GameOver":
                if(adLatch==1)
                {
                    // Loads, shows, then loads again so that another interstitial is ready for the
                    // next request.
                    AdmobAd.Instance().LoadInterstitialAd(true);
                    AdmobAd.Instance().ShowInterstitialAd();
                    adLatch = 2;
                    AdmobAd.Instance().LoadInterstitialAd(true);
                    if (GoogleAnalytics.instance)
                    {
                        GoogleAnalytics.instance.LogScreen("GameOver");
                    }
                }
                GamePlay.gameObject.SetActive(false);
                PauseP.gameObject.SetActive(false);
                GameOver.gameObject.SetActive(true);
                LevelComplet.gameObject.SetActive(false);
                InputCntrol.gameObject.SetActive(false);
                
                Time.timeScale = 0;
                break;
            case "ComplerPanel":
                if (adLatch == 1)
                {
                    AdmobAd.Instance().LoadInterstitialAd(true);
                    AdmobAd.Instance().ShowInterstitialAd();
                    adLatch = 2;
                    AdmobAd.Instance().LoadInterstitialAd(true);
                    if (GoogleAnalytics.instance)
                    {
                        GoogleAnalytics.instance.LogScreen("Level Complet");
                    }
                }
                GamePlay.gameObject.SetActive(false);
                PauseP.gameObject.SetActive(false);
                GameOver.gameObject.SetActive(false);
                LevelComplet.gameObject.SetActive(true);
                InputCntrol.gameObject.SetActive(false);
                
                Time.timeScale = 0;
                break;
        }
        // Landed turns gravity on and opens the door animation, and not landed turns gravity off
        // again; this runs every frame, so it replaces any gravity change made elsewhere.
        if(isLanded)
        {
            HoverCar.GetComponent<Rigidbody>().useGravity = true;
            
            CarAnim.GetComponent<Animator>().SetBool("open", true);
        }
        else if(!isLanded)
        {
            HoverCar.GetComponent<Rigidbody>().useGravity = false;
            
            CarAnim.GetComponent<Animator>().SetBool("open", false);
        }
	}

    public void CamChange()
    {
        Debug.Log("CAm");
        GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        // Swaps between the two camera scripts; if neither one is enabled, nothing changes.
        if(mainCamera.GetComponent<RCCCarCamera>().enabled)
        {
            mainCamera.GetComponent<RCCCarCamera>().enabled = false;
            mainCamera.GetComponent<MouseCam>().enabled = true;

        }
        else if(mainCamera.GetComponent<MouseCam>().enabled)
        {
            mainCamera.GetComponent<RCCCarCamera>().enabled = true;
            mainCamera.GetComponent<MouseCam>().enabled = false;
        }

    }

    public void Pause()
    {
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Pause");
        }
        PanelName = "PausePanel";
    }

    public void Resume()
    {
        // Every resume shows an interstitial, unlike game over and completion, which are latched
        // by adLatch.
        AdmobAd.Instance().LoadInterstitialAd(true);
        AdmobAd.Instance().ShowInterstitialAd();
       
        PanelName = "GamePlay";
    }

    public void Restart()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    public void Menu()
    {
        Application.LoadLevel("Menu");
    }

    /// <summary>
    /// Loads the Menu scene, the same as Menu.
    /// </summary>
    public void NextLevel()
    {
        Application.LoadLevel("Menu");
    }

    public void Land()
    {
        
        // Only flips the flag; Update applies it on the next frame.
        isLanded = !isLanded;
    }
}
