/*
 * Each frame, sets one Animator trigger based on DP._playerController._ready: "enterBumper" while
 * it is false, "initBumper" otherwise.
 */
using UnityEngine;

public class AnimCanon : MonoBehaviour
{

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (DP._playerController._ready == false)
        {
            GetComponent<Animator>().SetTrigger("enterBumper");
        }
        else
        {
            GetComponent<Animator>().SetTrigger("initBumper");
        }
        
    }
}
