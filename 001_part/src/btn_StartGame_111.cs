/*
 * Loads the scene named GamePlay_ followed by the saved selectedTheme number. This happens on a
 * click or when the Jump input is released; a missing key gives GamePlay_0.
 */
using UnityEngine;

[System.Serializable]
public class btn_StartGame_111 : MonoBehaviour
{
	public Texture2D glowTexture;
	
    public virtual void Start()
	{
	}
	
	
	public virtual void Update()
	{
		if(Input.GetButtonUp("Jump"))
			Application.LoadLevel(string.Format("GamePlay_{0:F0}", PlayerPrefs.GetInt("selectedTheme")));
	}
	
	public virtual void OnMouseUpAsButton()
	{
		Application.LoadLevel(string.Format("GamePlay_{0:F0}", PlayerPrefs.GetInt("selectedTheme")));
	}
	
	public virtual void Main(){}
}
