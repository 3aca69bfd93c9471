/*
 * Runs a track-selection screen with Unity's immediate-mode GUI. The current track number is kept
 * in PlayerPrefs under "indexMap". The Next and Back buttons in OnGUI write that key, and Update
 * reads it back every frame, together with coins, the sound flag, the record time and the stars
 * for that track. Start adds up the star total once. Update compares that total with fixed tiers
 * to set lock_map, and the Play button loads a scene only when lock_map is false.
 */
using UnityEngine;

public class selectMap : MonoBehaviour {
	
	const string Address = "http://twitter.com/intent/tweet";
	const string textT = "Conquer new heights, avoiding obstacles, be the best.";
	const string url = "https://play.google.com/store/apps/details?id=com.BrameVio.ExtremeRise";
	const string lang = "en";
	public AudioSource click;
	
	public int[] priceMap;
	string ApplicationLink = "https://play.google.com/store/apps/details?id=com.BrameVio.ExtremeRise";
	string Title = "Extreme Rise";
	string Description = "Conquer new heights, avoiding obstacles, be the best.";
	
	/// <summary>
	/// result_star indexes the star style array directly, so every stored star count must have a
	/// matching entry in star.
	/// </summary>
	private int summ_star,result_star,coin,indexMap;
	private float recordTime;
	private bool lock_map,BuyMapB,loading;
	
	public GUIStyle[] map;
	
	public GUIStyle locked;
	public GUIStyle map_Next;
	public GUIStyle map_Back;
	public GUIStyle fon;
	public GUIStyle button;
	public GUIStyle clearButton;
	public GUIStyle text;
	public GUIStyle[] star;
	
	void Start() {
		button.fontSize = Screen.width / 35;
	    text.fontSize = Screen.width / 35;
		loading = false;
		for(int i = 1; i <= map.Length; i++) {
			// Sums saved stars over tracks 1..map.Length; this total is computed once, so stars
			// earned while this screen is open are not counted.
			summ_star = summ_star + PlayerPrefs.GetInt("result_star_" + i);
		}
		// GetInt returns 0 when the key is missing. Storing 1 keeps tracks 1-based, which OnGUI
		// needs for map[indexMap-1]. Update reads the stored value back before the first OnGUI
		// call.
		indexMap = PlayerPrefs.GetInt("indexMap");
		if(indexMap == 0) {
			PlayerPrefs.SetInt("indexMap",1);
		}
	}
	
	void Update() {
		// Reading the key again each frame is how a Next or Back press in OnGUI takes effect on
		// the following frame.
		indexMap = PlayerPrefs.GetInt("indexMap");
		recordTime = PlayerPrefs.GetFloat("recordTime_" + indexMap);
		coin = PlayerPrefs.GetInt("PlayerCoin");
		// A "sound" value of 0 gives full volume and 1 gives silence, so the stored flag means
		// "muted".
		AudioListener.volume = 1 - PlayerPrefs.GetInt("sound");
		result_star = PlayerPrefs.GetInt("result_star_" + indexMap);
		
		// The first true condition wins. For example, track 5 with 4 stars is caught by the first
		// test and locked. Track 8 with 10 stars passes the first test but fails 10 < 14, so it is
		// also locked.
		if (indexMap > 3 && summ_star < 6){lock_map =  true;}else if(indexMap > 6 && summ_star < 14){lock_map =  true;}
		else if(indexMap > 9 && summ_star < 22){lock_map =  true;}
		else if(indexMap > 12 && summ_star < 30){lock_map =  true;}else if(indexMap > 15 && summ_star < 38){lock_map =  true;}
		else{lock_map = false;}
	}
	
