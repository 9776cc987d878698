using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lane; its children are the pins. Three seconds after the first pin goes down, the pins down
/// are scored and all of them stood up again.
/// </summary>
public class BowlingController : MonoBehaviour
{
	public float lowestPiece;

	private readonly List<Transform> _pins = new List<Transform>();
	private readonly List<Vector3> _standing = new List<Vector3>();
	private bool _falling;
	private float _countTime;

	private void Start()
	{
		lowestPiece = float.MaxValue;
		foreach (Transform pin in transform)
		{
			_pins.Add(pin);
			_standing.Add(pin.position);
			lowestPiece = Mathf.Min(lowestPiece, pin.position.y);
		}
	}

	private void Update()
	{
		if (!_falling)
		{
			_falling = PinsDown() > 0;
			_countTime = Time.time + 3f;
		}
		else if (Time.time >= _countTime)
		{
			SoloBowlingMode.IncrementScore(PinsDown());
			ResetMode();
		}
	}

	/// <summary>
	/// A pin is down once it is more than half a unit from where it stood.
	/// </summary>
	private int PinsDown()
	{
		int down = 0;
		for (int i = 0; i < _pins.Count; i++)
			if (Vector3.Distance(_pins[i].position, _standing[i]) > 0.5f)
				down++;
		return down;
	}

	public void ResetMode()
	{
		_falling = false;
		for (int i = 0; i < _pins.Count; i++)
		{
			_pins[i].position = _standing[i];
			_pins[i].rotation = Quaternion.identity;
		}
	}
}
