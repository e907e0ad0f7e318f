/*
 * Clicking this button writes 1 into the static ThemeSelection.navigate.
 */
using UnityEngine;

[System.Serializable]
public class btn_ThemeBack : MonoBehaviour
{
	
    public virtual void Start()
	{
	
	}
	
	public virtual void OnMouseUpAsButton()
	{
		ThemeSelection.navigate = 1;
	}
	
	public virtual void Main(){}
}
