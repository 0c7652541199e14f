using UnityEngine;

public class SpriteCutter {

	/// <summary>
	/// A new sprite on the same texture, covering widthPart by heightPart of the source rect from
	/// its bottom-left corner.
	/// </summary>
	public static Sprite Cut(Sprite sprite, float widthPart, float heightPart, Vector2 pivot)
	{
		Rect r = sprite.rect;
		return Sprite.Create(sprite.texture, new Rect(r.x, r.y, r.width * widthPart, r.height * heightPart), pivot);
	}
}
