/*
 * A button component with a btnNumber field set from outside; its Start, Update and click handlers
 * have empty bodies.
 */
using UnityEngine;

[System.Serializable]
public class btn_ShopBuyCoins : MonoBehaviour
{
	public int btnNumber;
    public virtual void Start()
	{
	
	}
	
	public virtual void Update()
	{
	
	}
	
	public virtual void OnMouseUpAsButton()
	{
	}
	
	public virtual void Main(){}
}
