/*
 * Clicking this button loads the Menu scene.
 */
using UnityEngine;

[System.Serializable]
public class btn_GameMainMenu : MonoBehaviour
{
	
    public virtual void Start()
	{
	
	}
	
	public virtual void OnMouseUpAsButton()
	{
		Application.LoadLevel("Menu");
	}
	
	public virtual void Main(){}
}
