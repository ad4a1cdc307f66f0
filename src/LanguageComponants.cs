/*
 * One helper adds its UILabel to Lang's no-change list on Awake; the other rewrites its TextMesh
 * from Lang.Get(ID) every frame.
 */
using UnityEngine;
public class NonChangingLabel : MonoBehaviour {

    public string _idText;
    public void Awake()
    {
        Lang._labelsNoChange.Add(GetComponent<UILabel>());
    }
}

public class NonChangingLabelTuto : MonoBehaviour
{
    public string ID;
    void Update()
    {
        GetComponent<TextMesh>().text = Lang.Get(ID);
    }
}
