// Stand-in for the Standard Assets Blur image effect (UnityStandardAssets.ImageEffects.Blur). The game only switches it
// on and off through Behaviour.enabled; nothing is drawn.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class Blur : MonoBehaviour
	{
	}
}
