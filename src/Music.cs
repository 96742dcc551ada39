/*
 * On start, plays or stops the attached AudioSource depending on whether the saved "sound"
 * preference equals 1; the other two methods force playback on or off.
 */
using System;
using UnityEngine;

[Serializable]
public partial class Music : MonoBehaviour{	
  public virtual  void  Start (){
		set_music();
		return;
	}

	public virtual  void  Update (){}

	public virtual  void  set_music (){
    if (PlayerPrefs.GetInt("sound") == 1)
      GetComponent<AudioSource>().Play();
		else
			GetComponent<AudioSource>().Stop();
		return;
	}

	public virtual  void  set_music_on (){
		GetComponent<AudioSource>().Play();
		return;
	}

	public virtual  void  set_music_off (){
		GetComponent<AudioSource>().Stop();
		return;
	}
}
