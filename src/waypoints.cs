using UnityEngine;

public class waypoints : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}


	
	// Update is called once per frame
	void Update () {

	}


	void OnTriggerEnter(Collider Other) 
	{
		if (Other.tag == "ground") 
		{

			// Locks both position and rotation.
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			// Disabling this collider stops any further trigger contacts with it.
			GetComponent<BoxCollider>().enabled= false;
		}
   }
}
