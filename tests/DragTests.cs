/*
 * Tests the drag components. Drag and Dragv2 follow the pointer and return home. DragItemToTarget
 * and DragNPlayObject act when an item meets its target. DragOnMenu2, ShowHint, ColliderHint and
 * DragSound add menus, hints, pulsing and sound. Each test steps the Host so Start runs, drags
 * with Press, Move and Release, and runs time for the tweens.
 */
using UnityEngine;
using Xunit;

public class DragTests : Scene
{
	static Collider2D Target(float x, float y, float w = 1, float h = 1)
	{
		var c = Make("target", x, y).AddComponent<Collider2D>();
		c.size = new Vector2(w, h);
		return c;
	}

	[Fact]
	public void DragFollowsThePointerAndSlidesHome()
	{
		var go = Make("cake");
		var sr = go.AddComponent<SpriteRenderer>();
		sr.sprite = NewSprite();
		var col = go.AddComponent<Collider2D>();
		var drag = go.AddComponent<Drag>();
		drag.changeSpriteOnDrag = true;
		drag.newSprite = NewSprite();
		drag.playSoundOnClick = true;
		drag.soundOnClick = Clip(1, "pick");
		Sprite idle = sr.sprite;
		Host.Step();
		Assert.Contains("pick", Printed(() => Host.Press(0.2f, 0.1f)));
		Host.Move(2.2f, 1.1f);
		// Pressing 0.2 right of and 0.1 above the centre keeps that offset, so the pointer at
		// (2.2, 1.1) puts the cake at (2, 1).
		Assert.Equal(new Vector3(2, 1, 0), go.transform.position);
		Assert.Same(drag.newSprite, sr.sprite);
		Host.Release();
		// The collider is off while the cake slides home and back on once it arrives.
		Assert.False(col.enabled);
		Host.Run(0.1f);
		Assert.True(go.transform.position.x < 2 && go.transform.position.x > 0);
		Host.Run(0.5f);
		Assert.Equal(Vector3.zero, go.transform.position);
		Assert.True(col.enabled);
		Assert.Same(idle, sr.sprite);

		Host.Press(0, 0);
		Host.Move(3, 0);
		drag.onGoal = true;
		Host.Move(4, 0);
		Host.Release();
		Host.Run(1);
		// Once onGoal is set mid-drag, the cake stops following the pointer and stays at (3, 0, 0)
		// after release.
		Assert.Equal(new Vector3(3, 0, 0), go.transform.position);
	}

	[Fact]
	public void ColJustInDropOpensTheColliderOnlyAtTheDrop()
	{
		var go = Make("cake", 0, 0, Make("plate", 2, 1).transform);
		var col = go.AddComponent<Collider2D>();
		var drag = go.AddComponent<Drag>();
		drag.colJustInDrop = true;
		Host.Step();
		Host.Press(0, 0);
		// colJustInDrop keeps the collider off while held, opens it at the release, closes it
		// during the return and reopens it at home.
		Assert.False(col.enabled);
		Host.Move(3, 0);
		Assert.False(col.enabled);
		Host.Release();
		Assert.True(col.enabled);
		Host.Run(0.12f);
		Assert.False(col.enabled);
		Host.Run(1);
		Assert.Equal(Vector3.zero, go.transform.position);
		Assert.True(col.enabled);
		go.transform.position = new Vector3(3, 0, 0);
		// SelfD puts the item straight back at its start position.
		drag.SelfD();
		Assert.Equal(Vector3.zero, go.transform.position);
	}

	[Fact]
	public void Dragv2ChangesSortingWhileDraggedAndTweensHome()
	{
		var go = Make("piece", 0, 0, Make("tray", -5, -1).transform);
		var sr = go.AddComponent<SpriteRenderer>();
		sr.sortingOrder = 3;
		var col = go.AddComponent<Collider2D>();
		var drag = go.AddComponent<Dragv2>();
		drag.changeSpriteOrderOnDrag = true;
		drag.orderNum = 20;
		drag.orderLayer = "Top";
		Host.Step();
		Host.Press(0.5f, 0);
		Host.Move(4.5f, 3);
		Assert.Equal(new Vector3(4, 3, 0), go.transform.position);
		Assert.Equal(20, sr.sortingOrder);
		Assert.Equal("Top", sr.sortingLayerName);
		Host.Release();
		Host.Run(0.25f);
		// The return is a tween: partway home after 0.25 seconds and done by 0.75.
		Assert.InRange(go.transform.position.magnitude, 1, 4);
		Host.Run(0.5f);
		Assert.Equal(Vector3.zero, go.transform.position);
		Assert.Equal(3, sr.sortingOrder);
		Assert.Equal("Default", sr.sortingLayerName);
		Assert.True(col.enabled);
		go.transform.position = new Vector3(3, 0, 0);
		drag.SelfD();
		Assert.Equal(Vector3.zero, go.transform.position);
	}

