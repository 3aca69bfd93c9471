/*
 * Runs the vehicle garage screen with the immediate-mode GUI. Update reloads the selected index,
 * its owned flag, the coin total and the mute flag from PlayerPrefs every frame, and shows only
 * the selected car object. OnGUI draws the buttons and writes choices back to those same keys, so
 * the two methods share state through PlayerPrefs. Buying takes two steps: Buy opens a
 * confirmation, and Yes deducts the price only when enough coins are held.
 */
using UnityEngine;

public class garag : MonoBehaviour {
	public GameObject[] car;
	public int[] priceCar;
	bool BuyCarB;
	public AudioSource click;
	int BuyCar, indexCar, coin;
	string ApplicationLink;
	string Title;
	string Description;
	public GUIStyle[]  up;
	public GUIStyle buyBox, optoinsButton, rating, clearButton, garagFon, button, CarNext, CarBack, locked, text;
	void Start () {
		ApplicationLink = "https://play.google.com/store/apps/details?id=com.BrameVio.ExtremeRise";
		Title = "Extreme Rise";
		Description = "Conquer new heights, avoiding obstacles, be the best.";
		button.fontSize = Screen.width / 38;
		text.fontSize = Screen.width / 35;
		optoinsButton.fontSize = Screen.width / 35;
		locked.fontSize = Screen.width / 35;
		buyBox.fontSize = Screen.width / 35;
		// indexCar has not yet been loaded from PlayerPrefs here, so it is still 0; the condition
		// therefore always holds and the first car is always marked as owned.
		if (indexCar == 0) {
			
			BuyCar = 1;
			PlayerPrefs.SetInt ("BuyCar_" + indexCar, BuyCar);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// These values are reloaded every frame, so a new indexCar written in OnGUI takes effect
		// on the next Update, and BuyCar then reflects ownership of the newly selected car.
		indexCar 	= PlayerPrefs.GetInt("indexCar"); 
		BuyCar = PlayerPrefs.GetInt ("BuyCar_" + indexCar);
		coin 		= PlayerPrefs.GetInt ("PlayerCoin");
		// The stored flag is 0 for sound on and 1 for muted, giving a volume of 1 or 0.
		AudioListener.volume = 1 - PlayerPrefs.GetInt("sound");
		// Every car is hidden before the selected one is shown, so exactly one model is visible;
		// indexCar must lie within car's bounds.
		for(int i = 0; i < car.Length; i ++) {
			car[i].SetActive(false);
		}
		car[indexCar].SetActive(true);
		
		
		
		if(Input.GetKey(KeyCode.Escape)) {
			Application.Quit();
		}
	}
	
	void OnGUI () {
		
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, garagFon);
		
		text.fontSize = Screen.width / 25;
		text.normal.textColor = Color.white;
		GUI.Label(new Rect(Screen.width/2.7f, Screen.height*0.09f, 500, 200), "Vehicles", text);
		text.fontSize = Screen.width / 25;
		text.normal.textColor = Color.white;
		GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.055f, 500, 200), coin + " $", text);
		// Both branches draw the same button in the same place; a click flips the stored sound
		// flag between 0 and 1.
		if(PlayerPrefs.GetInt("sound")==0 ) {
			if (GUI.Button (new Rect (Screen.width / 1.085f, Screen.height * 0.015f, Screen.width / 14, Screen.height / 8), string.Empty, clearButton)) {
				click.Play();
				PlayerPrefs.SetInt("sound",1);
				
			}
		} else {
			if (GUI.Button (new Rect (Screen.width / 1.085f, Screen.height * 0.015f, Screen.width / 14, Screen.height / 8), string.Empty, clearButton)) {
				click.Play();
				PlayerPrefs.SetInt("sound",0);
			}
		}
		if (GUI.Button(new Rect(Screen.width / 1.18f, Screen.height * 0.015f, Screen.width / 18, Screen.height / 8), string.Empty, clearButton)) {
			click.Play();
			Application.OpenURL("http://vk.com/share.php?url=" + ApplicationLink + "&title=" + Title + "&description=" + Description);
		}
		if (GUI.Button(new Rect(Screen.width / 1.283f, Screen.height * 0.015f, Screen.width / 18, Screen.height / 8), string.Empty, clearButton)) {
			click.Play();
			string Address = "http://twitter.com/intent/tweet";
			string textT   = "Conquer new heights, avoiding obstacles, be the best.";
			string url     = "https://play.google.com/store/apps/details?id=com.BrameVio.ExtremeRise";
			string lang    = "en";
			Application.OpenURL(Address +
			                    "?text="    + WWW.EscapeURL(textT) +
			                    "&url="     +    WWW.EscapeURL(url) +
			                    "&lang="    +   WWW.EscapeURL(lang));
		}
		
		if(GUI.Button(new Rect(Screen.width / 1.18f, Screen.height /2.3f, Screen.width / 8, Screen.height / 6), string.Empty, CarNext)) {
			click.Play();
			// Next and back wrap around: with three cars, pressing next at index 2 returns to 0,
			// and pressing back at 0 goes to 2.
			if(indexCar < car.Length - 1) {
				indexCar += 1;
				
			} else {
				indexCar = 0;
			}
			PlayerPrefs.SetInt("indexCar", indexCar); 
		} 
		if(GUI.Button(new Rect(Screen.width *0.025f, Screen.height /2.3f, Screen.width / 8, Screen.height / 6), string.Empty, CarBack)) {
			click.Play();
			if(indexCar > 0) {
				indexCar -= 1;
				
			} else {
				indexCar = car.Length-1;
			}
			PlayerPrefs.SetInt("indexCar", indexCar); 
		} 
		// up and priceCar are also indexed by indexCar, so each needs at least as many entries as
		// car.
		GUI.Box(new Rect(Screen.width *0.01f, Screen.height /4.2f,  Screen.width /3.8f, Screen.height/9), string.Empty, up[indexCar]);
		// The locked notice and the Buy button appear only for an unowned car while no
		// confirmation is open; Buy only raises BuyCarB.
		if(BuyCar == 0 && !BuyCarB) {
			GUI.Box(new Rect(Screen.width/2.6f , Screen.height/3.5f, Screen.width/4, Screen.height/6), "Cost "+priceCar[indexCar]+" coins", locked);
			if(GUI.Button(new Rect(Screen.width / 2.4f, Screen.height/1.5f, Screen.width/6, Screen.height/14), "Buy", button)) {
				click.Play();
				BuyCarB = true;
			}
		}
		if(BuyCarB) {
			GUI.Box(new Rect(Screen.width /3.68f, Screen.height/3, Screen.width/2.2f, Screen.height/4), "Buy car for "+priceCar[indexCar]+" coins?", buyBox);
			if(GUI.Button(new Rect(Screen.width /3.25f, Screen.height/1.6f, Screen.width/6, Screen.height/15), "Yes", button)) {
				// With too few coins, Yes does nothing and the dialog stays open. Otherwise
				// ownership and the reduced total are saved: for example, 120 coins minus a price
				// of 100 leaves 20.
				if(coin >= priceCar[indexCar]) {
					click.Play();
					BuyCar = 1;
					PlayerPrefs.SetInt ("BuyCar_" + indexCar, BuyCar);
					coin -= priceCar[indexCar];
					PlayerPrefs.SetInt("PlayerCoin", coin);
					BuyCarB = false;
				}
			}
			if(GUI.Button(new Rect(Screen.width /1.9f, Screen.height/1.6f, Screen.width/6, Screen.height/15), "No", button)) {
				click.Play();
				BuyCarB = false;
			}	
		}
		// The map selection scene loads only when the shown car is owned; otherwise the click is
		// ignored and no sound plays.
		if(GUI.Button(new Rect(Screen.width /1.4f, Screen.height/1.2f, Screen.width/4, Screen.height/9), "Continue", button)) {
			if(BuyCar == 1) {
				click.Play();
				Application.LoadLevel("selectMap");
			}
		}
		if(GUI.Button(new Rect(Screen.width * 0.04f, Screen.height/1.2f, Screen.width/4, Screen.height/9), "More Games", button)) {
			click.Play();
			Application.OpenURL("https://play.google.com/store/apps/developer?id=BrameVio");
		}
		if(GUI.Button(new Rect(Screen.width/2.4f, Screen.height/1.12f, Screen.width/6, Screen.height/10), string.Empty, rating)) {
			click.Play();
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.BrameVio.ExtremeRise");
		}
		
	}
}
