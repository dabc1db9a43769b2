/*
 * Waits until the scene named in the static levelName has fully streamed, then starts loading it
 * asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading_RS : MonoBehaviour
{
	public static string levelName = "Menu";
	
	[SerializeField]
	private Image _ProgressBarSlider;
	public Text txt_Loading1;
	public Text txt_Loading;
	
	private float buildTextureWidth = 1280.0f;
	private float buildTextureHeight = 800.0f;
	
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Application.GetStreamProgressForLevel (levelName) == 1f) 
		{
			if(levelName != " ")
			Invoke ("LoadLevel", 0f);
		}
	}

	void LoadLevel()
	{
		SceneManager.LoadSceneAsync (levelName);
		// The " " sentinel stops Update from starting the load again on later frames.
		levelName = " ";
	}
	
	/// <summary>
	/// Scales a size from the 1280×800 layout to the screen. For example, a width of 640 on a
	/// 1920-wide screen gives 960.
	/// </summary>
	void GuiTextureResizer( GUITexture guiTextureName, float textureWidth, float textureHeight)
	{
		guiTextureName.pixelInset = new Rect(0.0f, 0.0f,(textureWidth/buildTextureWidth)*Screen.width, (textureHeight/buildTextureHeight)*Screen.height);
	}
}
