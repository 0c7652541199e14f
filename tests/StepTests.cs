/*
 * Walks step components through pointer input and time on fresh scenes, and checks the static
 * GameData tables they share. MixTable sets the static mix type before adding a GameData with
 * eight looks, textures and half-transparent colours. It then steps once before later components
 * in the same test read the current look, colour, texture and shader types. Presses, moves and
 * releases go through Host, and animations are checked after Host.Run with a little time to spare.
 */
using UnityEngine;
using Xunit;

public class StepTests : Scene
{
	static Sprite[] Sprites(int n)
	{
		var s = new Sprite[n];
		// Each entry is a separate 4-by-4 sprite, so tests can tell entries apart by reference.
		for (int i = 0; i < n; i++) s[i] = NewSprite(4, 4);
		return s;
	}

	static void MixTable(GameData.MIXTYPE type)
	{
		GameData.myMixType = type;
		var data = Make("data").AddComponent<GameData>();
		data.input_mixerLooks = Sprites(8);
		data.input_mixTexture = Sprites(8);
		data.input_mixeColors = new Color[8];
		// Colour i has red i/8 and alpha 0.5, so a picked colour can be traced to its index.
		for (int i = 0; i < 8; i++) data.input_mixeColors[i] = new Color(i / 8f, 0, 0, 0.5f);
		Host.Step();
	}

	[Fact]
	public void ShowAfterEnoughDustSlidesTheObjectInAndMovesItsDragStart()
	{
		var tool = Make("tool", -5, 0);
		var drag = tool.AddComponent<Drag>();
		tool.SetActive(false);
		var check = Make("check").AddComponent<checkClearnDoneNNext>();
		check.myO = tool;
		check.newPos = Make("spot", 2, 1).transform;
		check.numOfDust = 2;
		Host.Step();
		// With numOfDust at 2, the first OnShow leaves the tool hidden and the second activates
		// it.
		check.OnShow();
		Assert.False(tool.activeSelf);
		check.OnShow();
		Assert.True(tool.activeSelf);
		// Just over a second later the tool has slid to the spot at (2, 1). Drag's start position
		// has moved there with it.
		Host.Run(1.1f);
		Assert.Equal(new Vector3(2, 1, 0), tool.transform.position);
		Assert.Equal(new Vector3(2, 1, 0), drag.getStartPos());
	}

	[Fact]
	public void BeatingTheEggOverTheBowlFadesItAndShowsTheWinButton()
	{
		var hand = Make("hand", 0, 3);
		var whisk = Make("whisk", 0, 3, hand.transform);
		var animator = whisk.AddComponent<Animator>();
		whisk.AddComponent<Collider2D>();
		var egg = Make("egg").AddComponent<SpriteRenderer>();
		var water = Make("water");
		var beat = whisk.AddComponent<DrumEgg>();
		beat.WaterPar = water.AddComponent<ParticleSystem>();
		beat.sr = whisk.AddComponent<SpriteRenderer>();
		beat.eggsr = egg;
		beat.WinEffect = Make("stars");
		beat.WinButton = Make("win");
		beat.WinButton.SetActive(false);
		var bowl = Make("bowl").AddComponent<Collider2D>();
		bowl.size = new Vector2(4, 4);
		bowl.gameObject.tag = "Bat";
		Host.Step();
		// Moving the hand to local (0, 1) carries the whisk, built as its child at the same point,
		// inside the 4-by-4 bowl tagged Bat. Over one second the whisk animates at stage 1, the
		// water turns on, the whisk draws at order 5, and the egg fades to an alpha between 0.7
		// and 0.8.
		hand.transform.localPosition = new Vector3(0, 1, 0);
		Host.Run(1);
		Assert.Equal(1, animator.GetInteger("stage"));
		Assert.True(water.activeSelf);
		Assert.Equal(5, beat.sr.sortingOrder);
		Assert.InRange(egg.color.a, 0.7f, 0.8f);
		// Moving to (0, -1) turns the water off within two steps. Three seconds later the egg has
		// been destroyed and the win button is shown.
		hand.transform.localPosition = new Vector3(0, -1, 0);
		Host.Step();
		Host.Step();
		Assert.False(water.activeSelf);
		Host.Run(3);
		Assert.True(egg == null);
		Assert.True(beat.WinButton.activeSelf);
		// Lifting the whisk to (0, 3), outside the bowl, resets the stage to 0 and raises its
		// sorting order to 15.
		hand.transform.localPosition = new Vector3(0, 3, 0);
		Host.Step();
		Host.Step();
		Assert.Equal(0, animator.GetInteger("stage"));
		Assert.Equal(15, beat.sr.sortingOrder);
	}

