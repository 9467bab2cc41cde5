/*
 * Walks a passenger toward the seat object when the hover car has stopped low nearby. On touching
 * an object tagged "HaveSeat", it sets the shared Complet flag and destroys itself. Complet is
 * static, so every passenger's Start resets it to 0 for all of them.
 */
using UnityEngine;

public class PassengersAi : MonoBehaviour
{
	private Animator anim;
	
	public GameObject Seat;
	public HoverCarControl Hovercar;
	
	public float dist;

	public static  int Complet;
	
	// Use this for initialization
	
	private void Start ()
	{
		 
		
		Complet = 0;
		
		anim = GetComponent<Animator> ();
		
		Seat = GameObject.Find ("Seat");
		
		Hovercar = FindObjectOfType (typeof(HoverCarControl))as HoverCarControl;
		
	}
	
	// Update is called once per frame
	
	private void Update ()
	{
		
		
		dist = Vector3.Distance (Seat.transform.position, transform.position);
		
		// Beyond 6 units the passenger stands still; at exactly 6 neither branch runs, and the
		// animator parameters keep their last values.
		if (dist > 6f) {
			
			anim.SetBool ("move", false);
			
		} else if (dist < 6f) {
			
			
			if (Hovercar.m_forwardAcl != 0f && Hovercar.m_backwardAcl != 0f && Hovercar.Altitude > 0.3f) {

				anim.SetBool ("comehere", true);
				
				
			} else if (Hovercar.m_forwardAcl == 0f && Hovercar.m_backwardAcl == 0f && Hovercar.Altitude < 0.3f) {
				if (Hovercar.Altitude < 0.3) {
					
					Vector3 dir = Seat.transform.position - transform.position;
					
					// RotateTowards takes a limit in radians, so this turns at 2 rad per second;
					// at 60 fps that is about 0.033 rad (1.9 degrees) per frame.
					float rotationSpeed = 2f * Time.deltaTime;
					
					Vector3 forward = Vector3.RotateTowards (transform.forward, dir, rotationSpeed, 0);
					
					transform.rotation = Quaternion.LookRotation (forward);
					
					anim.SetBool ("move", false);
					anim.SetBool ("move", true);
					
				} else {
					
					
					anim.SetBool ("move", false);
					
				}	
				
				
			}
			
			
		}
		
		
		
	}


	private void OnTriggerEnter(Collider coll)
	{

		if(coll.gameObject.tag =="HaveSeat") {

			Complet =1;
			// The short delay lets this frame finish before the passenger is removed.
			Destroy(this.gameObject, 0.1f);



		}



	}
}
