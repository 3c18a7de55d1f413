// Stand-in for the Unity engine's own loop: the host's part. RunFrame runs one frame over the
// scene's active objects' enabled scripts; Reset empties the scene and every static for a new run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		public static void RunFrame(float seconds = 0.02f)
		{
			Time.deltaTime = seconds * Time.timeScale;
			foreach (MonoBehaviour script in Scripts())
				if (started.Add(script))
					Call(script, "Start", null);
			if (Time.timeScale != 0)
				Send("FixedUpdate");
			Send("Update");
			Send("LateUpdate");
			GUI.drawn.Clear();
			Send("OnGUI");
			GUI.click = null;
			Input.keysDown.Clear();
		}

		public static void Reset()
		{
			GameObject.scene.Clear();
			started.Clear();
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Screen.width = 800;
			Screen.height = 480;
			Screen.sleepTimeout = 0;
			Input.acceleration = Vector3.zero;
			Input.touches = new Touch[0];
			Input.multiTouchEnabled = false;
			Input.axes.Clear();
			Input.keysDown.Clear();
			GUI.skin = null;
			GUI.drawn.Clear();
			GUI.click = null;
			PlayerPrefs.values.Clear();
			Application.levels = new string[0];
			Application.loadedLevelName = string.Empty;
			Application.requestedLevel = null;
		}

		private static List<MonoBehaviour> Scripts() =>
			GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(Live).ToList();

		private static bool Live(MonoBehaviour script) =>
			script.enabled && script.gameObject.active && GameObject.scene.Contains(script.gameObject);

		// A script that was taken out, turned off or not started during this pass is skipped.
		private static void Send(string message)
		{
			foreach (MonoBehaviour script in Scripts())
				if (started.Contains(script) && Live(script))
					Call(script, message, null);
		}

		internal static void Call(MonoBehaviour script, string methodName, object value)
		{
			MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
