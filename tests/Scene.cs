/*
 * Base for the test classes: the constructor resets the engine, builds a Level and fetches its
 * MemoryManager. Begin runs the first frame and, unless play is false, clicks PLAY. Helpers read
 * the stopwatch, the marble's rigidbody, the last clip and the drawn text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test gets a fresh engine and the example's level; prefs set before Begin apply at Start.
public abstract class Scene
{
	protected readonly Level level;
	protected readonly MemoryManager memory;

	protected Scene()
	{
		Engine.Reset();
		level = new Level();
		memory = level.memory.GetComponent<MemoryManager>();
	}

	protected void Begin(bool play = true)
	{
		Engine.RunFrame();
		if (play)
		{
			// (675, 410) is where the start screen's PLAY button is clicked; the extra frame lets
			// play begin.
			Level.Click(675, 410);
			Engine.RunFrame();
		}
	}

	protected Stopwatch Watch => level.controller.GetComponent<Stopwatch>();
	protected Rigidbody Ball => level.marble.rigidbody;
	protected string Played => level.controller.audio.playing?.name;
	protected bool Drew(string text) => GUI.drawn.Any(s => s.text == text);
	protected bool SticksShown => level.joysticks.transform.GetChild(0).gameObject.active && level.joysticks.transform.GetChild(1).gameObject.active;

	/// <summary>
	/// Passes when the two vectors are less than 0.001 apart.
	/// </summary>
	protected static void Near(Vector3 expected, Vector3 actual) =>
		Assert.True((expected - actual).magnitude < 1e-3f, $"expected {expected}, got {actual}");
}
