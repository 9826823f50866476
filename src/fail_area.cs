using UnityEngine;

public class fail_area : MonoBehaviour {
	private float timelefts;
	public GameObject respawnpoint;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Only Player-tagged colliders are moved, and that object needs an RCC_CarControllerV3.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag=="Player") {
			col.gameObject.transform.position=respawnpoint.transform.position;
			col.gameObject.transform.rotation=respawnpoint.transform.rotation;
			col.gameObject.GetComponent<RCC_CarControllerV3> ().speed = 0;
		}
	}
}
