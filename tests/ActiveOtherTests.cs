/*
 * Tests ActiveOther, which runs the action code in int2controls on the object at the same index in
 * thing2controls when one of its conditions is met. Each test builds objects with the Scene
 * helpers and calls Host.Step once so every Start runs. It then presses, destroys, moves or lets
 * time pass, and checks active flags, colliders, destroyed objects and copies of the tagged win
 * effect.
 */
using UnityEngine;
using Xunit;

public class ActiveOtherTests : Scene
{
	// An ActiveOther that activates one hidden object, which it returns.
	static GameObject Watched(ActiveOther active)
	{
		var shown = Make("shown");
		shown.SetActive(false);
		active.thing2controls = new[] { shown };
		active.int2controls = new[] { 0 };
		return shown;
	}

	[Fact]
	public void ClickRunsEachOfTheFiveActions()
	{
		var go = Make("button");
		go.AddComponent<Collider2D>();
		var active = go.AddComponent<ActiveOther>();
		active.ActiveOnClick = true;
		// The five sit at x = 9, clear of the press at the origin, so the press lands only on the
		// button's collider.
		GameObject[] things = { Make("a", 9), Make("b", 9), Make("c", 9), Make("d", 9), Make("e", 9) };
		things[0].SetActive(false);
		things[2].AddComponent<Collider2D>().enabled = false;
		things[3].AddComponent<Collider2D>();
		active.thing2controls = things;
		// Read with the asserts below, codes 0 to 4 show, hide, enable the collider, disable the
		// collider and destroy.
		active.int2controls = new[] { 0, 1, 2, 3, 4 };
		active.soundOnAction = Clip(1, "ding");
		active.winEffect = Make("stars");
		active.winEffect.tag = "fx";
		Host.Step();
		Assert.Contains("ding", Printed(() => Host.Press(0, 0)));
		Assert.True(things[0].activeSelf);
		Assert.False(things[1].activeSelf);
		Assert.True(things[2].collider2D.enabled);
		Assert.False(things[3].collider2D.enabled);
		// Unity's equality overload makes a destroyed object compare equal to null.
		Assert.True(things[4] == null);
		// Two objects tagged fx means the original effect plus one copy made by the click.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("fx").Length);
	}

	[Fact]
	public void EachConditionFiresItsActionOnce()
	{
		var onStart = Make("start").AddComponent<ActiveOther>();
		onStart.ActiveOnStart = true;
		var started = Watched(onStart);

		var parent = Make("parent");
		var kid = Make("kid", 0, 0, parent.transform);
		Make("kid2", 0, 0, parent.transform);
		var counted = parent.AddComponent<ActiveOther>();
		counted.ActiveIfHaveNumChild = true;
		// Two children exist, so the count condition waits until kid is destroyed and one is left.
		counted.numChild = 1;
		var onCount = Watched(counted);

		var animated = Make("animated");
		var animator = animated.AddComponent<Animator>();
		var stopped = animated.AddComponent<ActiveOther>();
		stopped.ActiveIfAnimationZero = true;
		var onStop = Watched(stopped);

		var target = Make("target", 20, 0).AddComponent<Collider2D>();
		var mover = Make("mover", 25, 0);
		mover.AddComponent<Collider2D>();
		var reach = mover.AddComponent<ActiveOther>();
		reach.ActiveIfOnTarget = true;
		reach.target = target;
		var onReach = Watched(reach);

		var checker = Make("checker");
		var checking = Make("checking").AddComponent<ActiveOther>();
		checking.useChecker = checking.ActiveIfcheckerDellAll = true;
		checking.checkers = new[] { checker };
		checking.winEffect = Make("stars");
		checking.winEffect.tag = "fx";
		var onChecked = Watched(checking);

		var doomed = Make("doomed").AddComponent<ActiveOther>();
		doomed.ActiveOnDestroy = true;
		var onDestroyed = Watched(doomed);

		var later = Make("later").AddComponent<ActiveOther>();
		later.ActiveOnStart = later.usedelay = true;
		later.delayTime = 1;
		var onLater = Watched(later);

		Host.Step();
		Assert.True(started.activeSelf);
		Assert.False(onCount.activeSelf || onStop.activeSelf || onReach.activeSelf || onChecked.activeSelf || onDestroyed.activeSelf);
		Object.Destroy(kid);
		animator.speed = 0;
		mover.transform.position = new Vector3(20, 0, 0);
		Object.Destroy(checker);
		Object.Destroy(doomed.gameObject);
		Host.Run(0.5f);
		Assert.True(onCount.activeSelf && onStop.activeSelf && onReach.activeSelf && onChecked.activeSelf && onDestroyed.activeSelf);
		// With delayTime 1, the delayed start action has not run at 0.5 seconds but has by 1.1.
		Assert.False(onLater.activeSelf);
		Host.Run(0.6f);
		Assert.True(onLater.activeSelf);
		Assert.False(counted.ActiveIfHaveNumChild);
		// Only the checker condition had a win effect, so one copy plus the original gives 2.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("fx").Length);
	}

	[Fact]
	public void FlyEffectMovesThingsInBeforeShowingAndOutBeforeHiding()
	{
		var go = Make("flyer");
		var active = go.AddComponent<ActiveOther>();
		// After a click, the fly effect slides shown objects in from invisionOffset and hidden
		// ones out to it, and DestroyMeAfterActive later removes the button itself.
		active.ActiveOnClick = active.useFlyEffect = active.DestroyMeAfterActive = true;
		active.invisionOffset = new Vector3(0, -5, 0);
		go.AddComponent<Collider2D>();
		var comes = Make("comes", 3, 0);
		comes.SetActive(false);
		var goes = Make("goes", 6, 0);
		var gone = Make("gone", 9, 0);
		active.thing2controls = new[] { comes, goes, gone };
		active.int2controls = new[] { 0, 1, 4 };
		Host.Step();
		Host.Press(0, 0);
		Assert.True(comes.activeSelf);
		// Shown at once but placed at its position plus the offset: (3, 0, 0) + (0, -5, 0).
		Assert.Equal(new Vector3(3, -5, 0), comes.transform.position);
		Host.Run(1.1f);
		Assert.Equal(new Vector3(3, 0, 0), comes.transform.position);
		Assert.Equal(new Vector3(6, -5, 0), goes.transform.position);
		Assert.False(goes.activeSelf);
		// Code 4 has destroyed gone within 1.1 seconds while the button still exists; the button
		// goes between 1.1 and 1.6 seconds.
		Assert.True(gone == null);
		Assert.True(go != null);
		Host.Run(0.5f);
		Assert.True(go == null);
	}
}
