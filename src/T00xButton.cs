/*
 * Cycles a stack of child panels. Each call to test moves every pair of child textures one step
 * along a diagonal and raises its alpha, sends the front pair to the back, and rotates the panel
 * depths by one.
 */
using UnityEngine;

public class T00xButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void test(){
		// Counts the UIPanel components on this object and its children. The loops expect two
		// UITextures per panel, in hierarchy order.
		int panelNo = gameObject.GetComponentsInChildren <UIPanel> ().Length;

		// f is the offset for the back position. With 3 panels, f is -0.05, so a pair sent to the
		// back sits at (0.05, -0.05) with alpha 1/3, and each later call moves it by (-0.025,
		// 0.025) and adds 1/3 to its alpha.
		float f = -0.025f * (panelNo - 1);

		if(panelNo > 0){
			// for each child set first layer child to last layer
			for (int i = 0; i < panelNo; i++) {
				Vector3 v = gameObject.GetComponentsInChildren<UITexture> () [i * 2].transform.localPosition;
				Color c = gameObject.GetComponentsInChildren<UITexture> () [i * 2].color;
				// A pair above y -0.025 counts as the front one and is sent to the back. Both
				// textures in a pair take the first texture's colour.
				if(v.y > -0.025f){
					float temp = 1.0f/panelNo;
					gameObject.GetComponentsInChildren<UITexture> () [i * 2].transform.localPosition = new Vector3 (-f, f, 0);
					gameObject.GetComponentsInChildren<UITexture> () [i * 2].color = new Color(c.r, c.g, c.b, temp);
					gameObject.GetComponentsInChildren<UITexture> () [i * 2 + 1].transform.localPosition = new Vector3 (-f, f, 0);
					gameObject.GetComponentsInChildren<UITexture> () [i * 2 + 1].color = new Color(c.r, c.g, c.b, temp);
				}else{
					float temp = c.a + 1.0f/panelNo;
					gameObject.GetComponentsInChildren<UITexture> () [i * 2].transform.localPosition += new Vector3(-0.025f, 0.025f, 0);
					gameObject.GetComponentsInChildren<UITexture> () [i * 2].color = new Color(c.r, c.g, c.b, temp);
					gameObject.GetComponentsInChildren<UITexture> () [i * 2 + 1].transform.localPosition += new Vector3 (-0.025f, 0.025f, 0);
					gameObject.GetComponentsInChildren<UITexture> () [i * 2 + 1].color = new Color(c.r, c.g, c.b, temp);
				}

			}

			// fix depth
			for(int i=0;i<panelNo;i++){
				int j = gameObject.GetComponentsInChildren<UIPanel>()[i].depth;
				// Depths rotate: with 3 panels, depths 1, 2, 3 become 2, 3, 1.
				if(j == panelNo){
					gameObject.GetComponentsInChildren<UIPanel>()[i].depth = 1;
				}else{
					gameObject.GetComponentsInChildren<UIPanel>()[i].depth = j+1;
				}
			}
		}
	}

}
