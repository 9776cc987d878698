using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays a level of the example with its commands, from no saved game and signed out.
/// </summary>
public abstract class Play
{
	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Social.localUser.authenticated = false;
		Social.online = true;
	}

	protected static void Load(string mode, params string[] commands)
	{
		Level.Load(mode);
		Do(commands);
	}

	protected static void Do(params string[] commands)
	{
		foreach (var command in commands)
			Level.Do(command);
	}

	protected static string Text(string label)
	{
		return Level.Find(label).GetComponent<UILabel>().text;
	}

	protected static Vector3 Where(string name)
	{
		return Level.Find(name).transform.position;
	}
}
