/*
 * Checks that rubbing back and forth fades and then removes the first spot and finishes the dust,
 * after which release shows the checker and moves the next button.
 */
using UnityEngine;
using Xunit;

public class CleaningTests : Scene
{
	[Fact]
	public void RubbingTheSpotsAwayFiresTheNextButton()
	{
		CleaningStep step = CleaningStep.Build();
		Host.Step();
		Host.Press(0, -3);
		for (int i = 0; i < 40; i++) Host.Move(i % 2 == 0 ? -1.2f : -0.8f, 0);
		Assert.InRange(step.spots[0].GetComponent<SpriteRenderer>().color.a, 0.5f, 0.9f);
		for (int i = 0; i < 40; i++) Host.Move(i % 2 == 0 ? -1.2f : -0.8f, 0);
		Assert.True(step.spots[0] == null);
		Assert.False(step.dust.checkDone());
		for (int i = 0; i < 80; i++) Host.Move(i % 2 == 0 ? 1.2f : 0.8f, 0);
		Assert.True(step.dust.checkDone());
		Host.Release();
		Assert.True(step.checker.activeSelf);
		Assert.NotEqual(3f, step.next.transform.position.x);
	}
}
