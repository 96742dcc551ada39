/*
 * When clicked, marks ball_no as the chosen ball: its light and fast spin turn on, all others dim
 * and slow, and its number is saved under "current ball" and "Ballm", which ch_ball reads to pick
 * a material.
 */
using UnityEngine;

public class selectball : MonoBehaviour {
		
		
				RaycastHit hit;
	Ray ray;

	public GameObject[] lights;
	public Rotate[] balls;
	int[] speed = new int[] { 500, 10, 10, 10, 10, 10 };
	public GameObject[] text_price;
	public GameObject btn_buy;
	public GameObject btn_ok;
	public int ball_no;
	float timer;
	
		
		
		
		
		
	
	void  Start (){
		
	 	 }                           
		
	void  Update (){
	
		
		}




	void  OnMouseUp (){
	
		
			action_up();
			
			}	
			
	
	void  action_up (){
		
		
		
	
	// Fixed at six, so lights and balls need six elements.
	for (int i = 0; i < 6; i++) {
	
			if(i==ball_no){
			lights[i].active=true;
			Debug.Log("hit.collider.tag "+ball_no);
			speed[i]=500;
			balls[i].speed=200;
			set_gobject();
			PlayerPrefs.SetInt("current ball",ball_no);
			}
			else{
			lights[i].active=false;
			speed[i]=10;
			balls[i].speed=10;
			}
		

			}//for
		Debug.Log("levelno");
		PlayerPrefs.SetInt("Ballm",ball_no);
		}//action







void set_gobject(){
		int unlocked =PlayerPrefs.GetInt("isunlockball"+ball_no);
		Debug.Log("abc  "+unlocked+"ball_no  "+ball_no);
		// Only 1 counts as unlocked; e.g. ball 3 reads "isunlockball3", and a missing key gives 0
		// and shows buy.
		if(PlayerPrefs.GetInt("isunlockball"+ball_no)==1){
			
					btn_buy.active=false;
					btn_ok.active=true;
			}
			else {
			btn_buy.active=true;
			btn_ok.active=false;
			}
		
		}











}
