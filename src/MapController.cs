using UnityEngine;

public class MapController : MonoBehaviour
{
	public Transform startPoint;
	public Transform[] flagPoints;
	public Transform[] stuntCoinPoints;
	public GameObject coinPrefab;

	private GameObject[] _coins = new GameObject[0];

	public void SinglePlayerSetup(GameObject vehicle)
	{
		vehicle.transform.position = startPoint.position;
		vehicle.transform.rotation = startPoint.rotation;
		vehicle.GetComponent<Rigidbody>().velocity = Vector3.zero;
		vehicle.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
	}

	/// <summary>
	/// Returns the flag point at index and moves index on to the next, back to 0 after the last.
	/// </summary>
	public Transform GetFlagPos(ref int index)
	{
		var point = flagPoints[index];
		index = (index + 1) % flagPoints.Length;
		return point;
	}

	public void SpawnStuntCoins()
	{
		foreach (var coin in _coins)
			Destroy(coin);

		_coins = new GameObject[stuntCoinPoints.Length];
		for (int i = 0; i < stuntCoinPoints.Length; i++)
			_coins[i] = Instantiate(coinPrefab, stuntCoinPoints[i].position, stuntCoinPoints[i].rotation) as GameObject;
	}
}
