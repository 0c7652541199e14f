/*
 * Tests the oven step: DoorAction opens the door and frees the tray. CookButton and ProcessControl
 * switch the oven on and off, and grade the bake by the process messages received before it is
 * switched off.
 */
using UnityEngine;
using Xunit;

public class BakeTests : Scene
{
	[Fact]
	public void DoorOpensAndFreesTheTray()
	{
		var tray = Make("tray", 5, 0);
		tray.AddComponent<Collider2D>();
		var door = Make("door");
		var animator = door.AddComponent<Animator>();
		door.AddComponent<Collider2D>();
		var action = door.AddComponent<DoorAction>();
		action.khay = tray;
		action.hintOpen = Make("hintOpen");
		Host.Step();
		// Start disables the tray's collider until the door is clicked.
		Assert.False(tray.collider2D.enabled);
		Click(0, 0);
		// Opening sets the door animator's stage to 1.
		Assert.Equal(1, animator.GetInteger("stage"));
		Assert.False(action.hintOpen.activeSelf);
		Assert.True(tray.collider2D.enabled);
	}

	[Fact]
	public void OvenSwitchJudgesTheBakeWhenTurnedOff()
	{
		var oven = Make("oven");
		var door = oven.AddComponent<Animator>();
		var bar = Make("bar").AddComponent<Animator>();
		var process = Make("process");
		var voice = process.AddComponent<AudioSource>();
		var control = process.AddComponent<ProcessControl>();
		control.mySmoke = Make("smoke");
		control.hintObject = Make("hint");
		control.hint = control.hintObject.AddComponent<SpriteRenderer>();
		control.STurnOFF = NewSprite();
		control.soundTurnOff = Clip(1, "off");
		var button = Make("switch", 5, 0);
		var sr = button.AddComponent<SpriteRenderer>();
		var hum = button.AddComponent<AudioSource>();
		button.AddComponent<Collider2D>();
		var cook = button.AddComponent<CookButton>();
		cook.sOn = NewSprite();
		cook.sOff = sr.sprite = NewSprite();
		cook.doorAnimator = door;
		cook.processsBar = bar;
		cook.smokeO = control.mySmoke;
		cook.nextButton = Make("next");
		cook.nextButton.SetActive(false);
		cook.myHint = Make("verdict");
		cook.hintDislay = cook.myHint.AddComponent<SpriteRenderer>();
		cook.SnotBaked = NewSprite();
		cook.SGreat = NewSprite();
		cook.SBurned = NewSprite();
		cook.soundNotBake = Clip(1, "raw");
		cook.soundGreat = Clip(1, "great");
		cook.soundBurn = Clip(1, "burnt");
		Host.Step();
		// With no tray under the oven, the first click leaves the switch off.
		Click(5, 0);
		Assert.Same(cook.sOff, sr.sprite);
		Make("tray", 0, 0, oven.transform);

		Click(5, 0);
		Assert.Same(cook.sOn, sr.sprite);
		Assert.True(hum.isPlaying);
		Assert.Equal(2, bar.GetInteger("stage"));
		Assert.Equal(1, bar.speed);
		Assert.False(cook.myHint.activeSelf);
		// Cooking started but never done, so switching off grades it raw and keeps the next button
		// hidden.
		process.SendMessage("startCook");
		Click(5, 0);
		Assert.Same(cook.sOff, sr.sprite);
		Assert.Equal(0, bar.speed);
		Assert.False(hum.isPlaying);
		Assert.Same(cook.SnotBaked, cook.hintDislay.sprite);
		Assert.Same(cook.soundNotBake, voice.clip);
		Assert.False(cook.nextButton.activeSelf);

		Click(5, 0);
		// doneCook makes ProcessControl play its turn-off sound and hint, and the next switch-off
		// grades the bake great.
		process.SendMessage("doneCook");
		Assert.Same(control.soundTurnOff, voice.clip);
		Assert.Same(control.STurnOFF, control.hint.sprite);
		Click(5, 0);
		Assert.Same(cook.SGreat, cook.hintDislay.sprite);
		Assert.True(cook.nextButton.activeSelf);

		Click(5, 0);
		process.SendMessage("doneCook");
		// doneCook followed by showSmoke grades the bake burned, and the smoke object is hidden at
		// switch-off.
		process.SendMessage("showSmoke");
		Click(5, 0);
		Assert.Same(cook.SBurned, cook.hintDislay.sprite);
		Assert.Same(cook.soundBurn, voice.clip);
		Assert.False(control.mySmoke.activeSelf);

		// With the door's stage at 1, the switch does not turn on.
		door.SetInteger("stage", 1);
		Click(5, 0);
		Assert.Same(cook.sOff, sr.sprite);
	}
}
