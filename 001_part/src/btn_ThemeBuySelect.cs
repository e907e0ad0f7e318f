/*
 * Shows one theme as a button that either starts that theme or asks to buy it. The themeStatus_
 * key for btnNumber chooses between the unlocked and locked pairs of normal and glow textures, and
 * hover swaps between the two in a pair. Update watches the saved status while the theme is
 * locked, so a purchase made elsewhere unlocks the look without a reload. Clicking an unlocked
 * theme saves it as selectedTheme and loads its scene; clicking a locked one records it as the
 * pending purchase.
 */
using UnityEngine;

[System.Serializable]
public class btn_ThemeBuySelect : MonoBehaviour
{
	public Texture2D normalTexture;
	public Texture2D glowTexture;
	public Texture2D lockNormalTexture;
	public Texture2D lockGlowTexture;
	
	private Texture2D targetNormalTexture ;
	private Texture2D targetGlowTexture;
	
	private int status;
	
	public Transform hideBg;
	
	public int btnNumber;
	
	
    public virtual void Start()
	{
		hideBg.active = false;
		status = PlayerPrefs.GetInt(string.Format("themeStatus_{0:F0}",btnNumber));
		
		if(status == 1){
			targetNormalTexture = normalTexture;
			targetGlowTexture = glowTexture;
		}
		else{
			targetNormalTexture = lockNormalTexture;
			targetGlowTexture = lockGlowTexture;
		}
		
		guiTexture.texture = targetNormalTexture;
	}
	
	public virtual void Update()
	{
		// Polls only while the cached status is 0, switching to 1 once the key becomes 1; other
		// cached values are never re-read.
		if(status==0 && PlayerPrefs.GetInt(string.Format("themeStatus_{0:F0}",btnNumber))==1)
			status=1;
		
		// The comparison with lockNormalTexture makes this swap happen once.
		if(status==1 && targetNormalTexture == lockNormalTexture){
			targetNormalTexture = normalTexture;
			targetGlowTexture = glowTexture;
			guiTexture.texture = targetNormalTexture;
		}
	}
	
	public virtual void OnMouseUpAsButton()
	{
		if(PlayerPrefs.GetInt(string.Format("themeStatus_{0:F0}",btnNumber), 0)==1){
			// Shows the hiding background before the level load.
			hideBg.active = true;
		
			PlayerPrefs.SetInt("selectedTheme", btnNumber);
			Application.LoadLevel(string.Format("GamePlay_{0:F0}",btnNumber));
		}
		else{
			// Flag 1 together with currentPurchase tells ThemeSelection which theme is being
			// offered.
			ThemeSelection.buyThemeFlag =1;
			ThemeSelection.currentPurchase = btnNumber;
		}
	}
	
	public virtual void OnMouseEnter()
	{
			guiTexture.texture = targetGlowTexture;
	}
	
	public virtual void OnMouseExit()
	{
			guiTexture.texture = targetNormalTexture;
	}
	
	public virtual void Main(){}
}
