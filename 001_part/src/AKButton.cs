/*
 * Shows a screen-space button by cloning a prefab that carries a GUITexture and swapping its
 * picture between a normal and a glow texture, both loaded from Resources. The pixel inset is
 * centred on the stored position and sized to the shown texture times the scale. The constructor,
 * setPosition and setScale all compute it the same way, so position and scale should change only
 * through these setters to stay in step.
 */
using System;
using UnityEngine;
[Serializable]
public class AKButton : MonoBehaviour {
    Transform self;
    Texture2D normalTexture;
    Texture2D glowTexture;
    Vector2 position;
    Vector2 scale;

    public AKButton(Transform prefab, String normalImagePath,String glowImagePath,Vector2 pos) {
        normalTexture=Resources.Load(normalImagePath) as Texture2D;
        glowTexture=Resources.Load(glowImagePath) as Texture2D;
        scale = new Vector2(1, 1);
        position = pos;
        // The clone sits at the world origin, so its screen placement comes only from the pixel
        // inset set below.
        self=Instantiate(prefab, new Vector3(0, 0, 0), Quaternion.identity) as Transform;
        // The texture is assigned before the inset because the inset reads its width and height.
        self.guiTexture.texture=normalTexture;
        // Example: a 100x40 texture at scale (1,1) and pos (200,50) gives an inset at x 150, y 30,
        // 100 wide and 40 high.
        self.guiTexture.pixelInset=new Rect((-self.guiTexture.texture.width*scale.x/2)+position.x, (- self.guiTexture.texture.height*scale.y/2)+position.y, self.guiTexture.texture.width * scale.x, self.guiTexture.texture.height * scale.y);
    }

    public virtual void setNormal() {
        self.guiTexture.texture = normalTexture;
    }
    public virtual void setGlow() {
        self.guiTexture.texture = glowTexture;
    }

    public virtual void setPosition(Vector2 pos) {
        // Only x and y change here, and they use whichever texture is shown at the time; width and
        // height stay as they were.
        Rect inset = self.guiTexture.pixelInset;
        // Centres the inset on pos at the current scale, as the constructor and setScale do.
        inset.x = (-self.guiTexture.texture.width * scale.x / 2) + pos.x;
        self.guiTexture.pixelInset = inset;
        inset = self.guiTexture.pixelInset;
        inset.y = (-self.guiTexture.texture.height * scale.y / 2) + pos.y;
        self.guiTexture.pixelInset = inset;
        position = pos;
    }
    public virtual Vector2 getPosition() {
        return position;
    }
    public virtual void setScale(Vector2 scl) {
        scale = scl;
        self.guiTexture.pixelInset=new Rect((-self.guiTexture.texture.width*scale.x/2)+position.x, (- self.guiTexture.texture.height*scale.y/2)+position.y, self.guiTexture.texture.width * scale.x, self.guiTexture.texture.height * scale.y);
    }

    public virtual Vector2 getScale() {
        return scale;
    }
    public virtual void setColor(Color color) {

    }
    public virtual void update() {
        print("asdfasdfasdfadsf");
    }
}
