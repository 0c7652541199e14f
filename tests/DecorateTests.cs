/*
 * Tests DrawnFinal's paint modes, the tool buttons that pick them, and ColorDes.Compare. Canvas
 * makes a pen over a blue cover, Stroke drags a short line with the Host pointer, and Pixel reads
 * back the canvas texture, so every check compares pixels.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DecorateTests : Scene
{
	static Texture2D Filled(Color c)
	{
		var t = new Texture2D(64, 64);
		for (int x = 0; x < 64; x++)
			for (int y = 0; y < 64; y++) t.SetPixel(x, y, c);
		return t;
	}

	// A 64 by 64 canvas at x; a stroke along its middle row covers pixels 20 to 40 of row 30.
	static DrawnFinal Canvas(DrawnFinal.MODE mode, float x = 0)
	{
		var go = Make("canvas", x, 0);
		go.AddComponent<SpriteRenderer>();
		var pen = go.AddComponent<DrawnFinal>();
		pen.mode = mode;
		pen.R = 5;
		pen.myColor = Color.gray;
		pen.coverTex = Filled(new Color(0, 0, 1, 1));
		Host.Step();
		return pen;
	}

	static void Stroke(float x, float y = 0)
	{
		// The pointer goes x - 0.1, x - 0.05, x, x + 0.05, x + 0.1 along row y: five points
		// covering 0.2 units.
		Host.Press(x - 0.1f, y);
		for (int i = 1; i <= 4; i++) Host.Move(x - 0.1f + i * 0.05f, y);
		Host.Release();
	}

	static Color Pixel(DrawnFinal pen, int x, int y) { return pen.GetComponent<SpriteRenderer>().sprite.texture.GetPixel(x, y); }

	/// <summary>
	/// The colour of an unpainted pixel, as the asserts read it.
	/// </summary>
	static readonly Color Blank = new Color(1, 1, 1, 0.002f);

	[Fact]
	public void RainbowPenChangesColourWhereAPlainPenKeepsOne()
	{
		var plain = Canvas(DrawnFinal.MODE.CO);
		var rainbow = Canvas(DrawnFinal.MODE.SEVEL, 10);
		Stroke(0);
		Stroke(10);
		var plainColours = new HashSet<Color>();
		var rainbowColours = new HashSet<Color>();
		for (int x = 21; x < 40; x++)
		{
			plainColours.Add(Pixel(plain, x, 30));
			rainbowColours.Add(Pixel(rainbow, x, 30));
		}
		Assert.Equal(new[] { Color.gray }, plainColours);
		Assert.True(rainbowColours.Count > 1);
	}

	[Fact]
	public void EachModePaintsItsOwnWay()
	{
		var text = Canvas(DrawnFinal.MODE.TEXT);
		var erase = Canvas(DrawnFinal.MODE.DEL);
		var big = Canvas(DrawnFinal.MODE.BIGCO);
		var plain = Canvas(DrawnFinal.MODE.CO);
		var bound = Canvas(DrawnFinal.MODE.YELLOWBOUND);
		Stroke(0);
		// TEXT reveals the blue cover, DEL writes a nearly clear black, BIGCO reaches (15, 34)
		// where CO does not, and YELLOWBOUND rims its gray line with yellow.
		Assert.Equal(new Color(0, 0, 1, 1), Pixel(text, 30, 30));
		Assert.Equal(Blank, Pixel(text, 5, 5));
		Assert.Equal(new Color(0, 0, 0, 0.02f), Pixel(erase, 30, 30));
		Assert.Equal(Color.gray, Pixel(big, 15, 34));
		Assert.Equal(Blank, Pixel(plain, 15, 34));
		Assert.Equal(Color.gray, Pixel(bound, 30, 30));
		Assert.Equal(Color.yellow, Pixel(bound, 16, 26));

		Stroke(0, 0.2f);
		Assert.Equal(Blank, Pixel(plain, 40, 40));
		// clearEraseTex blanks the canvas, and a single click then paints at the point.
		plain.clearEraseTex();
		Assert.Equal(Blank, Pixel(plain, 30, 30));
		Click(0, 0);
		Assert.Equal(Color.gray, Pixel(plain, 30, 30));
		// setCoverText swaps the cover and blanks the canvas, so the next stroke reveals red.
		text.setCoverText(Filled(new Color(1, 0, 0, 1)));
		Assert.Equal(Blank, Pixel(text, 30, 30));
		Stroke(0);
		Assert.Equal(new Color(1, 0, 0, 1), Pixel(text, 30, 30));

		var stamp = Canvas(DrawnFinal.MODE.ADDTEXT, 10);
		// muc is static, so the stamp texture is shared by every pen; it is reset to null at the
		// end.
		DrawnFinal.muc = Filled(Color.yellow);
		Click(10.1f, 0);
		Assert.Equal(Color.yellow, Pixel(stamp, 42, 42));
		Click(9.7f, 0);
		Click(10.5f, 0);
		Assert.Equal(Color.yellow, Pixel(stamp, 1, 30));
		DrawnFinal.muc = null;
	}

	[Fact]
	public void ToolButtonsPickTheModeAndHideTheirPanel()
	{
		DialogSoundManager.s = new[] { Clip() };
		var panel = Make("panel");
		// The button sits three levels under panel (scroll, row, button), and its click hides that
		// panel.
		var tools = Make("button", 0, 0, Make("row", 0, 0, Make("scroll", 0, 0, panel.transform).transform).transform);
		var button = tools.AddComponent<SelectUIButton>();
		var kem = Canvas(DrawnFinal.MODE.CO, 20);
		kem.gameObject.AddComponent<DrawnFinalAddOn>().myType = SelectUIButton.TYPE.KEMPASTER;
		button.inputKem = kem;
		button.target2Change = Make("plate").AddComponent<SpriteRenderer>();
		button.sprite2Change = NewSprite();
		button.muc = new Texture2D(4, 4);
		var config = Make("config");
		config.AddComponent<DialogConfig>();
		Host.Step();

		button.myType = SelectUIButton.TYPE.DRAWN;
		button.onClickAction();
		Assert.False(panel.activeSelf);
		// DRAWN hands its texture to the static muc, and the kem pen is off by the next step.
		Assert.Same(button.muc, DrawnFinal.muc);
		Host.Step();
		Assert.False(kem.enabled);

		button.myType = SelectUIButton.TYPE.KEMPASTER;
		button.myDrawnColor = new Color(1, 0, 0, 0.3f);
		button.onClickAction();
		Assert.Null(DrawnFinal.muc);
		Assert.True(kem.enabled);
		// KEMPASTER clears muc, turns the pen on and tints it with the chosen colour at full
		// alpha, so 0.3 becomes 1.
		Assert.Equal(new Color(1, 0, 0, 1), kem.GetComponent<SpriteRenderer>().color);
		var pens = Make("pens").AddComponent<DisablePen>();
		pens.pens = new[] { kem };
		pens.DisPen();
		Assert.False(kem.enabled);
		Host.Step();
		// DisPen switches the pens off only until the next step.
		Assert.True(kem.enabled);

		button.myType = SelectUIButton.TYPE.CHANGESPRITE;
		button.onClickAction();
		Assert.Same(button.sprite2Change, button.target2Change.sprite);
		Assert.False(kem.enabled);

		button.target2Change.gameObject.SetActive(false);
		button.myType = SelectUIButton.TYPE.SHOWFUNITEM;
		button.onClickAction();
		Assert.True(button.target2Change.gameObject.activeSelf);
		Assert.True(config.activeSelf);

		// A 0.05 gap with a different alpha still matches; a 0.1 gap in red does not.
		Assert.True(ColorDes.Compare(new Color(0.5f, 0.5f, 0.5f, 1), new Color(0.55f, 0.55f, 0.55f, 0)));
		Assert.False(ColorDes.Compare(new Color(0.5f, 0.5f, 0.5f, 1), new Color(0.6f, 0.5f, 0.5f, 1)));
	}
}
