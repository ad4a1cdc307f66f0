/*
 * Draws yellow editor gizmos over the world-space bounds of each listed Transform's BoxCollider,
 * as wire outlines or solid cubes chosen by one flag, and ExecuteInEditMode keeps it running
 * outside play mode.
 */
using System.Collections.Generic;
using UnityEngine;


[ExecuteInEditMode]
public class ShowBoxColliderBOunds : MonoBehaviour
{
    [Header("Gizmo type ---------------------")]

    // -------------------------------------------------------
    [Tooltip("True for wired debug and false for whole cube mesh debug")]
    public bool T_wired_F_whole_Cube;
    // -------------------------------------------------------

    [Header("")]
    [Header("List of Transforms to debug ---------------------")]

    // -------------------------------------------------------
    [Tooltip("List of boxes to debug box collider bounds")]
    public List<Transform> _boxesToDebug = new List<Transform>();
    // -------------------------------------------------------

    private void OnDrawGizmos()
    {
        // Set once before either loop, so every drawn box uses this colour.
        Gizmos.color = UnityEngine.Color.yellow;
        if (T_wired_F_whole_Cube == true)
        {
            foreach (Transform t in _boxesToDebug)
            {
                // Empty list slots are skipped, and bounds is the collider's axis-aligned world
                // box, so a rotated collider draws as the box enclosing it.
                if (t != null)
                    Gizmos.DrawWireCube(t.GetComponent<BoxCollider>().bounds.center, t.GetComponent<BoxCollider>().bounds.size);
            }
        }

        if (T_wired_F_whole_Cube == false)
        {
            foreach (Transform t in _boxesToDebug)
            {
                if (t != null)
                    Gizmos.DrawCube(t.GetComponent<BoxCollider>().bounds.center, t.GetComponent<BoxCollider>().bounds.size);
            }
        }
    }
}
