/*
 * Gives a GUITexture button a press-and-release shrink effect. Start may swap in a localized
 * texture and records the original inset as the rest size, with a shrink step of 5.5 percent of
 * each side. OnMouseDown shrinks the inset around its centre, and both OnMouseExit and
 * OnMouseUpAsButton put back the recorded texture and inset. All three handlers act only while the
 * public flag is 0, so other code can freeze the button by setting it.
 */
using UnityEngine;

[System.Serializable]
public class ZoomingGUINew : MonoBehaviour
{
	private Texture2D normalTexture;

	public int flag;
	public int serial;
	
	private float ConstantPercentage;
	
	private float height;
	private float width;
	private float ActualHeight;
	private float ActualWidth;
	private float ActualX;
	private float ActualY;

	public AudioClip carEffect;

	public ZoomingGUINew()
	{
		// Percent of each side removed on press: a 200 by 80 inset gives a width step of 11 and a
		// height step of 4.4.
		ConstantPercentage = 5.5f;
	}


    public virtual void Awake()
    {

    }
    public virtual void Start()
	{
		// The localized texture is used only when serial is not above Language.buttonsCount and
		// that entry is non-null; otherwise the texture set on the object stays.
		if(serial<=Language.buttonsCount && Language.finalButtonTextures[serial]!=null)
		{
			guiTexture.texture = Language.finalButtonTextures[serial];
		}
		// Captured after the possible swap, so later restores bring back the localized texture and
		// not the original one.
		normalTexture = (Texture2D)guiTexture.texture;
		
		ActualHeight = guiTexture.pixelInset.height;
		ActualWidth = guiTexture.pixelInset.width;
		
		height = guiTexture.pixelInset.height*ConstantPercentage/100;
		width = guiTexture.pixelInset.width*ConstantPercentage/100;
		
		ActualX = guiTexture.pixelInset.x;
		ActualY = guiTexture.pixelInset.y;
			
		// Start resets flag to 0, so an inspector value does not survive into play.
		flag = 0;
	}
	
	
	public virtual void OnMouseEnter()
	{
	}
	
	public virtual void OnMouseExit()
	{
		if(flag==0){
		guiTexture.texture = normalTexture;
		// Rect is a value type, so each field change is made on a copy and then written back to
		// pixelInset.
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
	}
	
	public virtual void OnMouseDown()
	{
		if(flag==0){
		// Shrinks from the current size, so each press relies on exit or release having restored
		// the recorded size first.
		Rect inset = guiTexture.pixelInset;
		inset.height = guiTexture.pixelInset.height  - height;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.width = guiTexture.pixelInset.width  - width;
		guiTexture.pixelInset = inset;
		
		
		inset = guiTexture.pixelInset;
		// Recentres on the original box: with width 200 shrunk to 189, x moves right by
		// (200-189)/2 = 5.5, and y moves up by 2.2 for a height of 80.
		inset.x = ActualX + (ActualWidth-guiTexture.pixelInset.width)/2;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.y = ActualY + (ActualHeight-guiTexture.pixelInset.height)/2;
		guiTexture.pixelInset = inset;
		}
	}
	
	public virtual void OnMouseUpAsButton()
	{
		if(flag==0){
		
		guiTexture.texture = normalTexture;
		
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
	} 
	
	public virtual void Main(){}
}
