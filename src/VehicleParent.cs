using UnityEngine;

/// <summary>
/// The player's car. In stunt mode it scores while in the air, from leaving the ground to touching it
/// again: 100 points a second, multiplied by 1 plus the whole seconds in the air.
/// </summary>
public class VehicleParent : MonoBehaviour
{
	public float boost;
	public float boostFillRate = 0.1f;

	public float score;
	public float tempScore;
	public int tempScoreMultiplier = 1;
	// Set by a reset: the drop from the start point scores nothing.
	public bool startDrop;

	private bool _stuntMode;
	private bool _inAir;
	private float _airTime;

	public void setStuntMode(bool stuntMode)
	{
		_stuntMode = stuntMode;
	}

	private void Update()
	{
		boost = Mathf.Clamp01(boost + boostFillRate * Time.deltaTime);

		if (_inAir)
		{
			_airTime += Time.deltaTime;
			tempScore += 100 * Time.deltaTime;
			tempScoreMultiplier = 1 + (int)_airTime;
		}
	}

	private void OnCollisionExit(Collision collision)
	{
		_inAir = _stuntMode;
		_airTime = 0;
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (!_inAir)
			return;

		_inAir = false;
		if (startDrop)
			startDrop = false;
		else
			score += tempScore * tempScoreMultiplier;

		tempScore = 0;
		tempScoreMultiplier = 1;
	}
}
