/*
 * Writes 2 into VehicleDisplayRotation.navigate, then loads a random gameplay scene.
 */
using UnityEngine;

[System.Serializable]
public class btn_VehiclePlay : MonoBehaviour
{
	
    public virtual void Start()
	{
	
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnMouseUpAsButton()
	{
		VehicleDisplayRotation.navigate = 2;
		// The integer overload excludes its upper bound, so this loads one of GamePlay_1 to
		// GamePlay_4.
		Application.LoadLevel("GamePlay_" + Random.RandomRange(1,5));
	}
	
	public virtual void Main(){}
}
