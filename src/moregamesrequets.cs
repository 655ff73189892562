using UnityEngine;

public class moregamesrequets : MonoBehaviour {
	public	PlayHaven.PlayHavenContentRequester requestor;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick ()
	{
		// Shows content from the requester assigned in the inspector on each click.
		requestor.Request();
	}
}
