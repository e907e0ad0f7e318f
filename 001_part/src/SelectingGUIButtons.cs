/*
 * Swaps the GUITexture to glowTexture while the pointer is over it and back to the texture
 * captured in Awake when it leaves. On exit the size resets to the integer values recorded in
 * Start; height and width stay zero, so entering leaves the size unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class SelectingGUIButtons : MonoBehaviour
{
	private Texture2D normalTexture;
	public Texture2D glowTexture;

	private float ConstantPercentage;
	private int height;
	private int width;

	private int ActualHeight;
	private int ActualWidth;

	public SelectingGUIButtons()
	{
		ConstantPercentage = 1.5f;
	}

	public void Awake()
	{
		normalTexture = (Texture2D)guiTexture.texture;
	}

	public void Start ()
	{
		ActualHeight = (int)guiTexture.pixelInset.height;
		ActualWidth = (int)guiTexture.pixelInset.width;
		height = 0;
		width = 0;
	}

	public void OnMouseEnter()
	{
		guiTexture.texture = glowTexture;

		Rect inset = guiTexture.pixelInset;
		inset.height = inset.height - height;
		inset.width = inset.width - width;
		guiTexture.pixelInset = inset;
	}

	public void OnMouseExit()
	{
		guiTexture.texture = normalTexture;

		Rect inset = guiTexture.pixelInset;
		// Start truncated the sizes to int, so a fractional original size is restored without its
		// fraction.
		inset.height = ActualHeight;
		inset.width = ActualWidth;
		guiTexture.pixelInset = inset;
	}
}
