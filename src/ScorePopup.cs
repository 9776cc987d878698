/*
 * Floats a text label over a world point. TriggerScorePopup projects the point, raised by yadjust,
 * onto the UI camera and restarts the label. Update fades and lifts it until it has climbed 0.1
 * units, then shifts it off along x.
 */
using UnityEngine;

public class ScorePopup : MonoBehaviour 
{
	public UILabel labelText;

	private Transform _transformCache;
	
	public float tweenTime = 1f;
	
	private Vector3 _screenSpaceBase;
	private Vector3 _screenSpacePos;
	
	private bool _initialised;
	
	// Use this for initialization
	private void Start () 
	{
		_transformCache = transform;
        // Doubling makes the default fade last 2 seconds, so tweenTime should be set to half the
        // wanted duration.
        tweenTime *= 2.0f;
	}
	
	public void TriggerScorePopup(Transform pos, string text,float yadjust = 0)
	{
		labelText.alpha = 1;		
		labelText.text = text;
		
		Vector3 adjPos = pos.position;
		adjPos.y += yadjust;
		NGUIMath.OverlayPosition(transform, adjPos, Camera.main, UICamera.mainCamera);
		
		_transformCache = transform;
		_screenSpaceBase = _transformCache.position;
		_screenSpaceBase.z = 0;
		_transformCache.position = _screenSpaceBase;
		_screenSpacePos = _screenSpaceBase;

		_initialised = true;
	}
	
	private void Update()
	{
		if (_initialised)
		{
			labelText.alpha-= Time.deltaTime/tweenTime;
			_screenSpacePos.y += 0.1f*Time.deltaTime/tweenTime;
			
			_transformCache.position = _screenSpacePos;

			if (_screenSpacePos.y > _screenSpaceBase.y + 0.1f)
			{
				_initialised = false;
				_screenSpacePos.x -= 62000;
				_transformCache.position = _screenSpacePos;
			}
		}
	}
}
