/*
 * Drives one UI button whose effect is chosen by btnsType, with touch handled in Update and mouse
 * events used off mobile; both routes end in action_up. A touch swaps to the selected texture on
 * press and fires only when released over the button. action_up changes Time.timeScale, loads
 * scenes or toggles the pause window.
 */
using UnityEngine;
using System.Collections;

public class Pause :MonoBehaviour {
    public ButtonKind btnsType= ButtonKind.Mainmenu;

	public GUITexture btn_gui;
	public Texture2D btn_nrml_txture, btn_slctr_txture;
	public AudioClip click_btnsSound;	public GameObject pause_window;
	public GameObject resume_btn;
	public GameObject facebook_btn;
	public GameObject next_btn;
	void  Start ()
	{
	}

	void  Update (){

	if (Input.touchCount>0) {
			foreach (Touch touch in Input.touches) {

			if (touch.phase == TouchPhase.Began && btn_gui.HitTest(touch.position))
				btn_gui.texture = btn_slctr_txture;

			// Any ended touch restores the normal texture, even one released off the button.
			if (touch.phase == TouchPhase.Ended) {
				if (btn_gui.HitTest(touch.position))
				{	action_up();	}
				btn_gui.texture = btn_nrml_txture;
			}
		}
	}
}
	void  OnMouseEnter (){

		btn_sound();

		// Mouse hooks are skipped on Android and iPhone so touch in Update stays the only path
		// there.
		if (!IsMobile())
			btn_gui.texture = btn_slctr_txture;
	}

	
	void  OnMouseExit (){

		if (!IsMobile())
			btn_gui.texture = btn_nrml_txture;
	}
	
	void  OnMouseUp (){

		if (!IsMobile())
			action_up();
	}

	void  action_up (){

		switch (btnsType)
		{
		
		case ButtonKind.next:
			// timeScale persists across scene loads, so leaving a paused game at 0 would freeze
			// the next scene.
			Time.timeScale=1;
			Application.LoadLevel("levelselection");  
			break;		

		case ButtonKind.Mainmenu:
			Time.timeScale=1;
			Application.LoadLevel(0);  
			break;
			
		case ButtonKind.replay:
			Time.timeScale=1;
			Application.LoadLevelAsync("level3"); 
			break;
		case ButtonKind.facebook:
			Time.timeScale=0;
			Application.OpenURL("https://www.facebook.com/examplegamepage");   
			break;
			
		case ButtonKind.Resume:
			Time.timeScale=1;
			pause_window.SetActive(false);
			GameObject.Find("bowlingPanelModel").SendMessage("resetpause");
			break;

		case ButtonKind.Pause:
			GameObject.Find("bowlingPanelModel").SendMessage("pause");
			Time.timeScale=0;
			pause_window.SetActive(true);
			resume_btn.SetActive(true);
			facebook_btn.SetActive(false);
			GameObject.Find("AdHeyzep").SendMessage("showAd");
			break;

		}
	}

	void  btn_sound (){
		// A missing "sound" key reads as 0, so clicks stay silent until it is set to 1.
		if (PlayerPrefs.GetInt("sound") == 1)
			GetComponent<AudioSource>().PlayOneShot(click_btnsSound);
	}

	bool IsMobile () {
		bool isMobile = (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer); 
		return isMobile;
	}
	
	IEnumerator reset() {
		yield return new WaitForSeconds(0.2f);
	}
}
