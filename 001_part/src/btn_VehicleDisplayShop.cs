/*
 * Caches its starting texture in Awake, and clicking writes 3 into the static
 * VehicleDisplayRotation.navigate.
 */
using UnityEngine;

[System.Serializable]
public class btn_VehicleDisplayShop : MonoBehaviour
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
		VehicleDisplayRotation.navigate = 3;
	}
	
	public virtual void Main(){}
}
