/*
 * Switches the game to its game-over panel when this object collides with anything tagged
 * Building, by setting PanelName on the GameManager of the GameMaster object.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
    void OnCollisionEnter(Collision coll)
    {

        if (coll.gameObject.tag == "Building")
        {
            GameObject.Find("GameMaster").GetComponent<GameManager>().PanelName = "GameOver";

            
        }
    }
	void Update () 
    {
	
	}
}
