/*
 * Shows the car saved under "selectedcar" by activating it; fast() doubles game speed.
 */
using UnityEngine;

public class car_show : MonoBehaviour {

    public GameObject[] cars;
    public int selectedcar; 
	// Use this for initialization
	void Start () {

        selectedcar = PlayerPrefs.GetInt("selectedcar");
        cars[selectedcar].SetActive(true); 
		
	}

    public void fast()
    {
        Time.timeScale = 2; 
    }

}
