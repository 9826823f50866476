using UnityEngine;

public class CHANGE_TO_LEVEL1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Runs every frame, so loading starts on the first frame.
		Application.LoadLevel ("gamelevel1");
	}
}
