// Stand-in for the NGUI interface kit: labels hold text and alpha; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public float alpha = 1;
}

public class UICamera : MonoBehaviour
{
	public static Camera mainCamera;
}

public static class NGUIMath
{
	/// <summary>Puts the widget at the world point; there is no screen to project to.</summary>
	public static void OverlayPosition(Transform widget, Vector3 worldPos, Camera worldCamera, Camera uiCamera)
	{
		widget.position = worldPos;
	}
}
