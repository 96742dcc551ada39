using UnityEngine;

public class ch_ball : MonoBehaviour {
	
		public Material[] Materials;

	void Start () {
		GetComponent<Renderer>().material=Materials[PlayerPrefs.GetInt("Ballm")];
	}
		// Update is called once per frame
	void Update () {
		
		

	}
}
