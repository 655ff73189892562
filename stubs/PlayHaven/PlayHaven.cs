// Stand-in for the PlayHaven ad SDK: no ad is fetched or shown. A requester's Request() has the scene's
// manager raise OnDidDisplayContent; the host tells the manager when the user closed the content.
using UnityEngine;

public class PlayHavenManager : MonoBehaviour
{
	public event System.Action<int> OnDidDisplayContent;
	public event System.Action<int, PlayHaven.DismissType> OnDismissContent;
	/// <summary>How many contents were shown; the last one's id.</summary>
	public int shown;

	public void Show()
	{
		shown++;
		if (OnDidDisplayContent != null) OnDidDisplayContent(shown);
	}

	/// <summary>The user closed the content shown last.</summary>
	public void Dismiss(PlayHaven.DismissType type)
	{
		if (OnDismissContent != null) OnDismissContent(shown, type);
	}
}

namespace PlayHaven
{
	public enum DismissType { CloseButton, NoContent }

	public class PlayHavenContentRequester : MonoBehaviour
	{
		/// <summary>How many times it may show content; 0 for no limit.</summary>
		public int limit;
		int shown;

		public bool IsExhausted { get { return limit > 0 && shown >= limit; } }

		public void Request()
		{
			if (IsExhausted) return;
			shown++;
			((PlayHavenManager)FindObjectOfType(typeof(PlayHavenManager))).Show();
		}
	}
}