	void OnGUI() {
		
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height),string.Empty,fon);
		text.fontSize = Screen.width / 25;
	    text.normal.textColor = Color.white;
		text.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(Screen.width / 2.48f,Screen.height * 0.09f,500,200),"Track "+indexMap ,text);
		text.fontSize = Screen.width / 25;
	    text.normal.textColor = Color.white;
		GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.055f, 500, 200),coin +" $",text);
		
		// Both branches draw the same button in the same place. The only difference is which value
		// the click writes, so each press toggles "sound" between 0 and 1.
		if(PlayerPrefs.GetInt("sound") == 0) {
			if(GUI.Button(new Rect(Screen.width / 1.085f,Screen.height * 0.015f,Screen.width / 14,Screen.height / 8),string.Empty,clearButton)) {
				click.Play();
				PlayerPrefs.SetInt("sound",1);
			}
		} else {
			if(GUI.Button(new Rect(Screen.width / 1.085f,Screen.height * 0.015f,Screen.width / 14,Screen.height / 8),string.Empty,clearButton)) {
				click.Play();
				PlayerPrefs.SetInt("sound",0);
			}
		}
		
		if(GUI.Button(new Rect(Screen.width / 1.18f,Screen.height * 0.015f,Screen.width / 18,Screen.height / 8),string.Empty,clearButton)) {
			
			click.Play();
			Application.OpenURL("http://vk.com/share.php?url="+ApplicationLink+"&title="+Title+"&description="+Description);	
			
		}  
		
		if (GUI.Button (new Rect (Screen.width / 1.283f, Screen.height*0.015f, Screen.width / 18, Screen.height / 8),string.Empty,clearButton)) {
			
			click.Play();
			// Each query parameter is escaped, so spaces and punctuation in the share text survive
			// in the URL.
			Application.OpenURL (Address +"?text="+WWW.EscapeURL(textT)+"&url=" + WWW.EscapeURL(url) + "&lang=" + WWW.EscapeURL(lang)); 
		}
		
		// The track preview is drawn as a button, but its click result is ignored.
		GUI.Button(new Rect(Screen.width / 3.43f,Screen.height / 3.5f,Screen.width / 2.4f, Screen.height / 2.3f),string.Empty, map[indexMap-1]);	
		
		if(indexMap < map.Length){
			// Next is drawn only before the last track, so indexMap never goes past map.Length.
			if(GUI.Button(new Rect(Screen.width / 1.18f,Screen.height / 2.3f,Screen.width / 8,Screen.height / 6),string.Empty,map_Next) && indexMap < map.Length){
				click.Play();
				PlayerPrefs.SetInt("indexMap", indexMap+1);
			}
		}
		
		if(indexMap > 1) 
			if(GUI.Button(new Rect(Screen.width * 0.025f,Screen.height / 2.3f,Screen.width / 8,Screen.height / 6),string.Empty,map_Back) && indexMap > 1){
				click.Play();
				PlayerPrefs.SetInt("indexMap", indexMap-1);
			}
		
		// Uses the current track's saved star count to pick the artwork. For example, 2 stars
		// draws star[2].
		GUI.Box(new Rect(Screen.width / 2.57f, Screen.height / 6f, Screen.width / 4.5f, Screen.height / 8.5f),string.Empty,star[result_star]);
		
		if(lock_map) {
			GUI.Box(new Rect(Screen.width / 3.3f,Screen.height / 3.5f,Screen.width / 2.52f, Screen.height / 3.5f),string.Empty, locked);
			text.fontSize = Screen.width / 45;
			text.normal.textColor = Color.red;
			if(indexMap <=6){
				// These ranges mirror the lock tiers in Update: track 4 needs 6 stars in both.
				GUI.Label(new Rect(Screen.width / 2.9f, Screen.height/1.3f, Screen.width / 3, Screen.height / 10),"still need "+ (6-summ_star) +" stars",text);	
			} if(indexMap > 6 && indexMap <= 9){
				GUI.Label(new Rect(Screen.width / 2.9f, Screen.height/1.3f, Screen.width / 3, Screen.height / 10),"still need "+ (14-summ_star) +" stars",text);	
			} if(indexMap > 9 && indexMap <= 12){
				GUI.Label(new Rect(Screen.width / 2.9f, Screen.height/1.3f, Screen.width / 3, Screen.height / 10),"still need "+ (22-summ_star) +" stars",text);	
			}if(indexMap > 12 && indexMap <= 15 ){
				GUI.Label(new Rect(Screen.width / 2.9f, Screen.height/1.3f, Screen.width / 3, Screen.height / 10),"still need "+ (30-summ_star) +" stars",text);	
			}if(indexMap > 15){
				GUI.Label(new Rect(Screen.width / 2.9f, Screen.height/1.3f, Screen.width / 3, Screen.height / 10),"still need "+ (38-summ_star) +" stars",text);	
			}
			
		}
		text.fontSize = Screen.width / 45;
	    text.normal.textColor = Color.yellow;
		// Each track is worth at most 3 stars, so 20 tracks show the total as "/ 60".
		GUI.Label(new Rect(Screen.width * 0.01f,Screen.height * 0.18f, Screen.width / 3, Screen.height / 10),"star : " + summ_star +" / "+map.Length*3 ,text);
		text.fontSize = Screen.width / 45;
	    text.normal.textColor = Color.yellow;
		text.alignment = TextAnchor.UpperCenter;
		// A record of 0 (no saved value) or 1000 is shown as dashes instead of a time.
		if(recordTime == 0 || recordTime == 1000f) {
			GUI.Label(new Rect(Screen.width / 3.43f, Screen.height / 1.47f, Screen.width / 2.4f, Screen.height / 5),"Record : -- : -- sec." ,text);
		} else {
			GUI.Label(new Rect(Screen.width / 3.43f, Screen.height / 1.47f, Screen.width / 2.4f, Screen.height / 5),"Record : " + recordTime + " sec.",text);
		}
		
		// Button Start
		if(GUI.Button(new Rect(Screen.width / 1.4f, Screen.height / 1.2f, Screen.width / 4, Screen.height / 9),"Play",button) && !lock_map) {
			
			click.Play();
			if(indexMap <= 10) {
				Application.LoadLevel("track_1");
			}		
			if(indexMap > 10 && indexMap <= 20) {
				Application.LoadLevel("track_2");
			}
			// Once set, the flag makes later OnGUI calls show the loading label until the scene
			// changes.
			loading = true;
		}
		
		// The vehicles scene opens whether or not the current track is locked.
		if(GUI.Button(new Rect(Screen.width * 0.04f, Screen.height / 1.2f, Screen.width / 4, Screen.height / 9),"Vehicles",button)) {
			
			click.Play();
			Application.LoadLevel("garag");	
			
		}
		if(loading) {
			text.fontSize = Screen.width / 15;
			GUI.Label (new Rect(Screen.width / 8, Screen.height /1.35f, Screen.width / 1.3f, Screen.height), "Loading...",text);
		}
	}
}
