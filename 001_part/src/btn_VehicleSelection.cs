/*
 * Drives one button of the vehicle selection screen, and btnType sets its role. Type 1 buttons
 * store their btnNumber in VehicleDisplayRotation.currentSelectedItem and glow while chosen. Types
 * 2 to 4 are shown only while that value equals their btnType, so type 1 buttons pick which group
 * is visible. Types 2 and 3 read a per-car saved status to pick their texture. Type 4 follows
 * upgradePrice, where -1 disables it. Types 2 and 3 show a price label only while glowing, and
 * type 4 only while not glowing.
 */
using System;
using UnityEngine;
[Serializable]
public class btn_VehicleSelection : MonoBehaviour {
	
	public int btnType, btnNumber;
	Texture2D normalTexture;
	public Transform labelPrefab;
	public Texture2D glowTexture;
	private AKLabel priceLabel;
	private int upgradePriceLocal;
	public int serial;
	
	public virtual void  Start (){
		if (btnType == 1 || btnType == 4)
			guiTexture.texture = Language.finalButtonTextures[serial];
		normalTexture = (Texture2D)this.guiTexture.texture;
		// Text size scales with screen height: 20 at 640 pixels, 30 at 960.
		int textSize = (20 * Screen.height / 640);	
			
		if (btnType == 2 && btnNumber >= 4) {
			// Subtracting half the screen turns the inset corner into an offset from the screen
			// centre, as AKLabel expects. Example: inset x 100, width 200 and screen width 1024
			// give 100 + 110 - 512 = -302.
			priceLabel = new AKLabel(labelPrefab, new Vector3(this.guiTexture.pixelInset.x + this.guiTexture.pixelInset.width * 0.55f - Screen.width / 2f, this.guiTexture.pixelInset.y + this.guiTexture.pixelInset.height * 0.89f - Screen.height / 2f, 3), String.Format("{0:F0}", VehicleDisplayRotation.paintPrice[btnNumber]), textSize);
			priceLabel.setAnchor(TextAnchor.UpperCenter);
			priceLabel.setAlignment(TextAlignment.Left);
			priceLabel.setColor(Color.black);
		}
		
		if (btnType == 3 && btnNumber >= 4) {
			priceLabel = new AKLabel(labelPrefab, new Vector3(this.guiTexture.pixelInset.x + this.guiTexture.pixelInset.width * 0.55f - Screen.width / 2f, this.guiTexture.pixelInset.y + this.guiTexture.pixelInset.height * 0.89f - Screen.height / 2f, 3), String.Format("{0:F0}", VehicleDisplayRotation.tyrePrice[btnNumber]), textSize);
			priceLabel.setAnchor(TextAnchor.UpperCenter);
			priceLabel.setAlignment(TextAlignment.Left);
			priceLabel.setColor(Color.black);
		}
		
		if (btnType == 4) {
			priceLabel = new AKLabel(labelPrefab, new Vector3(this.guiTexture.pixelInset.x + this.guiTexture.pixelInset.width * 0.48f - Screen.width / 2f,
																this.guiTexture.pixelInset.y + this.guiTexture.pixelInset.height * 0.26f - Screen.height / 2f, 3),
																String.Format("{0:F0}", VehicleDisplayRotation.upgradePrice[btnNumber]), textSize);
			priceLabel.setAnchor(TextAnchor.MiddleLeft);
			priceLabel.setAlignment(TextAlignment.Left);
			upgradePriceLocal = 0;
		}
		
		// Labels start hidden, and Update decides when to show them.
		if (priceLabel != null)
			priceLabel.setActive(false);
	}
	
