/*
 * Handles hits on pinball table pieces and picks its behaviour by object name. A trigger starts a
 * new turn in PinballMode. A "Bumper" hit by the player car scores through TriggerBumperScore,
 * plays a sound and swaps its material. The hit count raises the award, the cooldown blocks repeat
 * scoring, and ResetBumper clears both.
 */
using UnityEngine;

public class PinballColliders : MonoBehaviour
{
	public PinballMode pinballMode;
	
	private Transform transformCache;
	
	private int hits;
	
	[SerializeField] private float cooldown;
	public float maxCooldownInSeconds = 0.5f;

	public Material defaultMaterial;
	public Material[] hitMaterial;
	
	// Use this for initialization
	private void Start ()
	{
		transformCache = transform;

		pinballMode = GameObject.Find("SinglePlayerManager").GetComponent<PinballMode>();
	}

    private void OnTriggerEnter(Collider collider)
    {
        // Returns only when both conditions hold, so a trigger on any object not named "Resetter"
        // starts a new turn for any collider.
        if (collider.transform.tag != "PlayerCar" && gameObject.name == "Resetter")
            return;

        pinballMode.NewTurn();
    }

    private void Update()
    {
        // Counts the cooldown down each frame; once it is no longer positive it is snapped to
        // exactly 0, which OnCollisionEnter requires before it scores again.
        if (cooldown > 0)
        {
            cooldown -= Time.deltaTime;
        }
        else
            cooldown = 0;
    }
	
	private void OnCollisionEnter(Collision collision)
	{
		if (collision.transform.tag != "PlayerCar")
			return;

		if (gameObject.name == "Bumper" && cooldown == 0)
		{
            Debug.Log("<b>BUMPER HIT</b>");
			hits++;
			cooldown = maxCooldownInSeconds;

			SoundManager.PlayOnce(Camera.main.GetComponent<AudioSource>(), "PinballPing");

			// Awards rise 25, 50, 75, 100, 150 over the first five hits, so hitMaterial needs at
			// least five entries.
			switch (hits)
			{
				case (1):
					pinballMode.TriggerBumperScore(transformCache, 25);
					renderer.material = hitMaterial[0];
					break;
				case (2):
					pinballMode.TriggerBumperScore(transformCache, 50);
					renderer.material = hitMaterial[1];
					break;
				case (3):
					pinballMode.TriggerBumperScore(transformCache, 75);
					renderer.material = hitMaterial[2];
					break;
				case (4):
					pinballMode.TriggerBumperScore(transformCache, 100);
					renderer.material = hitMaterial[3];
					break;
				case (5):
					pinballMode.TriggerBumperScore(transformCache, 150);
					renderer.material = hitMaterial[4];
					break;
				default:
					// From the sixth hit on, each hit gives 150 and alternates between the last
					// two hit materials, depending on which one is currently shown.
					pinballMode.TriggerBumperScore(transformCache, 150);
					if (renderer.sharedMaterial == hitMaterial[4])
						renderer.material = hitMaterial[3];
					else 
						renderer.material = hitMaterial[4];
					break;

			}

			
		}
	}
	
	public void ResetBumper()
	{
		if (gameObject.tag == "PinballBumper")
		{
			hits = 0;
			cooldown = 0;
			renderer.material = defaultMaterial;
		}
	}
}
