/*
 * Clicking this button writes 1 into the static Menu.navigate.
 */
using UnityEngine;

[System.Serializable]
public class btn_MenuPlay : MonoBehaviour
{
	
    public virtual void Start()
	{
	
	}
	
	public virtual void OnMouseUpAsButton()
	{
		Menu.navigate = 1;
	}
	
	public virtual void Main(){}
}
