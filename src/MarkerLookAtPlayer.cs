/*
 * Each frame, turns this object about its vertical axis toward the chase car at the saved "level"
 * index, easing the yaw with damping and zeroing roll.
 */
using UnityEngine;

public class MarkerLookAtPlayer : MonoBehaviour {

	public GameObject[] chase_cars;
	public int selected_chase_cars;
	private Vector3 angularVelocity;
    private Vector3 targetRotation;
    private float dampSpeed = 0.4f;

	// Use this for initialization
	void Start () {

		selected_chase_cars = PlayerPrefs.GetInt ("level");
		
	}
	
	// Update is called once per frame
	void Update () {

		if(chase_cars[selected_chase_cars] !=null){
			targetRotation =Quaternion.LookRotation(chase_cars[selected_chase_cars].transform.position-transform.position).eulerAngles;

		}
		Vector3 angles = transform.eulerAngles;
		// SmoothDampAngle takes the short way around, so going from 350 to 10 degrees moves 20,
		// not 340.
		angles.y =Mathf.SmoothDampAngle(angles.y,targetRotation.y,ref angularVelocity.y, dampSpeed);
		angles.z = 0;
		transform.rotation = Quaternion.Euler(angles);


		
		
	}

}
