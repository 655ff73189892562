// Stand-in for NGUI's UIButtonPlayAnimation: a play shows or hides its target object by the
// AnimationOrTween conditions. The clips are blank here, so each play finishes at once.
using AnimationOrTween;
using UnityEngine;

public class UIButtonPlayAnimation : MonoBehaviour
{
	public GameObject target;
	public Trigger trigger = Trigger.OnClick;
	public Direction playDirection = Direction.Forward;
	public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
	public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;
	Direction lastDirection = Direction.Reverse;

	void OnClick()
	{
		if (trigger == Trigger.OnClick) Play(true);
	}

	/// <summary>Plays in playDirection, reversed when not forward; Toggle plays opposite to the last play.</summary>
	public void Play(bool forward)
	{
		Direction dir = playDirection == Direction.Toggle ? (Direction)(-(int)lastDirection) : playDirection;
		if (!forward) dir = (Direction)(-(int)dir);
		lastDirection = dir;
		if (ifDisabledOnPlay == EnableCondition.EnableThenPlay) target.SetActive(true);
		if ((int)dir == (int)disableWhenFinished) target.SetActive(false);
	}
}
