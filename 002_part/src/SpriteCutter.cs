using UnityEngine;

public class SpriteCutter {

	/// <summary>
	/// A sprite of the same texture over the given fraction of the width and height of the sprite's
	/// rect, from its corner.
	/// </summary>
	public static Sprite Cut(Sprite sprite, float width, float height, Vector2 pivot){
		Rect r=sprite.rect;
		return Sprite.Create(sprite.texture,new Rect(r.x,r.y,r.width*width,r.height*height),pivot);
	}
}
