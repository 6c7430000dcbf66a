/*
 * On Awake with _FindGround set, moves the object to the first terrain-tagged hit returned by a
 * downward ray cast from 2000 units above; with no such hit, the object stays where it is.
 */
using UnityEngine;

public class MovePosition : MonoBehaviour {
	public bool _FindGround = false;
	public MovePosition next;

	void Awake () {
		if(_FindGround) {
			transform.position = GetHeigth();
		}
	}	

	Vector3 GetHeigth() {
		RaycastHit[] info = Physics.RaycastAll(transform.position + new Vector3(0, 2000, 0), Vector3.down);
		for (int i=0; i < info.Length; i++) {
			if (TagMgr.isTerrain(info[i].transform.gameObject.tag)) {
				return info[i].point;			
			}
		}
		return transform.position;
	}
}
