/*
 * Spins the object about its Y axis by speed degrees per second, scaled by frame time so the turn
 * rate does not depend on frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public partial class Rotate : MonoBehaviour{
	public int speed = 10;

	public virtual  void  Start (){
		return;
	}

	public virtual void Update (){
		float angleY = transform.rotation.eulerAngles.y + (speed * Time.deltaTime);
		Quaternion rotation = transform.rotation;
		Vector3 euler = rotation.eulerAngles;
		euler.y = angleY;
		rotation.eulerAngles = euler;
		transform.rotation = rotation;
		return;
	}
}
