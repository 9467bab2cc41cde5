using UnityEngine;
using System.Collections;

public class LoadingScene : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
    {
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Loading");
        }
        StartCoroutine("Loading");
        
	}
	
	// Update is called once per frame
	void Update () {

       
	}

    IEnumerator Loading()
    {
        // A fixed five-second wait before starting the async load of "Menu", which must be in the
        // build settings.
        yield return new WaitForSeconds(5);
        Application.LoadLevelAsync("Menu");
    }
}
