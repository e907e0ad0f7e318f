/*
 * Runs one endless-road driving session. Start reads the chosen car and control options from
 * PlayerPrefs, then spawns two road segments, pools of roadside objects, opponent cars, HUD labels
 * and audio sources. Each unpaused Update turns keyboard, tilt or touch input into a throttle
 * state and a speed, then calls movePlayer, moveRoads, moveTrees, moveOpponents and updateLabels
 * in that order. All five share currSpeed as the distance the world scrolls toward negative z this
 * frame, while the player stays near a fixed z. A fast hit calls gameFinished, and 150 frames
 * later Update pauses and launchLabels animates the results, banks cash and stores the best score.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class GamePlay : MonoBehaviour
{
	public AudioClip blastSound;
	public AudioClip brakeSound;
	public AudioClip brake222Sound;
	public AudioClip textSound;
	public AudioClip impactSound;
	/// <summary>
	/// moveOpponents picks a horn by mapping the opponent's vehiclenumber 1-10 onto indexes 0-4, so
	/// this array needs at least five clips.
	/// </summary>
	public AudioClip[] horns;
	/// <summary>
	/// Close overtakes play Random.Range(0,4), which uses indexes 0-3, so at least four clips are
	/// needed.
	/// </summary>
	public AudioClip[] airSounds;
	public AudioClip bgMusic, carEffect, highscoreSound, cashIncreaseSound, cashBonus;
	/// <summary>
	/// roadPrefab is the normal segment. moveRoads swaps in roadPrefab222 for two segments each
	/// time roadChangeDistance is reached, and it places no trees on those segments.
	/// </summary>
	public Transform roadPrefab, roadPrefab222;
	// --- Ad Inclusion START
	public Transform Ad_Mob_prefab;
	// --- Ad Inclusion END
	public Transform[] treePrefab;
	/// <summary>
	/// Start gives each opponent a random prefab from this array.
	/// </summary>
	public Transform[] oppVehiclePrefab;
	/// <summary>
	/// Indexed by the saved car number minus one, so car 1 uses element 0.
	/// </summary>
	public Transform[] plrVehiclePrefab;
	/// <summary>
	/// The length of opponents sets how many traffic cars exist. Each Vehicle's body is
	/// instantiated in Start, and its track holds a lane index from 1 to 4 once it has been placed.
	/// </summary>
	public Vehicle[] opponents;public Vehicle player;
	/// <summary>
	/// Pool of floating "+N" score texts. iTag 0 means the label is free and 1 means it is showing.
	/// </summary>
	public AKLabel[] popUpLabels;
	GameObject waterParticles;
	public Font font;
	/// <summary>
	/// The tyre marks are moved to the player while braking hard, then scroll back with the road
	/// until their z reaches -3.
	/// </summary>
	public Transform labelPrefab, tyremarkright, tyremarkleft;
	public Material myMaterial;
	/// <summary>
	/// Repositioned every unpaused frame just under and beside the player car.
	/// </summary>
	public Transform smoke, smokeRight, smokeLeft;
	/// <summary>
	/// Start hides all of these. alert and btn1-3 appear at game end, stats0-4 slide in during
	/// launchLabels, and at most one instructions texture is kept.
	/// </summary>
	public GUITexture alert, btn1, btn2, btn3, instructions1, instructions2, bestScoreStamp, stats0, stats1, stats2, stats3, stats4;
	
	/// <summary>
	/// carSound is a looping engine sound whose pitch movePlayer sets from speed. backgroungMusic
	/// loops only when option3 is 1.
	/// </summary>
	AudioSource carSound, backgroungMusic;
	
	float pitch;
	
	Transform road_111, road_222;
	
	/// <summary>
	/// currSpeed is the z distance every scrolling object moves this frame. It is static, so other
	/// scripts can read it.
	/// </summary>
	public static float currSpeed,deltaTimeBackUp = 0.025f; // Speed factor of the road;	
	/// <summary>
	/// actualCurrSpeed is minVelocity plus speed. printedSpeed is the HUD value, equal to
	/// actualCurrSpeed*200.
	/// </summary>
	float actualCurrSpeed, printedSpeed;
	/// <summary>
	/// Added to the player's z every frame. It stays 0 until a crash sets it to the hit opponent's
	/// speed minus currSpeed.
	/// </summary>
	float plrSpeed=0;	
	float xVel;
	/// <summary>
	/// The z at which recycled opponents appear. Start overrides this to 85.
	/// </summary>
	int minZ = 70;
	
	/// <summary>
	/// minVelocity is the speed floor and maxVelocity is the cap from the speed upgrade.
	/// responseVelocityMax sets the acceleration bands and the crash and scoring thresholds.
	/// </summary>
	float minVelocity, maxVelocity, responseVelocityMax;
	float speed=0; 
	float accel, decel;
	
	/// <summary>
	/// Target nose pitch in degrees. movePlayer uses it as the Euler x angle and drifts it toward
	/// -18.
	/// </summary>
	float targetRotationX, targetRotationZ;
	
	/// <summary>
	/// Steering multiplier. A side scrape drops it to 0.02, and each frame of steering raises it by
	/// 0.025 until it reaches actualHorSpeedMultiplier.
	/// </summary>
	float horSpeedMultiplier, actualHorSpeedMultiplier;
	
	/// <summary>
	/// Throttle state of the previous frame. It is used to tip the nose to -10 only on the first
	/// frame of throttle.
	/// </summary>
	int prevInput;
	/// <summary>
	/// Counts frames since the crash; the results screen starts at 150.
	/// </summary>
	int gameOverDelay;
	int tempInt;
	
	/// <summary>
	/// Object pools: 300 trees beside the road and 60 further out. A Unity tag of "0" marks a free
	/// slot and "1" marks a placed one.
	/// </summary>
	Transform[] treeItems, farTreeItems;
	/// <summary>
	/// distance is the HUD distance. highDistance only grows while printedSpeed is 100 or more.
	/// roadChangeDistance is the distance that starts the next alternate-road stretch.
	/// roadChangeFlag is 0 for normal road, 1 while the alternate road is laid, and 2 while
	/// returning to normal.
	/// </summary>
	float distance, highDistance, roadChangeDistance;int roadChangeFlag;
	
	/// <summary>
	/// Lane x positions and the number of opponents per lane, indexed 1-4; index 0 is left unused.
	/// </summary>
	float[] trackX;int[] trackCount;
	
	//Text
	public static float score = 0;   
	/// <summary>
	/// Added to score on every scoring frame. It grows by boostValue per throttle frame, is cleared
	/// by braking or a slow rear hit, and decays eight times faster while coasting.
	/// </summary>
	float scoreBooster, boostValue;
	AKLabel speedLabel, scoreLabel, distanceLabel;
	AKButton button;
	
	Vector2 lastMouseDownPosition;
	
	/// <summary>
	/// 0 while driving and 1 after a crash. It is static and is reset in Start.
	/// </summary>
	public static int gameOver = 0;
	/// <summary>
	/// While true, Update skips all game logic and only pauses the audio.
	/// </summary>
	public static bool isPaused = false;
	/// <summary>
	/// rideFlag is 1 for throttle, -1 for brake and 0 for coast. treeNumber selects which block of
	/// 60 near-tree slots moveRoads draws from.
	/// </summary>
	int rideFlag=0,treeNumber;
	
	/// <summary>
	/// inputVertical and inputHorizontal range from -1 to 1. accelX is only read here: with touch
	/// steering it is added to inputHorizontal each frame.
	/// </summary>
	public static float inputVertical, inputHorizontal, accelX;
	int steeringControl = 0,accelerationControl = 0;//0 for Keyboard, 1 for Tilt, 2 for touch
	
	/// <summary>
	/// Smoothed steering value that movePlayer steps toward inputHorizontal.
	/// </summary>
	public float inputX;
	public int isRotationTweening;
	/// <summary>
	/// Scaled to screen height, so a 1280-pixel-tall screen gives 24*1280/640 = 48.
	/// </summary>
	int fontSize;
	/// <summary>
	/// closeOvertakeCount counts close overtakes; the results screen pays 10 cash for each one.
	/// </summary>
	int closeOvertakeCount, yourScore, totalDistance, closeOvertakes, keepAb0ver100KMH, oppositeDirection, totalCash;
	int selectedVehicle, selectedColour, selectedTyre;
	/// <summary>
	/// totalseconds is the last whole second of Time.time seen. closeOvertakeDelay counts whole
	/// seconds since the last close overtake. recentOvertakes is the length of the current chain of
	/// quick overtakes.
	/// </summary>
	int totalseconds, closeOvertakeDelay, recentOvertakes;
	/// <summary>
	/// Upgrade percentages for the selected car; they scale top speed, steering and braking.
	/// </summary>
	float speedSelected, handlingSelected, breakSelected;
	/// <summary>
	/// When false, Update reads the keyboard axes. When true, steering comes from tilt or touch
	/// according to steeringControl.
	/// </summary>
	public bool MobileControls;
	
	/// <summary>
	/// Sets MusicPlayingScipt.targetMusicFlag to "game" during Awake, which Unity runs before any
	/// Start.
	/// </summary>
	public void Awake(){
		MusicPlayingScipt.targetMusicFlag = "game";
	}
	
	// Use this for initialization
	public void Start (){
		// The car defaults to 1. The colour and tyre keys carry the car number as a suffix, for
		// example "selectedColour3".
		selectedVehicle = PlayerPrefs.GetInt("selectedCar", 1);
		selectedColour = PlayerPrefs.GetInt("selectedColour"+selectedVehicle, 1);
		selectedTyre = PlayerPrefs.GetInt("selectedTyre"+selectedVehicle, 1);
		
		// These keys default to 0 when missing. A speed percent of 0 gives maxVelocity 0, and a
		// handling percent of 0 gives no sideways movement.
		speedSelected = PlayerPrefs.GetInt("speedPercernt"+selectedVehicle);
		handlingSelected = PlayerPrefs.GetInt("handlingPercent"+selectedVehicle);
		breakSelected = PlayerPrefs.GetInt("breakPercent"+selectedVehicle);
		
		steeringControl = PlayerPrefs.GetInt("option1");
		accelerationControl = PlayerPrefs.GetInt("option2");
		
		// Static fields keep their values across scene loads, so the pause and game-over flags
		// must be reset here.
		isPaused = false;
		
		
		alert.enabled = false;
		btn1.enabled = false;
		btn2.enabled = false;
		btn3.enabled = false;
		
		instructions1.enabled = false;
		instructions2.enabled = false;
		
		bestScoreStamp.enabled = false;
		stats0.enabled = false;
		stats1.enabled = false;
		stats2.enabled = false;
		stats3.enabled = false;
		stats4.enabled = false;
		
		minZ = 85;
		// instructionsDisplay counts play sessions. On the first run it is 0, so instructions1 is
		// shown for tilt steering with tilt throttle and the counter becomes 1. gameFinished
		// raises the counter, and once it exceeds 3 instructions2 is shown and the counter returns
		// to 1.
		if(PlayerPrefs.GetInt("instructionsDisplay",0) == 0){
			if(steeringControl == 1 && accelerationControl == 1) instructions1.enabled = true;
			PlayerPrefs.SetInt("instructionsDisplay", 1);
		}
		if(PlayerPrefs.GetInt("instructionsDisplay",0) >3){
			if(steeringControl == 1 && accelerationControl == 1) instructions2.enabled = true;
			PlayerPrefs.SetInt("instructionsDisplay", 1);
		}
		// Destroys whichever instruction texture was not enabled. Update destroys the shown one
		// once throttle begins.
		if(instructions1 != null){
			if(!instructions1.enabled) Destroy(instructions1.gameObject);				
		}
		if(instructions2 != null){
			if(!instructions2.enabled) Destroy(instructions2.gameObject);				
		}
		
		trackX = new float[10];
		
		treeItems = new Transform[300];
		farTreeItems = new Transform[60];
		
		// Five slots, so lanes 1-4 sit at x -3.5, -1, 1 and 3.5.
		trackX = new float[5];
		trackCount = new int[5];
		tyremarkright.active = false;
		tyremarkleft.active = false;
		
		trackX[1] = -3.50f;
		trackX[2] = -1;trackX[3] = 1;
		trackX[4] = 3.50f;
		
		speed =0;score =0;
		minVelocity = 0.1f;
		// For example, speedSelected 80 gives maxVelocity 1.4 and accel 1.4/2400 ≈ 0.00058 per
		// frame. breakSelected 50 gives decel 65, so braking removes 65/3000 ≈ 2.2% of speed per
		// frame.
		maxVelocity = 1.75f*speedSelected/100;
		responseVelocityMax = 0.7875f;
		accel = maxVelocity/2400;
		decel = breakSelected+15;
		boostValue = 0.0005f;
		
		horSpeedMultiplier = 0.9f;
		actualHorSpeedMultiplier = horSpeedMultiplier;
		
		gameOver = 0;
		
		// The first alternate-road stretch begins once distance reaches 1.
		roadChangeDistance = 1;
		// road_111 starts at z 2. road_222 is placed right after it at z 2 plus the segment
		// length, since speed is still 0.
		road_111 = Transform.Instantiate(roadPrefab,new Vector3(0,-5.0f,2),Quaternion.identity) as Transform;road_111.position = new Vector3(0,-5.0f,2);
		road_222 = Transform.Instantiate(roadPrefab,new Vector3(0,-5.0f,2),Quaternion.identity) as Transform;
		road_222.position = new Vector3(road_111.position.x,road_111.position.y,road_111.position.z+road_111.collider.bounds.size.z - speed);
		
		// The player's car comes from the saved car number, and the camera follow script is told
		// to track it.
		player.body = Transform.Instantiate(plrVehiclePrefab[selectedVehicle-1],new Vector3(0,0,3),Quaternion.identity) as Transform;
		SmoothFollowPlayer.target = player.body;
		(player.body.GetComponent(typeof(Links)) as Links).targetTexture = selectedColour;
		(player.body.GetComponent(typeof(Links)) as Links).targetTyre = selectedTyre;
		// Places the player at z 22 (prefab z 3 plus 19), at road height.
		player.body.position = new Vector3(0,road_111.position.y+player.body.collider.bounds.size.y*0,player.body.position.z+19);
		
		GameObject newOpponentsObj = new GameObject("Opponents");
		GameObject newTreeObj = new GameObject("Trees");
		
		waterParticles = new GameObject("WaterParticles");
		
		for(int i=0;i<opponents.Length;i++){
			// Opponents are parked at z -10 until moveOpponents recycles them into a lane.
			// Random.Range(1,3) returns 1 or 2, so about half of them get texture 1.
			opponents[i].body = Transform.Instantiate(oppVehiclePrefab[Random.Range(0,oppVehiclePrefab.Length)],new Vector3(0,-3,-10),Quaternion.identity) as Transform;
			if(Random.Range(1,3) == 2) (opponents[i].body.GetComponent(typeof(Links)) as Links).targetTexture = 1;
			opponents[i].body.transform.parent = newOpponentsObj.transform;
			opponents[i].blinkCount = 0;
		}
		
		for(int i=0;i<treeItems.Length;i++){
			// Slot i uses prefab i/60, so slots 0-59 use prefab 0 and slots 240-299 use prefab 4.
			// This matches the 60-slot blocks that moveRoads picks with treeNumber.
			treeItems[i] = Transform.Instantiate(treePrefab[i/60],new Vector3(0,0,-50),Quaternion.identity) as Transform;
			treeItems[i].tag = "0";
			treeItems[i].transform.parent = newTreeObj.transform;
			treeItems[i].gameObject.active = false;
		}
		// Fifteen rows per segment, spaced one fifteenth of the road length apart. Each row puts
		// one tree on the right edge and one on the left, each in the first free slot, so road_111
		// uses slots 0-29.
		int totalTrees=15;
		for(int i=0;i<totalTrees;i++){
			
			for(int j=0;j<treeItems.Length;j++){
				if(treeItems[j].tag == "0"){
					treeItems[j].position = new Vector3(road_111.position.x+(road_111.renderer.bounds.size.x / 2 + treeItems[j].renderer.bounds.size.x/ 2),road_111.position.y+0.550f,road_111.position.z+road_111.renderer.bounds.size.z/totalTrees * i);
					treeItems[j].tag = "1";
					treeItems[j].gameObject.active = true;
					break;
				}
			}
			
			for(int j=0;j<treeItems.Length;j++){
				if(treeItems[j].tag == "0"){
					treeItems[j].position = new Vector3(road_111.position.x-(road_111.renderer.bounds.size.x / 2 +treeItems[j].renderer.bounds.size.x/ 2),road_111.position.y+0.550f,road_111.position.z+road_111.renderer.bounds.size.z/totalTrees * i);
					treeItems[j].tag = "1";
					treeItems[j].gameObject.active = true;
					break;
				}
			}
		}
		for(int i=0;i<farTreeItems.Length;i++){
			// Far trees use prefabs 5-9, because the integer Random.Range excludes its maximum.
			farTreeItems[i] = Transform.Instantiate(treePrefab[Random.Range(5,10)],new Vector3(0,0,-50),Quaternion.identity) as Transform;
			farTreeItems[i].tag = "0";
			farTreeItems[i].transform.parent = newTreeObj.transform;
		}
		
		totalTrees=15;
		for(int i=0;i<totalTrees;i++){
			for(int j=0;j<farTreeItems.Length;j++){
				if(farTreeItems[j].tag == "0"){
					// Far trees sit 0.65 road widths plus their own width plus 0-9 random units
					// out from the centre, shifted back by half their depth.
					farTreeItems[j].position = new Vector3(road_111.position.x+(road_111.renderer.bounds.size.x*0.65f + farTreeItems[j].renderer.bounds.size.x +Random.Range(0,10)),road_111.position.y+0.550f,road_111.position.z-farTreeItems[j].renderer.bounds.size.z/2+road_111.renderer.bounds.size.z/totalTrees * i);
					farTreeItems[j].tag = "1";
					break;
				}
			}
			
			for(int j=0;j<farTreeItems.Length;j++){
				if(farTreeItems[j].tag == "0"){
					farTreeItems[j].position = new Vector3(road_111.position.x-(road_111.renderer.bounds.size.x*0.65f + farTreeItems[j].renderer.bounds.size.x  + Random.Range(0,10)),road_111.position.y+0.550f,road_111.position.z-farTreeItems[j].renderer.bounds.size.z/2+road_111.renderer.bounds.size.z/totalTrees * i);
					farTreeItems[j].tag = "1";
					break;
				}
			}
		}
		
		// The same layout for road_222, which takes the next free slots (30-59).
		totalTrees = 15;
		for(int i=0;i<totalTrees;i++){
			
			for(int j=0;j<treeItems.Length;j++){
				if(treeItems[j].tag == "0"){
					treeItems[j].position = new Vector3(road_222.position.x+(road_222.renderer.bounds.size.x / 2 + treeItems[j].renderer.bounds.size.x/ 2),road_222.position.y+0.550f,road_222.position.z+road_222.renderer.bounds.size.z/totalTrees * i);
					treeItems[j].tag = "1";
					treeItems[j].gameObject.active = true;
					break;
				}
			}
			
			for(int j=0;j<treeItems.Length;j++){
				if(treeItems[j].tag == "0"){
					treeItems[j].position = new Vector3(road_222.position.x-(road_222.renderer.bounds.size.x / 2 +treeItems[j].renderer.bounds.size.x/ 2),road_222.position.y+0.550f,road_222.position.z+road_222.renderer.bounds.size.z/totalTrees * i);
					treeItems[j].tag = "1";
					treeItems[j].gameObject.active = true;
					break;
				}
			}
		}
		
		totalTrees=15;
		for(int i=0;i<totalTrees;i++){
			for(int j=0;j<farTreeItems.Length;j++){
				if(farTreeItems[j].tag == "0"){
					farTreeItems[j].position = new Vector3(road_222.position.x+(road_222.renderer.bounds.size.x*0.65f + farTreeItems[j].renderer.bounds.size.x  + Random.Range(0,7)),road_222.position.y+0.550f,road_222.position.z-farTreeItems[j].renderer.bounds.size.z/2+road_222.renderer.bounds.size.z/totalTrees * i);
					farTreeItems[j].tag = "1";
					break;
				}
			}
			
			for(int j=0;j<farTreeItems.Length;j++){
				if(farTreeItems[j].tag == "0"){
					farTreeItems[j].position = new Vector3(road_222.position.x-(road_222.renderer.bounds.size.x*0.65f + farTreeItems[j].renderer.bounds.size.x  + Random.Range(0,7)),road_222.position.y+0.550f,road_222.position.z-farTreeItems[j].renderer.bounds.size.z/2+road_222.renderer.bounds.size.z/totalTrees * i);
					farTreeItems[j].tag = "1";
					break;
				}
			}
		}
		
		fontSize = 24*Screen.height/640;
		// The HUD labels are placed at offsets of half the screen size, speed and distance upper
		// right and score upper left at 1.3 times the font size.
		speedLabel = new AKLabel(labelPrefab,new Vector2(Screen.width/2f-fontSize*1,Screen.height/2f-fontSize*3.55f),"SPEED\n"+0,fontSize);
		speedLabel.setAnchor(TextAnchor.UpperRight);
		distanceLabel = new AKLabel(labelPrefab,new Vector2(Screen.width/2f-fontSize*1,Screen.height/2f-fontSize*8.55f),"DISTANCE\n"+0,fontSize);
		distanceLabel.setAnchor(TextAnchor.UpperRight);
		float scoreFSize = fontSize*1.3f;
		scoreLabel = new AKLabel(labelPrefab,new Vector2(-Screen.width/2f+fontSize*1,Screen.height/2f-fontSize*1f),"SCORE\n"+0,scoreFSize);
		scoreLabel.setAnchor(TextAnchor.UpperLeft);
		scoreLabel.setAlignment(TextAlignment.Left);
		// The pop-up pool is parked off-screen at (-500,-500) and made inactive until a close
		// overtake claims a label.
		for(int i=0;i<popUpLabels.Length;i++){
			AKLabel temp = new AKLabel(labelPrefab,new Vector2(-500f,-500f),"S+100",fontSize*1.2f);
			temp.setAnchor(TextAnchor.MiddleCenter);
			temp.setAlignment(TextAlignment.Center);
			temp.setColor(new Color(1f,0.8235294f,0,1));
			popUpLabels[i] = temp;
			popUpLabels[i].setActive(false);
		}
		
		speedLabel.setColor(new Color(1f,0.8235294f,0,1));
		distanceLabel.setColor(new Color(1f,0.8235294f,0,1));
		scoreLabel.setColor(new Color(1f,0.8235294f,0,1));
		
		audio.volume = 1;
		// option4 set to 2 mutes both added sources, because each copies this volume.
		if(PlayerPrefs.GetInt("option4") == 2) audio.volume = 0;
		float sounds = audio.volume;
		
		// Two extra AudioSources are added at runtime so the engine loop and the music can be
		// paused separately. One-shot effects still play through the object's own audio source.
		carSound = this.gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		carSound.loop = true;
		carSound.playOnAwake = true;
		carSound.clip = carEffect;
		carSound.volume = sounds;
		carSound.pitch = 1;
		if(!carSound.isPlaying) carSound.Play();
		
		
		backgroungMusic = this.gameObject.AddComponent(typeof(AudioSource))as AudioSource;
		backgroungMusic.loop = true;
		backgroungMusic.playOnAwake = true;
		backgroungMusic.clip = bgMusic;
		backgroungMusic.volume = sounds*1f;
		backgroungMusic.pitch = 1;
		if(!backgroungMusic.isPlaying && PlayerPrefs.GetInt("option3") == 1) backgroungMusic.Play();
	}
	
	/// <summary>
	/// Shakes this object (the camera holding SmoothFollowPlayer) with iTween by 0.095 on x and
	/// 0.13 on y for 0.35 s. Only gameFinished calls it.
	/// </summary>
	public void onCameraShakeComplete(){
		Hashtable arguments = new Hashtable();
		arguments.Add("x", 0.095f);
		arguments.Add("y", 0.13f);
		arguments.Add("time", 0.35f);
		iTween.ShakePosition(transform.gameObject, arguments);
	}
	
	public void Dstroy(GameObject go){
		Destroy(go);
	}
	
	// Update is called once per frame
	public void Update () {
		// All driving logic runs only while unpaused. The else branch pauses the music and the
		// engine sound.
		if(!isPaused){	
			smoke.position = new Vector3(player.body.position.x, -5.2f, player.body.position.z+0.1f);
			smokeRight.position = new Vector3(player.body.position.x+0.5f, -5.2f, player.body.position.z+player.body.collider.bounds.size.z/2);
			smokeLeft.position = new Vector3(player.body.position.x-0.5f, -5.2f, player.body.position.z+player.body.collider.bounds.size.z/2);
			
			if(!MobileControls){
				inputVertical = Input.GetAxis("Vertical");
				inputHorizontal = Input.GetAxis("Horizontal");
			}else{
				// With tilt steering, inputHorizontal is the raw accelerometer x for this frame.
				if(steeringControl == 1){
					inputHorizontal = Input.acceleration.x;
				}else if(steeringControl == 2){
					
					// With touch steering, accelX pushes inputHorizontal toward ±1. Reversing
					// direction first snaps to 0: from -0.4 with accelX 0.1, the value becomes 0
					// and then 0.1.
					if(inputHorizontal < 1 && accelX > 0){
						if(inputHorizontal < 0) inputHorizontal = 0;
						inputHorizontal+= (accelX);
						if(inputHorizontal > 1) inputHorizontal = 1;
					}
					if(inputHorizontal > -1 && accelX < 0){
						if(inputHorizontal > 0) inputHorizontal = 0;
						inputHorizontal+= (accelX);
						if(inputHorizontal < -1) inputHorizontal = -1;
					}
					
					// With no touch input, steering returns to 0 by 0.05 per frame, so 0.3 takes 6
					// frames.
					if(accelX == 0){
						if(inputHorizontal > 0){
							inputHorizontal -= 0.05f;
							if(inputHorizontal < 0) inputHorizontal = 0;	
						}
						if(inputHorizontal < 0){
							inputHorizontal += 0.05f;
							if(inputHorizontal > 0) inputHorizontal = 0;	
						}
					}
					
				}
			}
			// With accelerationControl 2, no vertical input counts as throttle, so the car
			// accelerates by itself. The first throttle frame also removes any shown instructions.
			if(inputVertical > 0 || (accelerationControl == 2 && inputVertical == 0)){
				rideFlag = 1;
				if(instructions1 != null){
					if(instructions1.enabled == true) Destroy(instructions1.gameObject);
				}
				if(instructions2 != null){
					if(instructions2.enabled == true) Destroy(instructions2.gameObject);
				}
			}
			else if(inputVertical < 0)rideFlag = -1;
			else if(inputVertical == 0) rideFlag = 0;
			
			// Tyre marks scroll with the world until they pass z -3, where they stop.
			if(tyremarkright.position.z > -3){tyremarkright.position-=new Vector3(0,0,currSpeed);}
			if(tyremarkleft.position.z > -3){tyremarkleft.position-=new Vector3(0,0,currSpeed);}
			
			// Throttle adds speed in bands of responseVelocityMax (0.7875). Below 0.197 it adds
			// 3×accel, below 0.394 it adds 2×accel, and above that 1×accel. Crossing into a band
			// sets the nose pitch to -5. This branch runs even after a crash, while brake and
			// coast only run while gameOver is 0.
			if(rideFlag == 1){
				if(prevInput != 1) targetRotationX = -10;
				
				scoreBooster += boostValue;
				if(speed < responseVelocityMax/4){
					speed += accel*3;
					if(speed >= responseVelocityMax/4){
						targetRotationX = -5;
						pitch *= 0.87f;
					}
				}else if(speed < responseVelocityMax/2){
					speed += accel*2;
					if(speed >= responseVelocityMax/2){
						targetRotationX = -5;
						pitch *= 0.87f;
					}
				}else if(speed < responseVelocityMax*0.75f){
					speed += accel*1;
					if(speed >= responseVelocityMax*0.75f){
						targetRotationX = -5;
						pitch *= 0.87f;
					}
				}else{ 
					speed+= accel;
				}
				
				if(speed > maxVelocity) speed = maxVelocity;
				prevInput = 1;
		}else if(gameOver == 0){
				// Braking reduces speed by a fixed fraction per frame, so it slows quickly at
				// first and then more gently. Above 60 km/h, tyre marks are dropped on frames
				// where the millisecond count is odd.
				if(rideFlag == -1){
					targetRotationX = 0;
					if((int)(Time.time*1000) % 2 != 0 && printedSpeed > 60) {
						tyremarkright.position = player.body.position - new Vector3(0,0,1.8f);
						tyremarkleft.position = player.body.position - new Vector3(0,0,1.8f);
					}
					
					scoreBooster = 0;
					
					speed-= speed*decel/3000;
					if(speed < 0) speed = 0;
					
					prevInput = -1;
				}else if(rideFlag == 0){
					// Coasting removes 5×accel per frame and drains the booster at eight times its
					// growth rate.
					targetRotationX = -10;
					
					scoreBooster -= boostValue*8;
					if(scoreBooster < 0) scoreBooster = 0;
					
					speed -= accel*5;
					if(speed < 0) speed = 0;
					
					prevInput = 0;
				}	
			}
			
			// currSpeed turns speed into distance per frame: actualCurrSpeed 1.0 at 1/60 s gives
			// 1.0*0.0167*100/1.66 ≈ 1.0 unit.
			actualCurrSpeed = minVelocity+speed;
			currSpeed = (actualCurrSpeed*Time.deltaTime*100)/1.66f;
			
			// The order matters: movePlayer and moveOpponents use this frame's speed, and
			// updateLabels uses the printedSpeed that movePlayer read on the previous frame.
			movePlayer();
			moveRoads();
			moveTrees();
			moveOpponents();
			updateLabels();
			
			
			// After a crash the game runs 150 more frames (about 2.5 s at 60 fps). It then pauses,
			// moves the HUD off-screen and starts launchLabels once, because alert is enabled
			// right after the check.
			if(gameOver == 1){
				gameOverDelay ++;
				if(gameOverDelay >= 150){
					isPaused = true;
					
					scoreLabel.setPosition(new Vector2(-500f,-500f));
					
					speedLabel.setPosition(new Vector2(-500f,-500f));
					
					distanceLabel.setPosition(new Vector2(-500f,-500f));
					
					if(!alert.enabled) StartCoroutine(launchLabels());
					alert.enabled = true;
					btn1.enabled = true;
					btn2.enabled = true;
					btn3.enabled = true;
				}
			}
			
			// Advances closeOvertakeDelay once per whole second of Time.time; close overtakes use
			// it to detect chains.
			if((int)Time.time != totalseconds){
				totalseconds = (int)Time.time;
				closeOvertakeDelay++;
			}
			// Restarts the music or the engine if they were paused. The engine stays silent after
			// a crash.
			if(!backgroungMusic.isPlaying && PlayerPrefs.GetInt("option3") == 1) backgroungMusic.Play();
			
			if(!carSound.isPlaying && gameOver == 0) carSound.Play();
		}else{
			if(backgroungMusic.isPlaying) backgroungMusic.Pause();
			if(carSound.isPlaying){
				carSound.Pause();
				// --- Ad Inclusion START
				Transform adMobControl = Transform.Instantiate(Ad_Mob_prefab, Vector3.zero, Quaternion.identity) as Transform;
				// --- Ad Inclusion END
			}
		}
	}
	
	/// <summary>
	/// Shrinks the texture's inset toward half of its starting size. Each frame lerps from the
	/// current size, and halving seconds then adding orgSeconds/29.5 to it every frame makes t's
	/// step smaller over time, so the tween slows as it goes. launchLabels first doubles the stamp,
	/// so a 100×50 stamp goes to 200×100 and settles back near 100×50.
	/// </summary>
	public IEnumerator SmoothScaleImage(GUITexture image, Vector2 endpos, float seconds){
		audio.PlayOneShot(highscoreSound);
		
		float t = 0f;
		seconds/=2f;
		float orgSeconds = seconds;
		float time = Time.time;
		Vector2 newpos = new Vector2();
		float scl = 0.5f;
		float orgWidth = image.guiTexture.pixelInset.width;
		float orgHeight = image.guiTexture.pixelInset.height;
		
		// The loop ends once t passes 1, then prints the elapsed time.
		while(t <= 1.0f) {
			t += Time.deltaTime / seconds;
			seconds += orgSeconds/29.5f;
			newpos = Vector2.Lerp(new Vector2(image.guiTexture.pixelInset.width,image.guiTexture.pixelInset.height) , new Vector2(orgWidth*scl,orgHeight*scl) , Mathf.SmoothStep(0f, 1f, t));
			Rect inset = image.guiTexture.pixelInset;
			inset.width = newpos.x;
			inset.height = newpos.y;
			image.guiTexture.pixelInset = inset;
			yield return null;
		}
		print(Time.time - time);
	}
	/// <summary>
	/// Slides a GUITexture's inset position toward endpos, using the same slowing time step as
	/// SmoothScaleImage.
	/// </summary>
	public IEnumerator SmoothMoveImage(GUITexture image, Vector2 endpos, float seconds){
		float t = 0f;
		seconds/=2f;
		float orgSeconds = seconds;
		Vector2 newpos = new Vector2();
		
		while(t <= 1.0f) {
			t += Time.deltaTime / seconds;
			seconds += orgSeconds/29.5f;
			newpos = Vector2.Lerp(new Vector2(image.guiTexture.pixelInset.x,image.guiTexture.pixelInset.y) , endpos , Mathf.SmoothStep(0f, 1f, t));
			Rect inset = image.guiTexture.pixelInset;
			inset.x = newpos.x;
			inset.y = newpos.y;
			image.guiTexture.pixelInset = inset;
			yield return null;
		}
	}
	
	/// <summary>
	/// Plays the text sound, then slides an AKLabel toward endpos the same way, starting each step
	/// from the label's current position.
	/// </summary>
	public IEnumerator SmoothMoveText(AKLabel label, Vector2 endpos, float seconds){
		audio.PlayOneShot(textSound);
		
		float t = 0f;
		seconds/=2f;
		float orgSeconds = seconds;
		Vector2 newpos = new Vector2();
		
		while(t <= 1.0f) {
			t += Time.deltaTime / seconds;
			seconds += orgSeconds/29.5f;
			newpos = Vector2.Lerp(label.position , endpos , Mathf.SmoothStep(0f, 1f, t));
			label.setPosition(newpos);
			yield return null;
		}
	}
	
	/// <summary>
	/// Builds the results screen in timed steps. The three buttons are first pushed off-screen
	/// left, down and right. The final score and the best score then drop in from above, and the
	/// stats rows slide in from the left, each showing a value and its cash. The cash total then
	/// counts up, is added to availableCash, and the buttons slide back. A new best score is saved
	/// and stamped.
	/// </summary>
	public IEnumerator launchLabels(){
		int tweenTime = 2;
		
		Vector2 btn1Pos = new Vector2(btn1.pixelInset.x, btn1.pixelInset.y);
		Rect inset = btn1.pixelInset;
		inset.x -= Screen.width;
		btn1.pixelInset = inset;
		
		Vector2 btn2Pos = new Vector2(btn2.pixelInset.x, btn2.pixelInset.y);
		inset = btn2.pixelInset;
		inset.y -= Screen.height;
		btn2.pixelInset = inset;
		
		Vector2 btn3Pos = new Vector2(btn3.pixelInset.x, btn3.pixelInset.y);
		inset = btn3.pixelInset;
		inset.x += Screen.width;
		btn3.pixelInset = inset;
		
		// 23*Screen.height/640 is integer division before the float factors: a 720-pixel screen
		// gives 25, then 25*1.3*0.9 = 29.25.
		float scoreFSize = 23*Screen.height/640*1.3f* 0.9f;
		float seconds = 0.25f;
		float scoreInitPos = 0;
		
		AKLabel temp=new AKLabel(labelPrefab,new Vector3(0,Screen.height*0.277f,3),string.Format("{0:F0}",GamePlay.score),scoreFSize*1.5f);
		temp.setAnchor(TextAnchor.MiddleCenter);
		temp.setAlignment(TextAlignment.Center);
		Vector2 temppos = temp.position;
		temp.setPosition(new Vector2(temp.position.x,temp.position.y+Screen.height));
		StartCoroutine(SmoothMoveText(temp,temppos,tweenTime));
		
		Vector2 temppos2 = new Vector2(stats0.pixelInset.x, stats0.pixelInset.y);
		inset = stats0.pixelInset;
		inset.y += Screen.height;
		stats0.pixelInset = inset;
		stats0.enabled = true;
		StartCoroutine(SmoothMoveImage(stats0,temppos2,tweenTime));
		
		// Shows whichever is larger, the saved best or this score. The saved best is only updated
		// at the end of this method.
		temp = new AKLabel(labelPrefab,new Vector3(25*Screen.width/480,Screen.height*0.2f,3),string.Format("{0:F0}",(int)GamePlay.score <= PlayerPrefs.GetInt("bestScoreInOneWay") ? PlayerPrefs.GetInt("bestScoreInOneWay") : GamePlay.score),scoreFSize*0.7f);
		temp.setAnchor(TextAnchor.MiddleLeft);
		temp.setAlignment(TextAlignment.Center);
		temp.setColor(Color.yellow);
		temppos = temp.position;
		temp.setPosition(new Vector2(temp.position.x,temp.position.y+Screen.height));
		StartCoroutine(SmoothMoveText(temp,temppos,tweenTime));
		
		yield return new WaitForSeconds(tweenTime*0.25f);
		temp = new AKLabel(labelPrefab,new Vector3(2*Screen.width/480,Screen.height*0.085f,3),string.Format("{0:F2}",distance),scoreFSize*1f);
		temp.setAnchor(TextAnchor.MiddleLeft);
		temp.setAlignment(TextAlignment.Center);
		temppos = temp.position;
		temp.setPosition(new Vector2(temp.position.x-Screen.width,temp.position.y));
		StartCoroutine(SmoothMoveText(temp,temppos,tweenTime*0.5f));
		
		// Distance pays 100 cash per unit, so a distance of 2.5 shows 250.
		temp = new AKLabel(labelPrefab,new Vector3(96*Screen.width/480,Screen.height*0.085f,3),string.Format("{0:F0}",(int)(distance*100)),scoreFSize*1f);
		temp.setAnchor(TextAnchor.MiddleLeft);
		temp.setAlignment(TextAlignment.Center);
		temppos = temp.position;
		temp.setPosition(new Vector2(temp.position.x-Screen.width,temp.position.y));
		StartCoroutine(SmoothMoveText(temp,temppos,tweenTime*0.5f));
		
		temppos2 = new Vector2(stats1.pixelInset.x, stats1.pixelInset.y);
		inset = stats1.pixelInset;
		inset.x -= Screen.width;
		stats1.pixelInset = inset;
		stats1.enabled = true;
		StartCoroutine(SmoothMoveImage(stats1,temppos2,tweenTime*0.5f));
		
		// scoreInitPos accumulates the cash total. For example, 250 for distance, plus 60 for 1.2
		// high-speed distance, plus 40 for 4 close overtakes, gives 350.
		scoreInitPos += (int)(distance*100);
		
		yield return new WaitForSeconds(seconds*0.75f);
		
		temp = new AKLabel(labelPrefab,new Vector3(2*Screen.width/480,0,3),string.Format("{0:F2}",highDistance),scoreFSize*1f);
		temp.setAnchor(TextAnchor.MiddleLeft);
		temp.setAlignment(TextAlignment.Center);
		temppos = temp.position;
		temp.setPosition(new Vector2(temp.position.x-Screen.width,temp.position.y));
		StartCoroutine(SmoothMoveText(temp,temppos,tweenTime*0.5f));
		
		temp = new AKLabel(labelPrefab,new Vector3(96*Screen.width/480,0,3),string.Format("{0:F0}",(int)(highDistance*50)),scoreFSize*1f);
		temp.setAnchor(TextAnchor.MiddleLeft);
		temp.setAlignment(TextAlignment.Center);
		temppos = temp.position;
		temp.setPosition(new Vector2(temp.position.x-Screen.width,temp.position.y));
		StartCoroutine(SmoothMoveText(temp,temppos,tweenTime*0.5f));
		
		temppos2 = new Vector2(stats2.pixelInset.x, stats2.pixelInset.y);
		inset = stats2.pixelInset;
		inset.x -= Screen.width;
		stats2.pixelInset = inset;
		stats2.enabled = true;
		StartCoroutine(SmoothMoveImage(stats2,temppos2,tweenTime*0.5f));
		
		scoreInitPos += (int)(highDistance*50);
		
		yield return new WaitForSeconds(seconds*0.75f);
		
		temp = new AKLabel(labelPrefab,new Vector3(2*Screen.width/480,0-Screen.height*0.084f,3),string.Format("{0:F0}",closeOvertakeCount),scoreFSize*1f);
		temp.setAnchor(TextAnchor.MiddleLeft);
		temp.setAlignment(TextAlignment.Center);
		temppos = temp.position;
		temp.setPosition(new Vector2(temp.position.x-Screen.width,temp.position.y));
		StartCoroutine(SmoothMoveText(temp,temppos,tweenTime*0.5f));
		
		temp = new AKLabel(labelPrefab,new Vector3(96*Screen.width/480,0-Screen.height*0.084f,3),string.Format("{0:F0}",(int)(closeOvertakeCount*10)),scoreFSize*1f);
		temp.setAnchor(TextAnchor.MiddleLeft);
		temp.setAlignment(TextAlignment.Center);
		temppos = temp.position;
		temp.setPosition(new Vector2(temp.position.x-Screen.width,temp.position.y));
		StartCoroutine(SmoothMoveText(temp,temppos,tweenTime*0.5f));
		
		temppos2 = new Vector2(stats3.pixelInset.x, stats3.pixelInset.y);
		inset = stats3.pixelInset;
		inset.x -= Screen.width;
		stats3.pixelInset = inset;
		stats3.enabled = true;
		StartCoroutine(SmoothMoveImage(stats3,temppos2,tweenTime*0.5f));
		
		scoreInitPos += (int)(closeOvertakeCount*10);
		
		yield return new WaitForSeconds(seconds*0.5f);
		
		
		
		temp = new AKLabel(labelPrefab,new Vector3(22*Screen.width/480,0-Screen.height*0.195f,3),string.Format("{0:F0}",0),scoreFSize*1.2f);
		temp.setAnchor(TextAnchor.MiddleCenter);
		temp.setAlignment(TextAlignment.Center);
		temp.setColor(Color.yellow);
		temppos = temp.position;
		temp.setPosition(new Vector2(temp.position.x-Screen.width,temp.position.y));
		StartCoroutine(SmoothMoveText(temp,temppos,tweenTime*0.5f));
		
		temppos2 = new Vector2(stats4.pixelInset.x, stats4.pixelInset.y);
		inset = stats4.pixelInset;
		inset.x -= Screen.width;
		stats4.pixelInset = inset;
		stats4.enabled = true;
		StartCoroutine(SmoothMoveImage(stats4,temppos2,tweenTime*0.5f));
		
		float temp2 = 0;
		// Counts the total label up in steps of scoreInitPos/30 every 0.03 s with a cash sound.
		// For 350 the step is about 11.67, then the exact total is written.
		while(temp2 <= scoreInitPos){
			temp.setString(string.Format("{0:F0}",temp2));
			yield return new WaitForSeconds(0.03f);
			audio.PlayOneShot(cashIncreaseSound);
			temp2 += scoreInitPos/30;
		}
		
		temp.setString(string.Format("{0:F0}",scoreInitPos));
		audio.PlayOneShot(cashBonus);
		
		yield return new WaitForSeconds(seconds*0.5f);
		
		// Banks the cash total into the saved availableCash.
		PlayerPrefs.SetInt("availableCash", (int)(PlayerPrefs.GetInt("availableCash",0) + scoreInitPos));
		
		StartCoroutine(SmoothMoveImage(btn1,btn1Pos,tweenTime*1.5f));
		StartCoroutine(SmoothMoveImage(btn2,btn2Pos,tweenTime*1.5f));
		StartCoroutine(SmoothMoveImage(btn3,btn3Pos,tweenTime*1.5f));
		
		// --- Ad Inclusion START
		Transform adMobControl = Transform.Instantiate(Ad_Mob_prefab, Vector3.zero, Quaternion.identity) as Transform;
		// --- Ad Inclusion END
		
		if((int)(GamePlay.score) > PlayerPrefs.GetInt("bestScoreInOneWay")){
			// Stores the new best, doubles the stamp's size, and tweens it back down while playing
			// the highscore sound.
			PlayerPrefs.SetInt("bestScoreInOneWay", (int)(GamePlay.score));
			bestScoreStamp.enabled = true;
			
			float scl = 2;
			inset = bestScoreStamp.pixelInset;
			inset.width = inset.width*scl;
			inset.height = inset.height*scl;
			bestScoreStamp.pixelInset = inset;
			StartCoroutine(SmoothScaleImage(bestScoreStamp,new Vector2(0,0),0.5f));
		}
	}
	
	public void launchButtons(){
	}
	
	public void movePlayer(){
		
		// timeToRot is the rotation lerp factor. speedToRot is zero in the ±0.2 dead zone and
		// after a crash, and it only sets the default yaw.
		float timeToRot = Time.deltaTime*5;
		float speedToRot = horSpeedMultiplier*inputHorizontal*handlingSelected/100*0.5f;
		if(inputHorizontal > -0.2f && inputHorizontal < 0.2f) speedToRot = 0;
		if(gameOver != 0) speedToRot = 0;
		
		if(gameOver == 1) inputHorizontal = 0;
		// inputX moves toward inputHorizontal by a third of its size per frame without
		// overshooting. For an input of 0.6, inputX goes 0.2, 0.4, 0.6. Zero input snaps it
		// straight to 0.
		if(inputX < inputHorizontal){
			if(inputHorizontal > 0) inputX += inputHorizontal/3;
			if(inputHorizontal < 0) inputX -= inputHorizontal/3;
			if(inputX > inputHorizontal) inputX = inputHorizontal;
		}if(inputX > inputHorizontal){
			if(inputHorizontal > 0) inputX -= inputHorizontal/3;
			if(inputHorizontal < 0) inputX += inputHorizontal/3;
			if(inputX < inputHorizontal) inputX = inputHorizontal;
		}
		if(inputHorizontal == 0) inputX = 0;
		
		// Sideways step per frame. Below 60 km/h it is scaled by 0.8*printedSpeed/60, so at 30
		// km/h it is 0.4 of full. It is then clamped to ±0.2.
		float xValue = 1*handlingSelected/100 * inputX * horSpeedMultiplier * Time.deltaTime * 100/1.66f;
		
		if(printedSpeed < 60) xValue*= (0+0.8f*printedSpeed/60);
		
		if(xValue > 0.2f) xValue = 0.2f;
		if(xValue < -0.2f) xValue = -0.2f;
		
		float rightXEnd = 3.75f;
		float leftXEnd = -3.75f;
		
		// Keeps x within ±3.75, just beyond the outer lanes at ±3.5.
		float maxTemp = Mathf.Min(Mathf.Max(player.body.position.x + xValue, leftXEnd),rightXEnd);
		
		// Pins the car to road height plus 0.1 and advances z by plrSpeed, which is only nonzero
		// after a crash.
		player.body.position = new Vector3(maxTemp,road_111.position.y+0.1f+player.body.collider.bounds.size.y*0, player.body.position.z+plrSpeed);
		
		float tempYRot = 50*speedToRot;
		float tempZRot = 0;
		// The current target pitch is used this frame, then the target drifts 0.18 degrees per
		// frame toward -18.
		float tempVal = targetRotationX;
		if(targetRotationX > -18) targetRotationX -= 0.18f;
		if(targetRotationX < -18) targetRotationX += 0.18f;
		
		// Beyond ±0.08 input the car leans by -45 times the input (-20 below 50 km/h) and rolls 5
		// degrees. Steering also restores horSpeedMultiplier; from 0.02 back to 0.9 takes about 36
		// frames.
		if(inputHorizontal > 0.08f){
			tempYRot = -45 * inputHorizontal;
			if(printedSpeed < 50) tempYRot = -20 * inputHorizontal;
			tempZRot = 5f;
			if(horSpeedMultiplier < actualHorSpeedMultiplier) horSpeedMultiplier += 0.025f;
		}else if(inputHorizontal < -0.08f){
			tempYRot = -45 * inputHorizontal;
			if(printedSpeed < 50) tempYRot = -20 * inputHorizontal;
			tempZRot = - 5f;
			if(horSpeedMultiplier < actualHorSpeedMultiplier) horSpeedMultiplier += 0.025f;
		}else if((inputHorizontal > -0.16f && inputHorizontal < 0.16f)){
			tempYRot = 0;
			tempZRot = 0;
		}
		
		
		// At either road edge the lean is cleared so the car sits straight against the limit.
		if(player.body.position.x > rightXEnd){
			player.body.position = new Vector3(rightXEnd,player.body.position.y,player.body.position.z);
			tempYRot = 0;tempZRot = 0;
		}if(player.body.position.x < leftXEnd){
			player.body.position = new Vector3(leftXEnd,player.body.position.y,player.body.position.z);
			tempYRot = 0;tempZRot = 0;
		}
		if(tempYRot > 35) tempYRot = 35;
		if(tempYRot < -35) tempYRot = -35;
		(player.body.GetComponent(typeof(Links)) as Links).actualBody.rotation = Quaternion.Lerp((player.body.GetComponent(typeof(Links)) as Links).actualBody.rotation,Quaternion.Euler(tempVal, tempZRot, tempYRot),timeToRot/1);
		// Engine pitch follows speed: actualCurrSpeed 0.6 gives pitch 0.7.
		pitch = 0.1f+actualCurrSpeed*1f;
		carSound.pitch = pitch;
		
		 
		// After 50 slow collisions the player blinks. Visibility toggles on 4 ms time buckets, and
		// each reappearance counts once. At count 3 the car is recentred to x 0, and at 5 blinking
		// ends and the collision count is cleared.
		if(player.collisionCount >= 50 && player.blinkCount == 0) player.blinkCount = 1;
		
		if(player.blinkCount != 0){
			bool temp = true;
			if((int)(Time.time*250) % 2 == 0 && player.body.active == temp) player.body.active = false;
			if((int)(Time.time*250) % 2 == 1 && player.body.active == false){
				player.body.active = true;
				player.blinkCount ++;
				if(player.blinkCount == 3){
					player.body.position = new Vector3(0,player.body.position.y,player.body.position.z);
				}
				if(player.blinkCount >= 5){
					player.body.active = true;
					player.blinkCount = 0;
					player.collisionCount = 0;
				}
			}
		}
	}
	
	public void moveOpponents(){
		bool temp = true;
		// Four player boxes are rebuilt each frame. The first covers the +z half, where it meets
		// opponents the player is catching up with. plrBound is 90% of the car. The front boxes
		// sit at the -z end, and plrFrontBound widens with speed for overtake detection.
		AKCollider plrRearBound = new AKCollider(new Vector3(player.body.position.x,player.body.position.y+player.body.collider.bounds.size.y/2,player.body.position.z+player.body.collider.bounds.size.z/4)
			,new Vector3(player.body.collider.bounds.size.x*0.65f,player.body.collider.bounds.size.y,player.body.collider.bounds.size.z*0.5f));
		AKCollider plrBound = new AKCollider(new Vector3(player.body.position.x,player.body.position.y+player.body.collider.bounds.size.y/2,player.body.position.z)
			,new Vector3(player.body.collider.bounds.size.x*0.9f,player.body.collider.bounds.size.y,player.body.collider.bounds.size.z*0.9f));
		AKCollider plrFrontBound = new AKCollider(new Vector3(player.body.position.x,player.body.position.y+player.body.collider.bounds.size.y/2,player.body.position.z-player.body.collider.bounds.size.z/2)
			,new Vector3(player.body.collider.bounds.size.x*(1.1f+speed),player.body.collider.bounds.size.y,player.body.collider.bounds.size.z*0.35f));
		AKCollider plrFrontBound1 = new AKCollider(new Vector3(player.body.position.x,player.body.position.y+player.body.collider.bounds.size.y/2,player.body.position.z-player.body.collider.bounds.size.z*0.375f)
			,new Vector3(player.body.collider.bounds.size.x,player.body.collider.bounds.size.y,player.body.collider.bounds.size.z*0.25f));
		for(int i=0;i<opponents.Length;i++){
			
			// An opponent more than twice its length behind z 0 is recycled. It leaves its old
			// lane count, then keeps drawing lanes 1-4 until one holds at most 3 cars. Its
			// per-spawn flags and counters are reset.
			if((opponents[i].body.position.z) < -((opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.z*2)){
				
				int tem = Random.Range(1,5);
				trackCount[opponents[i].track] -= 1; 
				for(;;){
					tem = Random.Range(1,5);
					if(trackCount[tem] <=3) break;
				}
				opponents[i].body.eulerAngles = new Vector3(0,0,0);
				opponents[i].hornFlag = 0;
				opponents[i].body.active = true;
				opponents[i].blinkCount = 0;
				opponents[i].collisionCount = 0;
				opponents[i].overtakeFlag = 0;
				Vehicle vehicleBehind = null;
				
				// In an empty lane it gets a random speed of 0.15-0.3 and appears at minZ.
				if(trackCount[tem] == 0){
					opponents[i].speed = Random.Range(0.15f,0.3f);
					opponents[i].body.position = new Vector3(trackX[tem],road_111.position.y-0+(opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.y*0,minZ);
					opponents[i].track = tem;
					trackCount[tem] = trackCount[tem] + 1;
				}else{
					// Otherwise it finds the lane car with the largest z, copies that car's speed
					// and is placed beyond it. The gap is both cars' lengths plus a random 25-55
					// minus (distance-15), stretched by currSpeed*1.5 when that exceeds 1. At
					// distance 3 the random part is 37-67.
					for(int j=0;j<opponents.Length;j++){
						if(opponents[j].track == tem){
							if(vehicleBehind == null) vehicleBehind = opponents[j];
							else if(vehicleBehind.body.position.z < opponents[j].body.position.z) vehicleBehind = opponents[j];
						}
					}
					opponents[i].speed = vehicleBehind.speed ;
					float rMin = 25 + (15 - distance);
					float rMax = 55 + (15 - distance);
					float temZPos = vehicleBehind.body.position.z +(((vehicleBehind.body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.z/2+(opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.z/2)*2
						+ Random.Range(rMin,rMax) * (currSpeed *1.5f <= 1 ? 1 : currSpeed*1.5f));
					// The spawn never comes closer than minZ.
					if(temZPos < minZ) temZPos = minZ;
					opponents[i].body.position = new Vector3(trackX[tem],road_111.position.y-0+(opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.y*0,temZPos);
					opponents[i].track = tem;
					trackCount[tem] = trackCount[tem] + 1;
				}
			}
			
			// Opponents move by their own speed minus the scroll: speed 0.2 with currSpeed 1.0
			// drops z by 0.8 per frame.
			opponents[i].body.position = new Vector3(opponents[i].body.position.x,opponents[i].body.position.y,opponents[i].body.position.z+opponents[i].speed - currSpeed);
			
			if(opponents[i].collisionCount > 0) opponents[i].speed = opponents[i].speed - 0.001f;
			
			// A blinking opponent loses 0.001 speed per frame. At blink count 6 it is moved to z
			// -50, which the recycle check picks up on the next frame.
			if(opponents[i].blinkCount != 0){
				if((int)(Time.time*250) % 2 == 0 && opponents[i].body.active == temp) opponents[i].body.active = false;
				if((int)(Time.time*250) % 2 == 1 && opponents[i].body.active == false){
					opponents[i].body.active = true;
					opponents[i].blinkCount ++;
					if(opponents[i].blinkCount>= 6 ){
						opponents[i].body.position = new Vector3(opponents[i].body.position.x,opponents[i].body.position.y,-50);
					
					}
				}
				if(opponents[i].speed > 0) opponents[i].speed = opponents[i].speed - 0.001f;
			}
			
			AKCollider oppSpeedBound = new AKCollider(new Vector3((opponents[i].body.position.x),opponents[i].body.position.y+
				(opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.y/2,
				opponents[i].body.position.z),
				new Vector3((opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.x*1f
				,(opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.y
				,(opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.z));
			
			AKCollider oppFrontBound = new AKCollider(new Vector3(opponents[i].body.position.x,opponents[i].body.position.y+
				(opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.y/2,
				opponents[i].body.position.z+(opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.z/2),
				new Vector3((opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.x*1f
				,(opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.y,
				(opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.z*0.35f));
			
			AKCollider oppFrontBound1 = new AKCollider(new Vector3(opponents[i].body.position.x,opponents[i].body.position.y+
				(opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.y/2,
				opponents[i].body.position.z+(opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.z * 0.375f),
				new Vector3((opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.x*1f
				,(opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.y,
				(opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.z*0.25f));
			
			// Collision tests run only before the crash. The front-box bump, the rear hit and the
			// side scrape are exclusive, checked in that order, so each opponent gets at most one
			// of them per frame.
			if(gameOver == 0){
				if(plrFrontBound1.isCollidingWith(oppFrontBound1))
				{
					// In a front-box bump the opponent loses 10% speed each frame. Impact and horn
					// sounds play only on its first contact.
					opponents[i].speed = opponents[i].speed*0.9f;
					opponents[i].collisionCount ++;
					if(opponents[i].collisionCount == 1){
						audio.PlayOneShot(impactSound);
						
						int tempInt1 = (opponents[i].body.GetComponent(typeof(Links)) as Links).vehiclenumber;
						if(tempInt1 == 1) audio.PlayOneShot(horns[3]);
						else if(tempInt1 == 2) audio.PlayOneShot(horns[0]);
						else if(tempInt1 == 3) audio.PlayOneShot(horns[3]);
						else if(tempInt1 == 4) audio.PlayOneShot(horns[1]);
						else if(tempInt1 == 5) audio.PlayOneShot(horns[0]);
						else if(tempInt1 == 6) audio.PlayOneShot(horns[2]);
						else if(tempInt1 == 7) audio.PlayOneShot(horns[4]);
						else if(tempInt1 == 8) audio.PlayOneShot(horns[2]);
						else if(tempInt1 == 9) audio.PlayOneShot(horns[4]);
						else if(tempInt1 == 10) audio.PlayOneShot(horns[3]);
					}
				}else if(plrRearBound.isCollidingWith(oppSpeedBound)){
					// A rear hit above half responseVelocityMax (0.394) ends the game. plrSpeed is
					// then set so the player moves along with the opponent.
					if(speed > responseVelocityMax*0.5f){
						gameFinished();
						plrSpeed = (opponents[i].speed - currSpeed);
					}else{
						// A slower rear hit costs 30% speed and the booster. On its first contact
						// the opponent loses 40% speed. It is then placed just ahead of the player
						// and pushed sideways and turned 10 degrees away when the player is off
						// its centre by more than a quarter of its width.
						scoreBooster = 0;
						speed*=0.7f;
						
						player.collisionCount ++;
						opponents[i].collisionCount ++;
						
						if(opponents[i].collisionCount >= 10 && opponents[i].blinkCount == 0) opponents[i].blinkCount = 1;
						
						if(opponents[i].collisionCount == 1){
							opponents[i].speed = opponents[i].speed*0.6f;
							audio.PlayOneShot(impactSound);
							
							int tempInt1 = (opponents[i].body.GetComponent(typeof(Links)) as Links).vehiclenumber;
							if(tempInt1 == 1) audio.PlayOneShot(horns[3]);
							else if(tempInt1 == 2) audio.PlayOneShot(horns[0]);
							else if(tempInt1 == 3) audio.PlayOneShot(horns[3]);
							else if(tempInt1 == 4) audio.PlayOneShot(horns[1]);
							else if(tempInt1 == 5) audio.PlayOneShot(horns[0]);
							else if(tempInt1 == 6) audio.PlayOneShot(horns[2]);
							else if(tempInt1 == 7) audio.PlayOneShot(horns[4]);
							else if(tempInt1 == 8) audio.PlayOneShot(horns[2]);
							else if(tempInt1 == 9) audio.PlayOneShot(horns[4]);
							else if(tempInt1 == 10) audio.PlayOneShot(horns[3]);
						}
						
						opponents[i].body.position = new Vector3(opponents[i].body.position.x, opponents[i].body.position.y, player.body.position.z+(player.body.collider.bounds.size.z/2+(opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.z/2));
						if(player.body.position.x < opponents[i].body.position.x-
							(opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.x/4
						){
							opponents[i].body.position = Vector3.Lerp(opponents[i].body.position,new Vector3(opponents[i].body.position.x+0.1f,opponents[i].body.position.y,opponents[i].body.position.z),0.05f);
							opponents[i].body.rotation = Quaternion.Lerp(opponents[i].body.rotation,Quaternion.Euler(0, opponents[i].body.eulerAngles.y+10,0),Time.deltaTime);
						}
						if(player.body.position.x > opponents[i].body.position.x+
							(opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.x/4
						){
						opponents[i].body.position = Vector3.Lerp(opponents[i].body.position,new Vector3(opponents[i].body.position.x-0.1f,opponents[i].body.position.y,opponents[i].body.position.z),0.05f);
						opponents[i].body.rotation = Quaternion.Lerp(opponents[i].body.rotation,Quaternion.Euler(0, opponents[i].body.eulerAngles.y-10,0),Time.deltaTime);
						}
					}
				}else if(plrBound.isCollidingWith(oppSpeedBound)){
					// A fast side hit also ends the game. A slow one eases the opponent to sit
					// beside the player, turns it 5 degrees, and cuts player steering to 0.02. The
					// horn plays once per spawn through hornFlag, and blinking starts after 50
					// contacts.
					if(speed > responseVelocityMax*0.5f){
						plrSpeed = (opponents[i].speed - currSpeed);
						gameFinished();
					}else{
						if(player.body.position.x < opponents[i].body.position.x){
							opponents[i].body.position = Vector3.Lerp(opponents[i].body.position,new Vector3(player.body.position.x+(player.body.collider.bounds.size.x/2+
							(opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.x/2),
							opponents[i].body.position.y,opponents[i].body.position.z),Time.deltaTime*5);
							opponents[i].body.rotation = Quaternion.Lerp(opponents[i].body.rotation,Quaternion.Euler(0.0f, 5f,0),Time.deltaTime);
						}
						if(player.body.position.x > opponents[i].body.position.x){
						opponents[i].body.position = Vector3.Lerp(opponents[i].body.position,new Vector3(player.body.position.x-(player.body.collider.bounds.size.x/2+
							(opponents[i].body.GetComponent(typeof(Links)) as Links).actualBody.renderer.bounds.size.x/2),
							opponents[i].body.position.y,opponents[i].body.position.z),Time.deltaTime*5);
						opponents[i].body.rotation = Quaternion.Lerp(opponents[i].body.rotation,Quaternion.Euler(0.0f, -5f,0.0f),Time.deltaTime);
						}
						horSpeedMultiplier = 0.02f;
						
						opponents[i].collisionCount ++;
						if(opponents[i].collisionCount >= 50 && opponents[i].blinkCount == 0) opponents[i].blinkCount = 1;
						
						if(opponents[i].hornFlag == 0){
							audio.PlayOneShot(impactSound);
						
							int tempInt1 = (opponents[i].body.GetComponent(typeof(Links)) as Links).vehiclenumber;
							if(tempInt1 == 1) audio.PlayOneShot(horns[3]);
							else if(tempInt1 == 2) audio.PlayOneShot(horns[0]);
							else if(tempInt1 == 3) audio.PlayOneShot(horns[3]);
							else if(tempInt1 == 4) audio.PlayOneShot(horns[1]);
							else if(tempInt1 == 5) audio.PlayOneShot(horns[0]);
							else if(tempInt1 == 6) audio.PlayOneShot(horns[2]);
							else if(tempInt1 == 7) audio.PlayOneShot(horns[4]);
							else if(tempInt1 == 8) audio.PlayOneShot(horns[2]);
							else if(tempInt1 == 9) audio.PlayOneShot(horns[4]);
							else if(tempInt1 == 10) audio.PlayOneShot(horns[3]);
							
							opponents[i].hornFlag = 1;
						}
						
					}
				}
				
				// A close overtake counts once per spawn and only above half responseVelocityMax.
				// Overtakes within 3 seconds of the last one build a chain worth 100 plus 100 per
				// link, so the third quick pass scores 300, while a slower one resets to 100.
				if(plrFrontBound.isCollidingWith(oppFrontBound) && opponents[i].overtakeFlag == 0 && speed > responseVelocityMax*0.5f){
					closeOvertakeCount ++;
					opponents[i].overtakeFlag = 1;
					audio.PlayOneShot(airSounds[Random.Range(0,4)]);
					
					int addingValue = 100;
					
					if(closeOvertakeDelay <= 3){
						recentOvertakes ++;
						print("rcnt: "+recentOvertakes);
					}else recentOvertakes = 0;
					
					addingValue = 100 + 100 * recentOvertakes;
					
					closeOvertakeDelay = 0;
					score += addingValue;
					
					// The first free pop-up shows the bonus. Its screen position comes from the
					// player's x scaled by width/12 and its z by width/50.
					for(int j=0;j<popUpLabels.Length;j++){
						if(popUpLabels[j].iTag == 0){
							popUpLabels[j].iTag = 1;
							popUpLabels[j].setActive(true);
							popUpLabels[j].setString("+"+addingValue);
							popUpLabels[j].setPosition(new Vector2(player.body.position.x*Screen.width/12,-player.body.position.z*Screen.width/50));
							break;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Sets gameOver, calls JCBridge.LaunchAdInterstitial, stops the engine sound and freezes the
	/// camera by disabling its follow script. The session counter for the instructions is raised
	/// unless the player was braking, and the camera is shaken.
	/// </summary>
	public void gameFinished(){
		audio.PlayOneShot(impactSound);
		gameOver = 1;
		JCBridge.LaunchAdInterstitial();
		carSound.Stop();
		audio.PlayOneShot(blastSound);
		(transform.GetComponent(typeof(SmoothFollowPlayer)) as SmoothFollowPlayer).enabled = false;
		if(rideFlag != -1) PlayerPrefs.SetInt("instructionsDisplay", PlayerPrefs.GetInt("instructionsDisplay")+1);
		onCameraShakeComplete();
	}

	public void moveRoads(){
		// treeNumber picks a block of 60 near-tree slots from the whole distance: distance 7.4
		// gives 2, so slots 120-179.
		treeNumber = (int)(distance)%5;
		
		road_111.position = new Vector3(road_111.position.x,road_111.position.y,road_111.position.z-currSpeed);
		road_222.position = new Vector3(road_222.position.x,road_222.position.y,road_222.position.z-currSpeed);
		
		// A segment that has fully scrolled past is moved to the far end of the other one. With
		// the flag at 0 and distance below roadChangeDistance, the same object is reused.
		if(road_111.position.z < -road_111.collider.bounds.size.z){
			// Alternate-road cycle: road_111 becomes roadPrefab222 and the flag is 1. road_222
			// follows as roadPrefab222 and the flag is 2. road_111 returns to roadPrefab. road_222
			// returns, the flag goes to 0, and the next change comes 1.3 distance later.
			if(distance >= roadChangeDistance && roadChangeFlag == 0) roadChangeFlag = 1;
			if(roadChangeFlag == 1){
				Destroy(road_111.gameObject);
				// The new segment is created at z -42 and repositioned on the next line.
				road_111 = Transform.Instantiate(roadPrefab222,new Vector3(0,-5.0f,-42.0f),Quaternion.identity) as Transform;
				}else if(roadChangeFlag == 2){
					Destroy(road_111.gameObject);
					road_111 = Transform.Instantiate(roadPrefab,new Vector3(0,-5.0f,-42.0f),Quaternion.identity) as Transform;
				}
			
			road_111.position = new Vector3(road_222.position.x,road_222.position.y,road_222.position.z+road_222.collider.bounds.size.z);
			// Trees go only on segments built from roadPrefab: road_111 is skipped while the flag
			// is 1 and road_222 while it is 2.
			if(roadChangeFlag != 1){
				int totalTrees=15;
				for(int i=0;i<totalTrees;i++){
					// Each row takes the first free slot in the chosen 60-slot block. When the
					// block has no free slot, that tree is skipped.
					for(int j = treeNumber * (totalTrees*4);j<(totalTrees*4) + (totalTrees*4)*treeNumber;j++){
						if(treeItems[j].tag == "0"){
							treeItems[j].position = new Vector3(road_111.position.x+(road_111.renderer.bounds.size.x / 2 + treeItems[j].renderer.bounds.size.x/ 2),road_111.position.y+0.550f,road_111.position.z+road_111.renderer.bounds.size.z/totalTrees * i);
							treeItems[j].tag = "1";
							treeItems[j].gameObject.active = true;
							break;
						}
					}
					
					for(int j=treeNumber * (totalTrees*4);j<totalTrees*4 + (totalTrees*4)*treeNumber;j++){
						if(treeItems[j].tag == "0"){
							treeItems[j].position = new Vector3(road_111.position.x-(road_111.renderer.bounds.size.x / 2 +treeItems[j].renderer.bounds.size.x/ 2),road_111.position.y+0.550f,road_111.position.z+road_111.renderer.bounds.size.z/totalTrees * i);
							treeItems[j].tag = "1";
							treeItems[j].gameObject.active = true;
							break;
						}
					}
				}
				
				totalTrees=15;
				for(int i=0;i<totalTrees;i++){
					for(int j=0;j<farTreeItems.Length;j++){
						if(farTreeItems[j].tag == "0"){
							// Far trees come from the whole pool, set out 0-6 extra random units.
							farTreeItems[j].position = new Vector3(road_111.position.x+(road_111.renderer.bounds.size.x*0.65f + farTreeItems[j].renderer.bounds.size.x + Random.Range(0,7)),road_111.position.y+0.550f,road_111.position.z-farTreeItems[j].renderer.bounds.size.z/2+road_111.renderer.bounds.size.z/totalTrees * i);
							farTreeItems[j].tag = "1";
							farTreeItems[j].gameObject.active = true;
							break;
						}
					}
					
					for(int j=0;j<farTreeItems.Length;j++){
						if(farTreeItems[j].tag == "0"){
							farTreeItems[j].position = new Vector3(road_111.position.x-(road_111.renderer.bounds.size.x*0.65f + farTreeItems[j].renderer.bounds.size.x  + Random.Range(0,7)),road_111.position.y+0.550f,road_111.position.z-farTreeItems[j].renderer.bounds.size.z/2+road_111.renderer.bounds.size.z/totalTrees * i);
							farTreeItems[j].tag = "1";
							farTreeItems[j].gameObject.active = true;
							break;
						}
					}
				}
			}
		}
		
		if(road_222.position.z < -road_222.collider.bounds.size.z){
			if(roadChangeFlag == 1){
				Destroy(road_222.gameObject);
				road_222 = Transform.Instantiate(roadPrefab222,new Vector3(0,-5.0f,-42.0f),Quaternion.identity) as Transform;
				roadChangeFlag = 2;
			}else if(roadChangeFlag == 2){
				Destroy(road_222.gameObject);
				road_222 = Transform.Instantiate(roadPrefab,new Vector3(0,-5.0f,-42.0f),Quaternion.identity) as Transform;
				roadChangeFlag = 0;
				roadChangeDistance = distance + 1.3f;
			}
			road_222.position = new Vector3(road_111.position.x,road_111.position.y,road_111.position.z+road_111.collider.bounds.size.z);
			if(roadChangeFlag != 2){
				int totalTrees=15;
				for(int i=0;i<totalTrees;i++){
					for(int j = treeNumber * (totalTrees*4);j<(totalTrees*4) + (totalTrees*4)*treeNumber;j++){
						if(treeItems[j].tag == "0"){
							treeItems[j].position = new Vector3(road_222.position.x+(road_222.renderer.bounds.size.x / 2 + treeItems[j].renderer.bounds.size.x/ 2),road_222.position.y+0.550f,road_222.position.z+road_222.renderer.bounds.size.z/totalTrees * i);
							treeItems[j].tag = "1";
							treeItems[j].gameObject.active = true;
							break;
						}
					}
					
					for(int j=treeNumber * (totalTrees*4);j<totalTrees*4 + (totalTrees*4)*treeNumber;j++){
						if(treeItems[j].tag == "0"){
							treeItems[j].position = new Vector3(road_222.position.x-(road_222.renderer.bounds.size.x / 2 +treeItems[j].renderer.bounds.size.x/ 2),road_222.position.y+0.550f,road_222.position.z+road_222.renderer.bounds.size.z/totalTrees * i);
							treeItems[j].tag = "1";
							treeItems[j].gameObject.active = true;
							break;
						}
					}
				}
				
				totalTrees=15;
				for(int i=0;i<totalTrees;i++){
					for(int j=0;j<farTreeItems.Length;j++){
						if(farTreeItems[j].tag == "0"){
							farTreeItems[j].position = new Vector3(road_222.position.x+(road_222.renderer.bounds.size.x*0.65f + farTreeItems[j].renderer.bounds.size.x + Random.Range(0,7)),road_222.position.y+0.550f,road_222.position.z-farTreeItems[j].renderer.bounds.size.z/2+road_222.renderer.bounds.size.z/totalTrees * i);
							farTreeItems[j].tag = "1";
							farTreeItems[j].gameObject.active = true;
							break;
						}
					}
					
					for(int j=0;j<farTreeItems.Length;j++){
						if(farTreeItems[j].tag == "0"){
							farTreeItems[j].position = new Vector3(road_222.position.x-(road_222.renderer.bounds.size.x*0.65f + farTreeItems[j].renderer.bounds.size.x  + Random.Range(0,7)),road_222.position.y+0.550f,road_222.position.z-farTreeItems[j].renderer.bounds.size.z/2+road_222.renderer.bounds.size.z/totalTrees * i);
							farTreeItems[j].tag = "1";
							farTreeItems[j].gameObject.active = true;
							break;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Placed trees scroll with the road. Once one is more than its own depth past z 0, it is
	/// parked at z -50, freed and hidden for reuse.
	/// </summary>
	public void moveTrees(){
		for(int i = 0 ; i < treeItems.Length ; i++){
			if(treeItems[i].tag == "1"){
				treeItems[i].position = new Vector3(treeItems[i].position.x,treeItems[i].position.y,treeItems[i].position.z-currSpeed);
				if(treeItems[i].position.z < -treeItems[i].renderer.bounds.size.z){
					treeItems[i].position = new Vector3(0,0,-50);
					treeItems[i].tag = "0";
					treeItems[i].gameObject.active = false;
				}
			}
		}
		
		for(int i = 0 ; i < farTreeItems.Length ; i++){
			if(farTreeItems[i].tag == "1"){
				farTreeItems[i].position = new Vector3(farTreeItems[i].position.x,farTreeItems[i].position.y,farTreeItems[i].position.z-currSpeed);
				if(farTreeItems[i].position.z < -farTreeItems[i].renderer.bounds.size.z){
					farTreeItems[i].position = new Vector3(0,0,-50);
					farTreeItems[i].tag = "0";
					farTreeItems[i].gameObject.active = false;
				}
			}			
		}
	}
	
	public void updateLabels(){
		if(gameOver == 0){
			// Distance grows by actualCurrSpeed/1500 each frame. HUD speed is actualCurrSpeed*200,
			// so speed 0.4 plus the 0.1 floor shows 100.
			distance += actualCurrSpeed/1500;
			printedSpeed = actualCurrSpeed*1000/5;
			if(printedSpeed >= 100) highDistance += actualCurrSpeed/1500;
			speedLabel.setString("\n"+string.Format("{0:F0}",(printedSpeed)));
			distanceLabel.setString("\n"+string.Format("{0:F2}",(distance),Time.deltaTime));
			// Score only rises above 0.4 of responseVelocityMax (0.315), by actualCurrSpeed/5 plus
			// the booster each frame.
			if(speed > responseVelocityMax*0.4f) score += actualCurrSpeed/5+scoreBooster;
			
			// The score turns green with a "^" once the booster passes 0.45, which takes 900
			// throttle frames at 0.0005 per frame.
			if(scoreBooster > 0.45f){
				scoreLabel.setColor(new Color(0,0.8235294f,0,1));
				scoreLabel.setString("\n^"+string.Format("{0:F0}",(score)));
			}else{
				scoreLabel.setColor(new Color(1f,0.8235294f,0,1));
				scoreLabel.setString("\n"+string.Format("{0:F0}",(score)));
			}
		}else{
			scoreLabel.setColor(new Color(1f,0.8235294f,0,1));
			scoreLabel.setString("\n"+string.Format("{0:F0}",score));
			speedLabel.setString("\n"+string.Format("{0:F0}",(0)));
		}
		// Active pop-ups drift upward and fade by 2 per frame. They last about 128 frames from 255
		// before returning to the pool.
		for(int i=0;i<popUpLabels.Length;i++){
			if(popUpLabels[i].iTag == 1){
				popUpLabels[i].setPosition(Vector2.Lerp(popUpLabels[i].position,new Vector2(popUpLabels[i].position.x,popUpLabels[i].position.y+10f),Time.deltaTime*5));
				popUpLabels[i].setOpacity(popUpLabels[i].opacity-2);
				if(popUpLabels[i].opacity <= 0){
					popUpLabels[i].setPosition(new Vector2(-500,-500));
					popUpLabels[i].setOpacity(255);
					popUpLabels[i].iTag = 0;
					popUpLabels[i].setActive(false);
				}
			}
		}
	}
}
