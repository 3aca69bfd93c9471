/*
 * Once a Player-tagged collider enters its trigger, counts timer_dest down in seconds and destroys
 * this object at zero or below.
 */
using UnityEngine;

public class destroy_platfom : MonoBehaviour {
	public float  timer_dest;
	private bool start_dest;
	void Start () {
		start_dest = false;
	}
	
	void Update () {
		if (start_dest) {
			timer_dest -= Time.deltaTime;
			if (timer_dest <= 0) {
				Destroy(gameObject);
			}
		}
		
	}
	void OnTriggerEnter(Collider col){
		if (col.tag == "Player") {
			start_dest = true;
		}
	}
}
