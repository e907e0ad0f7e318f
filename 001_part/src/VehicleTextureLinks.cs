/*
 * Applies a texture to this object's renderer and to a reflection renderer, and a palette colour
 * to a shared tyre material, whenever the 1-based target indices differ from the ones last
 * applied.
 */
using System;
using UnityEngine;
[Serializable]
public class VehicleTextureLinks : MonoBehaviour {
	public Transform reflection;
	public Material mtrl;
	public Texture[] textures;
	public Texture[] tyres;
	public int targetTexture;
	public int currentTexture;
	public int targetTyre;
	public int currentTyre;
	Color[] colors;
	
	public virtual void  Awake (){
		// Both current indices start at 0, so setting the targets to 1 makes the first Update
		// apply the first texture and first colour.
		targetTexture = 1;
		targetTyre = 1;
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
			// The reflection gets the same texture so it always matches the body.
			renderer.material.mainTexture = textures[currentTexture - 1];
			reflection.renderer.material.mainTexture = textures[currentTexture - 1];
		}
		
		if (currentTyre != targetTyre) {
			currentTyre = targetTyre;
			mtrl.color = colors[currentTyre - 1];
		}
	}
}
