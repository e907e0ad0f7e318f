/*
 * Provides two coroutines that glide a GUITexture inset or an AKLabel toward a target position
 * with smoothstep easing, logging the elapsed time when done; Start only logs the screen size.
 * Each coroutine must be run through StartCoroutine and advances once per frame.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class VehicleSelection : MonoBehaviour
{
	public AudioClip bgMusic;
	public Transform[] carPrefab;
	public Vehicle player;
	public Font font;
	public Transform labelPrefab;
	public GUITexture alert;
	public GUITexture btn1;
	public GUITexture btn2;
	public GUITexture btn3;

	private AudioSource backgroungMusic;
	private AKLabel speedLabel;
	private AKLabel scoreLabel;
	private AKLabel distanceLabel;


	public void Start () {
		print( "Width: " + Screen.width + " Height: " + Screen.height);

	}
	public void Update () {
	}


	public IEnumerator SmoothMoveImage(GUITexture image, Vector2 endpos, float seconds) {
		float t = 0.0f;
		// Seconds is halved first, then grows by orgSeconds/29.5 each frame, so later frames add
		// less to t.
		seconds /= 2.0f;
		float orgSeconds = seconds;
		float diff = Time.time;

		while( t <= 1.0f ) {
			t += Time.deltaTime /  seconds;
			seconds += orgSeconds/29.5f; // update the animation so that it runs as fast as before, even with "constantly reduced" seconds
			Vector2 newpos;
			// The Lerp starts from the current position rather than a fixed start, so each frame
			// covers a fraction of the remaining distance. On the last pass t exceeds 1,
			// SmoothStep clamps to 1, and the image lands exactly on endpos.
			newpos = Vector2.Lerp(  new Vector2(image.pixelInset.x, image.pixelInset.y), endpos, Mathf.SmoothStep( 0.0f, 1.0f, t ) );
			Rect inset = image.pixelInset;
			inset.x = newpos.x;
			inset.y = newpos.y;
			image.pixelInset = inset;
			yield return null;
		}
		print(Time.time-diff);
	}

	public IEnumerator SmoothMoveText(AKLabel label, Vector2 endpos, float seconds) {
		float t = 0.0f;
		seconds /= 2.0f;
		float orgSeconds = seconds;
		float diff = Time.time;

		while( t <= 1.0f ) {
			t += Time.deltaTime /  seconds;
			seconds += orgSeconds/29.5f; // update the animation so that it runs as fast as before, even with "constantly reduced" seconds
			Vector2 newpos;

			// This uses the same stepping as SmoothMoveImage, but reads and writes the label's
			// position through AKLabel instead of an inset.
			newpos = Vector2.Lerp(label.position, endpos, Mathf.SmoothStep( 0.0f, 1.0f, t ) );

			label.setPosition(newpos);

			yield return null;
		}
		print(Time.time-diff);
	}
}
