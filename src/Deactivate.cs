/*
 * Each frame, switches this object off once its Animation component is no longer playing the clip
 * named animationname.
 */
using System;
using UnityEngine;

[Serializable]
public partial class Deactivate : MonoBehaviour{
	public string animationname;

	public virtual  void  Start (){
		return;
	}

	public virtual void Update (){
		if (!(gameObject.GetComponent<Animation>()).IsPlaying(animationname))
			gameObject.active = false;
		return;
	}
}
