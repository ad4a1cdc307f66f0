/*
 * Implements the player's running state as one shared instance. On entry it matches the follower
 * objects to the active boosts, attaches a pooled particle effect to the player and picks the run
 * or skid animation. Each frame, Execute ramps the horizontal speed and moves the player forward,
 * while Update reads the grounding flag and two forward raycasts to hand control to Blocked,
 * AutoJump or Fall. A tap switches to Jump, and Exit stops the particle effects and deactivates
 * their holders.
 */
using UnityEngine;

public sealed class Run : FMSstates
{
    /// <summary>
    /// Created once, eagerly; the private constructor prevents other instances, so fields such as
    /// ps persist from one entry to the next.
    /// </summary>
    private static readonly Run instance = new Run();

    private ParticleSystem ps;

    private Run() { }

    public static Run Instance
    {
        get
        {
            return instance;
        }
    }

    public void Enter()
    {
        // The same pattern repeats for each boost. When the boost is active, its follower is shown
        // only if its pickup flag is already set. When the boost is absent, a visible follower is
        // hidden and its flag cleared, so the flag and the follower return to off together.
        if (LevelManager.singleton._boostType.Exists(x => x == BoostType.DOUBLEMONEY))
        {
            if (GV._coinMultiplier && DP.X2Follower.activeSelf == false)
                DP.X2Follower.SetActive(true);
        }
        else
        {
            if (DP.X2Follower.activeSelf == true)
            {
                GV._coinMultiplier = false;
                DP.X2Follower.SetActive(false);
            }
        }

        if (LevelManager.singleton._boostType.Exists(x => x == BoostType.MONEYBOX))
        {
            if (DP.giftGotten && DP.GiftFollower.activeSelf == false)
                DP.GiftFollower.SetActive(true);
        }
        else
        {
            if (DP.GiftFollower.activeSelf == true)
            {
                DP.giftGotten = false;
                DP.GiftFollower.SetActive(false);
            }
        }

        if (LevelManager.singleton._boostType.Exists(x => x == BoostType.MAGNET))
        {
            if (DP.magnetGotten && DP.MagnetFollower.activeSelf == false)
                DP.MagnetFollower.SetActive(true);
        }
        else
        {
            if (DP.MagnetFollower.activeSelf == true)
            {
                DP.magnetGotten = false;
                DP.MagnetFollower.SetActive(false);
            }
        }

        DJS.activated = false;

        DP._playerSide = "Right";

        // Takes the first pooled emitter whose holder is inactive (free), reparents it to the player and
        // centres it.
        ps = ParticlesManager.singleton._pool[5].Find(x => x.gameObject.activeSelf == false)._ps;
        ps.transform.parent.gameObject.SetActive(true);
        ps.transform.parent.transform.parent = DP._player.transform;
        ps.transform.parent.transform.localPosition = Vector3.zero;
        ps.Play();

        // A skid animation and its sound are chosen when the side is Left or the animator is still
        // in the right-side loop state; otherwise the plain run animation is used.
        if (DP._playerSide == "Left" || DP._playerAnimator.GetInteger("State") == (int)AnimationState.Loop_right) {
            DP._playerAnimator.SetInteger("State", (int)AnimationState.Derapage);
            SoundManager.singleton.playSfx("sfxDerapage");
        }
        else
            DP._playerAnimator.SetInteger("State", (int)AnimationState.Run);

        DP._currentState = "Run";
        // Resetting the stored hit gives a default RaycastHit whose point is Vector3.zero, which
        // these states read as no hit.
        RS._raycastHit = new RaycastHit();
        SoundManager.singleton.playSfx("landover");
    }

