/*
 * Drives the wall jump. The player is pushed sideways away from the wall while its vertical speed,
 * WJ._yInstSpeed, is integrated from a decaying upward force and gravity. Enter counts the jump,
 * optionally pays coins under a boost and starts pooled particles chosen by side. Execute moves
 * the player each frame and snaps it onto ground found by the downward ray, and Update turns the
 * stored raycast hits into a switch to Run, WallSlide, GrabBar or AutoJump. Exit flips
 * DP._playerSide, so each wall jump swaps which wall the player faces next.
 */
using UnityEngine;

public class WallJump : FMSstates
{
    private static readonly WallJump instance = new WallJump();

    /// <summary>
    /// Local copy of WJ._xMultiple, taken on each Enter and shrunk in Execute so that the sideways
    /// push fades after takeoff.
    /// </summary>
    private float _xMultiple;

    /// <summary>
    /// Static vertical force, reloaded from WJ._yForce on each Enter and reshaped every frame in
    /// Execute.
    /// </summary>
    public static float _yForce;

    private ParticleSystem ps;
    private ParticleSystem ps2;
    private float _bugTimer;

    private WallJump()
    {

    }

    public static WallJump Instance
    {
        get
        {
            return instance;
        }
    }

    public void Enter()
    {
        GameManager.singleton._currentChar._walljumpCount++;

        DP._currentState = "WallJump";
        DP._lastPosY = DP._player.transform.position.y;
        _xMultiple = WJ._xMultiple;

        _yForce = WJ._yForce;
        WJ._yInstSpeed = 0;

        // A nearly stopped player, at speed 1 or less, is given full horizontal speed so the jump
        // still carries it across.
        if (DP._actXSpeed <= 1)
            DP._actXSpeed = DP._maxXSpeed;

        if (LevelManager.singleton._boostType.Exists(x => x == BoostType.JUMPISMONEY))
        {
            // Each jump pays 1 coin, doubled while the coin multiplier is on, then multiplied by
            // GV._item2x. For example, with the multiplier on and _item2x at 2, the jump pays 4
            // coins. The amount is added to both the temporary total and the collected count.
            MenuManager.singleton._tmpCoins += (GV._coinMultiplier ? 2 : 1) * GV._item2x;
            GV._coinsCollectedCount += (GV._coinMultiplier ? 2 : 1) * GV._item2x;

            ps2 = ParticlesManager.singleton._pool[19].Find(x => x.gameObject.activeSelf == false)._ps;

            ps2.transform.parent.gameObject.SetActive(true);
            ps2.transform.parent.transform.parent = DP._player.transform;
            ps2.transform.parent.transform.localPosition = Vector3.zero;
            ps2.Play();
        }
        // The animation and the particle pool depend on the current side, which Exit flips
        // afterwards.
        if (DP._playerSide == "Left")
        {
            DP._playerAnimator.SetInteger("State", (int)AnimationState.wallJumpLeft);
            ps = ParticlesManager.singleton._pool[8].Find(x => x.gameObject.activeSelf == false)._ps;

            ps.transform.parent.gameObject.SetActive(true);
            ps.transform.parent.transform.parent = DP._player.transform;
            ps.transform.parent.transform.localPosition = Vector3.zero;
            ps.Play();
        }
        else
        {
            DP._playerAnimator.SetInteger("State", (int)AnimationState.wallJumpRight);

            ps = ParticlesManager.singleton._pool[7].Find(x => x.gameObject.activeSelf == false)._ps;

            ps.transform.parent.gameObject.SetActive(true);
            ps.transform.parent.transform.parent = DP._player.transform;
            ps.transform.parent.transform.localPosition = Vector3.zero;
            ps.Play();
        }
        SoundManager.singleton.playSfx("sfxJumpWall");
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

        DP._grounded = false;

        // On a head hit from above, any upward speed is cancelled and counted as a head hit. The
        // force is then driven negative: a positive force is mirrored, one below -50 is reset to
        // -3.5, and anything else drops by 500 per second.
        if (DP._raycastHitHeadTop.point != Vector3.zero || DP._raycastHitHeadTop.collider != null)
        {
            if (WJ._yInstSpeed > 0)
            {
                GameManager.singleton._currentChar._HeadHitsCount++;

                WJ._yInstSpeed = 0;
            }
            if (_yForce > 0)
            {
                _yForce *= -1;
            }
            else if (_yForce < -50)
            {
                _yForce = -3.5f;
            }
            else
            {
                _yForce -= 500f * Time.deltaTime;
            }
        }

        
        // Pushes along local right when the side is Left and along local left otherwise, scaled by
        // speed and _xMultiple.
        if (DP._playerSide == "Left")
        {
            DP._player.transform.position += DP._player.transform.right * DP._actXSpeed * _xMultiple * Time.deltaTime;
        }
        else
        {
            DP._player.transform.position += -DP._player.transform.right * DP._actXSpeed * _xMultiple * Time.deltaTime;
        }
        
        // Both branches apply v += (force - gravity) * dt, because _grounded was forced false
        // above. For example, force 0, gravity 20 and dt 0.02 take 0.4 off the vertical speed.
        if (WJ._yInstSpeed > 0)
        {
            WJ._yInstSpeed += (_yForce - DP._actGravity) * Time.deltaTime;
        }
        else if (!DP._grounded)
        {
            WJ._yInstSpeed += (_yForce - DP._actGravity) * Time.deltaTime;
        }
        // Because _grounded is still false here, the vertical move always runs in this frame.
        if (!DP._grounded)
        {
            DP._player.transform.position += DP._player.transform.up * WJ._yInstSpeed * Time.deltaTime;
        }
        else
        {
            WJ._yInstSpeed = 0;
        }

        // A positive force is zeroed after one frame, so the upward kick lasts a single frame. A
        // non-positive force becomes (force - gravity) * dt * 14; for example, force 0, gravity 20
        // and dt 1/60 give about -4.67.
        if (_yForce > 0)
        {
            _yForce = 0;
        }
        else
        {
            _yForce = (_yForce - DP._actGravity) * Time.deltaTime * 14;
        }
    

        // Above 1, _xMultiple becomes _xMultiple * dt / 0.035, which is a factor of about 0.48 at
        // 60 fps. So 3 becomes about 1.43, then about 0.68, after which it stays unchanged.
        if (_xMultiple > 1)
        {
            _xMultiple = _xMultiple / 0.035f * Time.deltaTime;
        }
        // Non-platform surfaces always ground the player. Platforms ground it only when it is not
        // rising, so a rising player passes up through them. The player is then snapped to the hit
        // height and the rigidbody velocity is zeroed.
        if(DP._raycastHitFeetDown.point != Vector3.zero)
        {
            if (DP._raycastHitFeetDown.collider.gameObject.tag != "Platform" || (DP._raycastHitFeetDown.collider.gameObject.tag == "Platform" && WJ._yInstSpeed <= 0))
            {
                DP._grounded = true;
                DP._player.transform.position = new Vector3(DP._player.transform.position.x, DP._raycastHitFeetDown.point.y, DP._player.transform.position.z);
                DP._playerRigidbody.velocity = Vector3.zero;
            }
            
        }

        // After Tap seeds the timer with a tiny positive value, it counts up each frame; zero
        // means no pending tap. WallSlide compares it with WS._maxTimerTapWallJump to accept a
        // buffered jump.
        if (WJ._timerTapWallJump >= 0.00001f)
        {
            WJ._timerTapWallJump += Time.deltaTime;
        }

        // Once vertical speed is no longer positive, the loop animation for the current side
        // replaces the jump animation.
        if (DP._playerSide == "Right" && WJ._yInstSpeed <= 0)
        {
            DP._playerAnimator.SetInteger("State", (int)AnimationState.Loop_right);
        } else if(DP._playerSide == "Left" && WJ._yInstSpeed <= 0)
        {
            DP._playerAnimator.SetInteger("State", (int)AnimationState.Loop_left);
        }

        // Same clamp as the head-hit branch, keeping the force from falling below -50.
        if (_yForce < -50f)
        {
            _yForce = -3.5f;
        }

    }
    public void Exit()
    {
        if (DP._playerSide == "Right")
        {
            DP._playerSide = "Left";
        }
        else {
            DP._playerSide = "Right";
        }
        // Enter sets ps in both branches, so it is stopped here without a check. ps2 exists only
        // under the jump-money boost and is nulled so that a later Exit skips it.
        ps.Stop();
        ps.transform.parent.gameObject.SetActive(false);
        if (ps2 != null)
        {
            ps2.Stop();
            ps2.transform.parent.gameObject.SetActive(false);
            ps2 = null;
        }
    }

