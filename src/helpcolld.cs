/*
 * When a Player-tagged collider enters, shows the help step whose number equals both this
 * trigger's flag and the shared helpflag.flag.
 */
using UnityEngine;

public class helpcolld : MonoBehaviour {
	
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
			hf.showhelp();
		}
	}
}
