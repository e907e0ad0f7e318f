/*
 * Gives a GUITexture button press feedback: pressing swaps in glowTexture and recentres the inset,
 * while releasing over the button or leaving it restores the texture from Awake and the inset from
 * Start. Each handler does nothing unless flag is 0, so other code can set flag to freeze the
 * button; Start resets it to 0.
 */
using System;
using UnityEngine;

[Serializable]
public class ZoomingGUIButtons : MonoBehaviour
{
	private Texture2D normalTexture;
	public Texture2D glowTexture;
	public int flag;

	private float ConstantPercentage;
	private float height;
	private float width;

	private float ActualHeight;
	private float ActualWidth;
	private float ActualX;
	private float ActualY;

	public ZoomingGUIButtons()
	{
		ConstantPercentage = 5.5f;
	}

	public void Awake()
	{
		normalTexture = (Texture2D)guiTexture.texture;
	}

	public void Start ()
	{
		ActualHeight = guiTexture.pixelInset.height;
		ActualWidth = guiTexture.pixelInset.width;
		// With height and width at zero, a press changes only the texture; the 5.5 percent set in
		// the constructor is not used in this class.
		height = 0;
		width = 0;
		ActualX = guiTexture.pixelInset.x;
		ActualY = guiTexture.pixelInset.y;

		flag = 0;
	}

	public void OnMouseEnter()
	{
	}

	public void OnMouseExit()
	{
		if(flag == 0)
		{
			guiTexture.texture = normalTexture;

			Rect inset = guiTexture.pixelInset;
			inset.height = ActualHeight;
			inset.width = ActualWidth;
			inset.x = ActualX;
			inset.y = ActualY;
			guiTexture.pixelInset = inset;
		}
	}

	public void OnMouseDown()
	{
		if(flag == 0)
		{
			guiTexture.texture = glowTexture;

			Rect inset = guiTexture.pixelInset;
			inset.height = inset.height - height;
			inset.width = inset.width - width;
			// With no shrink, inset.width equals ActualWidth, so x resolves to ActualX.
			inset.x = ActualX + (ActualWidth - inset.width) / 2;
			inset.y = ActualY + (ActualHeight - inset.height) / 2;
			guiTexture.pixelInset = inset;
		}
	}

	public void OnMouseUpAsButton()
	{
		if(flag == 0)
		{
			guiTexture.texture = normalTexture;

			Rect inset = guiTexture.pixelInset;
			inset.height = ActualHeight;
			inset.width = ActualWidth;
			inset.x = ActualX;
			inset.y = ActualY;
			guiTexture.pixelInset = inset;
		}
	}
}
