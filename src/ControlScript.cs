using UnityEngine;

public class ControlScript : MonoBehaviour
{
	public static ControlScript Instance;

	// The build without Google sign-in.
	public bool amazonVersion;
	public GameObject newVehicle;
	public bool isStunt;

	private void Awake()
	{
		Instance = this;
	}
}
