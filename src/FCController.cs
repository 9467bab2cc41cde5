/*
 * Flies the hover car from three on-screen joysticks read through TouchControlsKit: one steers,
 * one drives forward and back, and one lifts. FixedUpdate turns the stick values into translation,
 * yaw, animator parameters and gravity switching. Update measures Altitude with a downward
 * raycast, and FixedUpdate uses that value to cap climbing and gate the speed animation.
 */
using UnityEngine;
using TouchControlsKit;
public class FCController : MonoBehaviour {


    public float Speed;
    public float Aceleration = 20.0f;
    public float heightDist;
    public float TrunSpeed;
    public Rigidbody rigid;
    private RaycastHit hit;
    public float Altitude;
    public GameObject anim;
    

    public float currentangle;
    public float wantedangle;
    void Start()
    {
        rigid = GetComponent<Rigidbody>();
        transform.rotation = Quaternion.identity;
        
     
    }

    void FixedUpdate()
    {
        float TurnSpeedfloat = InputManager.GetAxis("Joystick0", "Horizontal");
        float Speedfloat = InputManager.GetAxis("Joystick2", "Vertical");
        float HeightDistfloat = InputManager.GetAxis("Joystick1", "Up");
        // Example: a stick value of 0.5 with Aceleration 20 moves the car 10 units per second
        // along its local Z.
        Speed = Speedfloat * Aceleration;
        heightDist = HeightDistfloat * 0.5f;

        if(Speedfloat != 0)
        transform.Translate(0, 0, Speed*Time.deltaTime);
        if(Altitude >= 0.6)
        {
            Speed = Aceleration;
            anim.GetComponent<Animator>().SetFloat("speed", Speedfloat);
        }
        TrunSpeed = TurnSpeedfloat * 34.0f;
        if (TrunSpeed != 0)
        {
            anim.GetComponent<Animator>().SetFloat("steer", TrunSpeed);
            transform.Rotate(0, TrunSpeed * Time.deltaTime, 0);
        }
        // Pushing the lift stick past 0.7 turns gravity off and climbs while under 2 units,
        // pulling it past -0.9 turns gravity back on, and anything in between keeps the current
        // gravity state.
        if (HeightDistfloat >= 0.7f)
        {
            rigid.useGravity = false;
            if (Altitude < 2)
                
                transform.Translate(0, heightDist * Time.deltaTime, 0);
        }
        else if (HeightDistfloat <= -0.9f)
        {
            rigid.useGravity = true;
        }
    }

    void Update()
    {
        // Altitude keeps its last value when nothing lies within 100 units below the car.
        if(Physics.Raycast(transform.position, -Vector3.up, out hit, 100))
        {
            Debug.DrawLine(transform.position, hit.point);
            Altitude = hit.distance;
        }

    }

    void Rotation(float steer)
    {

    }


    void Movement(float motor)
    {


    }

    void UpMovement(float upmove)
    {
        
    }

    public void SliderVal()
    {
        
    }



   

}
