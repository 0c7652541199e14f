/*
 * Checks audio, dialog and character-choice components by building them on a fresh scene, stepping
 * Host, and reading audio sources, animator integers, active flags and printed output. Static
 * state links the parts of a test. GameManager's static sound calls act on the source set up
 * earlier, and IntroSay.mySoundSource is handed from one source to the next. Printed captures
 * console output, so a clip's name shows which voice played.
 */
using UnityEngine;
using Xunit;

public class SoundTests : Scene
{
	[Fact]
	public void GameManagerPlaysMusicAndVoicesSetsLabelsAndShowsQuitDialog()
	{
		Make("ads").AddComponent<MyAdsManager>();
		var go = Make("manager");
		var source = go.AddComponent<AudioSource>();
		var manager = go.AddComponent<GameManager>();
		manager.backMusic = new[] { Clip(1, "menu"), Clip(2, "play") };
		manager.Au_good = new[] { Clip(1.5f, "good") };
		manager.Au_bad = new[] { Clip(0.5f, "bad") };
		manager.QuitDialog = Make("quit");
		manager.QuitDialog.SetActive(false);
		Host.Step();
		// The ads manager is made first. By the end of the first step DialogManager.Instance
		// exists and holds its labels in this order.
		Assert.Equal(new[] { "YES", "CANCEL", "NO" }, DialogManager.Instance.Labels);

		manager.changeBackGround(1);
		Assert.Same(manager.backMusic[1], source.clip);
		GameManager.PauseSound();
		Assert.False(source.isPlaying);
		GameManager.PlaySound();
		Assert.True(source.isPlaying);
		Assert.Contains("good", Printed(GameManager.PlayGood));
		// getSoundLength reports the length of the voice played last: 1.5 after the good clip and
		// 0.5 after the bad one.
		Assert.Equal(1.5f, GameManager.getSoundLength());
		Assert.Contains("bad", Printed(GameManager.PlayBad));
		Assert.Equal(0.5f, GameManager.getSoundLength());

		manager.showQuitDialog();
		Assert.True(manager.QuitDialog.activeSelf);

		Make("voices").AddComponent<DialogSoundManager>().soundInputs = new[] { Clip(1, "wow") };
		Host.Step();
		// Sixty calls are made because the assertion only needs the clip to be played by at least
		// one of them.
		Assert.Contains("wow", Printed(() => { for (int i = 0; i < 60; i++) DialogSoundManager.SayGood(); }));
	}

	[Fact]
	public void ChosenCharacterIsSpawnedByTheNextScene()
	{
		GameObject[] heroes = { Make("A"), Make("E"), Make("S") };
		foreach (GameObject h in heroes) h.tag = h.name;
		var effect = Make("effect");
		effect.tag = "effect";
		var pick = Make("pickE", 5, 0);
		pick.AddComponent<Collider2D>();
		var set = pick.AddComponent<CharSelect>();
		set.myAction = CharSelect.ACTION.SET;
		set.myChar = CharSelect.CAA.E;
		set.effect = effect;
		Host.Step();
		Host.Press(5, 0);
		// Pressing the SET button adds one more object tagged effect, so two exist counting the
		// original.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("effect").Length);

		var get = Make("spawn").AddComponent<CharSelect>();
		get.A = heroes[0];
		get.E = heroes[1];
		get.S = heroes[2];
		Host.Step();
		// A CharSelect left on its default action spawns a copy of the object matching the stored
		// pick when it starts. That tag now counts two while another stays at one.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("E").Length);
		Assert.Single(GameObject.FindGameObjectsWithTag("A"));
	}

	[Fact]
	public void IntroLineTakesTheSharedSourceAndMovesTheMouthForTheClip()
	{
		var previous = Make("previous").AddComponent<AudioSource>();
		previous.Play();
		IntroSay.mySoundSource = previous;
		var mouth = Make("mouth").AddComponent<Animator>();
		var speaker = Make("speaker");
		var source = speaker.AddComponent<AudioSource>();
		var intro = speaker.AddComponent<IntroSay>();
		intro.mySay = Clip(1.2f);
		intro.mySayAnimator = mouth;
		intro.mySpriteSay = NewSprite();
		intro.srSay = speaker.AddComponent<SpriteRenderer>();
		Host.Step();
		// Starting the intro stops whichever source the static field held and takes its place. It
		// then plays the line, shows the speaking sprite and sets the mouth to stage 1.
		Assert.False(previous.isPlaying);
		Assert.Same(source, IntroSay.mySoundSource);
		Assert.True(source.isPlaying);
		Assert.Same(intro.mySpriteSay, intro.srSay.sprite);
		Assert.Equal(1, mouth.GetInteger("stage"));
		// The 1.2-second clip is over by 1.3 seconds and the mouth returns to stage 0. The speaker
		// still exists then, but is destroyed by 2.1 seconds, which Unity's overloaded == reports
		// as null.
		Host.Run(1.3f);
		Assert.Equal(0, mouth.GetInteger("stage"));
		Assert.True(speaker != null);
		Host.Run(0.8f);
		Assert.True(speaker == null);
	}

	[Fact]
	public void SoundSayIgnoresCallsUntilItsLineEnds()
	{
		var go = Make("chef");
		var source = go.AddComponent<AudioSource>();
		var animator = go.AddComponent<Animator>();
		var say = go.AddComponent<SoundSay>();
		say.sayThings = new[] { Clip(1) };
		say.SayStageValue = 3;
		Host.Step();
		say.Say();
		Assert.True(source.isPlaying);
		Assert.Equal(3, animator.GetInteger("stage"));
		// Clearing the clip shows that a second Say while the first line plays does nothing,
		// because the clip stays null.
		source.clip = null;
		say.Say();
		Assert.Null(source.clip);
		// Once the one-second clip ends, isSay turns false, the stage returns to 0 and Say plays
		// again.
		Host.Run(1.1f);
		Assert.False(say.isSay());
		Assert.Equal(0, animator.GetInteger("stage"));
		say.Say();
		Assert.NotNull(source.clip);
	}

	[Fact]
	public void DialogButtonsShowOnlyTheirDialog()
	{
		var dialogs = Make("dialogs");
		GameObject[] each = { Make("settings", 0, 0, dialogs.transform), Make("shop", 0, 0, dialogs.transform) };
		dialogs.SetActive(false);
		var button = Make("shopButton").AddComponent<ShowUIButton>();
		button.dialogs = dialogs;
		button.myDialog = each[1];
		// clickAction turns the inactive container on and leaves only myDialog active among its
		// children.
		button.clickAction();
		Assert.True(dialogs.activeSelf);
		Assert.False(each[0].activeSelf);
		Assert.True(each[1].activeSelf);

		var config = Make("config");
		config.AddComponent<DialogConfig>();
		var fun = Make("fun", 5, 5);
		fun.AddComponent<Collider2D>();
		fun.AddComponent<FunItem>();
		Host.Step();
		// DialogConfig hides its own object on start, and pressing the FunItem shows it again.
		Assert.False(config.activeSelf);
		Host.Press(5, 5);
		Assert.True(config.activeSelf);
	}
}
