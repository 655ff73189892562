/// <summary>
/// Tiled Sprite is capable of repeating the sprite in order to fill the area, without scaling an affected sprite.
/// </summary>

using UnityEngine;

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
    /// <summary>
    /// Forcing Type.Tiled is this class's only change from UISlicedSprite.
    /// </summary>
    public override Type type { get { return Type.Tiled; } }
}
