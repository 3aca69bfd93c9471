using UnityEngine;

/// <summary>
/// On the player's car. interfaceRace reads the statics, and statics outlive a scene load, so Start
/// begins each race afresh. The clock starts on the first tap.
/// </summary>
public class CarControllerV2 : MonoBehaviour {
	public static int carHP;
	public static bool finish, start_time_Level;

	void Start () {
		carHP = 1;
		finish = false;
		start_time_Level = false;
	}
	
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			start_time_Level = true;
		}
	}

	void OnTriggerEnter(Collider col){
		if (col.tag == "Finish") {
			finish = true;
		}
		// Ground is only reached by the car on its roof.
		if (col.tag == "Ground") {
			carHP = 0;
		}
	}
}
