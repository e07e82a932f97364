using UnityEngine;
using Xunit;

public class Part1Tests : SceneTest {
	TermMaker Terms (TermMaker.SCENETYPE type) {
		TermMaker terms = Make("Terms").AddComponent<TermMaker>();
		terms.mySceneType = type;
		terms.PortPart = Make("PortPart");
		terms.LandPart = Make("LandPart");
		terms.PortPart.SetActive(false);
		terms.LandPart.SetActive(false);
		GameObject prefabs = Make("Prefabs");
		prefabs.SetActive(false);
		terms.QuitDialog = Make("QuitDialog", prefabs, true);
		terms.QuitDialog.AddComponent<ExitOnClick>().thing2Del = terms.QuitDialog;
		Player.Frame();
		return terms;
	}

	[Theory]
	[InlineData(TermMaker.SCENETYPE.PORTABLE, "PortPart")]
	[InlineData(TermMaker.SCENETYPE.LANDSCAPE, "LandPart")]
	public void TermsKeepTheChosenLayoutAndDestroyTheOther (TermMaker.SCENETYPE type, string kept) {
		TermMaker terms = Terms(type);
		Assert.True(GameObject.Find(kept).activeSelf);
		Assert.True((kept == "PortPart" ? terms.LandPart : terms.PortPart) == null);
	}

	[Fact]
	public void EscapeMakesOneQuitDialogAndAnotherOnceItIsGone () {
		Terms(TermMaker.SCENETYPE.LANDSCAPE);
		Player.Key(KeyCode.Escape);
		Player.Key(KeyCode.Escape);
		Assert.Single(GameObject.FindObjectsOfType(typeof(ExitOnClick)));
		Player.Tap(GameObject.Find("QuitDialog(Clone)"));
		Assert.Null(GameObject.Find("QuitDialog(Clone)"));
		Player.Key(KeyCode.Escape);
		Assert.NotNull(GameObject.Find("QuitDialog(Clone)"));
	}

	[Fact]
	public void TapOnPrivacyOpensTheTermLink () {
		GameObject privacy = Make("Privacy", null, true);
		privacy.AddComponent<OpenURLOnTerm>();
		Player.Tap(privacy);
		Assert.True(Reported("url: " + TermMaker.TermLink));
	}
}
