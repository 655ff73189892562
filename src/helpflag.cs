/*
 * Holds the tutorial's current step in a static flag that is shared by every helper script and
 * persists across scene loads. showhelp and hidehelp toggle the window and the label and arrow for
 * that step, and hidehelp then moves to the next step.
 */
using UnityEngine;

public class helpflag : MonoBehaviour {

	public static int flag=0;
	public static int blinkflag=0;
	public GameObject[] lables;
	public GameObject window;
	public GameObject[] arrow;
	public GameObject spt1;
	public GameObject lb;
	public int showtut;
	public bool isshowing=false;
	
	void Awake () {
		showtut=PlayerPrefs.GetInt("tut",1);
	    // Step 0 is shown automatically on load. Start then deactivates the whole object when the
	    // "tut" preference is 0.
	    if(flag==0){
			lables[0].SetActive(true);
			spt1.SetActive(true);
			lb.SetActive(true);
			isshowing=true;
			window.SetActive(true);
			arrow[flag].SetActive(true);
		}
	}
	
	void Start () {
		if(showtut==0){
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void showhelp(){
		isshowing=true;
		window.SetActive(true);
		lables[flag].SetActive(true);
		// Only steps 0 to 3 have an arrow, so later steps show just the label.
		if(flag<4){
			arrow[flag].SetActive(true);
		}
		spt1.SetActive(true);
		lb.SetActive(true);
	}
	public void hidehelp(){
		isshowing=false;
		window.SetActive(false);
		lables[flag].SetActive(false);
		if(flag<4){
			arrow[flag].SetActive(false);
		}
		// The increment comes after the current step's objects are hidden, because the flag still
		// indexes them until this point.
		flag=flag+1;
		spt1.SetActive(false);
		lb.SetActive(false);
	}
}
