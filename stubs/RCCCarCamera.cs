// Stands in for the follow camera of a car-controller package, which no registry serves: the
// scripts only switch it on and off, so it does nothing.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
}
