/*
 * A collectible flag. When a collider whose grandparent is tagged EnemyCar enters, the flag hides
 * itself and asks SoloFlagMode to score and move it. After 0.1 seconds, Resest clears the guard
 * and shows the flag again.
 */
using UnityEngine;

public class SoloFlag : MonoBehaviour 
{
	public ParticleSystem particles;
	public SoloFlagMode flagMode;
	private bool triggered;
	
	private void OnTriggerEnter(Collider trigger)
	{
		if(trigger.transform.parent.parent.gameObject.tag != "EnemyCar") return;
		
		if(!triggered)
		{
			triggered = true;
			
			gameObject.SetActive(false);
			flagMode.RepositionFlag();
			Invoke("Resest",0.1f);

			SoundManager.PlayOnce(Camera.main.GetComponent<AudioSource>(), "FlagBeep");
		}
	}
	
	private void Resest()
	{
		triggered = false;
		gameObject.SetActive(true);
	}
	
	private void Update()
	{
	}
}
