/*
 * Clicking this object saves its level_no under "levelselect" and asks for scene level3.
 */
using System;
using UnityEngine;

[Serializable]
public partial class selectlevel : MonoBehaviour{
	public int level_no;

	public virtual  void  OnMouseUp (){
		PlayerPrefs.SetInt("levelselect", level_no);
		Application.LoadLevel("level3");
		return;
	}
}
