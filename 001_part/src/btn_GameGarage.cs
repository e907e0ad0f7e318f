/*
 * Clicking this button loads the VehicleSelection scene.
 */
using UnityEngine;

[System.Serializable]
public class btn_GameGarage : MonoBehaviour
{
	
    public virtual void Start()
	{
	
	}
	
	public virtual void OnMouseUpAsButton()
	{
		Application.LoadLevel("VehicleSelection");
	}
	
	public virtual void Main(){}
}
