/*
 * On each enable, resets the listed buttons to normal scale, drops any that are inactive and
 * starts a looping ping-pong scale tween on one random remaining button. On disable it stops that
 * tween and restores the button's scale. Dropped buttons stay out of the list for later enables.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class StoreBtnHighlight : MonoBehaviour
{
	//This script is just for Periodic Highlight when Store_01 opens
	
	public List<GameObject> mlist_Btns;
	int _rnd;
	
	void OnEnable()
	{
		for(int i=0;i<mlist_Btns.Count;i++)
		{
			
			mlist_Btns[i].transform.localScale = Vector3.one;
			
			if(!mlist_Btns[i].activeInHierarchy)
			{
				mlist_Btns.Remove(mlist_Btns[i]);
				// Removal shifts later items down one place, so i steps back to check the same
				// index again.
				i--;
			}
		}
		
		_rnd = Random.Range(0,mlist_Btns.Count);
		Debug.Log (" Rand Btn :::: "+_rnd);
		iTween.ScaleTo (mlist_Btns[_rnd].gameObject, iTween.Hash ("x", 1.1, "y", 1.1, "time", 0.25, "easetype", iTween.EaseType.spring, "looptype", iTween.LoopType.pingPong));

	}
	
	void OnDisable()
	{
		iTween.Stop(mlist_Btns[_rnd].gameObject);
		mlist_Btns[_rnd].gameObject.transform.localScale = Vector3.one;
	}
	
}
