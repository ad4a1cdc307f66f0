/*
 * Randomly turns this object's SpriteRenderer on with a random fill decoration sprite when it
 * starts, or hides it otherwise.
 */
using UnityEngine;

public class DecalFill : MonoBehaviour
{

    public static UnityEngine.Sprite[] sprArr;
    private SpriteRenderer tmp;

    void Start()
    {        
        tmp = GetComponent<UnityEngine.SpriteRenderer>();

        // The integer Range returns 0 to 99, so only 0 and 1 pass: a 2 percent chance.
        if (Random.Range(0,100) < 2f)
        {
            tmp.enabled = true;
            tmp.sprite = ResourcesData._sprFillDecos[Mathf.FloorToInt(Random.Range(0, ResourcesData._fillDecos.Length))];
        }
        else
        {
            tmp.enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
