using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class setting_funtionality : MonoBehaviour {

	public GameObject high;
	public GameObject low;
	public GameObject medium;
	public GameObject on_sound;
	public GameObject off_sound;
	public UILabel RecomendedSettings;

	// Use this for initialization
	void Start () 
	{
		//Recommend LOW if video memory is at most 256 MB or system memory is at most 1024 MB.
		if (SystemInfo.graphicsMemorySize >= 0 && SystemInfo.graphicsMemorySize <= 256 || SystemInfo.systemMemorySize >= 0 && SystemInfo.systemMemorySize <= 1024)
		{
			// Either memory check alone is enough, so 4096 MB video with 1024 MB system still
			// shows LOW. If both sizes are negative, no branch matches and the label keeps its
			// text.
			RecomendedSettings.text = string.Format("LOW ");
		}
		//Recommend MEDIUM if video memory is at most 512 MB or system memory is at most 2048 MB.
		else if (SystemInfo.graphicsMemorySize > 256 && SystemInfo.graphicsMemorySize <= 512 || SystemInfo.systemMemorySize > 1024 && SystemInfo.systemMemorySize <= 2048)
		{
			RecomendedSettings.text = string.Format("MEDIUM ");
		}
		//Recommend HIGH if video memory is above 512 MB or system memory is above 2048 MB.
		else if (SystemInfo.graphicsMemorySize > 512 || SystemInfo.systemMemorySize > 2048)
		{
			RecomendedSettings.text = string.Format("HIGH");
		}
		
	}

	// Update is called once per frame
	void Update () 
	{
		
	}

	//Close settings menu
	public void close()
	{
		SceneManager.LoadScene("ui_test_scene");
	}

	//Graphic Quality Settings Set To High
	public void highset()
	{
		// Arguments are indices into the project's quality level list, so reordering that list
		// changes what each button selects.
		QualitySettings.SetQualityLevel (5);
		high.SetActive (true);
		medium.SetActive (false);
		low.SetActive (false);
	}

	//Graphic Quality Settings Set To Medium
	public void mediumset()
	{
		QualitySettings.SetQualityLevel (3);
		high.SetActive (false);
		medium.SetActive (true);
		low.SetActive (false);
	}

	//Graphic Quality Settings Set To Low
	public void lowset()
	{
		QualitySettings.SetQualityLevel (0);
		high.SetActive (false);
		medium.SetActive (false);
		low.SetActive (true);
	}

	//Turns sound on
	public void turn_sound_on()
	{
		on_sound.SetActive(false);
		off_sound.SetActive(true);
		AudioListener.pause = false;
	}

	//Turns sound off
	public void turn_sound_off()
	{
		on_sound.SetActive(true);
		off_sound.SetActive(false);
		// Pausing the listener silences every source except those set to ignore listener pause.
		AudioListener.pause = true;
	}
}
