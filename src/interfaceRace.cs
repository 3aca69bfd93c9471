/*
 * Runs one race's HUD and results. Start loads the chosen map from PlayerPrefs, sets its three
 * time thresholds and spawn height, and enables the map object. Update times the run, waits out
 * crash and finish delays, and on finishing writes record, coins and stars once. OnGUI draws
 * panels and menus from the finished, paused and timer fields Update sets. Reloads use track_1 for
 * maps up to 10 and track_2 for 11 to 20.
 */
using UnityEngine;
using System;

public class interfaceRace : MonoBehaviour {
	/// <summary>
	/// Finish-time thresholds in seconds, fastest first: under [2] earns one star, under [1] two,
	/// under [0] three.
	/// </summary>
	private float[] time_record = new float[3];
	private int[] prize_money = new int[3];

	public GameObject[] map;
	public Transform car;
	public AudioSource  sound_finish;

	/// <summary>
	/// baner counts rounds toward the next interstitial; result_star is the best star count saved
	/// for this map when the scene started.
	/// </summary>
	private int baner, indexMap, result_star, prize, indexCar, PlayerCoin;
	private float timerFinish, recordTime, timerCrash;
	private float timeLevel = 0;
	private bool finished, paused, calculation;

	public GUIStyle paused_box, new_record_box, finish_box, top_panel, gas_break, rotations;
	public GUIStyle button, clearButton, testButton;
	public GUIStyle text_prize, text;
	public GUIStyle[] star;

