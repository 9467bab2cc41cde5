/*
 * Places the rotating destination marker, spawns the passenger and the player car for the current
 * level, then moves the marker to the drop-off and records level completion when the player
 * reaches it. Start reads the static MenuManager.LevelNo to pick level markers found by name. Once
 * the first stop is reached, Update limits the car's acceleration by altitude, and OnTriggerEnter
 * branches on the static PassengersAi.Complet. Completion is signalled by writing a panel name
 * into the GameManager on the "GameMaster" object, whose Update then shows the completion panel
 * and pauses time, and by setting a PlayerPrefs key for the next level.
 */
using UnityEngine;

public class Destination : MonoBehaviour
{

    /// <summary>
    /// Ten scene markers, with index i holding the object named "Level" + (i + 1); Start replaces
    /// any value set in the Inspector.
    /// </summary>
    public GameObject[] LevelNo;
    /// <summary>
    /// Set once the player has made the first stop; from then on Update gates the car's
    /// acceleration by its altitude.
    /// </summary>
    public bool DestinationAchieved;
    public GameObject LandButton;
    public GameObject CarAnim;
    public HoverCarControl PlayerCar;
	public GameObject males;

	// Use this for initialization
    void Start()
    {
		// Loads the passenger prefab from a Resources folder; Start instantiates it once, and only
		// for levels 1 to 10.
		males=Resources.Load<GameObject>("passenger");
        // The land button stays hidden until the player reaches the first stop in OnTriggerEnter.
        LandButton.gameObject.SetActive(false);
        DestinationAchieved = false;
        LevelNo = new GameObject[10];
        // Example: i = 0 looks up "Level1" and i = 9 looks up "Level10"; every marker a level
        // branch reads must exist in the scene.
        for (int i = 0; i < 10; i++)
        {
            LevelNo[i] = GameObject.Find("Level" + (i + 1));
        }
        // For level N the passenger spawns beside marker N and this marker sits on it, while the
        // car starts at marker N - 1; a LevelNo outside 1 to 10 spawns nothing and moves nothing.
        if(MenuManager.LevelNo==1)
        {
			// Level 1 leaves the car where the scene placed it, since there is no earlier marker;
			// levels 1 and 2 offset the passenger 2.2 units on X with no rotation, while levels 3
			// to 10 offset it 3 units and copy this marker's rotation.
			Vector3 passengerPosition=LevelNo[0].transform.position +new Vector3(2.2f,0,0);
			Instantiate(males,passengerPosition , Quaternion.identity);
			transform.position = LevelNo[0].transform.position;
        }
       else if(MenuManager.LevelNo==2)
        {
			Vector3 passengerPosition=LevelNo[1].transform.position +new Vector3(2.2f,0,0);
			Instantiate(males,passengerPosition , Quaternion.identity);
            PlayerCar.transform.position = LevelNo[0].transform.position;
            transform.position = LevelNo[1].transform.position;

        }

        else if(MenuManager.LevelNo ==3)
        {
			Vector3 passengerPosition=LevelNo[2].transform.position +new Vector3(3,0,0);
			Instantiate(males,passengerPosition , transform.rotation);
            PlayerCar.transform.position = LevelNo[1].transform.position;
            transform.position = LevelNo[2].transform.position;
        }
        else if(MenuManager.LevelNo == 4)
        {
			Vector3 passengerPosition=LevelNo[3].transform.position +new Vector3(3,0,0);
			Instantiate(males,passengerPosition , transform.rotation);
            PlayerCar.transform.position = LevelNo[2].transform.position;
            transform.position = LevelNo[3].transform.position;
        }
        else if(MenuManager.LevelNo ==5)
        {
			Vector3 passengerPosition=LevelNo[4].transform.position +new Vector3(3,0,0);
			Instantiate(males,passengerPosition , transform.rotation);
            PlayerCar.transform.position = LevelNo[3].transform.position;
            transform.position = LevelNo[4].transform.position;
        }
        else if (MenuManager.LevelNo == 6)
        {
			Vector3 passengerPosition=LevelNo[5].transform.position +new Vector3(3,0,0);
			Instantiate(males,passengerPosition , transform.rotation);
            PlayerCar.transform.position = LevelNo[4].transform.position;
            transform.position = LevelNo[5].transform.position;
        }
        else if (MenuManager.LevelNo == 7)
        {
			Vector3 passengerPosition=LevelNo[6].transform.position +new Vector3(3,0,0);
			Instantiate(males,passengerPosition , transform.rotation);
            PlayerCar.transform.position = LevelNo[5].transform.position;
            transform.position = LevelNo[6].transform.position;
        }
        else if(MenuManager.LevelNo == 8)
        {
			Vector3 passengerPosition=LevelNo[7].transform.position +new Vector3(3,0,0);
			Instantiate(males,passengerPosition , transform.rotation);
            PlayerCar.transform.position = LevelNo[6].transform.position;
            transform.position = LevelNo[7].transform.position;
        }
        else if (MenuManager.LevelNo == 9)
        {
			Vector3 passengerPosition=LevelNo[8].transform.position +new Vector3(3,0,0);
			Instantiate(males,passengerPosition , transform.rotation);
            PlayerCar.transform.position = LevelNo[7].transform.position;
            transform.position = LevelNo[8].transform.position;
        }
        else if (MenuManager.LevelNo == 10)
        {
			Vector3 passengerPosition=LevelNo[9].transform.position +new Vector3(3,0,0);
			Instantiate(males,passengerPosition , transform.rotation);
            PlayerCar.transform.position = LevelNo[8].transform.position;
            transform.position = LevelNo[9].transform.position;
        }

    }
	
