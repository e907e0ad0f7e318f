/*
 * Opens the pause overlay. Start hides the alert and its three buttons, and a click sets
 * GamePlay.isPaused and shows them. Update turns this button's own object off once
 * GamePlay.gameOver equals 1.
 */
using UnityEngine;

[System.Serializable]
public class btn_PauseGame : MonoBehaviour
{
	public GUITexture alert;
	public GUITexture btn1;
	public GUITexture btn2;
	public GUITexture btn3;
	
    public virtual void Start()
	{
		alert.enabled = false;
		btn1.enabled = false;
		btn2.enabled = false;
		btn3.enabled = false;
	}
	
	public virtual void Update()
	{
		if(GamePlay.gameOver == 1)
				transform.active = false;
	}
	
	public virtual void OnMouseUpAsButton()
	{
		GamePlay.isPaused = true;
		
		alert.enabled = true;
		btn1.enabled = true;
		btn2.enabled = true;
		btn3.enabled = true;
	}
	
	public virtual void Main(){}
}
