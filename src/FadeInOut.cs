/*
 * Plays a short screen flash. After _delay, Call_Fade tweens the alpha of FadeImage's Image up to
 * 0.7 over 0.25 s. OnFadeComplete then tweens it back to 0 over 0.25 s after a 0.15 s pause. Both
 * iTween ValueTo calls send each step to SpriteFade, which replaces only the alpha. Call_Fade is
 * an iterator, so callers must run it with StartCoroutine, usually through the static _instance
 * that Awake sets.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadeInOut : MonoBehaviour {
	
	public static FadeInOut _instance;

	public GameObject FadeImage;
	
	void Awake(){
		
		_instance = this;
	}
	
	public IEnumerator Call_Fade(float _delay){
		
		yield return new WaitForSeconds(_delay);
		
		iTween.ValueTo(FadeImage.gameObject, iTween.Hash("from", FadeImage.gameObject.GetComponent<Image>().color.a,
		                                                 "to", 0.7, "Time", 0.25f,
		                                                 "easetype", iTween.EaseType.linear,
		                                                 "OnUpdate", "SpriteFade",
		                                                 "OnComplete", "OnFadeComplete",
		                                                 "OnCompleteTarget", this.gameObject,
		                                                 "onupdatetarget", this.gameObject));
		
	}
	
	void SpriteFade(float _val){
		
		FadeImage.gameObject.GetComponent<Image>().color = new Color(FadeImage.gameObject.GetComponent<Image>().color.r,
		                                                                           FadeImage.gameObject.GetComponent<Image>().color.g, 
		                                                                           FadeImage.gameObject.GetComponent<Image>().color.b, _val);
	}
	
	void OnFadeComplete(){
		
		// Starts from the current alpha, so the fade-out continues from wherever the first tween
		// stopped.
		iTween.ValueTo(FadeImage.gameObject, iTween.Hash("from", FadeImage.gameObject.GetComponent<Image>().color.a,
		                                                 "to", 0, "Time", 0.25f,
		                                                 "delay", 0.15f,
		                                                 "easetype", iTween.EaseType.linear,
		                                                 "OnUpdate", "SpriteFade",
		                                                 "onupdatetarget", this.gameObject));
		
	}
	
}
