/*
 * Checks when full-screen ads appear and what they pause. A late enough death shows one ad that
 * stops time and hides the HUD and joystick until it is dismissed. Requester components fire on a
 * long timer, on click, or when a Player collider enters their trigger. Each test counts ads
 * through the manager's shown counter.
 */
using UnityEngine;
using Xunit;

public class AdTests : SceneTest
{
	[Fact]
	public void ADeathShowsAnAdAtMostEvery120SecondsAndTheGameWaitsUntilItIsClosed()
	{
		Level level = new Level();
		// The reset sets lastadvtime to -60, so one 70-second frame leaves 130 seconds since the
		// last ad, past the 120-second gap.
		Steps(1, 70);
		level.body.isGrounded = false;
		// Four airborne one-second frames pass the two-second fall limit, so the player dies and
		// the ad opens.
		Steps(4, 1);
		Assert.Equal(1, level.ads.shown);
		Assert.Equal(0, Time.timeScale);
		Assert.False(level.hud.activeSelf || level.joystick.activeSelf);
		level.ads.Dismiss(PlayHaven.DismissType.CloseButton);
		Assert.Equal(1, Time.timeScale);
		Assert.True(level.hud.activeSelf && level.joystick.activeSelf);
		// A second death right after the first shows no new ad, because 120 seconds have not
		// passed since the last one, yet it still costs a turn.
		Steps(5, 1);
		Assert.Equal("Turns: 2", level.turns.text);
		Assert.Equal(1, level.ads.shown);
	}

	[Fact]
	public void AdsComeEvery600SecondsOnClickAndWhenThePlayerEntersTheTrigger()
	{
		PlayHavenManager ads = Make<PlayHavenManager>();
		PlayHaven.PlayHavenContentRequester requester = Make<PlayHaven.PlayHavenContentRequester>();
		requester.gameObject.AddComponent<requestanno>().requestor = requester;
		requester.gameObject.AddComponent<moregamesrequets>().requestor = requester;
		Steps(1, 1);
		// No ad shows until this 600-second frame; one more frame brings the count to two, before
		// the click adds a third.
		Steps(1, 600);
		Assert.Equal(1, ads.shown);
		Steps(1, 1);
		Assert.Equal(2, ads.shown);
		requester.SendMessage("OnClick");
		Assert.Equal(3, ads.shown);
		PlayHaven.PlayHavenContentRequester once = Make<PlayHaven.PlayHavenContentRequester>();
		once.limit = 1;
		request trigger = once.gameObject.AddComponent<request>();
		Light light = Make<Light>();
		light.transform.parent = once.transform;
		Steps(1);
		// A collider with no Player tag is ignored. The Player one shows the ad, stamps
		// lastadvtime with the current time and turns off the light under the trigger.
		trigger.SendMessage("OnTriggerEnter", Make<Collider>());
		Assert.Equal(3, ads.shown);
		trigger.SendMessage("OnTriggerEnter", Make<Collider>("Player"));
		Assert.Equal(4, ads.shown);
		Assert.Equal(Time.time, advtimescript.lastadvtime);
		Assert.False(light.enabled);
	}
}
