/*
 * Runs one pooled gem much like a coin but with its own counters. OnEnable restores the collider
 * and mesh and hides the effect. Update spins the gem, recycles it once it falls behind the player
 * and flies it in while magnetized. taken awards the gem once and refreshes the gem display.
 */
using UnityEngine;

public class Gem : MonoBehaviour
{
	public Vector3 _startPos;
	public bool _active = false;

	public GameObject mesh;
	public ParticleSystem takenFX;

	public BoxCollider collider;

	public float timer;
	public float timeTakenFXDeactivate = 1;

	public bool chosen;

	public float _TriggerDistEnd = 10;

	private float _activateDist = 10;
	private float _speed = 200;
	private Rigidbody rb;
	private float distTake = 1;


	void Awake ()
	{
		_startPos = transform.localPosition;
		mesh = transform.FindChild("Mesh").gameObject;
		takenFX = transform.FindChild("TakenFX").gameObject.GetComponent<ParticleSystem>();
		collider = GetComponent<BoxCollider>();
		rb = GetComponent<Rigidbody>();
	}
	void OnEnable()
	{
		timer = 0;
		collider.enabled = true;
		takenFX.gameObject.SetActive(false);
		mesh.SetActive(true);
	}
	public void Update ()
	{
		if(Mathf.Abs(mesh.transform.TransformPoint(mesh.transform.position).x - mesh.transform.TransformPoint(DP._player.transform.position).x) < _activateDist ||
			Mathf.Abs(mesh.transform.TransformPoint(DP._player.transform.position).x - mesh.transform.TransformPoint(mesh.transform.position).x) < _activateDist)
		mesh.transform.eulerAngles += _speed * transform.up * Time.deltaTime;
		
		// Gems are recycled whenever they are more than _TriggerDistEnd units behind the player,
		// whatever their gravity setting.
		if(transform.position.x - DP._player.transform.position.x < -_TriggerDistEnd)
		{
			reset();
		}

		if(_isMagnetized)
		{
			if(Vector3.Distance(DP._player.transform.position, transform.position) < distTake)
			{
				// Pickup is judged against the player's current position within distTake, while
				// movement heads for the stored _dest at up to 0.5 units per frame.
				DP._playerController.TakeGem(this);
			}
			else
			{
				transform.position = Vector3.MoveTowards(transform.position,_dest,0.5f);
			}
		}

	}

	public void reset()
	{
		transform.eulerAngles = Vector3.zero;

		timer = 0;
		collider.enabled = true;
			takenFX.gameObject.SetActive(false);
		mesh.SetActive(true);
		chosen = false;
		_active = false;
		_isMagnetized = false;
		transform.localPosition = _startPos;
		gameObject.SetActive(false);
	}


	public void taken()
	{
		if(_active)
		{
			SoundManager.singleton.playSfx("sfxGems");
			// With the multiplier on and _item2x of 2, one gem adds 4 to both totals but only 1 to
			// the character's count.
			MenuManager.singleton._tmpGem += (GV._coinMultiplier ? 2 : 1) * GV._item2x;
			GV._gemsCollectedCount+= (GV._coinMultiplier ? 2 : 1) * GV._item2x;
			GameManager.singleton._currentChar._gemsCount++;
			collider.enabled = false;
			mesh.SetActive(false);
			takenFX.gameObject.SetActive(true);
			takenFX.Play();
			_active = false;
			// Clearing the flag stops Update from calling TakeGem again for a gem already
			// collected.
			_isMagnetized = false;
			MenuInGame.DisplayGem();

		}
	}

	private bool _isMagnetized = false;
	private Vector3 _dest;

	public void Magnetize()
	{
		if(!_isMagnetized)
		{
			_dest = DP._player.transform.position;
			_isMagnetized = true;
		}
	}

	public void Shake()
	{
		if(!_isMagnetized)
		{
			// Integer Random.Range excludes 10, so each offset falls between -0.05 and 0.04.
			float x= Random.Range(0,10) / 100f,y = Random.Range(0,10) / 100f;
			transform.position = new Vector3(transform.position.x + (x-0.05f),transform.position.y + (y-0.05f),transform.position.z);
		}
	}
}
