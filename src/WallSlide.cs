/*
 * Runs the wall slide. The player clings to the wall and starts sliding down only after a
 * coroutine on the player controller sets WS._canSlide; it leaves by jumping, falling, landing or
 * dying. Enter resets the per-entry flags, restarts that coroutine, attaches particles chosen by
 * side and snaps the player's x to the wall hit. Execute applies the slide and any buffered
 * wall-jump tap recorded by WallJump.Tap, and Update turns the stored raycast hits into a switch
 * to Fall, Run, Blocked or Death.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class WallSlide : MonoBehaviour, FMSstates
{
    private static readonly WallSlide instance = new WallSlide();

    /// <summary>
    /// Ensures the particle swap in Execute runs once per entry; Enter resets it.
    /// </summary>
    private bool doneFXOnce = false;

    private ParticleSystem ps;

    private float gravityModifier;

    /// <summary>
    /// Kept so that a re-entry can stop the previous delay coroutine before starting a fresh one.
    /// </summary>
    private Coroutine delaySlideRoutine;

    private WallSlide()
    {

    }

    public static WallSlide Instance
    {
        get
        {
            return instance;
        }
    }

    public void Enter()
    {
        // Frees only the x and y position axes; z position and all rotation stay frozen. The
        // switches to Fall, Run, Blocked and WallJump set FreezeAll again.
        DP._playerRigidbody.constraints = ~(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY);

        DP._currentState = "WallSlide";

        if (delaySlideRoutine != null)
        {
            DP._playerController.StopCoroutine(delaySlideRoutine);
        }

        gravityModifier = 0;

        WS._canSlide = false;
        doneFXOnce = false;

        delaySlideRoutine = DP._playerController.StartCoroutine(DP._playerController.DelaySlide());

        if (DP._playerSide == "Left")
        {
            DP._playerAnimator.SetInteger("State", (int)AnimationState.wallSlideLeft);
            ps = ParticlesManager.singleton._pool[14].Find(x => x.transform.parent.gameObject.activeSelf == true)._ps;
            ps.transform.parent.gameObject.SetActive(true);
            ps.transform.parent.transform.parent = DP._player.transform;
            ps.transform.parent.transform.localPosition = Vector3.zero;
            ps.Play();
        }
        else
        {
            DP._playerAnimator.SetInteger("State", (int)AnimationState.wallSlideRight);
            ps = ParticlesManager.singleton._pool[13].Find(x => x.transform.parent.gameObject.activeSelf == true)._ps;
            ps.transform.parent.gameObject.SetActive(true);
            ps.transform.parent.transform.parent = DP._player.transform;
            ps.transform.parent.transform.localPosition = Vector3.zero;
            ps.Play();
        }
        // Snaps x to the hip-level wall hit on the player's side, keeping y and z. The snap is
        // skipped when that hit is unset (Vector3.zero).
        if (DP._playerSide == "Right" && DP._raycastHitHipsRight.point != Vector3.zero)            
        {
            DP._player.transform.position = new Vector3(DP._raycastHitHipsRight.point.x, DP._player.transform.position.y, DP._player.transform.position.z);
        }
        else if(DP._playerSide == "Left" && DP._raycastHitHipsLeft.point != Vector3.zero)
        {
            DP._player.transform.position = new Vector3(DP._raycastHitHipsLeft.point.x, DP._player.transform.position.y, DP._player.transform.position.z);
        }

        SoundManager.singleton.playSfx("sfxGrabWall");
    }

    public void Execute()
    {
        if (DP._actXSpeed < DP._maxXSpeed)
        {
            DP._actXSpeed += 0.5f * Time.deltaTime;
        }
        else
        {
            DP._actXSpeed = DP._maxXSpeed;
        }

        // Slides along local down by gravity * dt * WS._gravityModifier, only while in the air and
        // once sliding is allowed. For example, gravity 20, modifier 0.25 and dt 0.02 give 0.1
        // units.
        if (!DP._grounded && WS._canSlide)
        {
            DP._player.transform.position += -DP._player.transform.up * DP._actGravity * Time.deltaTime * WS._gravityModifier;
        }

        // When sliding begins, ps is reassigned from the grab effect started in Enter to a sliding
        // effect from another pool.
        if (!doneFXOnce && WS._canSlide)
        {
            doneFXOnce = true;
            if (DP._playerSide == "Left")
            {
                ps = ParticlesManager.singleton._pool[10].Find(x => x.gameObject.activeSelf == false)._ps;
                ps.transform.parent.gameObject.SetActive(true);
                ps.transform.parent.transform.parent = DP._player.transform;
                ps.transform.parent.transform.localPosition = Vector3.zero;
                ps.Play();
            }
            else
            {
                ps = ParticlesManager.singleton._pool[9].Find(x => x.gameObject.activeSelf == false)._ps;
                ps.transform.parent.gameObject.SetActive(true);
                ps.transform.parent.transform.parent = DP._player.transform;
                ps.transform.parent.transform.localPosition = Vector3.zero;
                ps.Play();
            }
        }

        // A tap buffered during WallJump counts only if it came less than WS._maxTimerTapWallJump
        // seconds ago. The timer is zeroed every frame afterwards, so a tap is used at most once.
        if(WJ._timerTapWallJump < WS._maxTimerTapWallJump && WJ._timerTapWallJump > 0)
        {
            DP._playerRigidbody.constraints = RigidbodyConstraints.FreezeAll;
            DP._playerController.ConfigureState(WallJump.Instance);
        }

        WJ._timerTapWallJump = 0;

        SoundManager.singleton.PlaySlideWall();
    }

    public void Exit()
    {
        // Zeroes FS._actXSpeed and clears the controller's raycasts before stopping the current
        // effect and the wall-slide sound.
        FS._actXSpeed = 0;
        DP._playerController.clearRaycast();
        ps.Stop();
        ps.transform.parent.gameObject.SetActive(false);
        SoundManager.singleton.StopSlideWall();
    }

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
        // A live tap jumps at once and freezes the rigidbody first, as the buffered path does.
        DP._playerRigidbody.constraints = RigidbodyConstraints.FreezeAll;
        DP._playerController.ConfigureState(WallJump.Instance);
    }

    public void Release()
    {

    }

    public void Update()
    {
        // Transitions are checked in priority order. No hip hit on the wall side drops to Fall. A
        // ground hit with no right hip hit lands into Run facing right. A ground hit with either
        // hip hit becomes Blocked unless the ground is tagged Trap, Gap, Enemy, Spike or Traps.
        // Only Blocked returns early; the other paths still reach the death checks below.
        if ((DP._playerSide == "Right" && DP._raycastHitHipsRight.point == Vector3.zero) || (DP._playerSide == "Left" && DP._raycastHitHipsLeft.point == Vector3.zero))
        {
            DP._playerRigidbody.constraints = RigidbodyConstraints.FreezeAll;
            DP._playerController.ConfigureState(Fall.Instance);
        } else if (DP._raycastHitFeetDown.point != Vector3.zero && DP._raycastHitHipsRight.point == Vector3.zero)
        {
            DP._playerSide = "Right";
            DP._playerController.clearRaycast();
            DP._playerRigidbody.constraints = RigidbodyConstraints.FreezeAll;
            DP._playerController.ConfigureState(Run.Instance);
        }
        else if (DP._raycastHitFeetDown.point != Vector3.zero)
        {
            if (DP._raycastHitHipsRight.point != Vector3.zero || DP._raycastHitHipsLeft.point != Vector3.zero)
            {
                if (DP._raycastHitFeetDown.collider.gameObject.tag != "Trap" && DP._raycastHitFeetDown.collider.gameObject.tag != "Gap" && DP._raycastHitFeetDown.collider.gameObject.tag != "Enemy" && DP._raycastHitFeetDown.collider.gameObject.tag != "Spike" && DP._raycastHitFeetDown.collider.gameObject.tag != "Traps") 
                {
                    DP._actXSpeed = 0;
                    DP._playerRigidbody.constraints = RigidbodyConstraints.FreezeAll;
                    DP._playerController.ConfigureState(Blocked.Instance);
                    return;
                }
            }
        }

        // Standing on ground tagged Traps, or the animator already playing either death clip on
        // layer 0, forces Death.
        if(DP._raycastHitFeetDown.point != Vector3.zero && DP._raycastHitFeetDown.collider.gameObject.tag == "Traps")
        {
            DP._playerController.ConfigureState(Death.Instance);
        }

        if (DP._playerAnimator.GetCurrentAnimatorStateInfo(0).IsName("angelo_death") || DP._playerAnimator.GetCurrentAnimatorStateInfo(0).IsName("angelo_death_end"))
        {
            DP._playerController.ConfigureState(Death.Instance);
        }
    }
}
