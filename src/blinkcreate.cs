/*
 * On press, hides the current help step only when thisflag equals the shared helpflag.flag.
 * hidehelp also advances that flag.
 */
using UnityEngine;

public class blinkcreate : MonoBehaviour {

	public int thisflag;
	float temptime;
	public UIImageButton img;
	public string pressed;
	public string unpressed;
	public GameObject hobj;
	private helpflag hf;

	void Start () {
		hf=(helpflag)hobj.GetComponent("helpflag");
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnPress(){
		if(thisflag==helpflag.flag){
			hf.hidehelp();
		}
	}
}
