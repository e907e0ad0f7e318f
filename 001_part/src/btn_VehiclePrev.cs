/*
 * Steps the displayed vehicle index back by one. The step happens only while the index is above 1,
 * so 1 is the lowest value this button produces.
 */
using UnityEngine;

[System.Serializable]
public class btn_VehiclePrev : MonoBehaviour
{
	
    public virtual void Start()
	{
	
	}
	
	public virtual void Update()
	{
	
	}
	
	public virtual void OnMouseUpAsButton()
	{
		if(VehicleDisplayRotation.targetDisplayedCar>1)
		VehicleDisplayRotation.targetDisplayedCar -= 1;
	}
	
	public virtual void Main(){}
}
