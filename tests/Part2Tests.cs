/*
 * Scene tests for the dress-up, menu, loading, hint, slide, checklist and drag components. Each
 * test builds objects with the SceneTest helpers, drives them through Player (frames, elapsed
 * seconds, taps, presses, drags and keys) and checks component state or the lines recorded in
 * Player.Reports. Reported lines take forms such as "play: clip", "load: scene", "url: link",
 * "log: value" and "quit".
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Part2Tests : SceneTest {
	/// <summary>
	/// Filled by DressButtons so the dress-up tests can check the doll and the two objects it shows
	/// and hides.
	/// </summary>
	SpriteRenderer doll, shown, hidden;

	/// <summary>
	/// Builds a shelf holding two buttons, Hat and Other, that share one doll, one effect, one
	/// object to show and one object to hide. Only Hat gets a sprite and a sound, and it is the
	/// button returned.
	/// </summary>
	ButtonDressUpStore DressButtons () {
		GameObject shelf = Make("Shelf");
		GameObject other = Make("Other", shelf, true);
		// Other starts with its renderer and collider off, so the assertion that its renderer is
		// on after Hat is tapped shows the tap turned it back on.
		other.AddComponent<SpriteRenderer>().enabled = false;
		other.GetComponent<Collider2D>().enabled = false;
		doll = Make("Doll").AddComponent<SpriteRenderer>();
		// The doll sits away from the buttons at (4,0,0), so flying a sprite to it covers some
		// distance and the effect's position can be checked against it.
		doll.transform.position = new Vector3(4, 0, 0);
		shown = Make("Shown").AddComponent<SpriteRenderer>();
		shown.enabled = false;
		hidden = Make("Hidden").AddComponent<SpriteRenderer>();
		ButtonDressUpStore[] buttons = new[] { Make("Hat", shelf, true), other }.Select(g => g.AddComponent<ButtonDressUpStore>()).ToArray();
		foreach (ButtonDressUpStore b in buttons) {
			b.dressTarget = doll;
			b.effecttemp = Make("Sparkle");
			b.thing2Show = new[] { shown };
			b.thing2Hide = new[] { hidden };
		}
		buttons[0].gameObject.AddComponent<SpriteRenderer>().sprite = Blank();
		buttons[0].sound = Clip("dress");
		return buttons[0];
	}

	[Fact]
	public void DressUpFliesItsSpriteToTheTargetAndDressesItOnArrival () {
		ButtonDressUpStore hat = DressButtons();
		Player.Frame();
		Player.Tap(hat.gameObject);
		// Right after the tap the hat's own sprite is hidden and the doll is still undressed, so
		// dressing waits for the flight to end.
		Assert.False(hat.GetComponent<SpriteRenderer>().enabled);
		Assert.True(GameObject.Find("Other").GetComponent<SpriteRenderer>().enabled);
		Assert.Null(doll.sprite);
		// One second of play is enough for the flight to reach the doll.
		Player.Run(1);
		Assert.Same(hat.GetComponent<SpriteRenderer>().sprite, doll.sprite);
		Assert.True(shown.enabled);
		Assert.False(hidden.enabled);
		Assert.True(Reported("play: dress"));
		Assert.Equal(doll.transform.position, GameObject.Find("Sparkle(Clone)").transform.position);
	}

	[Fact]
	public void DressUpWithoutFlightDressesAtOnceAndSoundSaySpeaksOnSomeTaps () {
		ButtonDressUpStore hat = DressButtons();
		Make("Voice").AddComponent<SoundSay>().voices = new[] { Clip("hello") };
		// With flight off and a different sprite chosen, the doll wears that sprite immediately
		// after the tap, with no time passing.
		hat.useFly = false;
		hat.otherSprite = Blank();
		hat.useOtherSprite = true;
		Player.Frame();
		Player.Tap(hat.gameObject);
		Assert.Same(hat.otherSprite, doll.sprite);
		// A fixed seed keeps the random choice of when the voice speaks the same on every run.
		Random.seed = 7;
		for (int i = 0; i < 12; i++) Player.Tap(GameObject.Find(i % 2 == 0 ? "Other" : "Hat"));
		int said = Player.Reports.Count(r => r == "play: hello");
		// Counting every tap, the voice must speak at least once but not more than 11 times: on
		// some taps only.
		Assert.InRange(said, 1, 11);
	}

	[Fact]
	public void ExitClickQuits () {
		GameObject quit = Make("Quit", null, true);
		quit.AddComponent<ExitClick>();
		Player.Tap(quit);
		Assert.True(Reported("quit"));
	}

	[Fact]
	public void ExitOnClickDestroysItsThingAndWithoutOneDoesNothing () {
		GameObject close = Make("Close", null, true), panel = Make("Panel");
		ExitOnClick exit = close.AddComponent<ExitOnClick>();
		Player.Tap(close);
		// The first tap, made before any object is set, must do nothing and must not throw; only
		// the second tap destroys the panel.
		exit.thing2Del = panel;
		Player.Tap(close);
		// A destroyed Unity object compares equal to null.
		Assert.True(panel == null);
	}

	[Theory]
	[InlineData(GUIactive.MODE.SHOW, true)]
	[InlineData(GUIactive.MODE.HIDE, false)]
	public void GUIactiveShowsOrHidesItsPanel (GUIactive.MODE mode, bool active) {
		GameObject button = Make("Button", null, true), panel = Make("Panel");
		// The panel starts in the opposite state, so the assertion can only pass if the tap
		// changed it.
		panel.SetActive(!active);
		GUIactive gui = button.AddComponent<GUIactive>();
		gui.mode = mode;
		gui.myGUI = panel;
		Player.Tap(button);
		Assert.Equal(active, panel.activeSelf);
	}

	[Fact]
	public void LoadLevelRoutesThroughLoadingButChoose () {
		GameManager.LoadLevel("Choose");
		GameManager.LoadLevel("Farm");
		// "Choose" loads directly, but any other name loads the Loading scene and keeps the real
		// name in nextLevelname.
		Assert.Equal(new[] { "load: Choose", "load: Loading" }, Player.Reports);
		Assert.Equal("Farm", GameManager.nextLevelname);
	}

	LoadingScript Loading (string next) {
		GameManager.nextLevelname = next;
		GameObject screen = Make("Loading");
		// A 70 by 70 sprite, so that each of seven steps adds 10 units of height.
		screen.AddComponent<SpriteRenderer>().sprite = Blank(70, 70);
		LoadingScript loading = screen.AddComponent<LoadingScript>();
		Player.Frame();
		return loading;
	}

	[Fact]
	public void LoadingShowsAGrowingPartEachSecondThenLoadsTheNextScene () {
		SpriteRenderer sr = Loading("Farm").GetComponent<SpriteRenderer>();
		for (int i = 1; i <= 7; i++) {
			Assert.DoesNotContain("load: Farm", Player.Reports);
			Player.Run(1);
			// After i seconds the shown sprite is 10*i high, for example 30 after three seconds,
			// and always 70 wide. The check is to three decimal places.
			Assert.Equal(10 * i, sr.sprite.rect.height, 3);
			Assert.Equal(70, sr.sprite.rect.width);
		}
		// The next scene is loaded only after the seventh second, once the full 70 units are
		// shown.
		Assert.True(Reported("load: Farm"));
	}

	[Fact]
	public void LoadingWithoutANameLoadsSceneZeroAndNextSceneLoadsAtOnce () {
		Loading(null);
		Player.Run(7);
		// With no name stored, scene index 0 is loaded.
		Assert.True(Reported("load: 0"));
		Loading("Zoo").NextScene();
		Assert.Equal("load: Zoo", Player.Reports.Last());
	}

	[Fact]
	public void GameManagerPlaysMusicAndGoodAndBadSounds () {
		GameObject g = Make("Manager");
		g.AddComponent<AudioSource>();
		GameManager manager = g.AddComponent<GameManager>();
		manager.backMusic = new[] { Clip("calm"), Clip("jolly") };
		manager.Au_good = new[] { Clip("yay", 2) };
		manager.Au_bad = new[] { Clip("oops", 3) };
		Player.Frame();
		// Index 1 selects "jolly" from backMusic.
		manager.changeBackGround(1);
		GameManager.PauseSound();
		GameManager.PlaySound();
		GameManager.PlayGood();
		// getSoundLength gives the length of the last good or bad clip played: 2 for "yay", then 3
		// for "oops".
		Assert.Equal(2, GameManager.getSoundLength());
		GameManager.PlayBad();
		Assert.Equal(3, GameManager.getSoundLength());
		// The exact sequence shows that pausing and resuming act on the current music and that
		// good and bad sounds are recorded after it.
		Assert.Equal(new[] { "play: jolly", "pause: jolly", "play: jolly", "play: yay", "play: oops" }, Player.Reports);
	}

	[Fact]
	public void Hint1timeGoesByItsMode () {
		Hint1time[] hints = new[] { Hint1time.DelMode.DelWhenTouchObject, Hint1time.DelMode.DelWhenTouchScreen, Hint1time.DelMode.DelWhenOtherActive }
			.Select(m => { Hint1time h = Make(m.ToString(), null, true).AddComponent<Hint1time>(); h.myMode = m; return h; }).ToArray();
		GameObject other = Make("Other");
		other.SetActive(false);
		hints[2].checkThing = other;
		// A press on empty screen removes only the hint that is removed by any screen touch.
		Player.Press(null, Vector3.zero);
		Assert.Equal(new[] { false, true, false }, hints.Select(h => h == null));
		Player.Tap(hints[0].gameObject);
		other.SetActive(true);
		Player.Frame();
		// By now each hint has been removed: the first by a tap on itself, the third because its
		// checked object became active.
		Assert.All(hints, h => Assert.True(h == null && h.gameObject == null));
	}

	[Fact]
	public void ImageSlidesChangePictureOnEscapeAndOpenItsURL () {
		GameObject slides = Make("Slides", null, true);
		SpriteRenderer sr = slides.AddComponent<SpriteRenderer>();
		ImageSlides show = slides.AddComponent<ImageSlides>();
		show.pics = Enumerable.Range(0, 5).Select(i => Blank()).ToArray();
		show.url = Enumerable.Range(0, 5).Select(i => "url" + i).ToArray();
		Player.Frame();
		Sprite first = sr.sprite;
		// Escape moves to a different picture.
		Player.Key(KeyCode.Escape);
		Assert.NotSame(first, sr.sprite);
		Player.Tap(slides);
		// The link opened on tap uses the same index in url as the current picture's index in
		// pics.
		Assert.True(Reported("url: url" + System.Array.IndexOf(show.pics, sr.sprite)));
	}

	[Fact]
	public void ChecklistRowShowsItsCheckOnceItsItemIsDone () {
		DragItemToTarget item = Item<DragItemToTarget>("Apple");
		// The row is nested under List and Panel.
		ListObject row = Make("Row", Make("List", Make("Panel"))).AddComponent<ListObject>();
		row.check = Make("Check", row.gameObject);
		row.myDrag = item;
		Player.Frame();
		Assert.False(row.check.activeSelf);
		DragOnto(item);
		Player.Frame();
		Assert.True(row.check.activeSelf);
		// Once the row has shown the check, it does not turn it on again each frame, so a manual
		// hide stays hidden.
		row.check.SetActive(false);
		Player.Frame();
		Assert.False(row.check.activeSelf);
	}

	[Fact]
	public void DragReleasedOffItsTargetGoesBack () {
		DragItemToTarget item = Item<DragItemToTarget>("Pear");
		Player.Frame();
		Player.Press(item.gameObject, item.transform.position);
		Player.Drag(item.gameObject, new Vector3(1, 1, 0));
		Assert.Equal(new Vector3(1, 1, 0), item.transform.position);
		// Entering and then leaving the target's trigger before release means the drop counts as
		// off target.
		item.gameObject.SendMessage("OnTriggerEnter2D", item.target);
		item.gameObject.SendMessage("OnTriggerExit2D", item.target);
		Player.Release(item.gameObject, new Vector3(1, 1, 0));
		// The item returns to the place Item put it, (-3,1,0), and is not done.
		Assert.Equal(new Vector3(-3, 1, 0), item.transform.position);
		Assert.False(item.checkDone());
		DragOnto(item);
		Assert.True(item.checkDone());
		// A drop on the target snaps the item to the target's position, (3,2,0).
		Assert.Equal(item.target.transform.position, item.transform.position);
	}

	[Fact]
	public void RandomListHasDistinctValuesInRangeAndShowListLogsThem () {
		List<int> picks = Logicmanager.getRamdomList(2, 7, 5);
		// Five distinct values from 2 up to but not including 7 can only be 2 to 6.
		Assert.Equal(new[] { 2, 3, 4, 5, 6 }, picks.OrderBy(i => i));
		Logicmanager.ShowList(picks);
		Assert.Equal(picks.Select(i => "log: " + i), Player.Reports);
	}

	[Fact]
	public void NextButtonWaitsForItsChildThenCelebratesAndSlides () {
		GameObject button = Make("Next");
		button.transform.position = new Vector3(5, 0, 0);
		GameObject checker = Make("Checker", button);
		button.AddComponent<NextButton>().winEffect = Make("Stars");
		// A second passes with no celebration.
		Player.Run(1);
		Assert.Null(GameObject.Find("Stars(Clone)"));
		checker.SetActive(true);
		Player.Frame();
		// After Checker is activated, one frame moves the button 0.3 to the left, from x 5 to 4.7,
		// and creates the Stars effect.
		Assert.Equal(new Vector3(4.7f, 0, 0), button.transform.position);
		Assert.NotNull(GameObject.Find("Stars(Clone)"));
		Player.Run(1.5f);
		// After another 1.5 seconds the button has moved left of its start and carries an iTween
		// component.
		Assert.True(button.transform.position.x < 5);
		Assert.NotNull(button.GetComponent<iTween>());
	}

	[Fact]
	public void MoreGamesOpensTheStoreURL () {
		GameObject more = Make("More", null, true);
		more.AddComponent<OpenUrl>();
		Player.Tap(more);
		Assert.Equal(new[] { "url: " + GameManager.myURL }, Player.Reports);
	}

	[Fact]
	public void TapPlaysItsSound () {
		GameObject bell = Make("Bell", null, true);
		bell.AddComponent<PlaySoundOnClick>().sound = Clip("ding");
		Player.Tap(bell);
		Assert.Equal(new[] { "play: ding" }, Player.Reports);
	}
}
