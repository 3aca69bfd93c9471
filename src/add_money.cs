/*
 * A coin pickup that spins until the player touches it. On the first touch it adds 5 to the saved
 * PlayerCoin total and plays a sound, then slides away for about one second before destroying
 * itself.
 */
using UnityEngine;

public class add_money : MonoBehaviour {
	private bool dest;
	public AudioSource sound_money;
	private float timer_dest = 1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (dest) {
			transform.Translate(-0.5f,0,0);
			timer_dest -= Time.deltaTime;
			if(timer_dest <=0) Destroy (this.gameObject);
		}
		else {
			transform.Rotate(1f,0,0);
		}
	}

	void OnTriggerEnter(Collider col){
		if (col.tag == "Player"&&!dest) {
			PlayerPrefs.SetInt("PlayerCoin",PlayerPrefs.GetInt("PlayerCoin")+5);
			sound_money.Play();
			dest = true;
		}
	}
}
