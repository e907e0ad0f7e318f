/*
 * Clicking this button sets ThemeSelection.buyThemeFlag to 0.
 */
using UnityEngine;

[System.Serializable]
public class btn_ThemeBuyCancel : MonoBehaviour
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
			ThemeSelection.buyThemeFlag =0;
	}
	
	public virtual void Main(){}
}
