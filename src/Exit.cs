using UnityEngine;

public class Exit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// NGUI sends OnClick when this button is clicked.
	/// </summary>
	void OnClick(){
		Application.Quit();
	}
}
