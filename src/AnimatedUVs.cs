/*
 * Scrolls one material's texture offset by uvAnimationRate per second; with a rate of (1, 0) the x
 * offset reaches 0.5 after half a second.
 */
using UnityEngine;

public class AnimatedUVs : MonoBehaviour
{
	public int materialIndex = 0;
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";

	Vector2 uvOffset = Vector2.zero;
	private new Renderer renderer;

	// Use this for initialization
	void Start ()
	{
		renderer = GetComponent<Renderer>();
	}

	// Update is called once per frame
	void LateUpdate()
	{
		uvOffset += ( uvAnimationRate * Time.deltaTime );
		// The offset keeps growing even while the renderer is disabled.
		if (renderer.enabled)
		{
			renderer.materials[ materialIndex ].SetTextureOffset( textureName, uvOffset );
		}
	}
}
