/*
 * Caches its starting texture in Awake, and clicking sets the static
 * VehicleDisplayRotation.buyVehicleFlag to 3.
 */
using UnityEngine;

[System.Serializable]
public class btn_VehicleBuyConfirm : MonoBehaviour
{
	private Texture2D normalTexture;
	
    public virtual void Awake()
    {
		normalTexture = (Texture2D)guiTexture.texture;
    }
    public virtual void Start()
	{
		
	}
	
	public virtual void Update()
	{
		
	}
	
	public virtual void OnMouseUpAsButton()
	{
		VehicleDisplayRotation.buyVehicleFlag = 3;
	}
	
	public virtual void Main(){}
}
