/*
 * A plain data record for one vehicle, with no behaviour.
 */
using System;
using UnityEngine;
[Serializable]
public class Vehicle {
	public Transform body;         
	public int track, overtakeFlag;   
	public float speed;
	public float hornFlag;
	public int blinkCount, collisionCount;

}
