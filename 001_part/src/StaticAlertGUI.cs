/*
 * Shows one of eight localized alert images on this GUITexture, chosen by the shared static
 * currentAlert. Start looks up each serial index in Language.finalButtonTextures and keeps only
 * entries within buttonsCount that are non-null. Update compares the texture every frame, so any
 * code setting currentAlert to a value from 1 to 8 switches the image. Awake resets currentAlert
 * to 1 whenever an instance wakes.
 */
using System;
using UnityEngine;

[Serializable]
public class StaticAlertGUI : MonoBehaviour
{
	/// <summary>
	/// This field is shared by all instances; a value outside 1 to 8 matches no case in Update and
	/// leaves the current texture in place.
	/// </summary>
	public static int currentAlert;
	private Texture2D normalTexture1;
	private Texture2D normalTexture2;
	private Texture2D normalTexture3;
	private Texture2D normalTexture4;
	private Texture2D normalTexture5;
	private Texture2D normalTexture6;
	private Texture2D normalTexture7;
	private Texture2D normalTexture8;

	public int serial1;
	public int serial2;
	public int serial3;
	public int serial4;
	public int serial5;
	public int serial6;
	public int serial7;
	public int serial8;

	public void Awake ()
	{
		currentAlert = 1;
	}

	public void Start ()
	{
		// A serial that fails this check leaves its texture field null, so selecting that alert
		// number later clears the image.
		if(serial1 <= Language.buttonsCount && Language.finalButtonTextures[serial1] != null)
			normalTexture1 = Language.finalButtonTextures[serial1];
		if(serial2 <= Language.buttonsCount && Language.finalButtonTextures[serial2] != null)
			normalTexture2 = Language.finalButtonTextures[serial2];
		if(serial3 <= Language.buttonsCount && Language.finalButtonTextures[serial3] != null)
			normalTexture3 = Language.finalButtonTextures[serial3];
		if(serial4 <= Language.buttonsCount && Language.finalButtonTextures[serial4] != null)
			normalTexture4 = Language.finalButtonTextures[serial4];
		if(serial5 <= Language.buttonsCount && Language.finalButtonTextures[serial5] != null)
			normalTexture5 = Language.finalButtonTextures[serial5];
		if(serial6 <= Language.buttonsCount && Language.finalButtonTextures[serial6] != null)
			normalTexture6 = Language.finalButtonTextures[serial6];
		if(serial7 <= Language.buttonsCount && Language.finalButtonTextures[serial7] != null)
			normalTexture7 = Language.finalButtonTextures[serial7];
		if(serial8 <= Language.buttonsCount && Language.finalButtonTextures[serial8] != null)
			normalTexture8 = Language.finalButtonTextures[serial8];

		// Alert 1 is shown first, matching the value Awake assigns.
		guiTexture.texture = normalTexture1;
	}

	public void Update ()
	{
		int number = currentAlert;

		switch (number)
		{
		case 1 :
			// The inequality check skips reassigning the texture on frames where it already
			// matches.
			if(guiTexture.texture != normalTexture1)
				guiTexture.texture = normalTexture1;
		break;
		case 2 :
			if(guiTexture.texture != normalTexture2)
				guiTexture.texture = normalTexture2;
		break;
		case 3 :
			if(guiTexture.texture != normalTexture3)
				guiTexture.texture = normalTexture3;
		break;
		case 4 :
			if(guiTexture.texture != normalTexture4)
				guiTexture.texture = normalTexture4;
		break;
		case 5 :
			if(guiTexture.texture != normalTexture5)
				guiTexture.texture = normalTexture5;
		break;
		case 6 :
			if(guiTexture.texture != normalTexture6)
				guiTexture.texture = normalTexture6;
		break;
		case 7 :
			if(guiTexture.texture != normalTexture7)
				guiTexture.texture = normalTexture7;
		break;
		case 8 :
			if(guiTexture.texture != normalTexture8)
				guiTexture.texture = normalTexture8;
		break;
		}	
	}
}
