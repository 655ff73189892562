using UnityEngine;
using Xunit;

public class PlatformTests : SceneTest
{
	[Fact]
	public void MoverHaltsThenTravelsToItsEndAndBack()
	{
		PlatformMover mover = Make<PlatformMover>();
		mover.startPoint = Make<Transform>();
		mover.endPoint = Make<Transform>();
		mover.endPoint.position = new Vector3(0, 0, 10);
		Steps(8, 0.25f);
		Assert.Equal(0, mover.transform.position.z);
		Steps(2, 0.25f);
		Assert.Equal(5, mover.transform.position.z);
		Steps(2, 0.25f);
		Assert.Equal(10, mover.transform.position.z);
		Steps(12, 0.25f);
		Assert.Equal(0, mover.transform.position.z);
	}
}
