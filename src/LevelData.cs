/*
 * Caches the BreakablePlatforms at Awake. ResetLevel resets them and restarts every PlatformMover
 * and PlatformRotor by calling Start again.
 */
using UnityEngine;

public class LevelData : MonoBehaviour
{
	static BreakablePlatform[] breakablePlatforms;
	
	void Awake()
	{
		// Platforms created after this call are never reset.
		breakablePlatforms = (BreakablePlatform[]) FindObjectsOfType(typeof(BreakablePlatform));	
		
	}
	
	void ResetLevel()
	{
		foreach(BreakablePlatform platform in breakablePlatforms)
			platform.ResetPlatform();
	
		foreach(PlatformMover platformMover in (PlatformMover[]) FindObjectsOfType(typeof(PlatformMover)))
			platformMover.Start();
		
		foreach(PlatformRotor platformRotor in (PlatformRotor[]) FindObjectsOfType(typeof(PlatformRotor)))
			platformRotor.Start();
		
	}	
}
