/*
 * Forwards trigger events from this child collider to the PlayerController on its parent, and
 * turns contact with a "Gap"- or "Traps"-tagged trigger into player death with its cause recorded
 * first.
 */
using UnityEngine;

public class ColliderReaction : MonoBehaviour
{
	private PlayerController _playerController;

	private void Start()
	{
		_playerController = base.transform.parent.GetComponent<PlayerController>();
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Traps" || col.gameObject.tag == "Gap")
		{
			if (col.gameObject.tag == "Gap")
			{
				MenuManager.singleton._tmpDeathBy = "Gap";
				DP._playerController.TweenDeath();
			}
			else if (col.gameObject.tag == "Traps")
			{
				MenuManager.singleton._tmpDeathBy = "Trap";
			}
			DP._playerController.ConfigureState(Death.Instance);
		}
		// The player's own colliders are skipped; a Gap or Trap collider is still passed on after
		// the death state is set.
		if (col.tag != "PlayerColliders" && col.tag != "Player")
		{
			_playerController.TriggerEnter(base.transform, col.gameObject.transform);
		}
	}

	private void OnTriggerExit(Collider col)
	{
		if (col.tag != "PlayerColliders" && col.tag != "Player")
		{
			_playerController.TriggerExit(base.transform, col.gameObject.transform);
		}
	}
}
