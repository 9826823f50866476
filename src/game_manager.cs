/*
 * Runs a timed level. On start it reads the chosen car and level from PlayerPrefs, activates the
 * matching car, level and spawn point, points the camera and map at the car, and freezes time
 * behind an instruction panel. ok() closes the panel, releases the car and that level's chase car,
 * restarts the countdown and resumes time. Update counts timeLeft down; once it drops below zero,
 * it freezes the game, shows the fail panel and requests one ad. UI buttons call the other methods
 * to pause, resume or load other scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class game_manager : MonoBehaviour {
	public GameObject[] levels;
	public GameObject[] cars;
public GameObject game_fail;
	public GameObject pause;
	public GameObject rcc_canvas;
	/// <summary>
	/// Static, so the value is shared by every instance and kept across scene loads.
	/// </summary>
	public static float timeLeft;
	public GameObject fail;
	public Text timer;
	public int selectedcar;
	int current_level;

	public GameObject[] chasecars;
	public GameObject instruct;
	public GameObject instruct1;
	public GameObject[] spawnpoint;


	public float[] levelTimers;
	public float startTime ;
	public float timeOfCompletion;

	public int[] minimumTimeRange;

	public int[] maximumTimeRange;

	bool AdShown;
	bool WatchVideoForCar2;
	// Use this for initialization

	void Start () {
		
		WatchVideoForCar2 = false;
		AdShown = false;

		timerstart();
		timeLeft = levelTimers [current_level];

		selectedcar = PlayerPrefs.GetInt ("selectedcar");
		cars [selectedcar].SetActive (true);
		GameObject.FindObjectOfType<RCC_Camera> ().playerCar = cars [selectedcar].transform;
		current_level = PlayerPrefs.GetInt ("level");
		timerstart ();
		levels [current_level].SetActive (true);
		cars [selectedcar].transform.position = spawnpoint [current_level].transform.position;

		GameObject.FindObjectOfType<NJG.Map>().target = cars [selectedcar].transform;

		// The level index picks the panel: 3, 4, 5 and 9 show instruct; 0 to 2 and 6 to 8 show
		// instruct1; any other index shows neither.
		if (current_level == 3 || current_level == 4 || current_level == 5 || current_level == 9) {
			showmsg ();
		}
		if (current_level == 0 || current_level == 1 || current_level == 2 || current_level == 6 || current_level == 7 || current_level == 8) {
			showmsg2 ();
		}



		startTime = timeLeft;
		// Time stays frozen until ok() runs. With timeScale 0, Time.deltaTime is 0, so the
		// countdown in Update holds as well.
		Time.timeScale = 0;
	}

	// Update is called once per frame
	void Update () {
		timer.text = timeLeft.ToString("F1");
		timeLeft-=Time.deltaTime;
		if (timeLeft < 0) {

			// The fail branch repeats every frame, so this flag limits the ad to one request.
			if (!AdShown) {
				AdsManager.Instance.showUnityAdmob ();
				AdShown = true;
			}
			Time.timeScale = 0;
			rcc_canvas.SetActive (false);
			fail.SetActive (true);
		}
	}
	public void back_to_main_menu(){
		SceneManager.LoadScene("loading");
	}
	public void restart(){
		SceneManager.LoadScene("startcutscene");
		Time.timeScale=1;
	}
	public void nextcomplete(){
		SceneManager.LoadScene("car_selection");
	}
	public void resume(){
		Time.timeScale=1;
		rcc_canvas.SetActive (true);
		pause.SetActive (false);
		Time.timeScale = 1;
		AdsManager.Instance.hideSmallBanner ();
	}
	public void rateus(){
	}
	public void removeadds(){

	}
	public void paused(){
		
		Time.timeScale = 0;
		rcc_canvas.SetActive (false);
		pause.SetActive (true);
		AdsManager.Instance.showUnityAdmob ();
		AdsManager.Instance.showSmallBanner ();
	}
	public void arrest(){
		SceneManager.LoadScene ("cutsceneforarrest");
	}

	public void GetTimeLeft(){
		// Gives elapsed seconds: for example, startTime 60 and timeLeft 12.5 give 47.5.
		timeOfCompletion = startTime - timeLeft;
	}

	public void showmsg ()	{
		instruct.SetActive (true);
		rcc_canvas.SetActive (false);
	}

	public void ok ()	{
		instruct.SetActive (false);
		instruct1.SetActive (false);
		rcc_canvas.SetActive (true);
		cars [selectedcar].GetComponent<Rigidbody> ().isKinematic = false;
		cars [selectedcar].GetComponent<RCC_CarControllerV3> ().speed = 0;
		chasecars [current_level].GetComponent<Rigidbody> ().isKinematic = false;
		timerstart ();
		Time.timeScale = 1;
	}

	public void showmsg2 ()	{
		instruct1.SetActive (true);
		rcc_canvas.SetActive (false);
	}


	public void timerstart() {
		timeLeft = levelTimers [current_level];
	}
}
