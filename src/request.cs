using UnityEngine;

public class request : MonoBehaviour {
	PlayHaven.PlayHavenContentRequester requestor;
	Light light ;
	// Use this for initialization
	void Awake () {
		requestor = GetComponent<PlayHaven.PlayHavenContentRequester>();
		light = GetComponentInChildren<Light>();
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
/// <summary>
/// Requests content when the player enters the trigger and records the time as the latest ad.
/// </summary>
void OnTriggerEnter( Collider other )
	{
		//Only react to collisions with the player
		if( requestor != null && other.tag == "Player" )
		{			
      		requestor.Request();
      		advtimescript.lastadvtime=Time.time;
			if( light != null )
			{
				// The light stays on only while the requester still has content left.
				light.enabled = !requestor.IsExhausted;
			}
		}
	}
}
