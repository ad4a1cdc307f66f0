/*
 * Makes an object trail the player with a bobbing offset. It starts inactive and snaps to the
 * player when enabled, and each late update moves its x, y and z toward the player's position plus
 * the offsets that Update animates.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
	public Transform target;
    private float _timer = 0;

	public float distance = 1.5f;
	public float height = 0.5f;
	public float heightDamping = 5.0f;
	public float rotationDamping = 3.0f;
	public float distanceDamping = 5.0f;
	// Use this for initialization
	void Awake ()
    {
        gameObject.SetActive(false);
    }
	void Start ()
	{
		// Up to 0.5 is taken off each damping, so companions lag by slightly different amounts.
		distanceDamping -= Random.Range(0,0.5f);
		heightDamping -= Random.Range(0,0.5f);
        target = DP._player.transform;
        transform.position = target.position;
    }

    void OnEnable()
    {
        transform.position = DP._player.transform.position;
        // A random phase keeps several followers from bobbing in step.
        _timer = Random.Range(0,10f);
    }

    void Update()
    {
        _timer += Time.deltaTime;
        // Height swings between 0.3 and 0.7 and distance between -0.55 and 0.15 around the player.
        height = (float)System.Math.Cos(_timer / 2) * 0.2f + 0.5f;
        distance = (float)System.Math.Sin(_timer) * 0.35f - 0.2f;
    }

	void LateUpdate ()
	{ 
		if (!target) return;
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		float wantedX = target.position.x + distance;
		// The same distance offset is applied to both x and z.
		float wantedZ = target.position.z + distance;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		float currentX = transform.position.x;
		float currentZ = transform.position.z;	

		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
	
		// Damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Damp position
		currentX = Mathf.Lerp(currentX, wantedX, distanceDamping * Time.deltaTime);
		// Each lerp closes damping times deltaTime of the remaining gap: with damping 5 and a 0.02
		// second frame, a tenth of the gap per frame.
		currentZ = Mathf.Lerp(currentZ, wantedZ, distanceDamping * Time.deltaTime);
		

        if(currentX - wantedX < 0.05f)
            currentX = wantedX;

        if(currentZ - wantedZ < 0.05f)
            currentZ = wantedZ;

		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		transform.position = target.position;
		transform.position = new Vector3 (currentX, currentHeight, currentZ);


	}
}
