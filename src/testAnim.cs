/*
 * Each frame, copies GV._timeScale into Unity's global Time.timeScale.
 */
using UnityEngine;

public class testAnim : MonoBehaviour {
	void Start () {
		
	}
	
	void Update () {
		Time.timeScale = GV._timeScale;
	}
}
