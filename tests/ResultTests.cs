/*
 * Checks the end-screen labels and the best distance in endless mode. The labels build their text
 * from PlayerPrefs and pick between "best" and "new high score" by the highscore flag of the
 * player they point to. An endless run ends through either kind of touchDie contact or a long
 * fall. It updates bestDistance only when beaten, and that value must stay unchanged afterwards.
 */
using UnityEngine;
using Xunit;

public class ResultTests : SceneTest
{
	[Fact]
	public void ResultLabelsShowTheBestOrANewHighScore()
	{
		PlayerPrefs.SetString("besttimeS1", "Time : 00:09:02");
		PlayerPrefs.SetInt("bestturn1", 1);
		PlayerPrefs.SetInt("bestDistance", 42);
		PlayerController plain = Make<PlayerController>(), record = Make<PlayerController>();
		plain.gameObject.SetActive(false);
		record.gameObject.SetActive(false);
		record.highscore = true;
		UILabel[] labels = { Make<UILabel>(), Make<UILabel>(), Make<UILabel>(), Make<UILabel>() };
		for (int i = 0; i < 2; i++)
		{
			displevelsbest best = labels[i].gameObject.AddComponent<displevelsbest>();
			bestdist distance = labels[i + 2].gameObject.AddComponent<bestdist>();
			best.thislable = labels[i];
			distance.thislable = labels[i + 2];
			best.pl = distance.pl = i == 0 ? plain : record;
		}
		Steps(1);
		// The best label puts the saved time string and the turn count on their own lines, after a
		// heading chosen by the player's highscore flag.
		Assert.Equal("Level's Best :\nTime : 00:09:02\nTurns :1", labels[0].text);
		Assert.Equal("!!!! New High Score !!!!\nTime : 00:09:02\nTurns :1", labels[1].text);
		Assert.Equal("Best Distance :\n42", labels[2].text);
		Assert.Equal("New High Score\nDistance :42", labels[3].text);
	}

	[Theory]
	[InlineData(0, 5)]
	[InlineData(1, 5)]
	[InlineData(2, 5)]
	[InlineData(0, 1000)]
	public void AnEndlessRunEndsOnTouchDieOrAFallKeepingTheBestDistance(int way, int previous)
	{
		Menu.playMode = Menu.PlayMode.infinite;
		PlayerPrefs.SetInt("bestDistance", previous);
		Level level = new Level();
		// A hundred frames is two seconds of running. A previous best of 5 is beaten, but 1000 is
		// not.
		Steps(100);
		int distance = (int)level.player.transform.position.z;
		if (way == 0) Enter(level, level.touchDie);
		if (way == 1) level.player.SendMessage("OnControllerColliderHit", new ControllerColliderHit { gameObject = level.touchDie });
		level.body.isGrounded = way != 2;
		// The fall case spends 110 airborne frames, 2.2 seconds, before the assertions.
		Steps(way == 2 ? 110 : 1);
		int best = PlayerPrefs.GetInt("bestDistance");
		Assert.Equal(previous < distance, level.player.highscore);
		Assert.True(previous < distance ? best >= distance : best == previous);
		Assert.True(level.nextLevel.activeSelf);
		Assert.False(level.jump.activeSelf || level.interact.activeSelf || level.pause.activeSelf);
		// Fifty more frames must leave the saved distance as it is, so nothing writes it again
		// after the run ends.
		Steps(50);
		Assert.Equal(best, PlayerPrefs.GetInt("bestDistance"));
	}
}
