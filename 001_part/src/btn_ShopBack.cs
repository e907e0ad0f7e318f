/*
 * Clicking this button writes 1 into the static Shop.navigate.
 */
using UnityEngine;

[System.Serializable]
public class btn_ShopBack : MonoBehaviour
{
	
    public virtual void Start()
	{
	
	}
	
	public virtual void OnMouseUpAsButton()
	{
		Shop.navigate = 1;
	}
	
	public virtual void Main(){}
}
