using UnityEngine;

/// <summary>
/// Starts the level's single-player mode; its object carries the one mode component of the level.
/// </summary>
public class SinglePlayerManager : MonoBehaviour
{
	public static SinglePlayerManager Instance;

	public GameObject vehicle;
	public MapController mapController;

	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		vehicle = ControlScript.Instance.newVehicle;
		GetComponent<ISinglePlayerGameMode>().InitialiseMode();
	}
}
