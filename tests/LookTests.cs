/*
 * Drives look-related components through Host. Each test builds objects with Make and calls
 * Host.Step once. It then feeds pointer input with Click or Host.Move and advances time with
 * Host.Run before checking sprites, transforms, renderers and active flags. Timed effects are
 * checked slightly after their set duration, so small timing differences still pass.
 */
using UnityEngine;
using Xunit;

public class LookTests : Scene
{
	[Fact]
	public void DressButtonFliesTheNextDressOnCycling()
	{
		var doll = Make("doll", 5, 0).AddComponent<SpriteRenderer>();
		var shown = Make("bow").AddComponent<SpriteRenderer>();
		shown.enabled = false;
		var hidden = Make("old").AddComponent<SpriteRenderer>();
		var go = Make("button");
		go.AddComponent<Collider2D>();
		var dress = go.AddComponent<ButtonDressUp>();
		dress.dressTarget = doll;
		dress.dresses = new[] { NewSprite(), NewSprite() };
		dress.effecttemp = Make("sparkle");
		dress.thing2Show = new[] { shown };
		dress.thing2Hide = new[] { hidden };
		Host.Step();
		Click(0, 0);
		// The dress is not applied at once. Half a second after the click the doll still has no
		// sprite. By 1.1 seconds the first dress is on, the show list is enabled and the hide list
		// is disabled.
		Host.Run(0.5f);
		Assert.Null(doll.sprite);
		Host.Run(0.6f);
		Assert.Same(dress.dresses[0], doll.sprite);
		Assert.True(shown.enabled);
		Assert.False(hidden.enabled);
		Click(0, 0);
		Host.Run(1.1f);
		Assert.Same(dress.dresses[1], doll.sprite);
		// A third click on a two-dress list wraps back to index 0, so cycling goes 0, 1, 0.
		Click(0, 0);
		Host.Run(1.1f);
		Assert.Same(dress.dresses[0], doll.sprite);
	}

	[Fact]
	public void StepEndsOnceWaterCameAndMarksAreGoneAndBalloonsFloat()
	{
		var manager = Make("play1").AddComponent<Play1Manager>();
		manager.srs = new[] { Make("mark").AddComponent<SpriteRenderer>() };
		manager.waterCan = Make("water");
		manager.waterCan.SetActive(false);
		manager.nextButton = Make("next");
		manager.nextButton.SetActive(false);
		manager.srs[0].enabled = false;
		// The next button needs both conditions together. Marks hidden with the can inactive keeps
		// it off, and so does the can active with a mark still shown. Only the third state turns
		// it on, within one step.
		Host.Run(0.1f);
		Assert.False(manager.nextButton.activeSelf);
		manager.srs[0].enabled = true;
		manager.waterCan.SetActive(true);
		Host.Run(0.1f);
		Assert.False(manager.nextButton.activeSelf);
		manager.srs[0].enabled = false;
		Host.Step();
		Assert.True(manager.nextButton.activeSelf);

		var balloons = Make("balloons");
		var balloon = Make("balloon", 9, 9, balloons.transform).AddComponent<Rigidbody2D>();
		balloons.AddComponent<BBWinner>();
		Host.Step();
		// The balloon placed at (9, 9) is moved to y = -6.1 with x within ±2. Its negative gravity
		// scale makes it rise instead of fall.
		Assert.Equal(-6.1f, balloon.transform.position.y, 3);
		Assert.InRange(balloon.transform.position.x, -2, 2);
		Assert.InRange(balloon.gravityScale, -0.3f, -0.1f);
	}

	[Fact]
	public void EffectsTweenOnStartOrClick()
	{
		var mover = Make("mover");
		var drag = mover.AddComponent<Drag>();
		var move = mover.AddComponent<MoveEffect>();
		move.startOffsetPos = new Vector3(-5, 0, 0);
		move.endOffsetPos = new Vector3(0, 2, 0);
		move.time = 1;
		var spinner = Make("spinner", 5, 0);
		spinner.AddComponent<Collider2D>();
		var spin = spinner.AddComponent<RotationEffect>();
		spin.playOnStart = false;
		spin.playOnClick = true;
		spin.targetRotation = new Vector3(0, 0, 90);
		spin.time = 0.5f;
		var grower = Make("grower");
		var grow = grower.AddComponent<ScaleEffect>();
		grow.targetScale = new Vector3(2, 2, 1);
		grow.time = 0.5f;
		var shaker = Make("shaker", -5, 0);
		var shake = shaker.AddComponent<ShakeEffect>();
		shake.amount = new Vector3(1, 1, 0);
		// The mover, grower and shaker play on start, while the spinner waits for a click. After
		// the first step the mover sits at its start offset of (-5, 0, 0).
		Host.Step();
		Assert.Equal(new Vector3(-5, 0, 0), mover.transform.position);
		Host.Run(0.5f);
		Assert.NotEqual(new Vector3(-5, 0, 0), shaker.transform.position);
		Click(5, 0);
		// This is 1.1 seconds in all. The one-second move has reached its end offset, and Drag's
		// start position follows it. The half-second spin and scale are done, and the shake has
		// returned the shaker to (-5, 0, 0).
		Host.Run(0.6f);
		Assert.Equal(new Vector3(0, 2, 0), mover.transform.position);
		Assert.Equal(new Vector3(0, 2, 0), drag.getStartPos());
		Assert.Equal(90, spinner.transform.eulerAngles.z, 2);
		Assert.Equal(new Vector3(2, 2, 1), grower.transform.localScale);
		Assert.Equal(new Vector3(-5, 0, 0), shaker.transform.position);
	}

	[Fact]
	public void LayoutScriptsPlaceLayerAndLookAtThePointer()
	{
		var holder = Make("holder", 1, 1);
		var centred = Make("cake", 3, 3, holder.transform);
		centred.AddComponent<CenterCan>();
		var sr = centred.AddComponent<SpriteRenderer>();
		var layer = centred.AddComponent<setLayer>();
		layer.LayerSort = 7;
		layer.LayerName = "Front";
		var look = centred.AddComponent<setMaterialLook>();
		look.myText = new Texture2D(2, 2);
		var eye = Make("eye", 4.5f, 3.5f, Make("face", 4, 3).transform);
		eye.AddComponent<EyeController>();
		Host.Step();
		Host.Move(1, 3.5f);
		// The cake built at (3, 3) under the holder at (1, 1) is snapped onto the holder's
		// position.
		Assert.Equal(new Vector3(1, 1, 0), centred.transform.position);
		Assert.Equal(7, sr.sortingOrder);
		Assert.Equal("Front", sr.sortingLayerName);
		Assert.Same(look.myText, sr.material.GetTexture("_MainTex"));
		// The eye starts at local (0.5, 0.5) inside the face. With the pointer to its left at (1,
		// 3.5), x falls to 0.47 while y stays 0.5.
		Assert.Equal(new Vector3(0.47f, 0.5f, 0), eye.transform.localPosition);

		Application.LoadLevel("Play3");
		Host.Step();
		eye = Make("eye");
		eye.AddComponent<EyeController>();
		Host.Move(1, 0);
		// In the Play3 scene the eye does not follow the pointer, and its EyeController has been
		// removed.
		Assert.Equal(Vector3.zero, eye.transform.localPosition);
		Assert.Null(eye.GetComponent<EyeController>());
	}
}
