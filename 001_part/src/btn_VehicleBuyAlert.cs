/*
 * Clicking this button sets the static VehicleDisplayRotation.buyVehicleFlag to 1.
 */
using UnityEngine;

[System.Serializable]
public class btn_VehicleBuyAlert : MonoBehaviour
{
	
    public virtual void Start()
	{
	
	}
	
	public virtual void Update()
	{
		
	}
	
	public virtual void OnMouseUpAsButton()
	{
		VehicleDisplayRotation.buyVehicleFlag = 1;
	}
	
	public virtual void Main(){}
}
