/*
 * Plays the level from start screen to door, using teleports plus Enter in place of physics, and
 * prints GUI.drawn with Show at each stage. Engine state, PlayerPrefs and GUI statics carry from
 * one step to the next, so the steps only work in this order.
 */
using System;
using UnityEngine;

// Plays one level as a player would, printing what the GUI draws on each screen.
Engine.Reset();
Level level = new Level();
// The first frame calls Start on every live script.
Engine.RunFrame();
Show("Start screen");

Level.Click(675, 410); // PLAY
Engine.RunFrame();
Show("PLAY: the marble is at " + level.marble.transform.position + ", the camera at " + level.mainCam.transform.position);

level.Enter(level.floor);
Input.acceleration = new Vector3(0.25f, -0.5f, 0);
for (int i = 0; i < 10; i++)
	Engine.RunFrame();
Input.acceleration = Vector3.zero;
Console.WriteLine("Tilted for 10 frames: the marble spins at " + level.marble.rigidbody.angularVelocity + "\n");

foreach (GameObject orb in level.orbs)
{
	level.marble.transform.position = orb.transform.position;
	level.Enter(orb);
	Engine.RunFrame();
}
Show("Rolled over the three orbs");

level.marble.transform.position = level.killZone.transform.position;
level.Enter(level.killZone);
Console.WriteLine("Fell into the kill zone: back at " + level.marble.transform.position + " above the checkpoint\n");

// At the default 0.02 s per frame, these 50 frames pass one second of game time.
for (int i = 0; i < 50; i++)
	Engine.RunFrame();
level.marble.transform.position = level.door.transform.position;
level.Enter(level.door);
Engine.RunFrame();
Show("Reached the door");

static void Show(string title)
{
	Console.WriteLine("== " + title + " ==");
	foreach (GUI.Shown shown in GUI.drawn)
		Console.WriteLine($"  {shown.kind,-8}{shown.rect,-22} {(shown.kind == "Texture" ? "[" + shown.text + "]" : shown.text?.Replace("\n", " / "))}");
	Console.WriteLine();
}
