/*
 * Caches its starting texture in Awake. On click it puts that texture back, then sets
 * ThemeSelection.buyThemeFlag to 2.
 */
using UnityEngine;

[System.Serializable]
public class btn_ThemeBuyConfirm : MonoBehaviour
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
		guiTexture.texture = normalTexture;
		ThemeSelection.buyThemeFlag = 2;
	}
	
	public virtual void Main(){}
}
