/*
 * Clicking this button writes 1 into the static Options.navigate.
 */
using UnityEngine;

[System.Serializable]
public class btn_OptionsBack : MonoBehaviour
{
	
    public virtual void Start()
	{
	
	}
	
	public virtual void OnMouseUpAsButton()
	{
		Options.navigate = 1;
	}
	
	public virtual void Main(){}
}
