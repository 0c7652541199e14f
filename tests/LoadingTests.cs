/*
 * Tests the loading scene, the ad manager, scene buttons and level locks. LoadingScene builds a
 * MyAdsManager and a LoadingScript over a 70 by 70 sprite and steps once. The tests then run the
 * Host clock and read the loaded level, GameManager.nextLevelname, PlayerPrefs, the interstitial's
 * Shown count and the banner's Visible flag.
 */
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class LoadingTests : Scene
{
	static BannerView Banner()
	{
		// bannerView is a private static field of MyAdsManager, so it is read by reflection.
		return (BannerView)typeof(MyAdsManager).GetField("bannerView", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
	}

	static SpriteRenderer LoadingScene()
	{
		Make("ads").AddComponent<MyAdsManager>();
		var loading = Make("loading");
		var sr = loading.AddComponent<SpriteRenderer>();
		sr.sprite = NewSprite(70, 70);
		loading.AddComponent<LoadingScript>();
		Host.Step();
		return sr;
	}

	[Fact]
	public void LoadingFillsASeventhEachSecondThenLoadsTheKeptLevel()
	{
		GameManager.LoadLevel("Play2");
		Host.Step();
		// LoadLevel goes through the Loading scene first and keeps the wanted level.
		Assert.Equal("Loading", Application.loadedLevelName);
		var sr = LoadingScene();
		Host.Run(3.5f);
		// The fill grows a seventh of 70, which is 10, per second: three whole seconds by 3.5 give
		// height 30. After 7.1 seconds in all, the kept level loads.
		Assert.Equal(30, sr.sprite.rect.height, 3);
		Assert.Equal(70, sr.sprite.rect.width, 3);
		Host.Run(3.6f);
		Assert.Equal("Play2", Application.loadedLevelName);

		GameManager.nextLevelname = null;
		LoadingScene();
		Host.Run(7.1f);
		// With no kept level, it loads level 0.
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void LoadingShowsTheInterstitialAtFiveSecondsAndHidesTheBannerWhileItRuns()
	{
		LoadingScene();
		InterstitialAd ad = MyAdsManager.interstitial;
		int shown = ad.Shown;
		Assert.False(Banner().Visible);
		Host.Run(4.5f);
		Assert.Equal(shown, ad.Shown);
		Host.Run(1);
		// The interstitial is shown once, between 4.5 and 5.5 seconds.
		Assert.Equal(shown + 1, ad.Shown);
		Assert.False(Banner().Visible);
		Host.Run(2);
		// The banner, hidden during loading, shows again by 7.5 seconds.
		Assert.True(Banner().Visible);
	}

	[Fact]
	public void AdsManagerKeepsOneBannerAndRebuildsTheInterstitialAfterClose()
	{
		Make("ads").AddComponent<MyAdsManager>();
		Host.Step();
		BannerView banner = Banner();
		InterstitialAd ad = MyAdsManager.interstitial;
		Make("ads again").AddComponent<MyAdsManager>();
		Host.Step();
		// A second manager keeps the existing banner.
		Assert.Same(banner, Banner());
		MyAdsManager.ShowBanner();
		Assert.True(banner.Visible);
		MyAdsManager.HideBanner();
		Assert.False(banner.Visible);
		int shown = ad.Shown;
		MyAdsManager.ShowInterStitial();
		Assert.Equal(shown + 1, ad.Shown);
		ad.Close();
		// Closing the interstitial makes a new one that is already loaded.
		Assert.NotSame(ad, MyAdsManager.interstitial);
		Assert.True(MyAdsManager.interstitial.IsLoaded());
		Assert.Contains(MyAdsManager.myURL, Printed(MyAdsManager.ShowMoreGame));
	}

	[Fact]
	public void NextSceneOnClickPulsesThenGoesThroughLoading()
	{
		var button = Make("button");
		var sr = button.AddComponent<SpriteRenderer>();
		var child = Make("label", 0, 0, button.transform).AddComponent<SpriteRenderer>();
		child.sortingOrder = 2;
		button.AddComponent<Collider2D>();
		var next = button.AddComponent<nextScene>();
		next.nameLever = "Play1";
		next.autoPlay = false;
		next.useLoad = true;
		next.DelayTime = 0.5f;
		next.soundOnClick = Clip(1, "click");
		var par = Make("sparkle");
		par.tag = "par";
		next.thing2Destroy = new GameObject[0];
		Host.Step();
		Assert.Contains("click", Printed(() => Host.Press(0, 0)));
		Host.Release();
		// A press raises the button's sorting to 10 and keeps the child 2 above it, at 12.
		Assert.Equal(10, sr.sortingOrder);
		Assert.Equal(12, child.sortingOrder);
		Host.Run(1);
		Assert.True(button.transform.localScale.x > 1);
		// At 1 second the button is pulsing and nothing has loaded; by 1.6 the Loading scene is up
		// with Play1 kept.
		Assert.Null(Application.loadedLevelName);
		Host.Run(0.6f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Play1", GameManager.nextLevelname);

		next = Make("auto").AddComponent<nextScene>();
		next.nameLever = "Home";
		next.thing2Destroy = new GameObject[0];
		Host.Run(1.1f);
		// With autoPlay left unset, the object loads Home by itself, without the Loading scene.
		Assert.Equal("Home", Application.loadedLevelName);

		// A UI button calls OnClick on an object with no sprite.
		next = Make("ui").AddComponent<nextScene>();
		next.nameLever = "Shop";
		next.autoPlay = false;
		next.thing2Destroy = new GameObject[0];
		Host.Step();
		// OnClick called directly works on an object with no sprite.
		next.OnClick();
		Host.Run(1.1f);
		Assert.Equal("Shop", Application.loadedLevelName);
	}

	[Fact]
	public void LevelLockOpensOnlyLevelsReached()
	{
		var unlock = Make("unlock");
		unlock.AddComponent<Collider2D>();
		unlock.AddComponent<UpdateLevel>().LevelToUnlock = 2;
		var lower = Make("lower", 5, 0);
		lower.AddComponent<Collider2D>();
		lower.AddComponent<UpdateLevel>().LevelToUnlock = 1;
		Host.Step();
		Click(0, 0);
		Click(5, 0);
		// The lower unlock does not lower the stored level.
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));

		GameObject[] buttons = { Make("level2", 10, 0), Make("level3", 20, 0) };
		for (int i = 0; i < 2; i++)
		{
			buttons[i].AddComponent<SpriteRenderer>();
			buttons[i].AddComponent<Collider2D>();
			Make("star", 0, 0, buttons[i].transform).AddComponent<SpriteRenderer>();
			buttons[i].AddComponent<LoadLevelChoose>().myLevel = i + 2;
		}
		Host.Step();
		Assert.Equal(Color.white, buttons[0].GetComponent<SpriteRenderer>().color);
		Assert.True(buttons[0].collider2D.enabled);
		Assert.Equal(Color.gray, buttons[1].GetComponent<SpriteRenderer>().color);
		Assert.Equal(Color.gray, buttons[1].transform.GetChild(0).GetComponent<SpriteRenderer>().color);
		// Level 2 is reached, so its button stays white and clickable; level 3 is grayed along
		// with its star, and its collider is off.
		Assert.False(buttons[1].collider2D.enabled);
	}
}