	// Update is called once per frame
	void Update () 
    {

        // Spins the marker one degree about Y each frame, so its turning speed follows the frame
        // rate.
        transform.Rotate(0, 1, 0);
	    if(DestinationAchieved)
        {
            // Below 1 unit above the ground the car cannot accelerate, and above it acceleration
            // is restored to 5000 forward and 2000 backward; an altitude of exactly 1 keeps the
            // last values.
            if(PlayerCar.Altitude<1)
            {
                PlayerCar.m_forwardAcl = 0;
                PlayerCar.m_backwardAcl = 0;
            }
            else if(PlayerCar.Altitude >1)
            {
                PlayerCar.m_forwardAcl = 5000;
                PlayerCar.m_backwardAcl = 2000;
              
            }

        }
	}
     void OnTriggerEnter(Collider coll)
    {
        // Only the object tagged Player counts; any other collider entering the trigger is
        // ignored.
        if (coll.gameObject.tag == "Player")
        {
            // Complet 0 is the first stop: the land button appears, Update starts its altitude
            // gate, and the marker jumps to the drop-off. Complet 1 is the drop-off itself, and
            // other values do nothing here.
            if (PassengersAi.Complet == 0)
            {
                LandButton.gameObject.SetActive(true);
                DestinationAchieved = true;
                // The drop-off for level N is marker N+1, which is index N; level 10 wraps to marker 1.
                if(MenuManager.LevelNo == 1)
                {
                    transform.position = LevelNo[1].transform.position;
                }
                else if(MenuManager.LevelNo == 2)
                {
                    transform.position = LevelNo[2].transform.position;
                }
                else if (MenuManager.LevelNo == 3)
                {
                    transform.position = LevelNo[3].transform.position;
                }
                else if (MenuManager.LevelNo == 4)
                {
                    transform.position = LevelNo[4].transform.position;
                }
                else if (MenuManager.LevelNo == 5)
                {
                    transform.position = LevelNo[5].transform.position;
                }
                else if (MenuManager.LevelNo == 6)
                {
                    transform.position = LevelNo[6].transform.position;
                }
                else if (MenuManager.LevelNo == 7)
                {
                    transform.position = LevelNo[7].transform.position;
                }
                else if (MenuManager.LevelNo == 8)
                {
                    transform.position = LevelNo[8].transform.position;
                }
                else if (MenuManager.LevelNo == 9)
                {
                    transform.position = LevelNo[9].transform.position;
                }
                else if (MenuManager.LevelNo == 10)
                {
                    transform.position = LevelNo[0].transform.position;
                }
                else
                {
                    // Reached only when LevelNo is outside 1 to 10, and it sends the marker to
                    // index 1.
                    transform.position = LevelNo[1].transform.position;
                }
            }
            else if (PassengersAi.Complet == 1)
            {
                // GameManager.Update reads this name each frame, shows the level-complete panel,
                // sets the time scale to 0 and shows an interstitial once.
                GameObject.Find("GameMaster").GetComponent<GameManager>().PanelName = "ComplerPanel";
                // Completing level N stores 1 under "L" + (N + 1), so level 4 writes L5; level 10
                // has no branch, so no key is written for it.
                if (MenuManager.LevelNo == 1)
                {
                    Debug.Log("Level 2 open");
                    PlayerPrefs.SetInt("L2", 1);
                }
                else if (MenuManager.LevelNo == 2)
                {
                    Debug.Log("Level 3 open");
                    PlayerPrefs.SetInt("L3", 1);
                }
                else if (MenuManager.LevelNo == 3)
                {
                    Debug.Log("Level 4 open");
                    PlayerPrefs.SetInt("L4", 1);
                }
                else if (MenuManager.LevelNo == 4)
                {
                    Debug.Log("Level 45open");
                    PlayerPrefs.SetInt("L5", 1);
                }
                else if (MenuManager.LevelNo == 5)
                {
                    Debug.Log("Level 6 open");
                    PlayerPrefs.SetInt("L6", 1);
                }
                else if (MenuManager.LevelNo == 6)
                {
                    Debug.Log("Level 7 open");
                    PlayerPrefs.SetInt("L7", 1);
                }
                else if (MenuManager.LevelNo == 7)
                {
                    Debug.Log("Level 8 open");
                    PlayerPrefs.SetInt("L8", 1);
                }
                else if (MenuManager.LevelNo == 8)
                {
                    Debug.Log("Level 9 open");
                    PlayerPrefs.SetInt("L9", 1);
                }
                else if (MenuManager.LevelNo == 9)
                {
                    Debug.Log("Level 10 open");
                    PlayerPrefs.SetInt("L10", 1);
                }

            }
           

        }
    }
}