	void Start () {
		AdmobAd.Instance().HideBannerAd();
		indexMap = PlayerPrefs.GetInt ("indexMap");
		indexCar = PlayerPrefs.GetInt ("indexCar");
		recordTime = PlayerPrefs.GetFloat ("recordTime_" + indexMap);
		result_star= PlayerPrefs.GetInt ("result_star_" + indexMap);
		baner = PlayerPrefs.GetInt ("baner");

		button.fontSize = Screen.width / 39;
		text_prize.fontSize = Screen.width / 35;

		// Maps outside 1 to 15 keep every threshold at 0, so no time earns stars; maps without a
		// position line keep the car where the scene placed it.
		if (indexMap == 1) {
			time_record [0] = 16;
			time_record [1] = 17;
			time_record [2] = 19;
		}
		if (indexMap == 2) {
			time_record [0] = 26.5f;
			time_record [1] = 28;
			time_record [2] = 30;
			car.transform.position = new Vector3(0.0f, 7.6f, 0.0f);
		}
		if (indexMap == 3) {
			time_record [0] = 18.5f;
			time_record [1] = 19;
			time_record [2] = 20;
		}
		if (indexMap == 4) {
			time_record [0] = 22.5f;
			time_record [1] = 24;
			time_record [2] = 26;
			car.transform.position = new Vector3(0.0f, 5.75f, 0.0f);
		}
		if (indexMap == 5) {
			time_record [0] = 31;
			time_record [1] = 33;
			time_record [2] = 36;
			car.transform.position = new Vector3(0.0f, 17.1f, 0.0f);
		}
		if (indexMap == 6) {
			time_record [0] = 38;
			time_record [1] = 40;
			time_record [2] = 42;
			car.transform.position = new Vector3(0.0f, 23.45f, 0.0f);
		}
		if (indexMap == 7) {
			time_record [0] = 30;
			time_record [1] = 32;
			time_record [2] = 34;
			car.transform.position = new Vector3(0.0f, 23.45f, 0.0f);
		}
		if (indexMap == 8) {
			time_record [0] = 23;
			time_record [1] = 25;
			time_record [2] = 28;
		}
		if (indexMap == 9) {
			time_record [0] = 30.5f;
			time_record [1] = 32;
			time_record [2] = 34;
			car.transform.position = new Vector3(0.0f, 38.55f, 0.0f);
		}
		if (indexMap == 10) {
			time_record [0] = 36.0f;
			time_record [1] = 40;
			time_record [2] = 45;
		}
		if (indexMap == 11) {
			time_record [0] = 35.5f;
			time_record [1] = 37;
			time_record [2] = 39;
			car.transform.position = new Vector3(0.0f, 10.0f, 0.0f);
		}
		if (indexMap == 12) {
			time_record [0] = 35.7f;
			time_record [1] = 36.5f;	
			time_record [2] = 38;
		}
		if (indexMap == 13) {
			time_record [0] = 46;
			time_record [1] = 48;
			time_record [2] = 52;
			car.transform.position = new Vector3(0.0f, 25.75f, 0.0f);
		}
		if (indexMap == 14) {
			time_record [0] = 52;
			time_record [1] = 54;
			time_record [2] = 58;
			car.transform.position = new Vector3(0.0f, 11.0f, 0.0f);
		}
		if (indexMap == 15) {
			time_record [0] = 24;
			time_record [1] = 25;
			time_record [2] = 28;
			car.transform.position = new Vector3(0.0f, 21.4f, 0.0f);
		}

		prize_money [0] = 25;
		prize_money [1] = 50;
		prize_money [2] = 75;

		// Maps from 11 reuse the map array from slot 0, so map 12 enables map[1]; indexMap must be
		// at least 1.
		if (indexMap <= 10) {
			map[indexMap-1].SetActive(true);			
		}
		else{
			map[indexMap-11].SetActive(true);	
		}

		finished = false;
		paused = false;
		calculation = false;
		timerCrash = 4;
		timerFinish = 2;
		// A stored 0 means no record; 1000 is saved instead so any real time beats it, and OnGUI
		// shows it as empty.
		if (recordTime == 0) {
			PlayerPrefs.SetFloat("recordTime_" + indexMap, 1000);
			recordTime = 1000;
		}

	}
	void Update () {
		PlayerCoin = PlayerPrefs.GetInt ("PlayerCoin");
		if (CarControllerV2.carHP <= 0 && timerCrash > 0) {
			timerCrash -= Time.deltaTime;
		}
		// baner is bumped on each tap; if the value read in Start was 3 or more, an interstitial
		// is requested and the counter reset.
		if (timerCrash <= 0 && Input.GetMouseButtonDown(0)) {
			if (indexMap <= 10){
				PlayerPrefs.SetInt("baner", baner+1);
				Application.LoadLevel ("track_1");
				if (baner >= 3) {
					AdmobAd.Instance().LoadInterstitialAd(false);
					PlayerPrefs.SetInt("baner", 0);
				}
			}
			if (indexMap > 10 && indexMap <= 20) {
				PlayerPrefs.SetInt("baner", baner+1);
				Application.LoadLevel ("track_2");	
				if (baner >= 3) {
					AdmobAd.Instance().LoadInterstitialAd(false);
					PlayerPrefs.SetInt("baner", 0);
				}
			}

		}

		// On finish the run timer stops and timerFinish counts down once; at zero the sound plays
		// and results plus the one-frame calculation are enabled.
		if (CarControllerV2.finish) {
			if (timerFinish > 0) {
				timerFinish -= Time.deltaTime;
				if (timerFinish <= 0) {
					sound_finish.Play();
					finished = true;
					calculation = true;
				}
			}
		}
		else
		if (CarControllerV2.start_time_Level) {
			timeLevel += Time.deltaTime;
		}

		// Every coin write starts from this frame's PlayerCoin, so tiers overwrite rather than
		// add: on map 1 a time of 15.5 writes +25, then +50, then +75, leaving +75 and three
		// stars. Comparing with result_star from Start keeps a better saved count.
		if (calculation) {
			if (timeLevel < recordTime) {
				// Rounded to hundredths: 16.237 is saved as 16.24.
				PlayerPrefs.SetFloat("recordTime_" + indexMap, (Mathf.Round(timeLevel * 100.0f) / 100.0f));
			}
			if (timeLevel < time_record[2]) {
				PlayerPrefs.SetInt ("PlayerCoin",PlayerCoin + prize_money[0]);
				if (result_star < 1) {
					PlayerPrefs.SetInt ("result_star_" + indexMap, 1);
				}
			}
			if (timeLevel < time_record[1]) {
				PlayerPrefs.SetInt ("PlayerCoin",PlayerCoin + prize_money[1]);
				if (result_star < 2) {
					PlayerPrefs.SetInt ("result_star_" + indexMap, 2);
				}
			}
			if (timeLevel < time_record[0]) {
				PlayerPrefs.SetInt ("PlayerCoin",PlayerCoin + prize_money[2]);
				if (result_star < 3) {
					PlayerPrefs.SetInt ("result_star_" + indexMap, 3);
				}
			}
			calculation = false;
		}
	}
	void OnGUI(){
		GUI.Box(new Rect(Screen.width * 0.010f, Screen.height * 0.010f, Screen.width / 1.025f, Screen.height / 8.5f), string.Empty, top_panel);
		// The pause button only acts while the car is alive and unfinished; timeScale 0 makes
		// deltaTime zero, freezing Update's timers.
		if (GUI.Button(new Rect(Screen.width/1.09f, 0,Screen.width/14, Screen.height/8), string.Empty, clearButton) && CarControllerV2.carHP > 0 && !CarControllerV2.finish) {
			AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.Universal_SmartBanner, AdmobAd.AdLayout.Bottom_Centered);
			AdmobAd.Instance().ShowBannerAd();
			paused = true;
			Time.timeScale = 0;
		}

