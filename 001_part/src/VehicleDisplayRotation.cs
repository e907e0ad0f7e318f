/*
 * Runs a vehicle showroom screen. It seeds and reads per-vehicle ownership, stats, paint, tyre and
 * cash values in PlayerPrefs, shows one vehicle model at a time with a bobbing animation and drag
 * rotation, and runs a buy and confirm flow for vehicles, paint, tyres and stat upgrades. Awake
 * fills the price and stat tables and loads the saved selection, and Start lays out the stat bars,
 * labels and frames. Update then polls public static request fields every frame and reacts by
 * swapping models, opening alerts or committing purchases. Navigation closes the frames with
 * iTween and loads the chosen scene when the tween finishes.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class VehicleDisplayRotation : MonoBehaviour
{
	public VehicleDisplayRotation()
	{
	}
	
	/// <summary>
	/// Runs before Start, so the tables, the seeded PlayerPrefs and upgradePrice all exist by the
	/// time Start draws the bars. Every table is sized 11 but only indices 1 to 8 are filled, and
	/// index 0 stays zero, because vehicle, paint and tyre numbers here are 1-based.
	/// </summary>
	public virtual void Awake()
	{
		// Vehicle prices by vehicle number. Vehicle 1 costs 0 and is the one marked owned on first
		// run.
		this.vehiclePrice = new int[11];
		this.vehiclePrice[1] = 0;
		this.vehiclePrice[2] = 5000;
		this.vehiclePrice[3] = 7000;
		this.vehiclePrice[4] = 15000;
		this.vehiclePrice[5] = 17000;
		this.vehiclePrice[6] = 45000;
		this.vehiclePrice[7] = 55000;
		this.vehiclePrice[8] = 70000;
		// Paint and tyre prices are indexed by option number, not by vehicle, so an option costs
		// the same on every vehicle. Options 1 to 3 cost 0, and they are the options marked owned
		// on first run.
		VehicleDisplayRotation.paintPrice = new int[11];
		VehicleDisplayRotation.paintPrice[1] = 0;
		VehicleDisplayRotation.paintPrice[2] = 0;
		VehicleDisplayRotation.paintPrice[3] = 0;
		VehicleDisplayRotation.paintPrice[4] = 1000;
		VehicleDisplayRotation.paintPrice[5] = 1500;
		VehicleDisplayRotation.paintPrice[6] = 2500;
		VehicleDisplayRotation.paintPrice[7] = 2500;
		VehicleDisplayRotation.paintPrice[8] = 1500;
		VehicleDisplayRotation.tyrePrice = new int[11];
		VehicleDisplayRotation.tyrePrice[1] = 0;
		VehicleDisplayRotation.tyrePrice[2] = 0;
		VehicleDisplayRotation.tyrePrice[3] = 0;
		VehicleDisplayRotation.tyrePrice[4] = 500;
		VehicleDisplayRotation.tyrePrice[5] = 1000;
		VehicleDisplayRotation.tyrePrice[6] = 1500;
		VehicleDisplayRotation.tyrePrice[7] = 1500;
		VehicleDisplayRotation.tyrePrice[8] = 2000;
		// Base stat values per vehicle, as a percentage of a bar's full width. They are saved as
		// starting values on first run and act as the zero point of the upgrade price formula.
		this.speedPercent = new float[11];
		this.handlingPercent = new float[11];
		this.breakPercent = new float[11];
		this.speedPercent[1] = 35;
		this.handlingPercent[1] = 30;
		this.breakPercent[1] = 20;
		this.speedPercent[2] = 40;
		this.handlingPercent[2] = 25;
		this.breakPercent[2] = 25;
		this.speedPercent[3] = 35;
		this.handlingPercent[3] = 35;
		this.breakPercent[3] = 30;
		this.speedPercent[4] = 45;
		this.handlingPercent[4] = 30;
		this.breakPercent[4] = 25;
		this.speedPercent[5] = 40;
		this.handlingPercent[5] = 45;
		this.breakPercent[5] = 40;
		this.speedPercent[6] = 55;
		this.handlingPercent[6] = 55;
		this.breakPercent[6] = 60;
		this.speedPercent[7] = 65;
		this.handlingPercent[7] = 65;
		this.breakPercent[7] = 70;
		this.speedPercent[8] = 75;
		this.handlingPercent[8] = 60;
		this.breakPercent[8] = 65;
		// Upper limit per stat per vehicle. Once the saved value reaches it, the upgrade price
		// becomes -1. These public arrays are replaced here, so values set in the inspector do not
		// survive Awake.
		this.speedMaximum = new float[11];
		this.handlingMaximum = new float[11];
		this.breakMaximum = new float[11];
		this.speedMaximum[1] = 50;
		this.handlingMaximum[1] = 45;
		this.breakMaximum[1] = 30;
		this.speedMaximum[2] = 55;
		this.handlingMaximum[2] = 40;
		this.breakMaximum[2] = 35;
		this.speedMaximum[3] = 55;
		this.handlingMaximum[3] = 50;
		this.breakMaximum[3] = 50;
		this.speedMaximum[4] = 60;
		this.handlingMaximum[4] = 50;
		this.breakMaximum[4] = 50;
		this.speedMaximum[5] = 65;
		this.handlingMaximum[5] = 55;
		this.breakMaximum[5] = 60;
		this.speedMaximum[6] = 70;
		this.handlingMaximum[6] = 65;
		this.breakMaximum[6] = 75;
		this.speedMaximum[7] = 80;
		this.handlingMaximum[7] = 75;
		this.breakMaximum[7] = 80;
		this.speedMaximum[8] = 90;
		this.handlingMaximum[8] = 85;
		this.breakMaximum[8] = 85;
		// First-run seeding. On a fresh install the key is absent, so GetInt returns the default
		// 1. The block sets the key to 2 at its end, so it runs once per install.
		if (PlayerPrefs.GetInt("firstTimeFlag", 1) == 1)
		{
			for (int i = 1; i <= 8; i++)
			{
				// The speed key is written with the text speedPercernt here and read with the same
				// text in Awake and Update. If it is changed in one place only, reads fall back to
				// the base value.
				PlayerPrefs.SetInt(String.Format("speedPercernt{0:F0}", i), System.Convert.ToInt32(this.speedPercent[i]));
				PlayerPrefs.SetInt(String.Format("handlingPercent{0:F0}", i), System.Convert.ToInt32(this.handlingPercent[i]));
				PlayerPrefs.SetInt(String.Format("breakPercent{0:F0}", i), System.Convert.ToInt32(this.breakPercent[i]));
				// Each vehicle starts with paint option 1 and tyre option 1 selected, and starts
				// locked (status 0).
				PlayerPrefs.SetInt(String.Format("selectedColour{0:F0}", i), 1);
				PlayerPrefs.SetInt(String.Format("selectedTyre{0:F0}", i), 1);
				PlayerPrefs.SetInt(String.Format("vehicleStatus{0:F0}", i), 0);
				// Options 1 to 3 are owned on every vehicle, and 4 to 8 must be bought per
				// vehicle. The key combines vehicle and option, so paintStatus2_5 is option 5 on
				// vehicle 2.
				for (int j = 1; j <= 8; j++)
				{
					if (j <= 3)
					{
						PlayerPrefs.SetInt(String.Format("paintStatus{0:F0}_{1:F0}", i, j), 1);
						PlayerPrefs.SetInt(String.Format("tyreStatus{0:F0}_{1:F0}", i, j), 1);
					}
					else
					{
						PlayerPrefs.SetInt(String.Format("paintStatus{0:F0}_{1:F0}", i, j), 0);
						PlayerPrefs.SetInt(String.Format("tyreStatus{0:F0}_{1:F0}", i, j), 0);
					}
				}
			}
			// The loop has already locked all eight vehicles, and this line then unlocks vehicle
			// 1, so a fresh player owns one vehicle and starts with 0 cash.
			PlayerPrefs.SetInt(String.Format("vehicleStatus{0:F0}", 1), 1);
			PlayerPrefs.SetInt("availableCash", 0);
			PlayerPrefs.SetInt("themeStatus_1", 1);
			PlayerPrefs.SetInt("themeStatus_2", 0);
			PlayerPrefs.SetInt("themeStatus_3", 0);
			PlayerPrefs.SetInt("themeStatus_4", 0);
			PlayerPrefs.SetInt("firstTimeFlag", 2);
			print("writing...");
		}
		// Restores the last viewed vehicle, or vehicle 1 if none was saved, then loads that
		// vehicle's saved colour, tyre and stats.
		VehicleDisplayRotation.targetDisplayedCar = PlayerPrefs.GetInt("selectedCar", 1);
		VehicleDisplayRotation.selectedColour = PlayerPrefs.GetInt(String.Format("selectedColour{0:F0}", VehicleDisplayRotation.targetDisplayedCar), 1);
		VehicleDisplayRotation.selectedTyre = PlayerPrefs.GetInt(String.Format("selectedTyre{0:F0}", VehicleDisplayRotation.targetDisplayedCar), 1);
		// Each saved stat falls back to the vehicle's base value when its key is absent.
		this.speedSelected = System.Convert.ToInt32(PlayerPrefs.GetInt(String.Format("speedPercernt{0:F0}", VehicleDisplayRotation.targetDisplayedCar), System.Convert.ToInt32(this.speedPercent[VehicleDisplayRotation.targetDisplayedCar])));
		this.handlingSelected = System.Convert.ToInt32(PlayerPrefs.GetInt(String.Format("handlingPercent{0:F0}", VehicleDisplayRotation.targetDisplayedCar), System.Convert.ToInt32(this.handlingPercent[VehicleDisplayRotation.targetDisplayedCar])));
		this.breakSelected = System.Convert.ToInt32(PlayerPrefs.GetInt(String.Format("breakPercent{0:F0}", VehicleDisplayRotation.targetDisplayedCar), System.Convert.ToInt32(this.breakPercent[VehicleDisplayRotation.targetDisplayedCar])));
		// Indices 1, 2 and 3 hold the speed, handling and brake upgrade prices. Each price is 500
		// times one more than the number of 5-point steps already bought. For vehicle 1, speed
		// base 35 and saved 45 give ((45-35)/5+1)*500 = 1500.
		VehicleDisplayRotation.upgradePrice = new int[5];
		VehicleDisplayRotation.upgradePrice[1] = System.Convert.ToInt32((((this.speedSelected - this.speedPercent[VehicleDisplayRotation.targetDisplayedCar]) / 5) + 1) * 500);
		VehicleDisplayRotation.upgradePrice[2] = System.Convert.ToInt32((((this.handlingSelected - this.handlingPercent[VehicleDisplayRotation.targetDisplayedCar]) / 5) + 1) * 500);
		VehicleDisplayRotation.upgradePrice[3] = System.Convert.ToInt32((((this.breakSelected - this.breakPercent[VehicleDisplayRotation.targetDisplayedCar]) / 5) + 1) * 500);
		// A stat at or above its maximum marks its upgrade as unavailable with -1. For vehicle 1
		// speed (maximum 50) this happens after three upgrades take it from 35 to 50.
		if (!(this.speedSelected < this.speedMaximum[VehicleDisplayRotation.targetDisplayedCar]))
		{
			VehicleDisplayRotation.upgradePrice[1] = -1;
		}
		if (!(this.handlingSelected < this.handlingMaximum[VehicleDisplayRotation.targetDisplayedCar]))
		{
			VehicleDisplayRotation.upgradePrice[2] = -1;
		}
		if (!(this.breakSelected < this.breakMaximum[VehicleDisplayRotation.targetDisplayedCar]))
		{
			VehicleDisplayRotation.upgradePrice[3] = -1;
		}
		MusicPlayingScipt.targetMusicFlag = "menu";
	}
	
	/// <summary>
	/// Runs after Awake, so the selected stats, the maximum tables and targetDisplayedCar are
	/// already loaded.
	/// </summary>
	public virtual void Start()
	{
		// An option4 value of 2 mutes this object's AudioSource. Any other value, including an
		// absent key read as 0, leaves the volume unchanged.
		if (PlayerPrefs.GetInt("option4") == 2)
		{
			this.audio.volume = 0;
		}
		this.lockGroup.active = false;
		this.alertGroup.active = false;
		VehicleDisplayRotation.featuresVisible = true;
		// vehiclesReflectonArray is indexed with the same indices as vehiclesArray in the loops
		// below, so it must be at least as long.
		VehicleDisplayRotation.totalVehicles = Extensions.get_length((System.Array)this.vehiclesArray);
		// Item 2 is selected at the start, so Update shows the colour border first.
		VehicleDisplayRotation.currentSelectedItem = 2;
		VehicleDisplayRotation.buyVehicleFlag = 0;
		VehicleDisplayRotation.selectedUpgrade = 0;
		// The full bar widths are taken from the inspector before the bars are shrunk below. Later
		// rescaling uses these stored widths, because pixelInset.width no longer holds the full
		// width after this.
		this.speedWidth = this.speedBar.pixelInset.width;
		this.handlingWidth = this.handlingBar.pixelInset.width;
		this.breakWidth = this.breakBar.pixelInset.width;
		this.availableCash = PlayerPrefs.GetInt("availableCash", 0);
		// Each bar's width is its full width scaled by the stat as a percentage. A 200-pixel bar
		// with speed 40 becomes 80 pixels wide.
		Rect speedRect = this.speedBar.pixelInset;
		speedRect.width = (this.speedWidth * this.speedSelected) / 100;
		this.speedBar.pixelInset = speedRect;
		Rect handlingRect = this.handlingBar.pixelInset;
		handlingRect.width = (this.handlingWidth * this.handlingSelected) / 100;
		this.handlingBar.pixelInset = handlingRect;
		Rect breakRect = this.breakBar.pixelInset;
		breakRect.width = (this.breakWidth * this.breakSelected) / 100;
		this.breakBar.pixelInset = breakRect;
		// Each max line sits at the bar's left edge plus the maximum as a percentage of full
		// width. With x 100, width 200 and a maximum of 50, the line lands at x 200.
		Rect speedLineRect = this.speedMaxLine.pixelInset;
		speedLineRect.x = this.speedBar.pixelInset.x + ((this.speedWidth * this.speedMaximum[VehicleDisplayRotation.targetDisplayedCar]) / 100);
		this.speedMaxLine.pixelInset = speedLineRect;
		Rect handlingLineRect = this.handlingMaxLine.pixelInset;
		handlingLineRect.x = this.handlingBar.pixelInset.x + ((this.handlingWidth * this.handlingMaximum[VehicleDisplayRotation.targetDisplayedCar]) / 100);
		this.handlingMaxLine.pixelInset = handlingLineRect;
		Rect breakLineRect = this.breakMaxLine.pixelInset;
		breakLineRect.x = this.breakBar.pixelInset.x + ((this.breakWidth * this.breakMaximum[VehicleDisplayRotation.targetDisplayedCar]) / 100);
		this.breakMaxLine.pixelInset = breakLineRect;
		// Hides every model and reflection, then shows only entry currentlyDisplayedCar - 1,
		// because vehicle numbers are 1-based and arrays are 0-based. Here currentlyDisplayedCar
		// is the inspector value; if it differs from targetDisplayedCar, Update switches to the
		// target on its first frame.
		for (int i = 0; i < Extensions.get_length((System.Array)this.vehiclesArray); i++)
		{
			((Component)this.vehiclesArray[i]).gameObject.active = false;
			((Component)this.vehiclesReflectonArray[i]).gameObject.active = false;
		}
		((Component)this.vehiclesArray[this.currentlyDisplayedCar - 1]).gameObject.active = true;
		((Component)this.vehiclesReflectonArray[this.currentlyDisplayedCar - 1]).gameObject.active = true;
		// The shown model; movedown, moveup and the texture changes in Update all act on it.
		VehicleDisplayRotation.currentUpperTransform = this.vehiclesArray[this.currentlyDisplayedCar - 1];
		// Font size scales with screen width against a 1024-pixel reference using integer
		// division. A width of 1024 gives 20, and 800 gives 15.
		int fontRatio = (20 * Screen.width) / 1024;
		// Label positions use coordinates centred on the screen, so inset values are shifted by
		// half the screen size. Each label is placed right of its bar's full width plus 1% of
		// screen width, and slightly below the bar's y.
		Vector3 speedPos = new Vector3((-Screen.width / 2f) + this.speedBar.pixelInset.x + this.speedWidth + (Screen.width * 0.01f), (-Screen.height / 2f) + this.speedBar.pixelInset.y - (Screen.width * 0.005f), 1);
		this.speedLabel222 = new AKLabel(this.labelPrefab, speedPos, String.Format("{0:F0}", this.speedSelected), fontRatio);
		this.speedLabel222.setAnchor(TextAnchor.LowerLeft);
		this.speedLabel222.setAlignment(TextAlignment.Left);
		Vector3 handlingPos = new Vector3((-Screen.width / 2f) + this.handlingBar.pixelInset.x + this.handlingWidth + (Screen.width * 0.01f), (-Screen.height / 2f) + this.handlingBar.pixelInset.y - (Screen.width * 0.005f), 1);
		this.handlingLabel222 = new AKLabel(this.labelPrefab, handlingPos, String.Format("{0:F0}", this.handlingSelected), fontRatio);
		this.handlingLabel222.setAnchor(TextAnchor.LowerLeft);
		this.handlingLabel222.setAlignment(TextAlignment.Left);
		Vector3 breakPos = new Vector3((-Screen.width / 2f) + this.breakBar.pixelInset.x + this.breakWidth + (Screen.width * 0.01f), (-Screen.height / 2f) + this.breakBar.pixelInset.y - (Screen.width * 0.005f), 1);
		this.breakLabel222 = new AKLabel(this.labelPrefab, breakPos, String.Format("{0:F0}", this.breakSelected), fontRatio);
		this.breakLabel222.setAnchor(TextAnchor.LowerLeft);
		this.breakLabel222.setAlignment(TextAlignment.Left);
		// The cash label sits near the top right, 6 font units in from the right edge and 3 down
		// from the top.
		Vector3 cashPos = new Vector3((Screen.width / 2f) - (fontRatio * 6), (Screen.height / 2f) - (fontRatio * 3.0f), 1);
		this.cashLabel = new AKLabel(this.labelPrefab, cashPos, String.Format("{0:F0}", this.availableCash), fontRatio * 1.3f);
		this.cashLabel.setAnchor(TextAnchor.MiddleLeft);
		this.cashLabel.setAlignment(TextAlignment.Left);
		// Places the cash icon left of the label. It converts the label's centred x back to screen
		// pixels, subtracts 1.2 icon widths, then centres the icon vertically on the label.
		Rect cashRect = this.cashGui.pixelInset;
		cashRect.x = (this.cashLabel.position.x + (Screen.width / 2f)) - (this.cashGui.pixelInset.width * 1.2f);
		this.cashGui.pixelInset = cashRect;
		cashRect = this.cashGui.pixelInset;
		cashRect.y = (this.cashLabel.position.y + (Screen.height / 2f)) - (this.cashGui.pixelInset.height / 2);
		this.cashGui.pixelInset = cashRect;
		Vector3 alertPos = new Vector3((15 * Screen.width) / 1024, (42 * Screen.height) / 768, 7);
		// This is only the starting text. showAlert replaces it with the bare price before the
		// alert is shown.
		this.alertLabel = new AKLabel(this.labelPrefab, alertPos, String.Format("DO YOU WANT TO BUY THIS ITEM FOR \n{0:F0} CASH?", this.availableCash), fontRatio * 1.3f);
		this.alertLabel.setAnchor(TextAnchor.MiddleLeft);
		this.alertLabel.setAlignment(TextAlignment.Center);
		this.alertLabel.setActive(false);
		Vector3 pricePos = new Vector3((Screen.width * 0.02f), (Screen.height * 0.05f), 1);
		// Starts hidden with vehicle 2's price. Update sets the real price when a locked vehicle
		// is shown.
		this.vehiclePriceLabel = new AKLabel(this.labelPrefab, pricePos, String.Format("{0:F0}", this.vehiclePrice[2]), fontRatio * 1.3f);
		this.vehiclePriceLabel.setAnchor(TextAnchor.MiddleRight);
		this.vehiclePriceLabel.setAlignment(TextAlignment.Center);
		this.vehiclePriceLabel.setActive(false);
		this.audio.PlayOneShot(this.closeSound);
		// The frames move apart to x 1 and -1 over 0.5 s. checkNavigationButtons moves them back
		// to 0 before a scene change.
		iTween.MoveTo((((Component)this.frameRight)).gameObject, iTween.Hash("position", new Vector3(1, this.frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.easeInSine, "time", 0.5f));
		iTween.MoveTo((((Component)this.frameLeft)).gameObject, iTween.Hash("position", new Vector3(-1, this.frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.easeInSine, "time", 0.5f));
		// Starts the endless up and down bob of the shown model.
		this.movedown();
		print(VehicleDisplayRotation.targetDisplayedCar);
	}
	
	/// <summary>
	/// Polls the shared static fields every frame in a fixed order: border placement, vehicle
	/// switch, colour, tyre, upgrade, purchase flag, then navigation. Colour, tyre and upgrade
	/// requests open an alert only while alertGroup is inactive, so at most one of those alerts is
	/// open at a time.
	/// </summary>
	public virtual void Update()
	{
		// Both borders follow the same static position; only their visibility differs.
		Rect colourRect = this.colourBorder.pixelInset;
		colourRect.x = VehicleDisplayRotation.colourBorderPosition.x;
		this.colourBorder.pixelInset = colourRect;
		colourRect = this.colourBorder.pixelInset;
		colourRect.y = VehicleDisplayRotation.colourBorderPosition.y;
		this.colourBorder.pixelInset = colourRect;
		Rect tyreRect = this.tyreBorder.pixelInset;
		tyreRect.x = VehicleDisplayRotation.colourBorderPosition.x;
		this.tyreBorder.pixelInset = tyreRect;
		tyreRect = this.tyreBorder.pixelInset;
		tyreRect.y = VehicleDisplayRotation.colourBorderPosition.y;
		this.tyreBorder.pixelInset = tyreRect;
		// Item 2 shows the colour border, item 3 shows the tyre border, and any other value hides
		// both.
		if (VehicleDisplayRotation.currentSelectedItem == 2)
		{
			((Component)this.colourBorder).guiTexture.enabled = true;
			((Component)this.tyreBorder).guiTexture.enabled = false;
		}
		else if (VehicleDisplayRotation.currentSelectedItem == 3)
		{
			((Component)this.colourBorder).guiTexture.enabled = false;
			((Component)this.tyreBorder).guiTexture.enabled = true;
		}
		else
		{
			((Component)this.colourBorder).guiTexture.enabled = false;
			((Component)this.tyreBorder).guiTexture.enabled = false;
		}
		// Runs once per change of targetDisplayedCar. It copies the target into
		// currentlyDisplayedCar, so the next frame skips this block.
		if (this.currentlyDisplayedCar != VehicleDisplayRotation.targetDisplayedCar)
		{
			this.currentlyDisplayedCar = VehicleDisplayRotation.targetDisplayedCar;
			for (int i = 0; i < Extensions.get_length((System.Array)this.vehiclesArray); i++)
			{
				((Component)this.vehiclesArray[i]).gameObject.active = false;
				((Component)this.vehiclesReflectonArray[i]).gameObject.active = false;
			}
			((Component)this.vehiclesArray[this.currentlyDisplayedCar - 1]).gameObject.active = true;
			((Component)this.vehiclesReflectonArray[this.currentlyDisplayedCar - 1]).gameObject.active = true;
			VehicleDisplayRotation.currentUpperTransform = this.vehiclesArray[this.currentlyDisplayedCar - 1];
			// Saves the viewed vehicle so Awake restores it next time.
			PlayerPrefs.SetInt("selectedCar", VehicleDisplayRotation.targetDisplayedCar);
			this.speedSelected = System.Convert.ToInt32(PlayerPrefs.GetInt(String.Format("speedPercernt{0:F0}", VehicleDisplayRotation.targetDisplayedCar), System.Convert.ToInt32(this.speedPercent[VehicleDisplayRotation.targetDisplayedCar])));
			this.handlingSelected = System.Convert.ToInt32(PlayerPrefs.GetInt(String.Format("handlingPercent{0:F0}", VehicleDisplayRotation.targetDisplayedCar), System.Convert.ToInt32(this.handlingPercent[VehicleDisplayRotation.targetDisplayedCar])));
			this.breakSelected = System.Convert.ToInt32(PlayerPrefs.GetInt(String.Format("breakPercent{0:F0}", VehicleDisplayRotation.targetDisplayedCar), System.Convert.ToInt32(this.breakPercent[VehicleDisplayRotation.targetDisplayedCar])));
			// Same price rule as in Awake, recomputed for the newly shown vehicle.
			VehicleDisplayRotation.upgradePrice[1] = System.Convert.ToInt32((((this.speedSelected - this.speedPercent[VehicleDisplayRotation.targetDisplayedCar]) / 5) + 1) * 500);
			VehicleDisplayRotation.upgradePrice[2] = System.Convert.ToInt32((((this.handlingSelected - this.handlingPercent[VehicleDisplayRotation.targetDisplayedCar]) / 5) + 1) * 500);
			VehicleDisplayRotation.upgradePrice[3] = System.Convert.ToInt32((((this.breakSelected - this.breakPercent[VehicleDisplayRotation.targetDisplayedCar]) / 5) + 1) * 500);
			if (!(this.speedSelected < this.speedMaximum[VehicleDisplayRotation.targetDisplayedCar]))
			{
				VehicleDisplayRotation.upgradePrice[1] = -1;
			}
			if (!(this.handlingSelected < this.handlingMaximum[VehicleDisplayRotation.targetDisplayedCar]))
			{
				VehicleDisplayRotation.upgradePrice[2] = -1;
			}
			if (!(this.breakSelected < this.breakMaximum[VehicleDisplayRotation.targetDisplayedCar]))
			{
				VehicleDisplayRotation.upgradePrice[3] = -1;
			}
			Rect speedRect = this.speedBar.pixelInset;
			speedRect.width = (this.speedWidth * this.speedSelected) / 100;
			this.speedBar.pixelInset = speedRect;
			Rect handlingRect = this.handlingBar.pixelInset;
			handlingRect.width = (this.handlingWidth * this.handlingSelected) / 100;
			this.handlingBar.pixelInset = handlingRect;
			Rect breakRect = this.breakBar.pixelInset;
			breakRect.width = (this.breakWidth * this.breakSelected) / 100;
			this.breakBar.pixelInset = breakRect;
			this.speedLabel222.setString(String.Format("{0:F0}", this.speedSelected));
			this.handlingLabel222.setString(String.Format("{0:F0}", this.handlingSelected));
			this.breakLabel222.setString(String.Format("{0:F0}", this.breakSelected));
			Rect speedLineRect = this.speedMaxLine.pixelInset;
			speedLineRect.x = this.speedBar.pixelInset.x + ((this.speedWidth * this.speedMaximum[VehicleDisplayRotation.targetDisplayedCar]) / 100);
			this.speedMaxLine.pixelInset = speedLineRect;
			Rect handlingLineRect = this.handlingMaxLine.pixelInset;
			handlingLineRect.x = this.handlingBar.pixelInset.x + ((this.handlingWidth * this.handlingMaximum[VehicleDisplayRotation.targetDisplayedCar]) / 100);
			this.handlingMaxLine.pixelInset = handlingLineRect;
			Rect breakLineRect = this.breakMaxLine.pixelInset;
			breakLineRect.x = this.breakBar.pixelInset.x + ((this.breakWidth * this.breakMaximum[VehicleDisplayRotation.targetDisplayedCar]) / 100);
			this.breakMaxLine.pixelInset = breakLineRect;
			VehicleDisplayRotation.selectedColour = PlayerPrefs.GetInt(String.Format("selectedColour{0:F0}", VehicleDisplayRotation.targetDisplayedCar), 1);
			VehicleDisplayRotation.selectedTyre = PlayerPrefs.GetInt(String.Format("selectedTyre{0:F0}", VehicleDisplayRotation.targetDisplayedCar), 1);
			// currentColour and currentTyre are set to the saved selection, so the colour and tyre
			// checks below see no pending request after a switch.
			this.currentColour = VehicleDisplayRotation.selectedColour;
			this.currentTyre = VehicleDisplayRotation.selectedTyre;
			((VehicleTextureLinks)((Component)VehicleDisplayRotation.currentUpperTransform).GetComponent(typeof(VehicleTextureLinks))).targetTexture = VehicleDisplayRotation.selectedColour;
			((VehicleTextureLinks)((Component)VehicleDisplayRotation.currentUpperTransform).GetComponent(typeof(VehicleTextureLinks))).targetTyre = VehicleDisplayRotation.selectedTyre;
			// Starts a bob chain on the newly shown model.
			this.movedown();
			// A locked vehicle (status 0, or no key) hides the features group by moving it to y
			// -1000 and shows the lock and the price. An owned vehicle puts the group back at y 0.
			if (PlayerPrefs.GetInt(String.Format("vehicleStatus{0:F0}", VehicleDisplayRotation.targetDisplayedCar)) == 0)
			{
				VehicleDisplayRotation.showingFeatures = false;
				Vector3 featuresPosition = this.featuresGroup.position;
				featuresPosition.y = -1000;
				this.featuresGroup.position = featuresPosition;
				VehicleDisplayRotation.featuresVisible = false;
				this.lockGroup.active = true;
				this.vehiclePriceLabel.setActive(true);
				this.vehiclePriceLabel.setString(String.Format("{0:F0}", this.vehiclePrice[this.currentlyDisplayedCar]));
			}
			else
			{
				Vector3 featuresPosition = this.featuresGroup.position;
				featuresPosition.y = 0;
				this.featuresGroup.position = featuresPosition;
				VehicleDisplayRotation.featuresVisible = true;
				this.lockGroup.active = false;
				this.vehiclePriceLabel.setActive(false);
				VehicleDisplayRotation.showingFeatures = true;
			}
		}
		// A colour request is pending while selectedColour differs from currentColour. An owned
		// option is applied to the model and saved at once. An unowned option opens alert 2 if
		// cash covers paintPrice, otherwise alert 5. The request stays pending while the alert is
		// open, and after a confirmed purchase sets paintStatus to 1, the owned branch applies it
		// on the next frame.
		if (this.currentColour != VehicleDisplayRotation.selectedColour)
		{
			if (PlayerPrefs.GetInt(String.Format("paintStatus{0:F0}_{1:F0}", VehicleDisplayRotation.targetDisplayedCar, VehicleDisplayRotation.selectedColour)) == 1 && ((VehicleTextureLinks)((Component)VehicleDisplayRotation.currentUpperTransform).GetComponent(typeof(VehicleTextureLinks))).targetTexture != VehicleDisplayRotation.selectedColour)
			{
				((VehicleTextureLinks)((Component)VehicleDisplayRotation.currentUpperTransform).GetComponent(typeof(VehicleTextureLinks))).targetTexture = VehicleDisplayRotation.selectedColour;
				PlayerPrefs.SetInt(String.Format("selectedColour{0:F0}", VehicleDisplayRotation.targetDisplayedCar), VehicleDisplayRotation.selectedColour);
				this.currentColour = VehicleDisplayRotation.selectedColour;
			}
			if (PlayerPrefs.GetInt(String.Format("paintStatus{0:F0}_{1:F0}", VehicleDisplayRotation.targetDisplayedCar, VehicleDisplayRotation.selectedColour)) == 0 && !this.alertGroup.active)
			{
				if (this.availableCash >= VehicleDisplayRotation.paintPrice[VehicleDisplayRotation.selectedColour])
				{
					this.showAlert(2);
				}
				else
				{
					this.showAlert(5);
				}
			}
		}
		// Same flow as the colour check, using tyreStatus, tyrePrice, targetTyre and alert 3.
		if (this.currentTyre != VehicleDisplayRotation.selectedTyre)
		{
			if (PlayerPrefs.GetInt(String.Format("tyreStatus{0:F0}_{1:F0}", VehicleDisplayRotation.targetDisplayedCar, VehicleDisplayRotation.selectedTyre)) == 1 && ((VehicleTextureLinks)((Component)VehicleDisplayRotation.currentUpperTransform).GetComponent(typeof(VehicleTextureLinks))).targetTyre != VehicleDisplayRotation.selectedTyre)
			{
				((VehicleTextureLinks)((Component)VehicleDisplayRotation.currentUpperTransform).GetComponent(typeof(VehicleTextureLinks))).targetTyre = VehicleDisplayRotation.selectedTyre;
				PlayerPrefs.SetInt(String.Format("selectedTyre{0:F0}", VehicleDisplayRotation.targetDisplayedCar), VehicleDisplayRotation.selectedTyre);
				this.currentTyre = VehicleDisplayRotation.selectedTyre;
			}
			if (PlayerPrefs.GetInt(String.Format("tyreStatus{0:F0}_{1:F0}", VehicleDisplayRotation.targetDisplayedCar, VehicleDisplayRotation.selectedTyre)) == 0 && !this.alertGroup.active)
			{
				if (this.availableCash >= VehicleDisplayRotation.tyrePrice[VehicleDisplayRotation.selectedTyre])
				{
					this.showAlert(3);
				}
				else
				{
					this.showAlert(5);
				}
			}
		}
		// A nonzero selectedUpgrade opens alert 4 if cash covers upgradePrice at that index,
		// otherwise alert 5. The request stays set until the purchase completes or hideAlert(1)
		// clears it.
		if (VehicleDisplayRotation.selectedUpgrade != 0 && !this.alertGroup.active)
		{
			if (this.availableCash >= VehicleDisplayRotation.upgradePrice[VehicleDisplayRotation.selectedUpgrade])
			{
				this.showAlert(4);
			}
			else
			{
				this.showAlert(5);
			}
		}
		// buyVehicleFlag 1 asks to buy the shown vehicle and is moved to 2 at once, so the alert
		// opens only once. A value of 3 commits whatever currentPurchase records, and 4 cancels;
		// both return the flag to 0.
		if (VehicleDisplayRotation.buyVehicleFlag == 1)
		{
			if (this.availableCash >= this.vehiclePrice[this.currentlyDisplayedCar])
			{
				this.showAlert(1);
			}
			else
			{
				this.showAlert(5);
			}
			VehicleDisplayRotation.buyVehicleFlag = 2;
		}
		else if (VehicleDisplayRotation.buyVehicleFlag == 3)
		{
			// currentPurchase is the alert number last passed to showAlert, so it identifies what
			// the confirmed alert was for.
			if (this.currentPurchase == 1)
			{
				this.lockGroup.active = false;
				Vector3 featuresPosition = this.featuresGroup.position;
				featuresPosition.y = 0;
				this.featuresGroup.position = featuresPosition;
				VehicleDisplayRotation.featuresVisible = true;
				this.vehiclePriceLabel.setActive(false);
				// Unlocks the vehicle and deducts its price from the saved cash rather than from
				// the availableCash field. updateCash then reloads the field and the label.
				PlayerPrefs.SetInt(String.Format("vehicleStatus{0:F0}", this.currentlyDisplayedCar), 1);
				PlayerPrefs.SetInt("availableCash", PlayerPrefs.GetInt("availableCash") - this.vehiclePrice[this.currentlyDisplayedCar]);
				this.updateCash();
				this.hideAlert(2);
			}
			if (this.currentPurchase == 2)
			{
				// Marks the paint option owned. The colour check applies the pending colour on the
				// next frame.
				PlayerPrefs.SetInt(String.Format("paintStatus{0:F0}_{1:F0}", VehicleDisplayRotation.targetDisplayedCar, VehicleDisplayRotation.selectedColour), 1);
				PlayerPrefs.SetInt("availableCash", PlayerPrefs.GetInt("availableCash") - VehicleDisplayRotation.paintPrice[VehicleDisplayRotation.selectedColour]);
				this.updateCash();
				this.hideAlert(2);
			}
			if (this.currentPurchase == 3)
			{
				PlayerPrefs.SetInt(String.Format("tyreStatus{0:F0}_{1:F0}", VehicleDisplayRotation.targetDisplayedCar, VehicleDisplayRotation.selectedTyre), 1);
				PlayerPrefs.SetInt("availableCash", PlayerPrefs.GetInt("availableCash") - VehicleDisplayRotation.tyrePrice[VehicleDisplayRotation.selectedTyre]);
				this.updateCash();
				this.hideAlert(2);
			}
			if (this.currentPurchase == 4)
			{
				// The stats are reread first, so the +5 is added to the saved value.
				this.speedSelected = System.Convert.ToInt32(PlayerPrefs.GetInt(String.Format("speedPercernt{0:F0}", VehicleDisplayRotation.targetDisplayedCar), System.Convert.ToInt32(this.speedPercent[VehicleDisplayRotation.targetDisplayedCar])));
				this.handlingSelected = System.Convert.ToInt32(PlayerPrefs.GetInt(String.Format("handlingPercent{0:F0}", VehicleDisplayRotation.targetDisplayedCar), System.Convert.ToInt32(this.handlingPercent[VehicleDisplayRotation.targetDisplayedCar])));
				this.breakSelected = System.Convert.ToInt32(PlayerPrefs.GetInt(String.Format("breakPercent{0:F0}", VehicleDisplayRotation.targetDisplayedCar), System.Convert.ToInt32(this.breakPercent[VehicleDisplayRotation.targetDisplayedCar])));
				int upgrade = VehicleDisplayRotation.selectedUpgrade;
				if (upgrade == 1)
				{
					// Each upgrade adds 5 points. Vehicle 2 speed 40 becomes 45, and its next
					// price rises from 500 to ((45-40)/5+1)*500 = 1000.
					PlayerPrefs.SetInt(String.Format("speedPercernt{0:F0}", VehicleDisplayRotation.targetDisplayedCar), System.Convert.ToInt32(this.speedSelected + 5));
				}
				else if (upgrade == 2)
				{
					PlayerPrefs.SetInt(String.Format("handlingPercent{0:F0}", VehicleDisplayRotation.targetDisplayedCar), System.Convert.ToInt32(this.handlingSelected + 5));
				}
				else if (upgrade == 3)
				{
					PlayerPrefs.SetInt(String.Format("breakPercent{0:F0}", VehicleDisplayRotation.targetDisplayedCar), System.Convert.ToInt32(this.breakSelected + 5));
				}
				// The deducted price is the one computed before this upgrade, because upgradePrice
				// is only recomputed below.
				PlayerPrefs.SetInt("availableCash", PlayerPrefs.GetInt("availableCash") - VehicleDisplayRotation.upgradePrice[VehicleDisplayRotation.selectedUpgrade]);
				// Rereading the stats refreshes the bars, labels and prices. A stat that has just
				// reached its maximum gets price -1.
				this.speedSelected = System.Convert.ToInt32(PlayerPrefs.GetInt(String.Format("speedPercernt{0:F0}", VehicleDisplayRotation.targetDisplayedCar), System.Convert.ToInt32(this.speedPercent[VehicleDisplayRotation.targetDisplayedCar])));
				this.handlingSelected = System.Convert.ToInt32(PlayerPrefs.GetInt(String.Format("handlingPercent{0:F0}", VehicleDisplayRotation.targetDisplayedCar), System.Convert.ToInt32(this.handlingPercent[VehicleDisplayRotation.targetDisplayedCar])));
				this.breakSelected = System.Convert.ToInt32(PlayerPrefs.GetInt(String.Format("breakPercent{0:F0}", VehicleDisplayRotation.targetDisplayedCar), System.Convert.ToInt32(this.breakPercent[VehicleDisplayRotation.targetDisplayedCar])));
				VehicleDisplayRotation.upgradePrice[1] = System.Convert.ToInt32((((this.speedSelected - this.speedPercent[VehicleDisplayRotation.targetDisplayedCar]) / 5) + 1) * 500);
				VehicleDisplayRotation.upgradePrice[2] = System.Convert.ToInt32((((this.handlingSelected - this.handlingPercent[VehicleDisplayRotation.targetDisplayedCar]) / 5) + 1) * 500);
				VehicleDisplayRotation.upgradePrice[3] = System.Convert.ToInt32((((this.breakSelected - this.breakPercent[VehicleDisplayRotation.targetDisplayedCar]) / 5) + 1) * 500);
				if (!(this.speedSelected < this.speedMaximum[VehicleDisplayRotation.targetDisplayedCar]))
				{
					VehicleDisplayRotation.upgradePrice[1] = -1;
				}
				if (!(this.handlingSelected < this.handlingMaximum[VehicleDisplayRotation.targetDisplayedCar]))
				{
					VehicleDisplayRotation.upgradePrice[2] = -1;
				}
				if (!(this.breakSelected < this.breakMaximum[VehicleDisplayRotation.targetDisplayedCar]))
				{
					VehicleDisplayRotation.upgradePrice[3] = -1;
				}
				Rect speedRect = this.speedBar.pixelInset;
				speedRect.width = (this.speedWidth * this.speedSelected) / 100;
				this.speedBar.pixelInset = speedRect;
				Rect handlingRect = this.handlingBar.pixelInset;
				handlingRect.width = (this.handlingWidth * this.handlingSelected) / 100;
				this.handlingBar.pixelInset = handlingRect;
				Rect breakRect = this.breakBar.pixelInset;
				breakRect.width = (this.breakWidth * this.breakSelected) / 100;
				this.breakBar.pixelInset = breakRect;
				this.speedLabel222.setString(String.Format("{0:F0}", this.speedSelected));
				this.handlingLabel222.setString(String.Format("{0:F0}", this.handlingSelected));
				this.breakLabel222.setString(String.Format("{0:F0}", this.breakSelected));
				this.updateCash();
				// Clearing selectedUpgrade before hiding the alert keeps the upgrade check from
				// opening another alert on the next frame.
				VehicleDisplayRotation.selectedUpgrade = 0;
				this.hideAlert(2);
			}
			VehicleDisplayRotation.buyVehicleFlag = 0;
		}
		else if (VehicleDisplayRotation.buyVehicleFlag == 4)
		{
			// hideAlert(1) also rolls back the pending colour, tyre and upgrade requests.
			this.hideAlert(1);
			VehicleDisplayRotation.buyVehicleFlag = 0;
		}
		this.checkNavigationButtons();
	}
	
	/// <summary>
	/// Called by iTween when the right frame finishes closing. A navigateBackUp of 1, 2 or 3 loads
	/// Menu, ThemeSelection or Shop and resets the value to 0; other values do nothing.
	/// </summary>
	public virtual void navigatenow()
	{
		if (VehicleDisplayRotation.navigateBackUp == 1)
		{
			Application.LoadLevel("Menu");
			VehicleDisplayRotation.navigateBackUp = 0;
		}
		if (VehicleDisplayRotation.navigateBackUp == 2)
		{
			Application.LoadLevel("ThemeSelection");
			VehicleDisplayRotation.navigateBackUp = 0;
		}
		if (VehicleDisplayRotation.navigateBackUp == 3)
		{
			Application.LoadLevel("Shop");
			VehicleDisplayRotation.navigateBackUp = 0;
		}
	}
	
	/// <summary>
	/// Copies a nonzero navigate request into navigateBackUp and clears navigate, so the closing
	/// tween starts only once per request. Only the right frame's tween calls navigatenow, 0.3 s
	/// later.
	/// </summary>
	public virtual void checkNavigationButtons()
	{
		if (VehicleDisplayRotation.navigate != 0)
		{
			VehicleDisplayRotation.navigateBackUp = VehicleDisplayRotation.navigate;
			VehicleDisplayRotation.navigate = 0;
			this.audio.PlayOneShot(this.closeSound);
			iTween.MoveTo((((Component)this.frameRight)).gameObject, iTween.Hash("position", new Vector3(0, this.frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.easeInSine, "time", 0.3f, "oncompletetarget", this.gameObject, "oncomplete", "navigatenow"));
			iTween.MoveTo((((Component)this.frameLeft)).gameObject, iTween.Hash("position", new Vector3(0, this.frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.easeInSine, "time", 0.3f));
		}
	}
	
	/// <summary>
	/// movedown and moveup call each other through iTween's oncomplete on this object, moving the
	/// shown model 0.07 units down and then up over 1 s each, without end. Each target is computed
	/// from the model's position at call time, so the motion is relative.
	/// </summary>
	public virtual void movedown()
	{
		iTween.MoveTo((((Component)VehicleDisplayRotation.currentUpperTransform)).gameObject, iTween.Hash("position", VehicleDisplayRotation.currentUpperTransform.position + (Vector3.down * 0.07f), "easetype", iTween.EaseType.easeInOutSine, "time", 1.0f, "oncomplete", "moveup", "oncompletetarget", ((Component)this.transform).gameObject));
	}
	
	public virtual void moveup()
	{
		iTween.MoveTo((((Component)VehicleDisplayRotation.currentUpperTransform)).gameObject, iTween.Hash("position", VehicleDisplayRotation.currentUpperTransform.position + (Vector3.up * 0.07f), "easetype", iTween.EaseType.easeInOutSine, "time", 1.0f, "oncomplete", "movedown", "oncompletetarget", ((Component)this.transform).gameObject));
	}
	
	/// <summary>
	/// Reloads cash from PlayerPrefs instead of adjusting the field, so callers must save the new
	/// total first. It also plays the cash sound.
	/// </summary>
	public virtual void updateCash()
	{
		this.audio.PlayOneShot(this.cashSound);
		this.availableCash = PlayerPrefs.GetInt("availableCash", 0);
		this.cashLabel.setString(String.Format("{0:F0}", this.availableCash));
	}
	
	/// <summary>
	/// Numbers 1 to 4 ask to buy the vehicle, paint, tyre or upgrade, with the buy button enabled.
	/// Number 5 is the not-enough-cash alert, with only the get-coins button enabled.
	/// currentPurchase keeps the number for the confirm step in Update.
	/// </summary>
	public virtual void showAlert(int number)
	{
		this.currentPurchase = number;
		if (number == 1)
		{
			// The label shows only the whole-number price, for example 15000 for vehicle 4.
			this.alertLabel.setString(String.Format("{0:F0}", this.vehiclePrice[this.currentlyDisplayedCar]));
			this.alertLabel.setActive(true);
			this.alertGroup.active = true;
			this.buyButton.enabled = true;
			this.getcoinsButton.enabled = false;
			StaticAlertGUI.currentAlert = 1;
		}
		if (number == 2)
		{
			this.alertLabel.setString(String.Format("{0:F0}", VehicleDisplayRotation.paintPrice[VehicleDisplayRotation.selectedColour]));
			this.alertLabel.setActive(true);
			this.alertGroup.active = true;
			this.buyButton.enabled = true;
			this.getcoinsButton.enabled = false;
			StaticAlertGUI.currentAlert = 2;
		}
		if (number == 3)
		{
			this.alertLabel.setString(String.Format("{0:F0}", VehicleDisplayRotation.tyrePrice[VehicleDisplayRotation.selectedTyre]));
			this.alertLabel.setActive(true);
			this.alertGroup.active = true;
			this.buyButton.enabled = true;
			this.getcoinsButton.enabled = false;
			StaticAlertGUI.currentAlert = 3;
		}
		if (number == 4)
		{
			this.alertGroup.active = true;
			this.buyButton.enabled = true;
			this.getcoinsButton.enabled = false;
			// StaticAlertGUI.currentAlert gets 4, 5 or 6 for upgrades 1, 2 or 3. Any other value
			// leaves both the label text and currentAlert unchanged.
			int upgrade = VehicleDisplayRotation.selectedUpgrade;
			if (upgrade == 1)
			{
				this.alertLabel.setString(String.Format("{0:F0}", VehicleDisplayRotation.upgradePrice[VehicleDisplayRotation.selectedUpgrade]));
				StaticAlertGUI.currentAlert = 4;
			}
			else if (upgrade == 2)
			{
				this.alertLabel.setString(String.Format("{0:F0}", VehicleDisplayRotation.upgradePrice[VehicleDisplayRotation.selectedUpgrade]));
				StaticAlertGUI.currentAlert = 5;
			}
			else if (upgrade == 3)
			{
				this.alertLabel.setString(String.Format("{0:F0}", VehicleDisplayRotation.upgradePrice[VehicleDisplayRotation.selectedUpgrade]));
				StaticAlertGUI.currentAlert = 6;
			}
			this.alertLabel.setActive(true);
		}
		if (number == 5)
		{
			this.alertLabel.setString(String.Format("", this.vehiclePrice[this.currentlyDisplayedCar]));
			this.alertGroup.active = true;
			this.buyButton.enabled = false;
			this.getcoinsButton.enabled = true;
			StaticAlertGUI.currentAlert = 8;
			this.alertLabel.setActive(true);
		}
	}
	
	/// <summary>
	/// 1 cancels: it hides the alert and resets selectedColour, selectedTyre and selectedUpgrade to
	/// the current state, so Update sees no pending request. 2 only hides the alert, and is used
	/// after a purchase has already been saved.
	/// </summary>
	public virtual void hideAlert(int number)
	{
		if (number == 1)
		{
			this.alertGroup.active = false;
			this.alertLabel.setActive(false);
			VehicleDisplayRotation.selectedColour = this.currentColour;
			VehicleDisplayRotation.selectedTyre = this.currentTyre;
			VehicleDisplayRotation.selectedUpgrade = 0;
		}
		if (number == 2)
		{
			this.alertGroup.active = false;
			this.alertLabel.setActive(false);
		}
	}
	
	/// <summary>
	/// Coroutine that moves a GUITexture's inset toward endpos. The lerp starts each frame from the
	/// current inset, so each frame covers a SmoothStep fraction of the remaining distance. The
	/// duration that divides deltaTime grows every frame, so t advances in ever smaller steps. On
	/// the frame t passes 1, SmoothStep returns 1 and the inset lands exactly on endpos.
	/// </summary>
	public virtual System.Collections.IEnumerator SmoothMoveImage(GUITexture image, Vector2 endpos, float seconds)
	{
		float t = 0f;
		// The duration is halved first, then grows by 1/29.5 of that halved value per frame; a 2 s
		// call starts at 1 s and grows by about 0.034 s per frame.
		seconds /= 2.0f;
		float orgSeconds = seconds;
		Vector2 newpos = default(Vector2);
		while (t <= 1.0f)
		{
			t += Time.deltaTime / seconds;
			seconds += orgSeconds / 29.5f;
			newpos = Vector2.Lerp(new Vector2(((Component)image).guiTexture.pixelInset.x, ((Component)image).guiTexture.pixelInset.y), endpos, Mathf.SmoothStep(0f, 1.0f, t));
			Rect inset = ((Component)image).guiTexture.pixelInset;
			inset.x = newpos.x;
			((Component)image).guiTexture.pixelInset = inset;
			inset = ((Component)image).guiTexture.pixelInset;
			inset.y = newpos.y;
			((Component)image).guiTexture.pixelInset = inset;
			yield return null;
		}
	}
	
	/// <summary>
	/// Records the press point, so the first drag step measures from where the press began.
	/// </summary>
	public virtual void OnMouseDown()
	{
		Vector3 p = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		this.prevPoint = p;
	}
	
	public virtual void OnMouseDrag()
	{
		Vector3 p = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		// Horizontal drag spins this object around Y by a fifth of the pixel movement, clamped to
		// 5 degrees per frame either way. Dragging 40 pixels left gives 8, which is clamped to 5;
		// leftward drags give positive angles.
		this.speed = (this.prevPoint.x - p.x) / 5;
		if (this.speed > 5)
		{
			this.speed = 5;
		}
		if (this.speed < -5)
		{
			this.speed = -5;
		}
		this.transform.Rotate(0.0f, this.speed, 0.0f);
		// Vertical drag shifts SmoothFollowCopy.zCor by a twentieth of the movement. prevPoint is
		// then updated, so each frame uses only its own movement.
		SmoothFollowCopy.zCor -= (this.prevPoint.y - p.y) / 20;
		this.prevPoint = p;
	}
	
	/// <summary>
	/// Last rotation step from OnMouseDrag, in degrees, kept between -5 and 5.
	/// </summary>
	public float speed;
	
	private Vector3 prevPoint;
	
	/// <summary>
	/// 1-based vehicle number that is requested. Update compares it with currentlyDisplayedCar to
	/// detect a change.
	/// </summary>
	[NonSerialized]
	public static int targetDisplayedCar;
	
	[NonSerialized]
	public static int totalVehicles;
	
	/// <summary>
	/// Requested paint option. Update applies it or offers it for sale, and hideAlert(1) resets it.
	/// </summary>
	[NonSerialized]
	public static int selectedColour;
	
	[NonSerialized]
	public static int selectedTyre;
	
	/// <summary>
	/// 0 means no upgrade request; the purchase code treats 1 as speed, 2 as handling and 3 as
	/// brake.
	/// </summary>
	[NonSerialized]
	public static int selectedUpgrade;
	
	/// <summary>
	/// The option actually on the model. Any difference from selectedColour is a pending request.
	/// </summary>
	public int currentColour;
	
	public int currentTyre;
	
	/// <summary>
	/// Alert number from the last showAlert call, read when buyVehicleFlag becomes 3.
	/// </summary>
	public int currentPurchase;
	
	public GUITexture frameRight;
	
	public GUITexture frameLeft;
	
	/// <summary>
	/// A value of 1, 2 or 3 requests Menu, ThemeSelection or Shop. navigateBackUp holds the value
	/// until the closing tween calls navigatenow.
	/// </summary>
	[NonSerialized]
	public static int navigate;
	
	[NonSerialized]
	public static int navigateBackUp;
	
	public AudioClip closeSound;
	
	public AudioClip cashSound;
	
	/// <summary>
	/// 1-based number of the model shown; its index in vehiclesArray is one less.
	/// </summary>
	public int currentlyDisplayedCar;
	
	public Transform[] vehiclesArray;
	
	/// <summary>
	/// Parallel to vehiclesArray: entry i is shown and hidden together with vehicle entry i.
	/// </summary>
	public Transform[] vehiclesReflectonArray;
	
	public Font font;
	
	public Transform labelPrefab;
	
	public GUITexture speedBar;
	
	public GUITexture handlingBar;
	
	public GUITexture breakBar;
	
	public GUITexture speedMaxLine;
	
	public GUITexture handlingMaxLine;
	
	public GUITexture breakMaxLine;
	
	public GUITexture cashGui;
	
	public Transform featuresGroup;
	
	public Transform lockGroup;
	
	public Transform alertGroup;
	
	public GUITexture buyButton;
	
	public GUITexture getcoinsButton;
	
	/// <summary>
	/// False while a locked vehicle has pushed the features group off screen.
	/// </summary>
	[NonSerialized]
	public static bool featuresVisible;
	
	/// <summary>
	/// Full bar widths captured in Start. Bar widths and max-line positions are percentages of
	/// these.
	/// </summary>
	public float speedWidth;
	
	public float handlingWidth;
	
	public float breakWidth;
	
	public float[] speedMaximum;
	
	public float[] handlingMaximum;
	
	public float[] breakMaximum;
	
	private float[] speedPercent;
	
	private float[] handlingPercent;
	
	private float[] breakPercent;
	
	private int[] vehiclePrice;
	
	[NonSerialized]
	public static int[] paintPrice;
	
	[NonSerialized]
	public static int[] tyrePrice;
	
	[NonSerialized]
	public static int[] upgradePrice;
	
	/// <summary>
	/// Current saved stats of the shown vehicle, in percent, kept as floats for the price formula
	/// and bar scaling.
	/// </summary>
	private float speedSelected;
	
	private float handlingSelected;
	
	private float breakSelected;
	
	/// <summary>
	/// Copy of the saved cash, refreshed by updateCash after purchases write PlayerPrefs.
	/// </summary>
	private int availableCash;
	
	private AKLabel speedLabel222;
	
	private AKLabel handlingLabel222;
	
	private AKLabel breakLabel222;
	
	private AKLabel cashLabel;
	
	private AKLabel alertLabel;
	
	private AKLabel vehiclePriceLabel;
	
	public GUITexture colourBorder;
	
	public GUITexture tyreBorder;
	
	/// <summary>
	/// Shared position for both selection borders; this class only reads it and copies it into
	/// their insets every frame.
	/// </summary>
	[NonSerialized]
	public static Vector2 colourBorderPosition;
	
	/// <summary>
	/// The shown model, set in Start and on each vehicle switch.
	/// </summary>
	[NonSerialized]
	public static Transform currentUpperTransform;
	
	/// <summary>
	/// 2 shows the colour border, 3 the tyre border, and any other value neither.
	/// </summary>
	[NonSerialized]
	public static int currentSelectedItem;
	
	/// <summary>
	/// Purchase handshake: 0 idle, 1 request to buy the shown vehicle, 2 alert opened, 3 confirm, 4
	/// cancel.
	/// </summary>
	[NonSerialized]
	public static int buyVehicleFlag;
	
	/// <summary>
	/// Set on each vehicle switch: false for a locked vehicle and true for an owned one.
	/// </summary>
	[NonSerialized]
	public static bool showingFeatures;
}
