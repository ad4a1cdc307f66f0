/*
 * Pooled tile piece: disabling it clears used, which RectSpawn's pool search requires before
 * reusing it. A TOP tile re-enables its BoxCollider when switched on and lies rotated 90 degrees
 * about x while that collider is off.
 */
using UnityEngine;

public class Tile : MonoBehaviour {

	public TileType _type;

	public bool used = false;

	void OnDisable(){
		this.used = false;
	}

	void OnEnable(){
		if (this._type == TileType.TOP) {
			if (!this.GetComponent<BoxCollider> ().enabled) {
				this.GetComponent<BoxCollider> ().enabled = true;
			}
		}
	}

	void Update(){
		if (this._type == TileType.TOP && !this.GetComponent<BoxCollider>().enabled) {
			this.transform.eulerAngles = new Vector3 (90, 0, 0);
		} else if (this._type == TileType.TOP) {
			this.transform.eulerAngles = new Vector3 (0, 0, 0);
		}
	}

}
