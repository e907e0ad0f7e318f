/*
 * Drives one language button. A border overlay is shown each frame only while the saved
 * "mylanguage" preference equals btnNumber. Pressing shrinks the GUITexture about its centre, and
 * exit or release restores the inset recorded in Start. Release over the button writes btnNumber
 * to Language.targetLanguage. Start must run before the mouse handlers, because they rely on the
 * inset values it records.
 */
using System;
using UnityEngine;

[Serializable]
public class LanguageSetter : MonoBehaviour
{
	public int btnNumber;
	public GUITexture border;

	private Texture2D normalTexture;

	private float ConstantPercentage;
	private float height;
	private float width;
	
	private float ActualHeight;
	private float ActualWidth;
	private float ActualX;
	private float ActualY;

	public LanguageSetter()
	{
		ConstantPercentage = 5.5f;
	}
	
	public void Awake()
	{
	}
	
	public void Start () 
	{
		ActualHeight = (this).guiTexture.pixelInset.height;
		ActualWidth = (this).guiTexture.pixelInset.width;
		// The shrink amount is 5.5 percent of the starting size, so a 200-pixel-wide button loses
		// 11 pixels when pressed.
		height = ((this).guiTexture.pixelInset.height * ConstantPercentage) / 100;
		width = ((this).guiTexture.pixelInset.width * ConstantPercentage) / 100;
		ActualX = (this).guiTexture.pixelInset.x;
		ActualY = (this).guiTexture.pixelInset.y;
	}
	
	public void OnMouseEnter()
	{
	}
	
	public void Update()
	{
		bool isEnabled;
		isEnabled = true;
		// The preference is read every frame, so the border follows any change to mylanguage
		// without needing an event.
		if (!border.enabled && PlayerPrefs.GetInt("mylanguage") == btnNumber) {
			border.enabled = true;
		}
		if (border.enabled == isEnabled && PlayerPrefs.GetInt("mylanguage") != btnNumber) {
			border.enabled = false;
		}
	}

	public void OnMouseExit()
	{
		Rect inset = (this).guiTexture.pixelInset;
		inset.height = ActualHeight;
		inset.width = ActualWidth;
		inset.x = ActualX;
		inset.y = ActualY;
		(this).guiTexture.pixelInset = inset;
	}
	
	public void OnMouseDown()
	{
		Rect inset = (this).guiTexture.pixelInset;
		inset.height = inset.height - height;
		inset.width = inset.width - width;
		// Recentres the smaller rect: when width 200 shrinks to 189, x moves right by 5.5 and the
		// button stays centred.
		inset.x = ActualX + (ActualWidth - inset.width) / 2;
		inset.y = ActualY + (ActualHeight - inset.height) / 2;
		(this).guiTexture.pixelInset = inset;
	}

	public void OnMouseUpAsButton()
	{
		Rect inset = (this).guiTexture.pixelInset;
		inset.height = ActualHeight;
		inset.width = ActualWidth;
		inset.x = ActualX;
		inset.y = ActualY;
		(this).guiTexture.pixelInset = inset;
		
		Language.targetLanguage = btnNumber;
	}
}
