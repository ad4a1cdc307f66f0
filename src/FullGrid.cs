/*
 * When the scene starts, builds one labelled clone of toClone for each level chunk, walking
 * LevelManager.singleton._chunks group by group.
 */
using UnityEngine;

public class FullGrid : MonoBehaviour {
	
	public GameObject toClone;

	// Use this for initialization
	void Start () {
		for(int j=0;j<LevelManager.singleton._chunks.Count;j++){
			for(int i=0;i<LevelManager.singleton._chunks[j].Count;i++){
				GameObject test = Instantiate(toClone) as GameObject;
				test.transform.parent = transform;
				// Setting the parent keeps the world transform, so the local scale is reset to 1
				// afterwards.
				test.transform.localScale = new Vector3 (1, 1, 1);
				test.transform.position = Vector3.zero;
				test.GetComponent<UILabel>().text = LevelManager.singleton._chunks[j][i]._name;
				// i is the index within group j, and _diff gets the group index j.
				test.GetComponent<LDDebug>()._id = i;
				test.GetComponent<LDDebug>()._diff = j;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
