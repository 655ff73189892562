// Stand-in for NGUI's widgets (UILabel, UISlider, UIButton, UIImageButton, UIPopupList, UISlicedSprite):
// the state that the game's scripts read and set; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class UISlider : MonoBehaviour { public float sliderValue = 1; }
public class UIButton : MonoBehaviour { }
public class UIImageButton : MonoBehaviour { }
public class UIPopupList : MonoBehaviour { public string selection; }

public class UISlicedSprite : MonoBehaviour
{
	public enum Type { Simple, Sliced, Tiled }
	public virtual Type type { get { return Type.Sliced; } }
}
