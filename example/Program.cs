// Does Unity's part for one game step, the cleaning: builds the scene in code, then rubs the
// sponge over the dust until the next button fires.
using System;
using UnityEngine;

public class CleaningStep
{
	public ClearDust dust;
	public GameObject[] spots;
	public GameObject next, checker;

	static GameObject Thing(string name, float x, float y, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	// A plate with two dust spots, a sponge at (0, -3), and a next button that fires once the
	// plate is clean.
	public static CleaningStep Build()
	{
		CleaningStep step = new CleaningStep();
		GameObject plate = Thing("plate", 0, 0);
		step.dust = plate.AddComponent<ClearDust>();
		step.spots = new[] { Thing("spot1", -1, 0, plate.transform), Thing("spot2", 1, 0, plate.transform) };
		foreach (GameObject spot in step.spots)
		{
			spot.AddComponent<SpriteRenderer>();
			spot.AddComponent<Collider2D>();
			spot.AddComponent<DestroyWhenTouchTag>();
		}

		GameObject sponge = Thing("sponge", 0, -3);
		sponge.tag = "WaterKill";
		sponge.AddComponent<Collider2D>();
		sponge.AddComponent<Drag>();

		step.next = Thing("next", 3, -3);
		step.next.AddComponent<NextButton>();
		step.checker = Thing("checker", 3, -3, step.next.transform);

		ActiveOther active = Thing("whenClean", 0, 0).AddComponent<ActiveOther>();
		active.ActiveIfDustClearn = true;
		active.myDust = step.dust;
		active.thing2controls = new[] { step.checker };
		active.int2controls = new[] { 0 };
		return step;
	}

	static void Main()
	{
		Host.Reset();
		CleaningStep step = Build();
		Host.Step();
		Host.Press(0, -3);
		foreach (GameObject spot in step.spots)
		{
			SpriteRenderer sr = spot.GetComponent<SpriteRenderer>();
			float shown = 1;
			for (int i = 0; spot != null; i++)
			{
				Host.Move(spot.transform.position.x + (i % 2 == 0 ? -0.2f : 0.2f), 0);
				if (sr.color.a <= shown - 0.1f)
				{
					shown = sr.color.a;
					Console.WriteLine(string.Format("{0} fades to {1:F2}", spot.name, shown));
				}
			}
			Console.WriteLine(sr.gameObject.name + " is wiped away");
		}
		Host.Release();
		Host.Step();
		Console.WriteLine("plate clean: " + step.dust.checkDone());
		Console.WriteLine("next button fired: " + step.checker.activeSelf + ", nudging from x " + step.next.transform.position.x.ToString("F2"));
	}
}
