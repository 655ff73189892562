/*
 * Appends, rather than replaces, the stored "bestDistance" (0 when unset) to the label, headed by
 * "New High Score" when pl.highscore is true.
 */
using UnityEngine;

public class bestdist : MonoBehaviour {

	public UILabel thislable;
	public PlayerController pl;
	void Start () {
		if(pl.highscore==false){
			thislable.text+="Best Distance :\n";
		thislable.text+=PlayerPrefs.GetInt("bestDistance",0);
		}
		else{
			thislable.text+="New High Score";
			thislable.text+="\nDistance :";
			thislable.text+=PlayerPrefs.GetInt("bestDistance",0);
		}
	}
}
