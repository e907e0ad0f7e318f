/*
 * Shows an on/off setting as a GUITexture button whose state is stored in PlayerPrefs. Start takes
 * both looks from Language.finalButtonTextures, records the rest inset and shrink step in the same
 * way as ZoomingGUINew, and picks the look from the saved value. A press shrinks the inset around
 * its centre, and exit or release restores it. Release also flips the saved value and then copies
 * option3 into MusicPlayingScipt.isMusicOn.
 */
using UnityEngine;

[System.Serializable]
public class btn_Options : MonoBehaviour
{
	public Texture2D normalTexture;
	public Texture2D lockNormalTexture;
	
	private Texture2D targetNormalTexture ;
	private Texture2D targetGlowTexture;
	
	private int status;
	public int btnNumber;
	
	private float ConstantPercentage;
	
	private float height;
	private float width;
	private float ActualHeight;
	private float ActualWidth;
	private float ActualX;
	private float ActualY;
	
	/// <summary>
	/// Indices into Language.finalButtonTextures: serial1 gives the look for status 1 and serial2
	/// gives the look for every other status.
	/// </summary>
	public int serial1;
	public int serial2;
	public btn_Options()
	{
		ConstantPercentage = 5.5f;
	}
	
    public virtual void Start()
	{
		
		normalTexture = Language.finalButtonTextures[serial1];
		lockNormalTexture = Language.finalButtonTextures[serial2];
		
		ActualHeight = guiTexture.pixelInset.height;
		ActualWidth = guiTexture.pixelInset.width;
		
		height = guiTexture.pixelInset.height*ConstantPercentage/100;
		width = guiTexture.pixelInset.width*ConstantPercentage/100;
		
		ActualX = guiTexture.pixelInset.x;
		ActualY = guiTexture.pixelInset.y;
		
		// An int formatted with F0 gives plain digits, so btnNumber 3 reads the key option3. A
		// missing key reads as 0 and shows the locked look.
		status = PlayerPrefs.GetInt(string.Format("option{0:F0}",btnNumber));
		if(status == 1)
			targetNormalTexture = normalTexture;
		else
			targetNormalTexture = lockNormalTexture;
		
		guiTexture.texture = targetNormalTexture;
	}
	
	
	public virtual void Update()
	{
	
	}
	
	/// <summary>
	/// Does the same centred shrink as ZoomingGUINew but has no flag guard.
	/// </summary>
	public virtual void OnMouseDown()
	{
		Rect inset = guiTexture.pixelInset;
		inset.height = guiTexture.pixelInset.height  - height;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.width = guiTexture.pixelInset.width  - width;
		guiTexture.pixelInset = inset;
		
		
		inset = guiTexture.pixelInset;
		inset.x = ActualX + (ActualWidth-guiTexture.pixelInset.width)/2;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.y = ActualY + (ActualHeight-guiTexture.pixelInset.height)/2;
		guiTexture.pixelInset = inset;
	}
	
	public virtual void OnMouseEnter()
	{
	}
	
	public virtual void OnMouseExit()
	{
			// Restores whichever look matches the current saved state, not the texture from Start.
			guiTexture.texture = targetNormalTexture;
			Rect inset = guiTexture.pixelInset;
			inset.height = ActualHeight;
			guiTexture.pixelInset = inset;
			inset = guiTexture.pixelInset;
			inset.width = ActualWidth;
			guiTexture.pixelInset = inset;
			inset = guiTexture.pixelInset;
			inset.x = ActualX;
			guiTexture.pixelInset = inset;
			inset = guiTexture.pixelInset;
			inset.y = ActualY;
			guiTexture.pixelInset = inset;
	}
	
	public virtual void OnMouseUpAsButton()
	{
		// Flips the stored value between 1 and 2 and switches the look to match. Any other stored
		// value, such as 0 for a missing key, is left unchanged, while the inset is still
		// restored.
		if(PlayerPrefs.GetInt(string.Format("option{0:F0}",btnNumber))==1){
			PlayerPrefs.SetInt(string.Format("option{0:F0}",btnNumber), 2);
			targetNormalTexture = lockNormalTexture;
		}
		else if(PlayerPrefs.GetInt(string.Format("option{0:F0}",btnNumber))==2){
			PlayerPrefs.SetInt(string.Format("option{0:F0}",btnNumber), 1);
			targetNormalTexture = normalTexture;
		}
		
		// Runs after every toggle on any option button, so the music setting always follows the
		// option3 key.
		MusicPlayingScipt.isMusicOn = PlayerPrefs.GetInt("option3");
		
		guiTexture.texture = targetNormalTexture;
		
		Rect inset = guiTexture.pixelInset;
		inset.height = ActualHeight;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.width = ActualWidth;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.x = ActualX;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.y = ActualY;
		guiTexture.pixelInset = inset;
	}
	
	public virtual void Main(){}
}
