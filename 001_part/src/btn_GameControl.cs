using UnityEngine;

[System.Serializable]
public class btn_GameControl : MonoBehaviour
{
	// The phone's ride buttons: accelerate holds vertical 1 and brake -1 in GamePlay.inputVertical;
	// left and right hold horizontal -0.1 and 0.1 in GamePlay.accelX, which touch steering adds
	// each frame, so a held button reaches full lock in 10 frames.
	public float vertical;
	public float horizontal;
	
	public virtual void Update()
	{
		// Like the pause button, these leave once the game is over, and let go of the bike.
		if(GamePlay.gameOver == 1)
		{
			OnMouseExit();
			transform.active = false;
		}
	}
	
	public virtual void OnMouseDown()
	{
		if(vertical != 0) GamePlay.inputVertical = vertical;
		if(horizontal != 0) GamePlay.accelX = horizontal;
	}
	
	public virtual void OnMouseUpAsButton()
	{
		OnMouseExit();
	}
	
	public virtual void OnMouseExit()
	{
		// Letting go, or sliding off the button, lets the bike coast and the steering ease back.
		if(vertical != 0) GamePlay.inputVertical = 0;
		if(horizontal != 0) GamePlay.accelX = 0;
	}
}
