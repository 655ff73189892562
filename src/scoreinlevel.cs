/*
 * Shows "Best " plus the time saved under besttimeS plus thislevel (e.g. besttimeS3), or a
 * placeholder.
 */
using UnityEngine;

public class scoreinlevel : MonoBehaviour {
	public UILabel thislable;
	public int thislevel;
	// Use this for initialization
	void Start () {
	
		thislable=(UILabel)GetComponent("UILabel");
		thislable.text="Best ";
		thislable.text+=PlayerPrefs.GetString("besttimeS"+thislevel.ToString(), "Time : To Be Made");
	}
}