		// Each button restores timeScale to 1, since it otherwise stays frozen, even in a newly
		// loaded scene.
		if (paused) {
			GUI.Box(new Rect(Screen.width/3,Screen.height/8,Screen.width/3.03f, Screen.height/1.65f), string.Empty, paused_box);
			if (GUI.Button(new Rect(Screen.width/2.68f,Screen.height/6,Screen.width/4, Screen.height/10),"Resume",button)) {
				AdmobAd.Instance().HideBannerAd();
				PlayerPrefs.SetInt("baner", baner+1);
				Time.timeScale = 1;
				paused = false;
			}
			if (GUI.Button(new Rect(Screen.width/2.68f,Screen.height/3.3f,Screen.width/4, Screen.height/10), "Restart",button)) {
					AdmobAd.Instance().LoadInterstitialAd(false);
				Time.timeScale = 1;
				paused = false;
				if (indexMap <= 10){
					Application.LoadLevel ("track_1");
				}
				if (indexMap > 10 && indexMap <= 20) {
					Application.LoadLevel ("track_2");	
				}
			}
			if (GUI.Button(new Rect(Screen.width/2.68f,Screen.height/2.25f,Screen.width/4, Screen.height/10), "menu",button)) {
				Time.timeScale = 1;
				paused = false;
				Application.LoadLevel("garag");		
			}
			if (GUI.Button(new Rect(Screen.width/2.68f,Screen.height/1.7f,Screen.width/4, Screen.height/10), "More games",button)) {
				Time.timeScale = 1;
				paused = false;
				Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");		
			}
		}

