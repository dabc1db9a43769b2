/*
 * Scrolls DragableObj vertically with touch or mouse drags, with inertia, and moves ScrollerObj
 * the opposite way as a position indicator. A drag counts only if it starts inside TouchTexture
 * while the popup camera is inactive. Past Maxlimit or Minlimit, the content eases back.
 */
using UnityEngine;


public class Upgrade_Scroll : MonoBehaviour
{
	public static Upgrade_Scroll myScript;
	#region class variables
	public GameObject DragableObj;
	public GameObject ScrollerObj;
	public int SpeedScroll;

	public float Maxlimit;

	public float Minlimit;
	public GUITexture TouchTexture;
	bool Is_OnTexture = false;

	public Camera Camera_DR;
	public Camera Camera_Popup;

	private float Diff_Y;
	private float Init_Y;
	private float Offset;
	bool MouseClickDown;
	bool isMoving;
	public bool Is_UpgradePage;
	#endregion
	// Use this for initialization
	void Start ()
	{
		myScript = this;
		
	}

	void Update ()
	{
		if (Is_UpgradePage)
		{
			if (Input.GetMouseButtonDown (0))
			{
				// Both conditions must hold before dragging is enabled, and the press point is
				// shifted by the camera's viewport origin before the hit test. Init_Y and
				// MouseClickDown are set on any press.
				if (TouchTexture.GetScreenRect (Camera_DR).Contains (Input.mousePosition - Camera_DR.ViewportToScreenPoint (Vector3.zero)))
				if (!Camera_Popup.gameObject.activeInHierarchy)
				{
					Is_OnTexture = true;
				}
				Init_Y = Input.mousePosition.y;
				MouseClickDown = true;
			}
			if (Input.GetMouseButtonUp (0))
			{
				MouseClickDown = false;
				Is_OnTexture = false;
			}
			if (MouseClickDown == true && Is_OnTexture == true)
			{
				// Diff_Y is the pointer's movement since the last frame, so a 50-pixel move gives
				// an Offset of 0.05, and with SpeedScroll 10 the content moves 0.5 units.
				Diff_Y = Input.mousePosition.y - Init_Y;
				Init_Y = Input.mousePosition.y;
				Offset = Diff_Y * 0.001f;
				// Movement under 0.1 pixels in a frame counts as not moving.
				if (Diff_Y < 0.1f && Diff_Y > -0.1f)
				{
					isMoving = false;				
				}
				else
				{
				isMoving= true;
				}
				
				
			}
			else
			{
				// Without a drag, the offset keeps 90% each frame, so motion fades out; after the
				// 0.05 example, the following frames move 0.045, 0.0405 and so on.
				Offset = Offset * 0.9f;
			}

			DragableObj.transform.position = new Vector3 (DragableObj.transform.position.x, Offset * SpeedScroll + DragableObj.transform.position.y, DragableObj.transform.position.z);
			// The indicator moves at -0.25 times the offset, and only while its local y is at
			// least 0.12 and its world y is at most 0.5.
			if (ScrollerObj.transform.localPosition.y >= 0.12f)
			{
				if (ScrollerObj.transform.position.y <= 0.5f)
				{
					ScrollerObj.transform.position = new Vector3 (ScrollerObj.transform.position.x, Offset * -0.25f + ScrollerObj.transform.position.y, ScrollerObj.transform.position.z);
				}
			}
			if (DragableObj.transform.position.y >= Maxlimit)
			{
				// Beyond a limit, the content eases back at 12 times deltaTime per frame and the
				// indicator eases to its matching end, 0.125 at the top limit and 0.495 at the
				// bottom one.
				DragableObj.transform.position = Vector3.Lerp (DragableObj.transform.position, new Vector3 (DragableObj.transform.position.x, Maxlimit, DragableObj.transform.position.z), 12 * Time.deltaTime);
				ScrollerObj.transform.position = Vector3.Lerp (ScrollerObj.transform.position, new Vector3 (ScrollerObj.transform.position.x, 0.125f, ScrollerObj.transform.position.z), 10 * Time.deltaTime);

			}
			if (DragableObj.transform.position.y <= Minlimit)
			{
				DragableObj.transform.position = Vector3.Lerp (DragableObj.transform.position, new Vector3 (DragableObj.transform.position.x, Minlimit, DragableObj.transform.position.z), 12 * Time.deltaTime);
				ScrollerObj.transform.position = Vector3.Lerp (ScrollerObj.transform.position, new Vector3 (ScrollerObj.transform.position.x, 0.495f, ScrollerObj.transform.position.z), 10 * Time.deltaTime);
			}
		}
	}

}
