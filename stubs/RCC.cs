// Stand-in for the Realistic Car Controller asset: the camera's target and the car's speed, no driving.
using UnityEngine;

public class RCC_Camera : MonoBehaviour { public Transform playerCar; }

public class RCC_CarControllerV3 : MonoBehaviour { public float speed; }
