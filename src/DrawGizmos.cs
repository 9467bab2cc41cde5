/*
 * Draws a red sphere of radius 1 at this object in the Scene view.
 */
using UnityEngine;

public class DrawGizmos : MonoBehaviour {

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(transform.position, 1);
    }
}
