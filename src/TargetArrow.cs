using UnityEngine;

/// <summary>
/// Points at the target each frame, tinted from the near colour to the far one with the distance.
/// </summary>
public class TargetArrow : MonoBehaviour
{
	public static TargetArrow Instance;

	public float farDistance = 100f;

	private GameObject _target;
	private Color _near = Color.white;
	private Color _far = Color.white;

	private void Awake()
	{
		Instance = this;
	}

	public void ChangeTarget(GameObject target)
	{
		_target = target;
		gameObject.SetActive(true);
		Update();
	}

	public void RemoveTarget()
	{
		_target = null;
		gameObject.SetActive(false);
	}

	public void SetColors(Color near, Color far)
	{
		_near = near;
		_far = far;
	}

	private void Update()
	{
		if (_target == null)
			return;

		transform.LookAt(_target.transform);
		renderer.material.color = Color.Lerp(_near, _far, Vector3.Distance(transform.position, _target.transform.position) / farDistance);
	}
}
