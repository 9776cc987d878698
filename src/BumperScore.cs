/*
 * Shows a floating "+text" label over a world point. TriggerScorePopup places the label and
 * restarts it. Update then fades and lifts it each frame until it has climbed 0.1 units, and at
 * that point it stops and shifts the label off along x.
 */
using UnityEngine;

public class BumperScore : MonoBehaviour 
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
	}
	
	public void TriggerScorePopup(Transform pos, string text)
	{
		labelText.alpha = 1;		
		labelText.text = "+" + text;
		
		NGUIMath.OverlayPosition(transform, pos.position, Camera.main, UICamera.mainCamera);
		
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
			// With tweenTime 1, alpha falls from 1 to 0 and y rises 0.1 over one second, so the
			// fade ends as the stop test below passes.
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
