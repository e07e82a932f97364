/*
 * Base class for the scene tests, with shared helpers that build objects, blank sprites, named
 * audio clips and draggable items. Its constructor starts each test from a new scene that holds
 * only a camera.
 */
using UnityEngine;
using Xunit;

// The stand-in is static: one test at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest {
	protected SceneTest () {
		Player.NewScene();
		// Each test starts with only this camera in the new scene.
		new GameObject("Main Camera").AddComponent<Camera>();
	}

	protected static GameObject Make (string name, GameObject parent = null, bool collider = false) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		// The tests ask for a collider on every object they tap or use as a drop target.
		if (collider) g.AddComponent<Collider2D>();
		return g;
	}

	protected static Sprite Blank (int width = 8, int height = 8) {
		// The pivot (0,0) places the sprite's origin at its bottom-left corner.
		return Sprite.Create(new Texture2D(width, height), new Rect(0, 0, width, height), new Vector2(0, 0));
	}

	protected static AudioClip Clip (string name, float length = 1) { return new AudioClip { name = name, length = length }; }

	protected static bool Reported (string line) { return Player.Reports.Contains(line); }

	/// <summary>
	/// The item starts at (-3,1,0), and its target, named after it with "Target" added, is at
	/// (3,2,0) and has its own collider. T lets a test add a class derived from DragItemToTarget.
	/// </summary>
	protected static DragItemToTarget Item<T> (string name, GameObject parent = null) where T : DragItemToTarget, new() {
		GameObject g = Make(name, parent, true);
		g.AddComponent<SpriteRenderer>().sprite = Blank();
		g.transform.position = new Vector3(-3, 1, 0);
		DragItemToTarget item = g.AddComponent<T>();
		item.target = Make(name + "Target", null, true).GetComponent<Collider2D>();
		item.target.transform.position = new Vector3(3, 2, 0);
		return item;
	}

	// As the player drags it: press, move onto the target (the physics engine's trigger), release.
	protected static void DragOnto (DragItemToTarget item) {
		Vector3 at = item.target.transform.position;
		Player.Press(item.gameObject, item.transform.position);
		Player.Drag(item.gameObject, at);
		item.gameObject.SendMessage("OnTriggerEnter2D", item.target);
		Player.Release(item.gameObject, at);
	}
}
