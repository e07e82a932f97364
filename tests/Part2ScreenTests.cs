using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Part2ScreenTests : SceneTest {
	GameObject panel, win;
	List<DragItemToTarget> items;
	ListObject[] rows;

	void Page (int count) {
		GameObject itemParent = Make("Items");
		items = Enumerable.Range(0, count).Select(i => Item<DragItemToTarget>("Item" + i, itemParent)).ToList();
		panel = Make("Panel");
		panel.transform.localScale = Vector3.one * 0.5f;
		GameObject list = Make("List", panel);
		rows = Enumerable.Range(0, System.Math.Min(count, 6)).Select(i => Make("Row" + i, list).AddComponent<ListObject>()).ToArray();
		foreach (ListObject row in rows) {
			row.image = Make("Image", row.gameObject);
			row.image.AddComponent<SpriteRenderer>();
			row.check = Make("Check", row.gameObject);
		}
		win = Make("Win");
		win.SetActive(false);
		P1Manager page = Make("Page").AddComponent<P1Manager>();
		page.itemParent = itemParent.transform;
		page.listShow = list.transform;
		page.winChecker = win;
		Player.Frame();
	}

	[Fact]
	public void FindTheItemsPicksSixShowsThemAndWinsOnceAllAreDragged () {
		Page(7);
		Sprite[] shown = rows.Select(r => r.image.GetComponent<SpriteRenderer>().sprite).ToArray();
		Assert.Equal(6, shown.Intersect(items.Select(i => i.GetComponent<SpriteRenderer>().sprite)).Count());
		for (int i = 0; i < 6; i++) {
			Assert.False(win.activeSelf);
			DragItemToTarget current = Assert.Single(items, d => d.GetComponent<Collider2D>().enabled && !d.checkDone());
			DragOnto(current);
			Player.Frame();
		}
		Assert.True(win.activeSelf);
		Assert.All(rows, r => Assert.True(r.check.activeSelf));
		Assert.Single(items, d => !d.checkDone());
	}

	[Fact]
	public void FindTheItemsBlocksDraggingWhileTheListIsAtFullScale () {
		Page(2);
		DragItemToTarget first = items.Single(d => d.GetComponent<Collider2D>().enabled);
		panel.transform.localScale = Vector3.one;
		Player.Frame();
		DragOnto(first);
		Assert.False(first.checkDone());
		panel.transform.localScale = Vector3.one * 0.5f;
		Player.Frame();
		DragOnto(first);
		Assert.True(first.checkDone());
	}

	Tre Zoom () {
		Camera.main.transform.position = new Vector3(0, 0, -10);
		GameObject tree = Make("Tree", null, true);
		tree.transform.localPosition = new Vector3(7, 0, 0);
		Make("Apple", tree, true).GetComponent<Collider2D>().enabled = false;
		Tre tre = tree.AddComponent<Tre>();
		Player.Frame();
		return tre;
	}

	[Fact]
	public void ZoomMovesCameraAndObjectInEnablesChildCollidersOnceAndResets () {
		Tre tre = Zoom();
		Collider2D apple = GameObject.Find("Apple").GetComponent<Collider2D>();
		Assert.True(apple.enabled);
		apple.enabled = false;
		Player.Tap(tre.gameObject);
		Player.Run(1);
		Assert.False(apple.enabled);
		Assert.Equal(new Vector3(9.2f, 0, -10), Camera.main.transform.position);
		Assert.Equal(new Vector3(0, 0, 10), tre.transform.localPosition);
		tre.Reset();
		Player.Run(1);
		Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);
		Assert.Equal(new Vector3(7, 0, 0), tre.transform.localPosition);
	}

	[Fact]
	public void BackFromZoomResetsTheViewAfterThreeAndAHalfSeconds () {
		Player.Tap(Zoom().gameObject);
		GameObject next = Make("Next");
		next.SetActive(false);
		Make("Back").AddComponent<ReturnMainGAme>().nextThing = next;
		Player.Run(3.25f);
		Assert.False(next.activeSelf);
		Player.Run(0.5f);
		Assert.True(next.activeSelf);
		Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);
	}

	GameObject Cup (bool secondHintHideRule) {
		DragItemToTarget item = Item<DragNPlayObject>("Cup");
		ShowHint hint = item.gameObject.AddComponent<ShowHint>();
		hint.getFromDrag = true;
		hint.HintSample = Make("Arrow");
		hint.secondHintHideRule = secondHintHideRule;
		Player.Frame();
		return item.gameObject;
	}

	[Fact]
	public void DragHintShowsAtTheTargetWhileHeldAndGoesWhenTheItemArrives () {
		GameObject cup = Cup(false);
		Player.Press(cup, Vector3.zero);
		Assert.Equal(new Vector3(3, 2, 0), GameObject.Find("Arrow(Clone)").transform.position);
		Player.Release(cup, Vector3.zero);
		Assert.Null(GameObject.Find("Arrow(Clone)"));
		cup.SendMessage("OnTriggerEnter2D", cup.GetComponent<DragItemToTarget>().target);
		Assert.Null(cup.GetComponent<ShowHint>());
		Player.Press(cup, Vector3.zero);
		Assert.Null(GameObject.Find("Arrow(Clone)"));
	}

	[Fact]
	public void SecondHintWaitsASecondAndAnEarlyReleaseCancelsIt () {
		GameObject cup = Cup(true);
		Player.Press(cup, Vector3.zero);
		Player.Release(cup, Vector3.zero);
		Player.Press(cup, Vector3.zero);
		Player.Run(0.5f);
		Assert.Null(GameObject.Find("Arrow(Clone)"));
		Player.Release(cup, Vector3.zero);
		Player.Run(1);
		Assert.Null(GameObject.Find("Arrow(Clone)"));
		Player.Press(cup, Vector3.zero);
		Player.Run(1);
		Assert.NotNull(GameObject.Find("Arrow(Clone)"));
	}

	[Fact]
	public void HintOnAManualTargetShowsOnceTheItemLeavesItsSpot () {
		GameObject cup = Make("Cup");
		ShowHint hint = cup.AddComponent<ShowHint>();
		hint.manualTarget = Make("Spot", null, true).GetComponent<Collider2D>();
		hint.manualTarget.transform.position = new Vector3(3, 2, 0);
		hint.HintSample = Make("Arrow");
		hint.showIfNotStartPos = true;
		Player.Frame();
		Assert.Null(GameObject.Find("Arrow(Clone)"));
		cup.transform.localPosition = new Vector3(1, 0, 0);
		Player.Frame();
		Assert.Equal(new Vector3(3, 2, 0), GameObject.Find("Arrow(Clone)").transform.position);
	}

	[Fact]
	public void ColliderHintFollowsItsColliderWhileEnabledAndDiesWithIt () {
		GameObject door = Make("Door", null, true);
		ShowHintIfHaveCol col = door.AddComponent<ShowHintIfHaveCol>();
		col.HintSample = Make("Glow");
		Player.Frame();
		door.transform.position = new Vector3(1, 2, 0);
		Player.Frame();
		Assert.Equal(new Vector3(1, 2, 0), GameObject.Find("Glow(Clone)").transform.position);
		door.GetComponent<Collider2D>().enabled = false;
		Player.Frame();
		Assert.Null(GameObject.Find("Glow(Clone)"));
		GameObject glow = col.myHint;
		Object.Destroy(door);
		Assert.True(glow == null);
	}

	[Fact]
	public void ShowUpFliesItsObjectToTheTargetThenShowsTheTargetAndPutsItBack () {
		GameObject box = Make("Box", null, true);
		box.transform.localScale = Vector3.one * 0.5f;
		GameObject spot = Make("Spot");
		spot.transform.position = new Vector3(2, 3, 0);
		spot.SetActive(false);
		ShowUpObject show = box.AddComponent<ShowUpObject>();
		show.target = spot.transform;
		show.onClickSound = Clip("whoosh");
		Player.Frame();
		Player.Tap(box);
		Player.Run(1.5f);
		Assert.False(spot.activeSelf);
		Assert.True(box.transform.localScale.x > 0.5f && box.transform.position.x > 0);
		Player.Run(1);
		Assert.True(spot.activeSelf);
		Assert.False(box.activeSelf);
		Assert.Equal(Vector3.zero, box.transform.position);
		Assert.Equal(Vector3.one * 0.5f, box.transform.localScale);
	}

	[Fact]
	public void TouchItemAppliesItsChangesOnTheFirstTap () {
		GameObject toy = Make("Toy", null, true);
		SpriteRenderer sr = toy.AddComponent<SpriteRenderer>();
		TouchItem touch = toy.AddComponent<TouchItem>();
		touch.useNewPos = touch.useNewRotation = touch.useNewScale = touch.useNewSprite = touch.DelColWhenEnd = true;
		touch.newPos = Make("Shelf").transform;
		touch.newPos.position = new Vector3(1, 1, 0);
		touch.newRotaion = new Vector3(0, 0, 90);
		touch.newScale = Vector3.one * 2;
		touch.newSprite = Blank();
		touch.soundOnTouch = Clip("squeak");
		Player.Tap(toy);
		Assert.True(touch.checkDone());
		Assert.Equal((new Vector3(1, 1, 0), Quaternion.Euler(new Vector3(0, 0, 90)), Vector3.one * 2), (toy.transform.position, toy.transform.localRotation, toy.transform.localScale));
		Assert.Same(touch.newSprite, sr.sprite);
		Assert.True(Reported("play: squeak"));
		Assert.Null(toy.GetComponent<Collider2D>());
	}

	[Fact]
	public void TouchItemIgnoresASecondTap () {
		GameObject toy = Make("Toy", null, true);
		TouchItem touch = toy.AddComponent<TouchItem>();
		touch.useNewScale = true;
		touch.newScale = Vector3.one * 2;
		Player.Tap(toy);
		toy.transform.localScale = Vector3.one;
		Player.Tap(toy);
		Assert.Equal(Vector3.one, toy.transform.localScale);
	}

	[Fact]
	public void UnlockRaisesTheSavedLevelButNeverLowersIt () {
		GameObject button = Make("Unlock", null, true);
		UpdateLevel unlock = button.AddComponent<UpdateLevel>();
		unlock.LevelToUnlock = 3;
		Player.Tap(button);
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		unlock.LevelToUnlock = 2;
		Player.Tap(button);
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
	}

	static string Png (string dir, string name, byte width) {
		string path = Path.Combine(dir, name);
		File.WriteAllBytes(path, new byte[] { 0x89, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, width, 0, 0, 0, 1, 8, 6, 0, 0, 0 });
		return "file://" + path;
	}

	// The "LoadAdsApp" object, given time to read its feed (made here, or missing).
	static void AdsApp (bool withFeed) {
		string dir = Directory.CreateTempSubdirectory().FullName, feed = Path.Combine(dir, "apps.xml");
		if (withFeed) File.WriteAllText(feed, "<apps><GooglePlayId>com.first</GooglePlayId><Image>" + Png(dir, "a.png", 3)
			+ "</Image><GooglePlayIdEnd>com.end</GooglePlayIdEnd><ImageEnd>" + Png(dir, "b.png", 5) + "</ImageEnd></apps>");
		GameObject app = Make("LoadAdsApp");
		app.AddComponent<LoadXmlImage>().url = app.AddComponent<TestConnect>().url = "file://" + feed;
		Player.Run(1);
	}

	static XmlImage Banner (bool first) {
		GameObject g = Make("Banner", null, true);
		XmlImage banner = g.AddComponent<XmlImage>();
		banner.myXmlImage = g.AddComponent<SpriteRenderer>();
		banner.isFirst = first;
		Player.Frame();
		return banner;
	}

	[Fact]
	public void PromoBannerShowsTheFeedSpriteAndATapOpensItsStorePage () {
		AdsApp(true);
		XmlImage first = Banner(true), end = Banner(false);
		Assert.Equal((3, 5), (first.myXmlImage.sprite.texture.width, end.myXmlImage.sprite.texture.width));
		Player.Tap(first.gameObject);
		Player.Tap(end.gameObject);
		Assert.True(first == null);
		Assert.Equal(new[] { "url: market://details?id=com.first", "url: market://details?id=com.end" }, Player.Reports.Where(r => r.StartsWith("url")));
	}

	[Fact]
	public void PromoBannerHidesWithoutAFeedOrANetwork () {
		AdsApp(false);
		Assert.False(Banner(true).gameObject.activeSelf);
		Player.NewScene();
		AdsApp(true);
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.False(Banner(false).gameObject.activeSelf);
	}

	[Fact]
	public void SceneButtonSavesClearsUnlocksAndLoadsThroughLoading () {
		SpriteRenderer hero = Make("Hero").AddComponent<SpriteRenderer>();
		hero.sprite = Blank();
		hero.gameObject.AddComponent<CharSpriteSave>();
		GameObject spark = Make("Spark"), smoke = Make("Smoke"), junk = Make("Junk"), button = Make("Go", null, true);
		spark.tag = "par";
		smoke.AddComponent<ParticleSystem>();
		nextScene next = button.AddComponent<nextScene>();
		next.nameLever = "Forest";
		next.useLoad = next.UpdateLevel = next.saveChar = true;
		next.autoPlay = false;
		next.LevelToUnlock = 4;
		next.thing2Destroy = new[] { junk };
		next.soundOnClick = Clip("go");
		Player.Frame();
		Player.Tap(button);
		Assert.True(Reported("play: go"));
		Player.Run(0.5f);
		Assert.True(button.transform.localScale.x > 1);
		Assert.True(spark != null && smoke != null && junk != null);
		Player.Run(1);
		Assert.True(spark == null && smoke == null && junk == null);
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Assert.True(Reported("load: Loading"));
		Assert.Equal("Forest", GameManager.nextLevelname);
		Player.NewScene();
		SpriteRenderer again = Make("Hero").AddComponent<SpriteRenderer>();
		again.gameObject.AddComponent<CharSpriteSave>();
		Player.Frame();
		Assert.Same(hero.sprite, again.sprite);
	}

	[Fact]
	public void SceneButtonPlaysByItselfAndWithoutANameOnlyLogs () {
		nextScene auto = Make("Auto").AddComponent<nextScene>();
		auto.nameLever = "Menu";
		auto.thing2Destroy = new GameObject[0];
		GameObject nameless = Make("Nameless", null, true);
		nameless.AddComponent<nextScene>();
		Player.Frame();
		Player.Tap(nameless);
		Assert.True(Reported("log: NO NAME LEVER"));
		Player.Run(1.5f);
		Assert.Equal(new[] { "load: Menu" }, Player.Reports.Where(r => r.StartsWith("load")));
	}

	[Fact]
	public void SetLayerSortsItsRendererAtStart () {
		GameObject cloud = Make("Cloud");
		SpriteRenderer sr = cloud.AddComponent<SpriteRenderer>();
		setLayer layer = cloud.AddComponent<setLayer>();
		layer.LayerSort = 5;
		layer.LayerName = "Sky";
		Player.Frame();
		Assert.Equal((5, "Sky"), (sr.sortingOrder, sr.sortingLayerName));
	}
}