	[Fact]
	public void RollingGrowsTheDoughAndWinsOnce()
	{
		var dough = Make("dough").AddComponent<Collider2D>();
		dough.size = new Vector2(4, 4);
		dough.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		var pin = Make("pin", 0, 5);
		var source = pin.AddComponent<AudioSource>();
		pin.AddComponent<Collider2D>();
		var roll = pin.AddComponent<LanBanh>();
		roll.target = dough;
		roll.WinEffect = Make("stars");
		roll.WinEffect.tag = "fx";
		roll.NextThing = Make("next");
		Host.Step();
		Assert.False(roll.NextThing.activeSelf);
		// The pin alternates between x = -1 and x = 1 each step over the 4-by-4 dough. Ten steps
		// take its y scale from 0.5 to 0.59 and start the rolling sound.
		for (int i = 0; i < 10; i++) { pin.transform.position = new Vector3(i % 2 == 0 ? -1 : 1, 0, 0); Host.Step(); }
		Assert.Equal(0.59f, dough.transform.localScale.y, 3);
		Assert.True(source.isPlaying);
		// Sixty more steps bring the scale to between 1 and 1.02 and show the next thing, which
		// was hidden at start.
		for (int i = 0; i < 60; i++) { pin.transform.position = new Vector3(i % 2 == 0 ? -1 : 1, 0, 0); Host.Step(); }
		Assert.True(roll.NextThing.activeSelf);
		float grown = dough.transform.localScale.y;
		Assert.InRange(grown, 1, 1.02f);
		// After the win, more rolling no longer grows the dough and the sound has stopped. The win
		// effect was copied only once, giving two objects tagged fx.
		for (int i = 0; i < 4; i++) { pin.transform.position = new Vector3(i % 2 == 0 ? -1 : 1, 0, 0); Host.Step(); }
		Assert.Equal(grown, dough.transform.localScale.y);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("fx").Length);
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void MixTypePicksItsLookColourAndTextureForMixerAndWater()
	{
		foreach (GameData.MIXTYPE type in System.Enum.GetValues(typeof(GameData.MIXTYPE)))
		{
			GameData.myMixType = type;
			GameData.UpdateMix();
			// For every mix type, UpdateMix sets GameData.index to that enum member's integer
			// value.
			Assert.Equal((int)type, GameData.index);
		}
		MixTable(GameData.MIXTYPE.CHOCO);
		// With CHOCO the current look is entry 1. The current colour is input colour 1 with its
		// alpha raised from 0.5 to 1, and the shader types start as 0, 1, 2, 3.
		Assert.Same(GameData.mixerLooks[1], GameData.currentMixerLook);
		Assert.Equal(new Color(1 / 8f, 0, 0, 1), GameData.currentMixColor);
		Assert.Equal(new[] { 0, 1, 2, 3 }, GameData.currentShaderTypes);

		var mixer = Make("mixer").AddComponent<MixerController>();
		mixer.mixerSRs = new[] { Make("bowl").AddComponent<SpriteRenderer>() };
		// UpdateMixer puts the current look on the listed renderer and gives its particle system
		// the current mix colour.
		mixer.UpdateMixer();
		Assert.Same(GameData.mixerLooks[1], mixer.mixerSRs[0].sprite);
		Assert.Equal(GameData.currentMixColor, mixer.par.color);

		var water = Make("water").AddComponent<SpriteRenderer>();
		water.transform.localScale = new Vector3(0.2f, 1, 1);
		var text = Make("text").AddComponent<UpdateWaterText>();
		text.waterSR = water;
		text.textureWaterYellow = new Texture2D(2, 2);
		// UpdateWater uses the mix texture as the _Alpha mask and the yellow texture as _MainTex.
		// FillWater then grows the water's x scale from 0.2 to 1 within 1.1 seconds.
		text.UpdateWater();
		Assert.Same(GameData.mixerTextures[1].texture, water.material.GetTexture("_Alpha"));
		Assert.Same(text.textureWaterYellow, water.material.GetTexture("_MainTex"));
		text.FillWater();
		Host.Run(1.1f);
		Assert.Equal(Vector3.one, water.transform.localScale);
	}

