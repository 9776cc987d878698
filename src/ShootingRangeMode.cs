using UnityEngine;

/// <summary>
/// The shooting range beside free roam: its targets are cars, hit once knocked from where they stood.
/// </summary>
public class ShootingRangeMode : MonoBehaviour
{
	public GameObject[] targets;

	private Vector3[] _standing;

	private void Start()
	{
		_standing = new Vector3[targets.Length];
		for (int i = 0; i < targets.Length; i++)
			_standing[i] = targets[i].transform.position;
	}

	public int targetsHit
	{
		get
		{
			int hit = 0;
			for (int i = 0; i < targets.Length; i++)
				if (Vector3.Distance(targets[i].transform.position, _standing[i]) > 0.5f)
					hit++;
			return hit;
		}
	}

	public void ResetAllTargets()
	{
		for (int i = 0; i < targets.Length; i++)
		{
			targets[i].transform.position = _standing[i];
			targets[i].transform.rotation = Quaternion.identity;
			targets[i].GetComponent<Rigidbody>().velocity = Vector3.zero;
			targets[i].GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
	}
}
