/*
 * Runs the options screen. Each frame, Update copies the shared Global settings into on-screen
 * labels and "off" overlay textures. OnGUI lays invisible buttons over that artwork and edits the
 * same Global fields when they are pressed. The settings live only in Global, so a click in OnGUI
 * shows up on the next Update. Button rectangles come from a 1179×664 reference layout scaled to
 * the current screen, and most buttons play the check click only while Global.SFX is 0.
 */
using UnityEngine;

public class Option : MonoBehaviour {

	public AudioSource check;
	
	/// <summary>
	/// Scratch rectangle reused by every button in OnGUI; each button overwrites all four values
	/// before use.
	/// </summary>
	private float x;
	private float y;
	private float width;
	private float height;


	void Start () {
		// A GunSpeed of 0 is treated as unset and raised to 1.
		if (Global.GunSpeed == 0) {
						Global.GunSpeed = 1;		
				}
		// Integer division: a 720-pixel-high screen gives a font size of 48.
		GameObject.Find("Graphics").guiText.fontSize = Screen.height/15;
		GameObject.Find("FishCnt").guiText.fontSize = Screen.height/15;
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel("menu");
		
		GameObject.Find("money").guiText.text=Global.MONEY+"$";
		GameObject.Find("money").guiText.fontSize = Screen.height/12;
		// A Graphics value of 0 is shown as auto.
		if(Global.Graphics==0)
			GameObject.Find("Graphics").guiText.text="auto";
		else
			GameObject.Find("Graphics").guiText.text=Global.Graphics+"";

		// FishCnt is stored offset by 2: 2 means auto, and 3 to 12 are shown as 1 to 10. A 0 is
		// taken as unset and becomes 2.
		if(Global.FishCnt==0)
			Global.FishCnt=2;	
		if(Global.FishCnt-2==0)
			GameObject.Find("FishCnt").guiText.text="auto";
		else
			GameObject.Find("FishCnt").guiText.text=(Global.FishCnt-2)+"";
		

		// An SFX value of 1 means sound is off, so the overlay is shown; the click elsewhere plays
		// only at 0.
		if(Global.SFX==1)
			GameObject.Find("sound_off").guiTexture.enabled= true;
		else
			GameObject.Find("sound_off").guiTexture.enabled= false;

		// Vibration 0 means off, so its overlay is shown.
		if(Global.Vibration==0)
			GameObject.Find("vibr_off").guiTexture.enabled= true;
		else
			GameObject.Find("vibr_off").guiTexture.enabled= false;

		if(Global.GOLD>0){
			GameObject.Find("ads_off").guiTexture.enabled= true;
		}else{
			GameObject.Find("ads_off").guiTexture.enabled= false;
		}

		if (Global.LANGUAGE==2){

			GameObject.Find("lang_en").guiTexture.enabled= true;
			GameObject.Find("options_eng").guiTexture.enabled= true;

		}else{
			GameObject.Find("lang_en").guiTexture.enabled= false;
			GameObject.Find("options_eng").guiTexture.enabled= false;

		}

		if(Global.blood==1)
			GameObject.Find("blood_off").guiTexture.enabled= true;
		else{
			GameObject.Find("blood_off").guiTexture.enabled= false;
		}


		
		

			if (Input.GetKeyDown(KeyCode.Escape))
				Application.LoadLevel("menu");
		
	}

