/*
 * Unity component whose only method, Start, is empty.
 */
using UnityEngine;

public class MozooManager : MonoBehaviour {

	void Start () {
	}
}
