using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Score pop-ups: a "+score" text rises from where the score was made and is gone after a second.
/// </summary>
public class Text_Up : MonoBehaviour {

	public static Text_Up myScript;
	public GameObject TextPrefab;

	void Awake () {
		myScript = this;
	}

	public void TextUpClone2 (int score, Vector3 position) {
		GameObject clone = Instantiate (TextPrefab, position, Quaternion.identity);
		clone.SetActive (true);
		clone.GetComponent<Text> ().text = "+" + score;
		iTween.MoveTo (clone, iTween.Hash ("y", position.y + 5, "time", 1f, "easetype", iTween.EaseType.linear));
		Destroy (clone, 1f);
	}
}