	[Fact]
	public void MouldGoesIntoTheNearestSlotAndIsSaved()
	{
		MixTable(GameData.MIXTYPE.ORIGI);
		var bot = Make("bot", 5, 0);
		bot.tag = "Bot";
		bot.AddComponent<Collider2D>().size = new Vector2(6, 2);
		var khuons = new KhuonTarget[4];
		for (int i = 0; i < 4; i++)
		{
			// The four slots sit at x = 3, 4.5, 6 and 7.5, inside the bot's 6-by-2 area centred at
			// x = 5.
			var slot = Make("slot" + i, 3 + i * 1.5f, 0, bot.transform);
			khuons[i] = slot.AddComponent<KhuonTarget>();
			slot.AddComponent<SpriteRenderer>();
		}
		var manager = Make("p2").AddComponent<P2Manager>();
		manager.nextButton = Make("next");
		manager.nextButton.SetActive(false);
		manager.checker = new[] { khuons[1].GetComponent<SpriteRenderer>() };
		var thing = Make("thing", -5, 0);
		thing.AddComponent<SpriteRenderer>();
		thing.AddComponent<Collider2D>();
		thing.AddComponent<KhuonBanh>().bot = bot.transform;
		var button = Make("star", -5, 3);
		button.AddComponent<SpriteRenderer>().sprite = NewSprite();
		button.AddComponent<Collider2D>();
		var menu = button.AddComponent<Play2DragOnMenu>();
		menu.thing = thing;
		menu.myID = 4;
		var moon = Make("moon", -8, 3);
		moon.AddComponent<SpriteRenderer>();
		moon.AddComponent<Collider2D>();
		var other = moon.AddComponent<Play2DragOnMenu>();
		other.thing = thing;
		other.myID = 2;
		Host.Step();
		// Pressing the star sets the shared currentID to its myID of 4 and gives the dragged thing
		// the star's sprite.
		Host.Press(-5, 3);
		Assert.Equal(4, KhuonBanh.currentID);
		Assert.Same(button.GetComponent<SpriteRenderer>().sprite, thing.GetComponent<SpriteRenderer>().sprite);
		Host.Move(4.4f, 3);
		Host.Move(4.4f, 0);
		Assert.Equal(new Vector3(4.4f, 0, 0), thing.transform.position);
		// Released at x = 4.4, the thing is 0.1 from slot 1 at 4.5 and 1.4 from slot 0 at 3, so
		// slot 1 gets a child and ID 4. The thing returns to (-5, 0, 0), and the checked slot
		// being filled shows the next button.
		Host.Release();
		Host.Run(0.3f);
		Assert.Equal(new Vector3(-5, 0, 0), thing.transform.position);
		Assert.Equal(1, khuons[1].transform.childCount);
		Assert.Equal(4, khuons[1].myID);
		Assert.Equal(0, khuons[0].transform.childCount);
		Assert.True(manager.nextButton.activeSelf);
		// A filled slot keeps its ID: dragging the moon, whose ID is 2, leaves slot 1 at 4.
		Host.Press(-8, 3);
		Host.Step();
		Assert.Equal(4, khuons[1].myID);
		Host.Release();

		var save = Make("save", 20, 0);
		save.AddComponent<Collider2D>();
		save.AddComponent<Play2Update>().khuons = khuons;
		Host.Step();
		// Pressing save copies the slot IDs into the shared shader types. Only the second entry
		// changes, to 4.
		Host.Press(20, 0);
		Assert.Equal(new[] { 0, 4, 2, 3 }, GameData.currentShaderTypes);
	}

	[Fact]
	public void TrayAndCanvasTakeTheSelectedSlotsShape()
	{
		MixTable(GameData.MIXTYPE.COCOA);
		// Selecting slot 2 and giving it shape 5 makes both the tray and the canvas use shapes[5].
		GameData.currentShaderTypes[2] = 5;
		GameData.currentSelectShaderType = 2;
		var shapes = new Texture2D[6];
		for (int i = 0; i < 6; i++) shapes[i] = new Texture2D(8, 8);
		var tray = Make("tray");
		var sr = tray.AddComponent<SpriteRenderer>();
		var onTray = tray.AddComponent<OnKhay>();
		onTray.autoUpdateFromData = true;
		onTray.inputText = shapes;
		var holder = Make("holder", 3, 3);
		var canvas = Make("canvas", 5, 5, holder.transform);
		canvas.AddComponent<SpriteRenderer>();
		var drawn = canvas.AddComponent<DrawnFinal>();
		drawn.coverTex = new Texture2D(8, 8);
		canvas.AddComponent<DrawnFinalUpdate>().inputText = shapes;
		// After one step the tray shows shapes[5] as both its sprite and _MainTex, with the mix
		// texture as its _Alpha mask. The canvas, built at local (2, 2) under the holder, is moved
		// to local zero, and its cover texture becomes shapes[5].
		Host.Step();
		Assert.Same(shapes[5], sr.material.GetTexture("_MainTex"));
		Assert.Same(shapes[5], sr.sprite.texture);
		Assert.Same(GameData.mixerTextures[6].texture, sr.material.GetTexture("_Alpha"));
		Assert.Equal(Vector3.zero, canvas.transform.localPosition);
		Assert.Same(shapes[5], drawn.coverTex);
	}
}
