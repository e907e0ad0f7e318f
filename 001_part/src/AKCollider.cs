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
		// Absolute distance between the centres on each axis.
		d = new Vector3(((d.x >= 0) ? d.x : -d.x), ((d.y >= 0) ? d.y : -d.y), ((d.z >= 0) ? d.z : -d.z));
		box = (new Vector3(((boundSize.x + other.boundSize.x) / 2), ((boundSize.y + other.boundSize.y) / 2), ((boundSize.z + other.boundSize.z) / 2)));
		// Touching faces count as overlapping: the test fails only when one axis gap exceeds half
		// the summed sizes.
		return ((d.x > box.x || d.y > box.y || d.z > box.z) ? false : true);
	}
	public bool containsPoint(Vector3 point) {
		// Here boundSize is used as the half size, so the box tested is twice as large as the one
		// in isCollidingWith.
		return ((point.x < (position.x - boundSize.x) ||
		point.x > (position.x + boundSize.x) ||
		point.y < (position.y - boundSize.y) ||
		point.y > (position.y + boundSize.y) ||
		point.z < (position.z - boundSize.z) ||
		point.z > (position.z + boundSize.z)) ? false : true);
	}
}
