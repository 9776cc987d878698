/*
 * Resets every shooting-range target when an object tagged EnemyCar enters this trigger after more
 * than 7 targets, that is at least 8, have been hit.
 */
using UnityEngine;


public class ResetBox : MonoBehaviour {

	private ShootingRangeMode _srm;

	// Use this for initialization
	void Start () {
		_srm = GameObject.Find("SinglePlayerManager").GetComponent<ShootingRangeMode>();
	}
	
	void OnTriggerEnter(Collider trigger)
	{
		if (trigger.gameObject.tag == "EnemyCar" && _srm.targetsHit > 7)
		{
			_srm.ResetAllTargets();
		}
	}
}
