/*
 * Rescales every assigned GUITexture inset and GUIText offset once, in Awake, from a 480x320
 * reference layout to the current screen size, swaps in larger fonts on wide screens, then removes
 * this component.
 */
using System;
using UnityEngine;

[Serializable]
public class AdjustGUI : MonoBehaviour
{
	public GUITexture[] TextureArray;
	public GUIText[] TextArray1;
	public GUIText[] TextArray2;

	public Font BigFont1;
	public Font BigFont2;

	public float wmult;
	public float hmult;

	public void Awake () {
		// A 960x640 screen gives wmult = hmult = 2, so an inset at x=10 with width 100 becomes
		// x=20 with width 200.
		wmult = Screen.width/480.0f;
		hmult = Screen.height/320.0f;

		for (int i = 0; i < TextureArray.Length; i++) {
			Rect inset = TextureArray[i].pixelInset;
			inset.x = inset.x * wmult;
			inset.y = inset.y * hmult;
			inset.width = inset.width * wmult;
			inset.height = inset.height * hmult;
			TextureArray[i].pixelInset = inset;
		}
		TextureArray = null;

		for (int j = 0; j < TextArray1.Length; j++) {
			Vector2 offset = TextArray1[j].pixelOffset;
			offset.x = offset.x * wmult;
			offset.y = offset.y * hmult;
			TextArray1[j].pixelOffset = offset;

			// A wmult of 1.5 or more means a screen at least 720 pixels wide.
			if(wmult >= 1.5f)
				TextArray1[j].font = BigFont1;
		}
		TextArray1 = null;

		for (int k = 0; k < TextArray2.Length; k++) {
			Vector2 offset = TextArray2[k].pixelOffset;
			offset.x = offset.x * wmult;
			offset.y = offset.y * hmult;
			TextArray2[k].pixelOffset = offset;

			if(wmult >= 1.5f)
				TextArray2[k].font = BigFont2;
		}
		TextArray2 = null;

		Destroy(this);
	}
}
