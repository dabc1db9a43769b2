/*
 * Keeps one global sound on/off setting in a static flag and applies it through
 * AudioListener.volume, where 0 mutes all audio and 1 restores it. BtnClick toggles the setting
 * and updates a text label, while the press-and-release pair toggles it over a GUITexture button
 * and swaps that texture.
 */
using UnityEngine;
using UnityEngine.UI;
public class Sound_RS : MonoBehaviour {

	public GUITexture Sound_Btn;
	public Texture Sound_Off_Texture;
	public Texture Sound_On_Texture;
	/// <summary>
	/// Static, so every instance shares it; Start switches sound on only while it is still false.
	/// </summary>
	public static  bool Sound = false;
	bool Is_SoundBtn = false;
	public Text mytxt;
	// Use this for initialization
	void Start () {

		if(Sound)
		{

		}
		else
		{
		Sound = true;
			mytxt.text="Sound on";
		AudioListener.volume = 1f;
		}

	}
	void UpdateB()
	{
		if (Input.GetMouseButtonDown(0) ) 
		{					
			
			MovementControl(Input.mousePosition);
		}
		
		if (Input.GetMouseButtonUp(0) ) 
		{

			MovementControl2(Input.mousePosition);
		}
	}

	public void BtnClick ()
	{
		if(Sound)
		{
			Sound = false;
			mytxt.text = "Sound off";
			AudioListener.volume = 0f;
		}
		else
		{
			Sound = true;
			mytxt.text = "Sound on";
			AudioListener.volume = 1f;
		}
	}
	
	void MovementControl(Vector2 position)
	{
		if ( Sound_Btn.GetScreenRect().Contains( position ) ) 
		{
			Is_SoundBtn = true;		
		}
	}
	void MovementControl2(Vector2 position)
	{
		if ( Sound_Btn.GetScreenRect().Contains( position ) && Is_SoundBtn == true ) 
		{
			if(Sound)
			{
				Sound = false;
			
				GetComponent<GUITexture>().texture = Sound_Off_Texture; 
				AudioListener.volume = 0f;
			}
			else
			{
				Sound = true;
			
				GetComponent<GUITexture>().texture = Sound_On_Texture; 
				AudioListener.volume = 1f;
			}
		}
		// Cleared on each release, so only a press that began on the button lets the next release
		// toggle.
		Is_SoundBtn = false;
	}
	

}
