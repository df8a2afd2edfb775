// Stand-in for 2D Toolkit (an asset-store sprite and UI package): the components and members the
// game uses, as plain state holders. Own code; nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
}

public class tk2dSpriteFromTexture : MonoBehaviour
{
	public Texture texture;
	/// <summary>Rebuilds the sprite from the texture; nothing is drawn.</summary>
	public void ForceBuild() { }
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	public float Value;
	public void SetScrollPercentWithoutEvent(float percent) { Value = Mathf.Clamp01(percent); }
}

public class tk2dUIProgressBar : MonoBehaviour
{
	public float Value;
}
