/*
 * Makes a clickable label that records its _id and _diff pair as the GameManager's selected test
 * chunk, and turns red every frame while that pair matches the current selection.
 */
using UnityEngine;

public class LDDebug : MonoBehaviour {
    public EventDelegate ed;
    public string _name;
    public int _id;
    public int _diff;

    // Use this for initialization
    void Start() {
        // The delegate binds the method by its name string, so renaming DoAsignement silently
        // breaks the click.
        ed = new EventDelegate(this, "DoAsignement");
        GetComponent<UIButton>().onClick.Add(ed);
    }

    // Update is called once per frame
    void Update() {
        if (_id == GameManager.singleton.indexTestChunk && GameManager.singleton.indexTestChunkDiff == _diff) {
            GetComponent<UILabel>().color = new Color(255,0,0);
        }
        else {
            GetComponent<UILabel>().color = new Color(0, 0, 0);
        }
    }

    public void DoAsignement() {
        GameManager.singleton.indexTestChunk = _id;
        GameManager.singleton.indexTestChunkDiff = _diff;
    }
}