    public void Execute()
    {
        // Speed ramps by 0.5 per second and is clamped at the cap. For example, at 60 fps each
        // frame adds about 0.0083, so going from 3 to 4 takes 2 seconds.
        if(DP._actXSpeed < DP._maxXSpeed)
        {
            DP._actXSpeed += 0.5f * Time.deltaTime;
        } else
        {
            DP._actXSpeed = DP._maxXSpeed;
        }

        // The player moves along its own right axis, so the direction follows its rotation.
        // Forward movement uses RS._actRunSpeed; DP._actXSpeed is only ramped here and passed on
        // to Fall in Update.
        DP._player.transform.position += DP._player.transform.right * RS._actRunSpeed * Time.deltaTime;


        SoundManager.singleton.playSteps();

        // Checked every frame: the in-game menu is reopened whenever its panel has faded to fully
        // transparent.
        if (UIData.inGamePanel.alpha == 0)
        {
            MenuInGame.Open();
        }
    }

    public void Exit()
    {
        // DP._ps is stopped, deactivated and nulled. This state's own ps is only stopped and
        // deactivated; it is replaced on the next Enter.
        if (DP._ps != null)
        {
            DP._ps.Stop();
            DP._ps.transform.parent.gameObject.SetActive(false);
            DP._ps = null;
        }

        RS._raycastHit = new RaycastHit();

        if (ps != null)
        {
            ps.Stop();
            ps.transform.parent.gameObject.SetActive(false);
        }
        SoundManager.singleton.stopSteps();
    }

    /// <summary>
    /// Grounding is driven only by the trigger named FootCollider; other triggers are ignored.
    /// </summary>
    public void EnterTrigger(Transform trigger, Transform col)
    {
        if (trigger.name == "FootCollider")
        {
            DP._grounded = true;
        }
    }

    public void ExitTrigger(Transform trigger, Transform col)
    {
        if (trigger.name == "FootCollider")
        {
            DP._grounded = false;
        }
    }

    public FMSstates GetInstance()
    {
        return Instance;
    }

    public void Tap()
    {
        DP._playerController.ConfigureState(Jump.Instance);
    }

    public void Release()
    {

    }

    public void Update() {
        // The order matters. Both right-side hits being set means a wall, so the state becomes
        // Blocked. A hip-level ray that hits within 0.5 while the head-level ray misses means a
        // low obstacle, so AutoJump follows. The raycasts write into the stored hits, so the
        // Blocked check reads the results from the previous frame.
        if (DP._grounded)
        {
            // These lines draw the two probes in the Scene view: 0.5 units forward, starting 0.4
            // and 0.9 above the player's position.
            Debug.DrawLine(DP._player.transform.position + DP._player.transform.up * 0.4f, DP._player.transform.position + DP._player.transform.up * 0.4f + DP._player.transform.right * 0.5f, Color.red);
            Debug.DrawLine(DP._player.transform.position + DP._player.transform.up * 0.9f, DP._player.transform.position + DP._player.transform.up * 0.9f + DP._player.transform.right * 0.5f, Color.red);

            if (DP._raycastHitHeadRight.point != Vector3.zero && DP._raycastHitHipsRight.point != Vector3.zero)
            {
                DP._playerController.ConfigureState(Blocked.Instance);
            }
            else if (Physics.Raycast(DP._player.transform.position + DP._player.transform.up * 0.4f, DP._player.transform.right, out DP._raycastHitHipsRight, 0.5f, ~LayerMask.GetMask("Player", "Enemies", "Ignore Raycast", "Coins"))
                && !Physics.Raycast(DP._player.transform.position + DP._player.transform.up * 0.9f, DP._player.transform.right, out DP._raycastHitHeadRight, 0.5f, ~LayerMask.GetMask("Player", "Enemies", "Ignore Raycast", "Coins")))
            {
                DP._playerController.ConfigureState(AutoJump.Instance);
            }
        } else
        {
            // The current horizontal speed is handed to FS before switching to Fall, once the feet
            // leave the ground.
            FS._actXSpeed = DP._actXSpeed;
            DP._playerController.ConfigureState(Fall.Instance);
        }
    }
}
