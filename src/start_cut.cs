using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class start_cut : MonoBehaviour 
{
	public Image loadingbar;
	// Use this for initialization
	void Start () 
	{
		Time.timeScale = 1f;
	}

	// Update is called once per frame
	void Update () 
	{
		// Image clamps fill at 1, so the exact check hits after about four seconds.
		loadingbar.fillAmount += 0.25f * Time.deltaTime;

		if(loadingbar.fillAmount == 1.0f)
		{
			SceneManager.LoadScene("gamelevel1");
		}
	}
}
