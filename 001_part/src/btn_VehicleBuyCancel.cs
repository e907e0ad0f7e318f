/*
 * Clicking this button sets the static VehicleDisplayRotation.buyVehicleFlag to 4; its cached
 * texture field is never assigned.
 */
using UnityEngine;

[System.Serializable]
public class btn_VehicleBuyCancel : MonoBehaviour
{
	private Texture2D normalTexture;
	
    public virtual void Awake()
    {
		
    }
    public virtual void Start()
	{
		
	}
	
	public virtual void Update()
	{
		
	}
	
	public virtual void OnMouseUpAsButton()
	{
			VehicleDisplayRotation.buyVehicleFlag = 4;
	}
	
	public virtual void Main(){}
}
