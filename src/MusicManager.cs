/*
 * Keeps in-game music and the sound and music icons in step with the "SoundOn" and "MusicOn"
 * PlayerPrefs strings. Start plays the AudioSource and normalises both keys so that only an
 * explicit "False" stays off. Each frame, Update then shows the matching icons and pauses or
 * resumes the music to match. The toggle methods flip the stored string and set the icons
 * immediately, and Update repeats that work on every later frame.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{

	public GameObject SoundOn;
	public GameObject SoundOff;
	
	public GameObject MusicOn;
	public GameObject MusicOff;

		// Use this for initialization

		private void Start ()
		{
		
				// Playback starts before the flag is read; if music is off, the first Update
				// pauses it.
				GetComponent<AudioSource> ().Play ();

			if (PlayerPrefs.GetString ("MusicOn") == "False") {
					
					PlayerPrefs.SetString ("MusicOn", "False");
					PlayerPrefs.Save ();
					
			} else {
					PlayerPrefs.SetString ("MusicOn", "True");
					PlayerPrefs.Save ();	
			}	


		if (PlayerPrefs.GetString ("SoundOn") == "False") {
					PlayerPrefs.SetString ("SoundOn", "False");
					PlayerPrefs.Save ();
					
			} else {
					PlayerPrefs.SetString ("SoundOn", "True");
					PlayerPrefs.Save ();	
			}		
		}
	
		// Update is called once per frame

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
			
			// Play is called only when the source is not already playing, so it is not restarted
			// every frame.
			if (!GetComponent<AudioSource> ().isPlaying) {
				
				GetComponent<AudioSource> ().Play ();
			}

			
		} else if (PlayerPrefs.GetString ("MusicOn") == "False") {
			
			MusicOn.gameObject.SetActive (false);
			
			MusicOff.gameObject.SetActive (true);

			
			if (GetComponent<AudioSource> ().isPlaying) {
				GetComponent<AudioSource> ().Pause ();
			}
			
		}
	}

	public void SoundOnOff ()
	{
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			// Sets the icons right away rather than waiting for the next Update.
			SoundOn.gameObject.SetActive (false);
			SoundOff.gameObject.SetActive (true);
			PlayerPrefs.SetString ("SoundOn", "False");
			PlayerPrefs.Save ();
			
		} else if (PlayerPrefs.GetString ("SoundOn") == "False") {
			SoundOn.gameObject.SetActive (true);
			SoundOff.gameObject.SetActive (false);
			PlayerPrefs.SetString ("SoundOn", "True");
			PlayerPrefs.Save ();
		}
	
	}
	
	public void MusicOnOff ()
	{
		if (PlayerPrefs.GetString ("MusicOn") == "True") {
			MusicOn.gameObject.SetActive (false);
			MusicOff.gameObject.SetActive (true);
			PlayerPrefs.SetString ("MusicOn", "False");
			PlayerPrefs.Save ();
		} else if (PlayerPrefs.GetString ("MusicOn") == "False") {
			MusicOn.gameObject.SetActive (true);
			MusicOff.gameObject.SetActive (false);
			PlayerPrefs.SetString ("MusicOn", "True");
			PlayerPrefs.Save ();
		}
		
	}
		
}
