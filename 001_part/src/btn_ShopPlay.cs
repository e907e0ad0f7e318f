/*
 * Clicking this button writes 2 into the static Shop.navigate.
 */
using UnityEngine;

[System.Serializable]
public class btn_ShopPlay : MonoBehaviour
{
	
    public virtual void Start()
	{
	
	}
	
	public virtual void OnMouseUpAsButton()
	{
		Shop.navigate = 2;
	}
	
	public virtual void Main(){}
}
