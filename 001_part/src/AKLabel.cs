/*
 * Wraps a GUIText cloned from a prefab as a bold, right-aligned white label, and forwards each
 * setter to that GUIText while mirroring position, opacity and the active state in public fields.
 */
using System;
using UnityEngine;
[Serializable]
public class AKLabel {
	Transform self;
	Transform shadow;

	public int iTag;
	public Vector2 position;
	public int opacity;

	public bool active;

	public AKLabel(Transform prefab,Vector3 pos ,String text,float size) {
		// Only x and y of pos are kept here; z is used below to place the clone in depth.
		position =pos;
		// The clone sits at the viewport centre, so pixelOffset is measured from the middle of the
		// screen, and z is set one above pos.z.
		self=Transform.Instantiate(prefab,new Vector3(0.5f,0.5f,pos.z+1), Quaternion.identity) as Transform;
		
		self.guiText.text=text;
		self.guiText.fontSize=(int)size;
		self.guiText.anchor =TextAnchor.MiddleRight;
		self.guiText.alignment = TextAlignment.Right;
        self.guiText.fontStyle = FontStyle.Bold;
        self.guiText.material.color=Color.white;
		self.guiText.pixelOffset=position;
        
		
		iTag=0;

		// Opacity is kept on a 0 to 255 scale: full alpha 1 gives 255.
		opacity=(int)(self.guiText.material.color.a*255);
	}

	public virtual void setString(String text) {
		self.gameObject.guiText.text=text;
	}

	public virtual void setPosition(Vector2 pos) {
		self.gameObject.guiText.pixelOffset=pos;
		position=pos;
	}

	public virtual void setAnchor(TextAnchor anchor) {
		self.guiText.anchor=anchor;
	}

	public virtual void setAlignment(TextAlignment alignment) {
		self.guiText.alignment=alignment;
	}

	public virtual void setColor(Color color) {
		self.gameObject.guiText.material.color=color;
	}
	
	public virtual void setOpacity(int opc) {
		opacity=opc;
		// Keeps the current RGB and changes only alpha; 128 gives about 0.502.
		self.gameObject.guiText.material.color=new Color(self.gameObject.guiText.material.color.r,self.gameObject.guiText.material.color.g,self.gameObject.guiText.material.color.b,(float)opacity/255);
	}
	
	public virtual void setShadowColor(Color color) {}
	
	public virtual void setFont(Font font) {
		self.gameObject.guiText.font=font;
	}

	public virtual void setActive(bool bl) {
		self.gameObject.active=bl;
		// Callers read this field to know whether the label is shown.
		active=bl;
	}
}
