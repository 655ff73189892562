/*
 * When a Player-tagged collider enters on the matching step, hides the current help step, and
 * hidehelp then advances to the next step.
 */
using UnityEngine;

public class helpcounter : MonoBehaviour {
	
	public GameObject hobj;
	private helpflag hf;
	public int flag;

	void Start () {
		if(hobj!=null){
			hf=(helpflag)hobj.GetComponent("helpflag");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider coll){
		if(hf!=null && coll.gameObject.tag=="Player" && helpflag.flag==flag){
			hf.hidehelp();
		}
	}
}