		// The last true check wins and draws over earlier boxes, so star needs four styles. A time
		// exactly equal to time_record[2] matches neither of the first two checks, so prize keeps
		// its earlier value.
		if (finished) {
			GUI.Box(new Rect(Screen.width/4,Screen.height/7,Screen.width/2, Screen.height/1.7f), string.Empty, finish_box);
			if (timeLevel < recordTime) {
				GUI.Box(new Rect(Screen.width/1.65f,Screen.height/4.5f,Screen.width/8, Screen.height/4.8f), string.Empty, new_record_box);
			}
			if (timeLevel > time_record[2]) {
				GUI.Box(new Rect(Screen.width/3.5f,Screen.height/4.3f,Screen.width/3.2f, Screen.height/4.8f), string.Empty, star[0]);
				prize = 0;
			}
			if (timeLevel < time_record[2]) {
				GUI.Box(new Rect(Screen.width/3.5f,Screen.height/4.3f,Screen.width/3.2f, Screen.height/4.8f), string.Empty, star[1]);
				prize = prize_money[0];
			}
			if (timeLevel < time_record[1]) {
				GUI.Box(new Rect(Screen.width/3.5f,Screen.height/4.3f,Screen.width/3.2f, Screen.height/4.8f), string.Empty, star[2]);
				prize = prize_money[1];
			}
			if (timeLevel < time_record[0]) {
				GUI.Box(new Rect(Screen.width/3.5f,Screen.height/4.3f,Screen.width/3.2f, Screen.height/4.8f), string.Empty, star[3]);
				prize = prize_money[2];
			}
			text_prize.normal.textColor = Color.green;
			GUI.Label(new Rect(Screen.width/3.5f,Screen.height/2.15f, Screen.width/2, Screen.height/10), "prize : " + prize + "$", text_prize);  
			text_prize.normal.textColor = Color.white;
			GUI.Label(new Rect(Screen.width/3.5f,Screen.height/1.88f, Screen.width/2, Screen.height/10), "record : " + PlayerPrefs.GetFloat("recordTime_" + indexMap) + " sec.", text_prize);   
			if (GUI.Button(new Rect(Screen.width/3.55f,Screen.height/1.65f,Screen.width/8, Screen.height/10), string.Empty, clearButton)) {
				Application.LoadLevel("garag");						
			}
			if (GUI.Button(new Rect(Screen.width/2.3f,Screen.height/1.65f,Screen.width/8, Screen.height/10), string.Empty, clearButton)) {
				if (indexMap <= 10){
					Application.LoadLevel ("track_1");
				}
				if (indexMap > 10 && indexMap <= 20) {
					Application.LoadLevel ("track_2");	
				}					
			}
			if (GUI.Button(new Rect(Screen.width/1.7f,Screen.height/1.65f,Screen.width/8, Screen.height/10), string.Empty, clearButton)) {
				Application.LoadLevel("selectMap");		
			}
		}
		// The text style is shared, so size, colour and alignment are set before each label group;
		// reordering these lines changes later labels.
		text.fontSize = Screen.width/40;
		text.normal.textColor = Color.yellow;
		text.alignment = TextAnchor.UpperCenter;
		GUI.Label (new Rect (Screen.width * 0.013f, Screen.height * 0.020f,  Screen.width/10, Screen.height/10), "Money", text);	
		GUI.Label (new Rect (Screen.width * 0.012f, Screen.height * 0.060f,  Screen.width/10, Screen.height/10), "" + PlayerCoin, text);
		text.fontSize = Screen.width/45;
		text.alignment = TextAnchor.UpperLeft;
		// recordTime is only read in Start, so a new record shows here after the scene reloads.
		if (recordTime == 1000) {
			GUI.Label (new Rect (Screen.width/2.25f, Screen.height * 0.020f,  Screen.width/6, Screen.height/10), "Record: -- : --", text);	
		}
		else{
			GUI.Label (new Rect (Screen.width/2.25f, Screen.height * 0.020f,  Screen.width/6, Screen.height/10), "Record: " + recordTime + "sec.", text);	
		}
		text.fontSize = Screen.width/43;
		text.normal.textColor = Color.white;
		// 12.346 becomes 1234.6, rounds to 1235, and shows as 12.35.
		GUI.Label (new Rect (Screen.width/2.25f, Screen.height * 0.065f,  Screen.width/6, Screen.height/10), "Time: " + Math.Round(timeLevel * 100)/100 + "sec.", text);	

		if (CarControllerV2.carHP <= 0 && timerCrash > 0) {
			text.fontSize = Screen.width/20;
			text.normal.textColor = Color.yellow;
			GUI.Label (new Rect (Screen.width/2.5f, Screen.height/3, 150, 30), "Crashed!", text);	
		}
		if (timerCrash <= 0) {
			text.fontSize = Screen.width/20;
			GUI.Label (new Rect (Screen.width/3.0f, Screen.height/3, Screen.width, Screen.height/2), "Tap to continue", text);	

		}
		GUI.Box(new Rect(Screen.width * 0.010f, Screen.height/1.62f, Screen.width/3.2f, Screen.height/2.7f), string.Empty, rotations);
		GUI.Box(new Rect(Screen.width/1.5f, Screen.height/1.62f, Screen.width/3.2f, Screen.height/2.8f), string.Empty, gas_break);

	}
}
