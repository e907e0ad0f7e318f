/*
 * Clicking this button writes 2 into the static Menu.navigate.
 */
using UnityEngine;

[System.Serializable]
public class btn_MenuOptions : MonoBehaviour
{
	
    public virtual void Start()
	{
	
	}
	
	public virtual void OnMouseUpAsButton()
	{
		Menu.navigate = 2;
	}
	
	public virtual void Main(){}
}
