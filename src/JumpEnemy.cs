/*
 * Singleton player state that first grants a gem or coins, depending on an active boost, with a
 * particle and a sound. Execute then integrates a vertical speed from _yForce minus gravity each
 * frame and moves the player along its own up and right axes. Update picks the next state:
 * WallSlide when head and hip rays both hit on one side, Run on landing on a non-enemy collider,
 * and AutoJump when only a hip ray hits. Tap switches to DoubleJump. Shared values live in the DP,
 * JE and GV statics.
 */
using UnityEngine;
using DG.Tweening;

public sealed class JumpEnemy : FMSstates
{
    private static readonly JumpEnemy instance;
    private JumpEnemy()
    {
    }
    public static JumpEnemy Instance
    {
        get { return instance; }
    }

    private bool released;
    /// <summary>
    /// Upward force for the current jump, reloaded from JE._yForce by Enter and Reset and decayed
    /// by Execute.
    /// </summary>
    public static float _yForce;
    ParticleSystem ps;
    ParticleSystem ps2;
    private float _bugTimer;
    /// <summary>
    /// The static constructor builds the single instance returned by Instance.
    /// </summary>
    static JumpEnemy()
    {
        instance = new JumpEnemy();
    }

    public void Enter()
    {
		DP._currentState = "JumpEnemy";
		DP._lastPosY = DP._player.transform.position.y;
        released = false;
        _yForce = JE._yForce;
        JE._yInstSpeed = 0;
        DP._playerAnimator.SetInteger("State", 14);
        if (LevelManager.singleton._boostType.Exists(x=>x== BoostType.ENEMIESGIVESGEM))
        {
            // The first free (inactive) pool entry is picked.
            ps2 = ParticlesManager.singleton._pool[41].Find(x => !x.gameObject.activeSelf)._ps;
            ps2.transform.parent.gameObject.SetActive(true);
            // Parenting to the player makes the effect follow it.
            ps2.transform.parent.transform.parent = DP._player.transform;
            ps2.transform.parent.transform.localPosition = Vector3.zero;
            ps2.Play();
            // The reward is doubled by the coin multiplier and scaled by _item2x; with the
            // multiplier on and _item2x at 2, 4 is added here and again to the total below.
            MenuManager.singleton._tmpGem += (GV._coinMultiplier ? 2 : 1) * GV._item2x;
            GV._gemsCollectedCount += (GV._coinMultiplier ? 2 : 1) * GV._item2x;
            UIData.inGameGemNbLabel.gameObject.SetActive(true);
            // Fades the gem label in to full alpha over 0.25 s; SetUpdate(true) lets the tween run
            // regardless of Time.timeScale.
            DOTween.To(() => UIData.inGameGemNbLabel.alpha, x => UIData.inGameGemNbLabel.alpha = x, 1, 0.25f).SetEase(Ease.OutBack).SetUpdate(true);
        }
        else
        {
            ps2 = ParticlesManager.singleton._pool[19].Find(x => !x.gameObject.activeSelf)._ps;
            ps2.transform.parent.gameObject.SetActive(true);
            ps2.transform.parent.transform.parent = DP._player.transform;
            ps2.transform.parent.transform.localPosition = Vector3.zero;
            ps2.Play();
            MenuManager.singleton._tmpCoins += (GV._coinMultiplier ? 2 : 1) * GV._item2x;
            GV._coinsCollectedCount += (GV._coinMultiplier ? 2 : 1) * GV._item2x;
        }
        SoundManager.singleton.playSfx("sfxJumpOnEnemi");
    }

