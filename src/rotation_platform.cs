/*
 * After a Player-tagged collider enters its trigger, turns platform's local rotation toward
 * point_ratatoin's at speed_rotation degrees per second, stopping once they match.
 */
using UnityEngine;

public class rotation_platform : MonoBehaviour {
	public Transform point_ratatoin;
	public Transform platform;
	public float speed_rotation; 

	private Quaternion rot;
	private bool go;

	void Start () {
		go = false;
		rot = platform.transform.localRotation;
	}

	void Update () {
		if (go) {
			platform.localRotation = Quaternion.RotateTowards(platform.transform.localRotation, point_ratatoin.transform.localRotation,Time.deltaTime * speed_rotation);
		}
	}
	void OnTriggerEnter(Collider col){
		if (col.tag == "Player"){
			go = true;
		}
	}
}
