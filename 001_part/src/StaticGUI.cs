/*
 * Replaces its GUITexture image once in Start with the localized texture at index serial, if that
 * entry is within buttonsCount and non-null.
 */
using System;
using UnityEngine;

[Serializable]
public class StaticGUI : MonoBehaviour
{
	private Texture2D normalTexture;

	public int serial;

	public void Awake ()
	{
	}

	public void Start ()
	{
		if(serial <= Language.buttonsCount && Language.finalButtonTextures[serial] != null)
			guiTexture.texture = Language.finalButtonTextures[serial];
		normalTexture = (Texture2D)guiTexture.texture;
	}
}