	void OnGUI(){
		// Alpha 0 hides the buttons, so only the background artwork is seen while clicks still
		// register.
		GUI.color = new Color(1, 1, 1, 0);
		
		// Screen.width is an int, so this is integer math truncated before storing: on a
		// 2358-pixel-wide screen x is 82.
		x = Screen.width*41/1179;
		y = Screen.height*122/664;
		width = Screen.width*180/1179;
		height = Screen.height*94/664;
		if(GUI.Button(new Rect(x, y, width, height), "")){
			if(Global.SFX==0)
				check.Play();
			// Flips blood between 0 and 1; Update shows the blood_off overlay at 1.
			if(Global.blood==0)
				Global.blood=1;
			else{
				Global.blood=0;
			}
				
		}
		
		x = Screen.width*221/1179;
		y = Screen.height*122/664;
		width = Screen.width*198/1179;
		height = Screen.height*94/664;
		if(GUI.Button(new Rect(x, y, width, height), "")){
			if(Global.SFX==0)
				check.Play();
			// Any value other than 1, including 0, becomes 1.
			if(Global.LANGUAGE==1)
				Global.LANGUAGE=2;
			else
				Global.LANGUAGE=1;
		}
		
		x = Screen.width*419/1179;
		y = Screen.height*122/664;
		width = Screen.width*252/1179;
		height = Screen.height*94/664;
		if(GUI.Button(new Rect(x, y, width, height), "")){
			
			if(Global.SFX==0)
				check.Play();
			if(Global.Vibration==1)
				Global.Vibration=0;
			else{
				Global.Vibration=1;
			}
		}

		x = Screen.width*671/1179;
		y = Screen.height*122/664;
		width = Screen.width*219/1179;
		height = Screen.height*94/664;
		// Flips SFX first and plays the click only if sound is now on, so turning sound off is
		// silent.
		if(GUI.Button(new Rect(x, y, width, height), "")){
			if(Global.SFX==0)
				Global.SFX=1;
			else
				Global.SFX=0;

			if(Global.SFX==0)
				check.Play();
		}
		
		x = Screen.width*890/1179;
		y = Screen.height*122/664;
		width = Screen.width*256/1179;
		height = Screen.height*94/664;
		if(GUI.Button(new Rect(x, y, width, height), "")){
			if(Global.SFX==0)
				check.Play();
			// Loads the gold scene.
			Application.LoadLevel("gold");
		}
		
		x = Screen.width*602/1179;
		y = Screen.height*269/664;
		width = Screen.width*111/1179;
		height = Screen.height*102/664;
		if(GUI.Button(new Rect(x, y, width, height), "")){
			if(Global.SFX==0)
				check.Play();
			// Steps down along 100, 90, …, 10, 8, 6, 4, 2, 0: above 10 it drops by 10, from 2 to
			// 10 by 2, and 1 becomes 0. Setting 1 to 0 first means the later check against 1
			// fails, so 1 only drops once.
			if ( Global.Graphics==1)
				Global.Graphics=0;
			if(Global.Graphics>1)
				if (Global.Graphics<11){
				Global.Graphics-=2;
				}else
				Global.Graphics-=10;
		}
		
		x = Screen.width*988/1179;
		y = Screen.height*269/664;
		width = Screen.width*111/1179;
		height = Screen.height*102/664;
		if(GUI.Button(new Rect(x, y, width, height), "")){
			if(Global.SFX==0)
				check.Play();
			// Below 9 this adds 2 and from 10 it adds 10, so 0 climbs 2, 4, 6, 8, 10, 20 … 100,
			// where the limit of 100 stops it; 9 is left unchanged.
			if ( Global.Graphics<100)
			if(Global.Graphics>9)
				Global.Graphics+=10;else
					if(Global.Graphics<9)
			Global.Graphics+=2;

		}
		
		x = Screen.width*595/1179;
		y = Screen.height*384/664;
		width = Screen.width*111/1179;
		height = Screen.height*102/664;
		if(GUI.Button(new Rect(x, y, width, height), "")){
			if(Global.SFX==0)
				check.Play();
			// Lowering the fish count also resets GunSpeed to 1; the count never goes below 2, the
			// auto value.
			Global.GunSpeed=1;
			if (Global.FishCnt>2)
				Global.FishCnt--;
		}
		
		x = Screen.width*987/1179;
		y = Screen.height*384/664;
		width = Screen.width*111/1179;
		height = Screen.height*102/664;
		if(GUI.Button(new Rect(x, y, width, height), "")){
			if(Global.SFX==0)
				check.Play();
			// Caps FishCnt at 12, which is shown as 10.
			if (Global.FishCnt<12)
				Global.FishCnt++;
		}
		

		x = Screen.width*975/1179;
		y = Screen.height*582/664;
		width = Screen.width*204/1179;
		height = Screen.height*82/664;
		if(GUI.Button(new Rect(x, y, width, height), "")){
			if(Global.SFX==0)
				check.Play();
			// Returns to the menu, as Escape does in Update.
			Application.LoadLevel("menu");
		}

		x = Screen.width*635/1179;
		y = Screen.height*21/664;
		width = Screen.width*93/1179;
		height = Screen.height*94/664;
		if(GUI.Button(new Rect(x, y, width, height), "")){
			if(Global.SFX==0)
				check.Play();
			Application.LoadLevel("menu");
		}
		
		x = Screen.width*1053/1179;
		y = Screen.height*21/664;
		width = Screen.width*93/1179;
		height = Screen.height*93/664;
		if(GUI.Button(new Rect(x, y, width, height), "")){
			if(Global.SFX==0)
				check.Play();
			// Opens the help scene.
			Application.LoadLevel("help");
		}
	}
	


}