    public void EnterTrigger(Transform trigger, Transform col)
    {
        if (trigger.name == "FootCollider")
        {
            // Foot-trigger landing follows the same platform rule as Execute, and Bar colliders
            // never ground the player. The height comes from the closest point of the collider's
            // box bounds, which requires a BoxCollider on that object.
            if (col.gameObject.tag != "Platform" || (col.gameObject.tag == "Platform" && WJ._yInstSpeed <= 0))
            {
                if (col.gameObject.tag != "Bar")
                {
                    DP._grounded = true;
                    DP._player.transform.position = new Vector3(DP._player.transform.position.x, col.gameObject.GetComponent<BoxCollider>().bounds.ClosestPoint(DP._player.transform.position).y, DP._player.transform.position.z);
                    DP._playerRigidbody.velocity = Vector3.zero;
                }
            }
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

    /// <summary>
    /// Tap only records a buffered tap for WallSlide; it does not start another jump here.
    /// </summary>
    public void Tap()
    {
        WJ._timerTapWallJump = 0.00001f;
    }

    public void Release()
    {

    }

    public void Update()
    {
        // A landing is handled only while falling: the player snaps 0.1 above the downward hit,
        // switches to Run and plays a pooled landing effect. Wall checks read the side opposite
        // DP._playerSide, because the jump moves the player away from its current side. Hip and
        // head hits together mean a full wall to slide on. A hip hit without a head hit means a
        // low ledge, which is grabbed if tagged Bar and auto-jumped otherwise.
        if (DP._grounded && WJ._yInstSpeed < 0)
        {
            DP._player.transform.position = DP._raycastHitFeetDown.point + DP._player.transform.up * 0.1f;
            DP._playerController.ConfigureState(Run.Instance);
            ps.Stop();
            ps = ParticlesManager.singleton._pool[6].Find(x => x.transform.parent.gameObject.activeSelf == true)._ps;
            ps.transform.parent.gameObject.SetActive(true);
            ps.transform.parent.transform.parent = DP._player.transform;
            ps.transform.parent.transform.position = DP._player.transform.position;
            ps.Play();
        }
        else if ((DP._raycastHitHipsLeft.point != Vector3.zero && DP._raycastHitHeadLeft.point != Vector3.zero && DP._playerSide == "Right") || 
            (DP._raycastHitHipsRight.point != Vector3.zero && DP._raycastHitHeadRight.point != Vector3.zero && DP._playerSide == "Left"))
        {
            DP._playerController.ConfigureState(WallSlide.Instance);
        }
        else if ((DP._raycastHitHipsLeft.point != Vector3.zero && DP._raycastHitHeadLeft.point == Vector3.zero && DP._playerSide == "Right") || 
            (DP._raycastHitHipsRight.point != Vector3.zero && DP._raycastHitHeadRight.point == Vector3.zero && DP._playerSide == "Left"))
        {
            // Left hips is tested before right hips. GB._targetBar receives the parent object of
            // the bar's collider.
            if (DP._raycastHitHipsLeft.point != Vector3.zero && DP._raycastHitHipsLeft.collider.tag == "Bar")
            {
                GB._targetBar = DP._raycastHitHipsLeft.collider.gameObject.transform.parent.gameObject;
                DP._playerController.ConfigureState(GrabBar.Instance);
            }
            else if (DP._raycastHitHipsRight.point != Vector3.zero && DP._raycastHitHipsRight.collider.tag == "Bar")
            {
                GB._targetBar = DP._raycastHitHipsRight.collider.gameObject.transform.parent.gameObject;
                DP._playerController.ConfigureState(GrabBar.Instance);
            }
            else {
                DP._playerController.ConfigureState(AutoJump.Instance);
            }
        }
        else if(DP._raycastHitHeadTop.point != Vector3.zero && DP._raycastHitHeadTop.collider.tag == "Bar")
        {
            // Bars overhead or at head height to the right are grabbed too, but only after the
            // wall cases fail.
            GB._targetBar = DP._raycastHitHeadTop.collider.gameObject.transform.parent.gameObject;
            DP._playerController.ConfigureState(GrabBar.Instance);
        }
        else if (DP._raycastHitHeadRight.point != Vector3.zero && DP._raycastHitHeadRight.collider.tag == "Bar")
        {
            GB._targetBar = DP._raycastHitHeadRight.collider.gameObject.transform.parent.gameObject;
            DP._playerController.ConfigureState(GrabBar.Instance);
        }
    }
}