    /// <summary>
    /// Repeats Enter's setup and reward but plays no sound, and the gem branch shows no particle;
    /// the coin branch looks up a pool entry whose parent is active.
    /// </summary>
    public void Reset()
    {
		DP._currentState = "JumpEnemy";
		DP._lastPosY = DP._player.transform.position.y;
        released = false;
        _yForce = JE._yForce;
        JE._yInstSpeed = 0;
        if (LevelManager.singleton._boostType.Exists(x => x == BoostType.ENEMIESGIVESGEM))
        {
            MenuManager.singleton._tmpGem += (GV._coinMultiplier ? 2 : 1) * GV._item2x;
            GV._gemsCollectedCount += (GV._coinMultiplier ? 2 : 1) * GV._item2x;
            UIData.inGameGemNbLabel.gameObject.SetActive(true);
            DOTween.To(() => UIData.inGameGemNbLabel.alpha, x => UIData.inGameGemNbLabel.alpha = x, 1, 0.25f).SetEase(Ease.OutBack).SetUpdate(true);
        }
        else
        {
            ps2 = ParticlesManager.singleton._pool[19].Find(x => x.transform.parent.gameObject.activeSelf)._ps;
            ps2.transform.parent.gameObject.SetActive(true);
            ps2.transform.parent.transform.parent = DP._player.transform;
            ps2.transform.parent.transform.localPosition = Vector3.zero;
            ps2.Play();
            MenuManager.singleton._tmpCoins += (GV._coinMultiplier ? 2 : 1) * GV._item2x;
            GV._coinsCollectedCount += (GV._coinMultiplier ? 2 : 1) * GV._item2x;
        }
        DP._playerAnimator.SetInteger("State", 14);
    }

    public void Execute()
    {
        // A RaycastHit with a zero point counts as no hit, so this branch runs only while the head
        // ray touches something.
        if (DP._raycastHitHeadTop.point != Vector3.zero)
        {
            // Hitting the head while rising counts a head hit and cancels upward speed.
            if (JE._yInstSpeed > 0)
            {
                GameManager.singleton._currentChar._HeadHitsCount++;
                JE._yInstSpeed = 0f;
            }
            // A positive force flips downward; an already negative one sinks by a further 500 per
            // second.
            if (_yForce > 0f)
            {
                _yForce *= -1f;
            }
            else
            {
                _yForce -= 500f * Time.deltaTime;
            }
        }
    
        // With _yForce 30, gravity 20 and a 0.02 s frame, the speed rises by 0.2.
        JE._yInstSpeed += (_yForce - DP._actGravity) * Time.deltaTime;
        DP._player.transform.position += DP._player.transform.up * JE._yInstSpeed * Time.deltaTime;
        DP._player.transform.position += DP._player.transform.right * DP._actXSpeed * Time.deltaTime;
        if (released)
        {
            // A positive force is dropped to zero, and a negative one grows more negative at 1.5
            // times gravity per second.
            if (_yForce > 0f)
            {
                _yForce = 0f;
            }
            else
            {
                _yForce -= DP._actGravity * Time.deltaTime * 1.5f;
            }
        }
        else
        {
            // Multiplies the force by 12 times the frame time; at about 60 fps that is 0.2 per
            // frame, so 100 becomes 20, then 4.
            _yForce = _yForce * Time.deltaTime * 12f;
        }

        // Lands only on a platform while not rising: the player is marked grounded, snapped to the
        // hit height and has its rigidbody velocity cleared.
        if (DP._raycastHitFeetDown.point != Vector3.zero && DP._raycastHitFeetDown.collider.gameObject.tag == "Platform" && JE._yInstSpeed <= 0f)
        {
            DP._grounded = true;
            DP._player.transform.position = new Vector3(DP._player.transform.position.x, DP._raycastHitFeetDown.point.y, DP._player.transform.position.z);
            DP._playerRigidbody.velocity = Vector3.zero;
        }

        // Animator states 7 and 6 are chosen by facing side once the player stops rising.
        if (DP._playerSide == "Left" && JE._yInstSpeed <= 0)
        {
            DP._playerAnimator.SetInteger("State", 7);
        }
        else if (DP._playerSide == "Right" && JE._yInstSpeed <= 0)
        {
            DP._playerAnimator.SetInteger("State", 6);
        }
    }

