/*
 * Gives the same inertial drag scrolling as LevelScroll, with its own static instance, and is
 * enabled by Is_LevelSel2 instead.
 */
using UnityEngine;

public class LevelScroll2 : MonoBehaviour
{
	public static LevelScroll2 myScript;
	public GameObject DragableObj;
	public int SpeedScroll;
	public float Maxlimit;
	public float Minlimit;
	public GUITexture TouchTexture;
	bool Is_OnTexture;
	float Diff_X;
	float Init_X;
	float Offset;
	bool MouseClickDown;
	bool isMoving;
	
	public bool Is_LevelSel2;
	
	void Start ()
	{
		myScript=this;
	}
	
	
	void Update ()
	{
		if(Is_LevelSel2)
		{
			if(Input.GetMouseButtonDown(0))
			{
				// Only presses that begin inside TouchTexture's screen rectangle drag the object.
				// A press elsewhere still records Init_X but never moves it.
				if(TouchTexture.GetScreenRect().Contains(Input.mousePosition))
				{
					Is_OnTexture=true;
				}
				Init_X=Input.mousePosition.x;
				MouseClickDown=true;
			}                           
			
			if(Input.GetMouseButtonUp(0))
			{
				MouseClickDown=false;
				Is_OnTexture=false;
			}
			if(MouseClickDown && Is_OnTexture)
			{
				// Init_X is reset every frame, so Diff_X is the movement in one frame, not the
				// distance from the press point.
				Diff_X=Input.mousePosition.x-Init_X;
				Init_X=Input.mousePosition.x;
				Offset=Diff_X*(0.001f);
				if(Diff_X<0.1f && Diff_X > -0.1f )
				{
					isMoving=false;
				}else
					isMoving=true;
			}else
				Offset=Offset*0.75f;
			
			DragableObj.transform.position=new Vector3(Offset*SpeedScroll+DragableObj.transform.position.x,DragableObj.transform.position.y,DragableObj.transform.position.z);
			
			// Maxlimit acts as the lower x bound and Minlimit as the upper one, so x at or below
			// Maxlimit is eased toward Maxlimit.
			if(DragableObj.transform.position.x<=Maxlimit)
			{
				DragableObj.transform.position=Vector3.Lerp (DragableObj.transform.position,new Vector3(Maxlimit,DragableObj.transform.position.y,DragableObj.transform.position.z),12*Time.deltaTime);
			}
			if(DragableObj.transform.position.x>=Minlimit)
			{
				DragableObj.transform.position=Vector3.Lerp (DragableObj.transform.position,new Vector3(Minlimit,DragableObj.transform.position.y,DragableObj.transform.position.z),12*Time.deltaTime);
			}
		}
	}
}