	[Fact]
	public void ItemDroppedOnItsTargetHopsSpinsAndLands()
	{
		var target = Target(5, 0, 4, 2);
		var after = Make("sprinkles");
		after.SetActive(false);
		var animator = Make("bowl").AddComponent<Animator>();
		var go = Make("egg");
		var sr = go.AddComponent<SpriteRenderer>();
		Make("shell", 0, 0, go.transform).AddComponent<SpriteRenderer>();
		go.AddComponent<Collider2D>();
		go.AddComponent<Drag>();
		var item = go.AddComponent<DragItemToTarget>();
		item.target = target;
		item.useRange = false;
		// The offset is scaled by the target size: 0.25 times width 4 gives 1, so the egg lands at
		// (5, 0, 0) + (1, 0, 0) = (6, 0, 0).
		item.onTargetOffsetByTargetSize = new Vector3(0.25f, 0, 0);
		item.scaleOnTarget = true;
		item.onTargetScale = new Vector3(2, 2, 1);
		item.useNewSprite = true;
		item.newSprite = NewSprite();
		item.useNewSorting = true;
		item.newSortingName = "Bowl";
		item.newSortingNum = 7;
		item.ActiveOtherOnTarget = true;
		item.thing2Active = after;
		item.usePlayAnimationOnTarget = true;
		item.ani2Play = animator;
		item.aniStage = 2;
		item.soundPlay = Clip(1, "plop");
		Host.Step();
		Host.Press(0, 0);
		Host.Move(4.5f, 0);
		// Two steps let it notice the overlap and react; the Drag component is removed and the egg
		// becomes a child of the target.
		Assert.Contains("plop", Printed(() => { Host.Step(); Host.Step(); }));
		Assert.Null(go.GetComponent<Drag>());
		Assert.Same(target.transform, go.transform.parent);
		Host.Release();
		Host.Run(1);
		// Mid-flight it hops 1.5 to 2 units up and still shows its old sprite.
		Assert.InRange(go.transform.position.y, 1.5f, 2);
		Assert.NotSame(item.newSprite, sr.sprite);
		Host.Run(1.1f);
		Assert.Equal(new Vector3(6, 0, 0), go.transform.position);
		Assert.Equal(new Vector3(2, 2, 1), go.transform.localScale);
		Assert.InRange(go.transform.eulerAngles.z, 0, 30);
		Assert.Same(item.newSprite, sr.sprite);
		Assert.Equal(7, sr.sortingOrder);
		// The child is sorted one above the item's new order 7.
		Assert.Equal(8, go.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder);
		Assert.True(after.activeSelf);
		Assert.Equal(2, animator.GetInteger("stage"));
		Assert.True(item.checkDone());
	}

	[Fact]
	public void LandingSpotFollowsScatterOrEndPointAndDoneRules()
	{
		var target = Target(5, 0, 4, 2);
		var end = Make("end", -3, 3);
		var scattered = Make("scattered", 5, 0);
		scattered.AddComponent<Collider2D>();
		var s = scattered.AddComponent<DragItemToTarget>();
		s.target = target;
		s.useMoveEffect = false;
		var other = Make("other", 5, 0);
		other.AddComponent<Collider2D>();
		var o = other.AddComponent<DragItemToTarget>();
		o.target = target;
		o.useEndMovoNewPos = true;
		o.EndMoveNewPos = end.transform;
		o.useMoveEffect = false;
		o.DestroyOnDone = true;
		o.DelColliderOnTarget = true;
		o.haveNewParent = true;
		// Both items start on the target, so these first steps already find them placed.
		Host.Step();
		Host.Step();
		Assert.False(other.collider2D.enabled);
		Host.Run(0.5f);
		// other flies toward the end point at (-3, 3) with its collider gone and is destroyed by
		// 1.1 seconds; scattered lands inside the target at y 0.
		Assert.InRange(other.transform.position.x, 0, 2);
		Host.Run(0.6f);
		Assert.InRange(scattered.transform.position.x, 4, 6);
		Assert.Equal(0, scattered.transform.position.y, 3);
		Assert.True(other == null);
	}

