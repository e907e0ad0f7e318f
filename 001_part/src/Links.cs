/*
 * Applies a body texture and a tyre colour, chosen by the 1-based indices targetTexture and
 * targetTyre, whenever they differ from the ones last applied.
 */
using System;
using UnityEngine;
[Serializable]
public class Links : MonoBehaviour {
	public Transform actualBody, onlyBody;
	public Material mtrl;
	public Texture[] textures, tyres;
	public int targetTexture, currentTexture;
	public int targetTyre, currentTyre;
	public int vehiclenumber;
	
	Color[] colors;
	
	public virtual void  Start (){
		colors = new Color[8];
		colors[0] = new Color(0f, 1f, 0f, 1f);
		colors[1] = new Color(1f, 0.5882353f, 0f, 1f);
		colors[2] = new Color(0f, 0.5882353f, 1f, 1f);
		colors[3] = new Color(0.78431374f, 0.49019608f, 0f, 1f);
		colors[4] = new Color(1f, 0.039215688f, 0.039215688f, 1f);
		colors[5] = new Color(1f, 1f, 0f, 1f);
		colors[6] = new Color(1f, 1f, 1f, 1f);
		colors[7] = new Color(0f, 0f, 0f, 1f);
	}
	
	public virtual void  Update (){
		if (currentTexture != targetTexture) {
			currentTexture = targetTexture;
			// Indices are 1-based: 1 picks textures[0], so valid values run from 1 to
			// textures.Length.
			onlyBody.renderer.material.mainTexture = textures[currentTexture - 1];
		}
		
		if (currentTyre != targetTyre) {
			currentTyre = targetTyre;
			// The tyre colour comes from the fixed eight-colour palette, so targetTyre must be 1
			// to 8.
			mtrl.color = colors[currentTyre - 1];
		}
	}
}
