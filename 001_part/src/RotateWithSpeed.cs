/*
 * Each frame while gameplay isn't paused, every child turns about its own z axis.
 */
using UnityEngine;

[System.Serializable]
public class RotateWithSpeed : MonoBehaviour {
	
	public float speed;
	
	public void Start () {
	}
	
	public void Update () {

		if(!GamePlay.isPaused){
			// Each child turns by currSpeed times 50 degrees per frame, so a currSpeed of 0.2
			// gives 10 degrees.
			for(int i=0;i<(transform.childCount);i++)transform.GetChild(i).Rotate(0,0,GamePlay.currSpeed*50);
			}
		}
}
