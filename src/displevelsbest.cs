/*
 * Appends the current level's best time (stored under "besttimeS" plus the scene name, defaulting
 * to "N/A") and its best turns (stored under "bestturn" plus the scene name, defaulting to 0). A
 * New High Score banner replaces the usual heading when pl.highscore is set.
 */
using UnityEngine;

public class displevelsbest : MonoBehaviour {

	public UILabel thislable;
	public PlayerController pl;
	void Start () {
		if(pl.highscore==false){
			thislable.text+="Level's Best :";
			thislable.text+="\n";
			thislable.text+=PlayerPrefs.GetString("besttimeS"+Application.loadedLevelName,"N/A");
			thislable.text+="\nTurns :";
			thislable.text+=PlayerPrefs.GetInt("bestturn"+Application.loadedLevelName).ToString();
		}
		else{
			thislable.text+="!!!! New High Score !!!!";
			thislable.text+="\n";
			thislable.text+=PlayerPrefs.GetString("besttimeS"+Application.loadedLevelName,"N/A");
			thislable.text+="\nTurns :";
			thislable.text+=PlayerPrefs.GetInt("bestturn"+Application.loadedLevelName).ToString();
		}
	}
}