	public virtual void  Update (){
		// Comparisons with local below are just comparisons with true.
		bool local = true;
		if (btnType == 1) {
			if (VehicleDisplayRotation.currentSelectedItem == btnNumber) {
				if (this.guiTexture.texture != glowTexture) {
					this.guiTexture.texture = glowTexture;
				}
			}
			
			if (VehicleDisplayRotation.currentSelectedItem != btnNumber) {
				if (this.guiTexture.texture != normalTexture)
					this.guiTexture.texture = normalTexture;
			}
		}
		
		if (btnType == 2  || btnType  == 3 || btnType == 4) {
			// Shows this button only while its group is the selected one, and hides it otherwise.
			if (VehicleDisplayRotation.currentSelectedItem == btnType && this.guiTexture.enabled == false)
				this.guiTexture.enabled = true;
			
			if (VehicleDisplayRotation.currentSelectedItem != btnType && this.guiTexture.enabled == local)
				this.guiTexture.enabled = false;
			
			// Moves the shared border to this swatch when it matches the displayed car's current
			// texture or tyre, which is read from the VehicleTextureLinks on
			// currentUpperTransform.
			if (VehicleDisplayRotation.currentSelectedItem == 2 &&
				((VehicleTextureLinks)(VehicleDisplayRotation.currentUpperTransform.GetComponent(typeof(VehicleTextureLinks)))).targetTexture == btnNumber &&
				this.guiTexture.enabled == local)
					VehicleDisplayRotation.colourBorderPosition = new Vector2(this.guiTexture.pixelInset.x, this.guiTexture.pixelInset.y);
				
			if (VehicleDisplayRotation.currentSelectedItem == 3 &&
				((VehicleTextureLinks)(VehicleDisplayRotation.currentUpperTransform.GetComponent(typeof(VehicleTextureLinks)))).targetTyre == btnNumber &&
				this.guiTexture.enabled == local)
					VehicleDisplayRotation.colourBorderPosition = new Vector2(this.guiTexture.pixelInset.x, this.guiTexture.pixelInset.y);
			
			
			if (priceLabel != null) {
				// When the features are hidden, every price label is hidden whatever the button
				// state.
				if (VehicleDisplayRotation.featuresVisible == false) {
					if (priceLabel.active == local)
						priceLabel.setActive(false);
				} else {
					if (btnType == 2 || btnType == 3) {
						// Paint and tyre prices show only while the swatch glows, which happens
						// when its saved status is 0.
						if (this.guiTexture.enabled == local && this.guiTexture.texture == glowTexture && !priceLabel.active)
							priceLabel.setActive(true);
						
						if (!this.guiTexture.enabled  || this.guiTexture.texture == normalTexture)
							if (priceLabel.active == local)
								priceLabel.setActive(false);
					}
					
					if (btnType == 4) {
						// The upgrade price shows only while the button is not glowing, which
						// happens when its price is not -1.
						if (this.guiTexture.enabled == local && this.guiTexture.texture != glowTexture && !priceLabel.active)
							priceLabel.setActive(true);
						
						if (!this.guiTexture.enabled && priceLabel.active == local)
							priceLabel.setActive(false);
					}
				}
			}
		}
		
		if (btnType == 2) {
			// The key joins the displayed car and the button, for example car 2 and button 5 give
			// paintStatus2_5. A missing key reads as 0 and so glows, and values other than 0 or 1
			// leave the texture unchanged.
			if (PlayerPrefs.GetInt(String.Format("paintStatus{0:F0}_{1:F0}", 
								VehicleDisplayRotation.targetDisplayedCar, 
								btnNumber)) == 0 && this.guiTexture.texture != glowTexture)
					this.guiTexture.texture = glowTexture;
			
			if (PlayerPrefs.GetInt(String.Format("paintStatus{0:F0}_{1:F0}", 
								VehicleDisplayRotation.targetDisplayedCar, 
								btnNumber)) == 1 && this.guiTexture.texture != normalTexture)
					this.guiTexture.texture = normalTexture;
		}
		
		if (btnType == 3) {
			if (PlayerPrefs.GetInt(String.Format("tyreStatus{0:F0}_{1:F0}", 
								VehicleDisplayRotation.targetDisplayedCar, 
								btnNumber)) == 0 && this.guiTexture.texture != glowTexture)
					this.guiTexture.texture = glowTexture;
			
			if (PlayerPrefs.GetInt(String.Format("tyreStatus{0:F0}_{1:F0}", 
								VehicleDisplayRotation.targetDisplayedCar, 
								btnNumber)) == 1 && this.guiTexture.texture != normalTexture)
					this.guiTexture.texture = normalTexture;
		}
		
		// upgradePriceLocal starts at 0, so this runs on the first Update unless the price is
		// already 0, and again on each later change.
		if (btnType == 4 && upgradePriceLocal != VehicleDisplayRotation.upgradePrice[btnNumber]) {
			upgradePriceLocal = VehicleDisplayRotation.upgradePrice[btnNumber];
				
			if (upgradePriceLocal != -1) {
				priceLabel.setString(String.Format("{0:F0}", VehicleDisplayRotation.upgradePrice[btnNumber]));
				((ZoomingGUINew)GetComponent(typeof(ZoomingGUINew))).flag = 0;
				this.guiTexture.texture = normalTexture;
			} else {
				((ZoomingGUINew)GetComponent(typeof(ZoomingGUINew))).flag = 1;
				this.guiTexture.texture = glowTexture;
				priceLabel.setActive(false);
			}
		}
	}
	
	/// <summary>
	/// Types 1 to 3 act on press; type 4 acts only on release over the same element.
	/// </summary>
	public virtual void  OnMouseDown (){
		if (btnType == 1)
			VehicleDisplayRotation.currentSelectedItem = btnNumber;
		
		if (btnType == 2)
			VehicleDisplayRotation.selectedColour = btnNumber;
		
		if (btnType == 3)
			VehicleDisplayRotation.selectedTyre = btnNumber;
	}
	
	public virtual void  OnMouseUpAsButton (){
		// Clicks are ignored while the upgrade price is -1.
		if (btnType == 4 && upgradePriceLocal != -1) 
			VehicleDisplayRotation.selectedUpgrade = btnNumber;
	}
}