    public void Exit()
    {
        ps2.Stop();
        ps2.transform.parent.gameObject.SetActive(false);
    }

    public void EnterTrigger(Transform trigger, Transform col)
    {
       
        // Only the foot collider reacts.
        if (trigger.name == "FootCollider")
        {
            if (col.gameObject.tag == "Enemy")
            {
                // Passing false turns collision between this enemy and the player back on.
                Physics.IgnoreCollision(col.gameObject.GetComponent<Collider>(), DP._player.GetComponent<Collider>(), false);
            }
            else if (col.gameObject.tag != "Platform" || col.gameObject.tag == "Platform" && JE._yInstSpeed <= 0f)
            {
                if (col.gameObject.tag != "Bar")
                {
                    DP._grounded = true;
                    // The player's height is snapped to the nearest point of the collider's
                    // bounds.
                    DP._player.transform.position = new Vector3(DP._player.transform.position.x, col.GetComponent<BoxCollider>().bounds.ClosestPoint(DP._player.transform.position).y, DP._player.transform.position.z);
                    DP._playerRigidbody.velocity = Vector3.zero;

                }
            }
        }
    }

    public void ExitTrigger(Transform trigger, Transform col)
    {

        if (trigger.name == "FootCollider")
        {
            // Leaving any collider with the foot clears grounded; leaving an enemy also disables
            // that enemy's BoxCollider.
            DP._grounded = false;
            if (col.gameObject.tag == "Enemy")
            {
                Physics.IgnoreCollision(col.gameObject.GetComponent<Collider>(), DP._player.GetComponent<Collider>(), false);
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
            }
        }
    }

    public FMSstates GetInstance()
    {
        return Instance;
    }

    /// <summary>
    /// A tap during this state starts a double jump.
    /// </summary>
    public void Tap()
    {
        DP._playerController.ConfigureState(DoubleJump.Instance);
    }

    public void Release()
    {
    }

    public void Update()
    {
        // Both head and hip rays hitting on the same side means a wall, so the player switches to
        // a wall slide.
        if ((DP._raycastHitHeadRight.point != Vector3.zero && DP._raycastHitHipsRight.point != Vector3.zero) || (DP._raycastHitHeadLeft.point != Vector3.zero && DP._raycastHitHipsLeft.point != Vector3.zero))
        {
			DP._playerSide = "Right";
			DP._playerController.ConfigureState(WallSlide.Instance);
        }
        else
        {
			// Grounded, falling and standing on a non-enemy collider: the player is lifted 0.1
			// along its up axis above the hit point, switched to Run and given a landing particle.
			if (DP._grounded && JE._yInstSpeed < 0 && DP._raycastHitFeetDown.collider != null && DP._raycastHitFeetDown.collider.gameObject.tag != "Enemy")
            {
                DP._player.transform.position = DP._raycastHitFeetDown.point + DP._player.transform.up * 0.1f;
                DP._playerController.ConfigureState(Run.Instance);
                ps = ParticlesManager.singleton._pool[6].Find(x => x.transform.parent.gameObject.activeSelf)._ps;
                ps.transform.parent.gameObject.SetActive(true);
                ps.transform.parent.transform.parent = DP._player.transform;
                ps.transform.parent.transform.position = DP._player.transform.position;
                ps.Play();
            }
            else
            {
                // Otherwise the foot hit is cleared so a stale hit is not read again on a later
                // frame.
                DP._grounded = false;
                DP._raycastHitFeetDown = new RaycastHit();
                // A hip hit without a head hit on one side switches to AutoJump.
                if ((DP._raycastHitHeadRight.point == Vector3.zero && DP._raycastHitHipsRight.point != Vector3.zero) || (DP._raycastHitHeadLeft.point == Vector3.zero && DP._raycastHitHipsLeft.point != Vector3.zero))
                {
					DP._playerController.ConfigureState(AutoJump.Instance);
                }
            }
        }
    }
}
