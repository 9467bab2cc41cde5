using UnityEngine;
using TouchControlsKit;
/// <summary>
/// The player's hover car: its thrust pushes it along its forward axis with the Joystick2 drive
/// stick, and it measures its altitude as FCController does.
/// </summary>
public class HoverCarControl : MonoBehaviour {

    // Destination cuts both to 0 for landing, which stops the push, and restores them.
    public float m_forwardAcl = 5000;
    public float m_backwardAcl = 2000;
    public float Altitude;
    private Rigidbody rigid;
    private RaycastHit hit;

    void Start()
    {
        rigid = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        float Speedfloat = InputManager.GetAxis("Joystick2", "Vertical");
        float Acl = Speedfloat > 0 ? m_forwardAcl : m_backwardAcl;
        rigid.AddForce(transform.forward * Speedfloat * Acl);
    }

    void Update()
    {
        // Altitude is the ray distance to the ground below, up to 100 units.
        if (Physics.Raycast(transform.position, -Vector3.up, out hit, 100))
        {
            Altitude = hit.distance;
        }
    }
}
