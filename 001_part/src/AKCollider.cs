/*
 * Holds an axis-aligned box given by its centre and full size, and tests it for overlap with
 * another box or for holding a point.
 */
using System;
using UnityEngine;
[Serializable]
public struct AKCollider {
	public Vector3 position;

       
	public Vector3 boundSize;
        
	public AKCollider(Vector3 p, Vector3 b) {
		position=p;
		boundSize=b;
	}
	public bool isCollidingWith(AKCollider other) {
		Vector3 d = new Vector3(0, 0, 0);
		Vector3 box = new Vector3(0, 0, 0);
		d = (new Vector3((position.x - other.position.x), (position.y - other.position.y), (position.z - other.position.z)));
		// Takes the absolute gap on each axis, so the test does not depend on which box comes
		// first.
		d = new Vector3(((d.x >= 0) ? d.x : -d.x), ((d.y >= 0) ? d.y : -d.y), ((d.z >= 0) ? d.z : -d.z));
		box = (new Vector3(((boundSize.x + other.boundSize.x) / 2), ((boundSize.y + other.boundSize.y) / 2), ((boundSize.z + other.boundSize.z) / 2)));
		// Touching counts as colliding: centres 3 apart on x with sizes 2 and 4 give a gap of 3
		// and a limit of 3.
		return ((d.x > box.x || d.y > box.y || d.z > box.z) ? false : true);
	}
	public bool containsPoint(Vector3 point) {
		// boundSize is the full size, as in isCollidingWith, so the box reaches half of it each way.
		return ((point.x < (position.x - boundSize.x / 2) ||
		point.x > (position.x + boundSize.x / 2) ||
		point.y < (position.y - boundSize.y / 2) ||
		point.y > (position.y + boundSize.y / 2) ||
		point.z < (position.z - boundSize.z / 2) ||
		point.z > (position.z + boundSize.z / 2)) ? false : true);
	}
}