	[Fact]
	public void FoodOnTheMouthActsLocksButtonsAndComesBack()
	{
		var mouth = Target(5, 0);
		var eating = Make("eating");
		var button = Make("button", -5, 0);
		button.tag = "ButtonItem";
		button.AddComponent<SpriteRenderer>();
		button.AddComponent<Collider2D>();
		var food = Make("food");
		var sr = food.AddComponent<SpriteRenderer>();
		var col = food.AddComponent<Collider2D>();
		food.AddComponent<Drag>();
		var bite = Make("bite", 0, 0, food.transform);
		var play = food.AddComponent<DragNPlayObject>();
		play.target = mouth;
		play.onTargetAction = eating;
		play.disableButtonsOnAction = true;
		play.time2enableBack = 2;
		Host.Step();
		Assert.False(eating.activeSelf);
		Host.Press(0, 0);
		Host.Move(5, 0);
		Host.Step();
		// On the mouth, the action object shows. The food's sprite, child and collider are
		// switched off, and so is every ButtonItem collider.
		Assert.True(eating.activeSelf);
		Assert.False(sr.enabled);
		Assert.False(bite.activeSelf);
		Assert.False(col.enabled);
		Assert.False(button.collider2D.enabled);
		Host.Release();
		Host.Run(2.1f);
		Assert.False(eating.activeSelf);
		// After time2enableBack seconds, the action hides, the food is back home and everything
		// switched off is on again.
		Assert.Equal(Vector3.zero, food.transform.position);
		Assert.True(sr.enabled && col.enabled && bite.activeSelf);
		Assert.True(button.collider2D.enabled);

		var animator = Make("oven").AddComponent<Animator>();
		var tagged = Target(-5, 5);
		tagged.gameObject.tag = "Oven";
		var tray = Make("tray", -5, 5);
		tray.AddComponent<Collider2D>();
		var byTag = tray.AddComponent<DragNPlayObject>();
		// BYTAG finds its target by tag rather than the target field; the tray already sits on the
		// Oven-tagged collider.
		byTag.targetmode = DragNPlayObject.TargetMode.BYTAG;
		byTag.targetTag = "Oven";
		byTag.actionMode = DragNPlayObject.ActionMode.ChangeAnimaionStage;
		byTag.onTargetAnimator = animator;
		byTag.onTargetAnimatorStage = 4;
		byTag.delOnTarget = true;
		Host.Step();
		Assert.Equal(4, animator.GetInteger("stage"));
		// With delOnTarget set, the tray's collider is off four seconds on.
		Host.Run(4);
		Assert.False(tray.collider2D.enabled);
	}

	[Fact]
	public void MenuButtonsHandTheirThingToThePointer()
	{
		var menu = Make("menu", -5, 0);
		menu.AddComponent<Collider2D>();
		var thing = Make("thing", -5, 0);
		menu.AddComponent<DragOnMenu2>().thing = thing;
		Host.Step();
		Host.Press(-5, 0);
		Host.Move(0, 0);
		// The thing jumps to the pointer on the first move and follows it exactly after.
		Assert.Equal(Vector3.zero, thing.transform.position);
		Host.Move(1, 1);
		Assert.Equal(new Vector3(1, 1, 0), thing.transform.position);
		Host.Release();
		Host.Run(1);
		// After release it ends 1 to 2 units from the menu, not back on it.
		Assert.InRange(Vector3.Distance(thing.transform.position, menu.transform.position), 1, 2);
	}

	[Fact]
	public void HintShowsAtTheTargetWhileDraggingAndGoesOnArrival()
	{
		var target = Target(5, 0);
		var sample = Make("hint");
		sample.tag = "Hint";
		sample.SetActive(false);
		var go = Make("cake");
		go.AddComponent<Collider2D>();
		go.AddComponent<Drag>();
		go.AddComponent<DragItemToTarget>().target = target;
		var hint = go.AddComponent<ShowHint>();
		hint.getFromDrag = true;
		hint.HintSample = sample;
		Host.Step();
		Host.Press(0, 0);
		// FindGameObjectsWithTag finds only active objects, so the hidden sample is not counted
		// and the one found is the shown copy at the target.
		GameObject[] shown = GameObject.FindGameObjectsWithTag("Hint");
		Assert.Single(shown);
		Assert.Equal(new Vector3(5, 0, 0), shown[0].transform.position);
		Host.Release();
		Assert.Empty(GameObject.FindGameObjectsWithTag("Hint"));
		Host.Run(1);
		Host.Press(0, 0);
		Host.Step();
		Assert.Single(GameObject.FindGameObjectsWithTag("Hint"));
		Host.Move(5, 0);
		Host.Step();
		Assert.Null(go.GetComponent<ShowHint>());
		Assert.Empty(GameObject.FindGameObjectsWithTag("Hint"));
	}

	[Fact]
	public void ColliderHintPulsesOnlyAnIdleEnabledDraggable()
	{
		ColliderHint.globalShow = true;
		var go = Make("cream");
		go.AddComponent<SpriteRenderer>();
		var col = go.AddComponent<Collider2D>();
		go.AddComponent<ColliderHint>();
		Host.Run(0.4f);
		// Pulsing grows the scale past 1.02 within 0.4 seconds.
		Assert.True(go.transform.localScale.x > 1.02f);
		col.enabled = false;
		Host.Step();
		// A disabled collider stops the pulse and resets the scale to one within a step.
		Assert.Equal(Vector3.one, go.transform.localScale);
		col.enabled = true;
		go.transform.localPosition = new Vector3(1, 0, 0);
		Host.Run(0.6f);
		// Moved away from its starting spot, it does not pulse.
		Assert.Equal(Vector3.one, go.transform.localScale);
	}

	[Fact]
	public void DragSoundPlaysOnlyWhileHeld()
	{
		var go = Make("mixer");
		var source = go.AddComponent<AudioSource>();
		go.AddComponent<Collider2D>();
		go.AddComponent<DragSound>();
		Host.Step();
		Host.Press(0, 0);
		Assert.True(source.isPlaying);
		Host.Release();
		Assert.False(source.isPlaying);
	}
}
