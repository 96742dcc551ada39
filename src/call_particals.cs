/*
 * When a collider tagged "ball" enters this trigger, spawns a particle effect, reports scores by
 * SendMessage to the object named "bowlingPanelModel", and plays a sound if the "sound" preference
 * is 1. The cylinder number is then compared with the static slot numbers held in throwAllBall, so
 * a hit on the chosen slot also grants an extra ball, tickets or a score multiplier.
 */
using System;
using UnityEngine;

[Serializable]
public partial class call_particals : MonoBehaviour{	
  public GameObject particals_frb;
	public GameObject particals_extra;
	public int scores;
	public int cylinger_no;
	public AudioClip partical_autio;
	public virtual  void  Start (){}
	public virtual  void  Update (){}
	public virtual  void  OnTriggerEnter ( Collider  other  ){
		if ((other.GetComponent<Collider>()).tag == "ball"){
			UnityEngine.Object.Instantiate(particals_frb, transform.position, transform.rotation);
      (other.GetComponent<Collider>()).tag = "default";
			GameObject.Find("bowlingPanelModel").SendMessage("setscore", scores);
      if (PlayerPrefs.GetInt("sound") == 1)
        GetComponent<AudioSource>().PlayOneShot(partical_autio);
			// Only a cylinder set to 100 points plays the camera shake animation.
			if (scores == 100)
				GameObject.Find("Main Camera").GetComponent<Animation>().Play("cameravibrator");
			// throwAllBall sets these statics to 50 when no bonus is placed, and its random slots
			// fall between 1 and 6, so a cylinder numbered in that range then matches no bonus.
			if (cylinger_no == throwAllBall.no_extraball){
				UnityEngine.Object.Instantiate(particals_extra, transform.position, transform.rotation);
				GameObject.Find("bowlingPanelModel").SendMessage("increaseball");
				GameObject.Find("gui_extraball").GetComponent<Animation>().Play("ani extraball");
			}
			if (cylinger_no == throwAllBall.no_ticket){
				GameObject.Find("bowlingPanelModel").SendMessage("increaseticket");
				GameObject.Find("gui_ticket").GetComponent<Animation>().Play("ani ticket");
			}
			if (cylinger_no == throwAllBall.randdom_multiple)
				GameObject.Find("bowlingPanelModel").SendMessage("scoremultiple");
			return;
		}
		return;
	}
}
