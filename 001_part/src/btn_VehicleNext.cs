/*
 * Steps the displayed vehicle index forward by one. The step happens only while the index is below
 * totalVehicles, so it stops at totalVehicles.
 */
using UnityEngine;

[System.Serializable]
public class btn_VehicleNext : MonoBehaviour
{
	
    public virtual void Start()
	{
	
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnMouseUpAsButton()
	{
		if(VehicleDisplayRotation.targetDisplayedCar<VehicleDisplayRotation.totalVehicles)
		VehicleDisplayRotation.targetDisplayedCar += 1;
	}
	
	public virtual void Main(){}
}
