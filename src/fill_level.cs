/*
 * Builds the level grid from the "LevelsUnlocked" preference, which defaults to 1, and copies that
 * value into Menu.levelsUnlocked.
 */
using UnityEngine;

public class fill_level : MonoBehaviour {

	public GameObject[] level;
	public int levelunlocked;
	public GameObject[] besttime;
	private Collider uib;
	public GameObject[] namelable;
	private UILabel uil;
	public UIButton uibs;
	public GameObject[] leveltags;
	private Collider tagcoll;
	void Awake () {
		levelunlocked=PlayerPrefs.GetInt("LevelsUnlocked",1);
	}
	void Start () {
		levelunlocked=PlayerPrefs.GetInt("LevelsUnlocked",1);
		Menu.levelsUnlocked=levelunlocked;
		// Indices 0 to 19 are read, so each array needs 20 entries. With 3 unlocked, levels 0 to 2
		// get their tag collider disabled, while levels 3 to 19 are greyed out, made unclickable
		// and have their best time hidden.
		for(int i=0;i<=19;i++){
			if(i>(levelunlocked-1)){
				uib=(Collider)level[i].GetComponent("Collider");
				uil=(UILabel)namelable[i].GetComponent("UILabel");
				uibs=(UIButton)namelable[i].GetComponent("UIButton");
				uil.color=new Color(0.5f,0.5f,0.5f,0.75f);
				uib.enabled=false;
				besttime[i].SetActive(false);
			}
			else{
				tagcoll=(Collider)leveltags[i].GetComponent("Collider");
				tagcoll.enabled=false;
			}
			level[i].SetActive(true);
		}
	}
}
