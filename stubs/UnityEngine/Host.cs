// Stand-in for the Unity engine's player loop, the host's part: Awake as a script joins (in
// GameObject), Start once before its first Update, Update on active objects, due Invokes.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1 / 30f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		private static int _frame;

		/// <summary>Runs that many seconds of frames of 1/30 s.</summary>
		public static void Step(float seconds)
		{
			Time.deltaTime = FrameTime;
			for (var frames = (int)System.Math.Round(seconds / FrameTime); frames > 0; frames--)
			{
				Time.time = ++_frame * FrameTime;
				foreach (var gameObject in objects.ToArray())
					foreach (var script in gameObject.components.OfType<MonoBehaviour>().ToArray())
						if (gameObject.activeSelf && objects.Contains(gameObject))
						{
							if (!script.started)
							{
								script.started = true;
								Call(script, "Start");
							}
							Call(script, "Update");
						}
				foreach (var due in invokes.Where(i => i.due <= Time.time + 0.001f).ToArray())
				{
					invokes.Remove(due);
					Call(due.target, due.method);
				}
			}
		}

		/// <summary>Empties the scene and sets the clock back.</summary>
		public static void Clear()
		{
			objects.Clear();
			invokes.Clear();
			_frame = 0;
			Time.time = 0;
		}

		/// <summary>Calls a script's method by name, with the value when it takes one; no such method, no call.</summary>
		internal static void Call(object target, string methodName, object value = null)
		{
			var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}
	}
}
