// The start: builds in code, as a scene would, the terms screen of part 1 and the find-the-items page
// of part 2, then plays the engine's part through the stand-in and prints what the device does.
using System;
using System.Linq;
using UnityEngine;

GameObject Make (string name, Transform parent, Vector3 at, bool collider) {
	GameObject g = new GameObject(name);
	g.transform.parent = parent;
	g.transform.localPosition = at;
	if (collider) g.AddComponent<Collider2D>();
	return g;
}
Sprite blank = Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f));

Console.WriteLine("== Part 1: terms screen");
Player.NewScene();
GameObject prefabs = new GameObject("Prefabs");
prefabs.SetActive(false);
GameObject dialog = Make("QuitDialog", prefabs.transform, Vector3.zero, false);
Make("Yes", dialog.transform, new Vector3(-1, 0, 0), true).AddComponent<ExitClick>();
Make("No", dialog.transform, new Vector3(1, 0, 0), true).AddComponent<ExitOnClick>().thing2Del = dialog;
TermMaker terms = new GameObject("Terms").AddComponent<TermMaker>();
terms.QuitDialog = dialog;
terms.PortPart = new GameObject("PortPart");
terms.LandPart = new GameObject("LandPart");
GameObject privacy = Make("Privacy", null, new Vector3(0, -2, 0), true);
privacy.AddComponent<OpenURLOnTerm>();
Player.Frame();
Console.WriteLine("layout kept: " + (GameObject.Find("LandPart") != null ? "LandPart" : "PortPart"));
Player.Key(KeyCode.Escape);
Player.Key(KeyCode.Escape);
Console.WriteLine("quit dialogs after two Escapes: " + GameObject.FindObjectsOfType(typeof(ExitClick)).Length);
Player.Tap(GameObject.Find("No"));
Console.WriteLine("quit dialogs after No: " + GameObject.FindObjectsOfType(typeof(ExitClick)).Length);
Player.Tap(privacy);

Console.WriteLine("== Part 2: find the items");
Player.NewScene();
new GameObject("Main Camera").AddComponent<Camera>();
Transform items = new GameObject("Items").transform;
GameObject panel = new GameObject("ListPanel");
panel.transform.localScale = Vector3.one * 0.5f;
Transform list = Make("List", panel.transform, Vector3.zero, false).transform;
for (int i = 0; i < 3; i++) {
	DragItemToTarget item = Make("Item" + i, items, new Vector3(i * 2, 0, 0), true).AddComponent<DragItemToTarget>();
	item.gameObject.AddComponent<SpriteRenderer>().sprite = blank;
	item.target = Make("Target" + i, null, new Vector3(i * 2, 5, 0), true).GetComponent<Collider2D>();
	ListObject row = Make("Row" + i, list, new Vector3(0, -i, 0), false).AddComponent<ListObject>();
	row.image = Make("Image", row.transform, Vector3.zero, false);
	row.image.AddComponent<SpriteRenderer>();
	row.check = Make("Check", row.transform, Vector3.zero, false);
}
GameObject next = Make("Next", null, new Vector3(5, -3, 0), false);
next.AddComponent<NextButton>();
P1Manager page = new GameObject("Page").AddComponent<P1Manager>();
page.itemParent = items;
page.listShow = list;
page.winChecker = Make("Win", next.transform, Vector3.zero, false);
Player.Frame();
for (int i = 0; i < 3; i++) {
	DragItemToTarget item = items.Cast<Transform>().Select(t => t.GetComponent<DragItemToTarget>()).First(d => d.collider2D.enabled && !d.checkDone());
	Vector3 target = item.target.transform.position;
	Player.Press(item.gameObject, item.transform.position);
	Player.Drag(item.gameObject, target);
	item.gameObject.SendMessage("OnTriggerEnter2D", item.target);
	Player.Release(item.gameObject, target);
	Player.Frame();
	Console.WriteLine(item.gameObject.name + " done: " + item.checkDone() + ", checks shown: " + list.Cast<Transform>().Count(r => r.GetComponent<ListObject>().check.activeSelf));
}
Console.WriteLine("win checker active: " + page.winChecker.activeSelf);
