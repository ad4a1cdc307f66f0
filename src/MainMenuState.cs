/*
 * Singleton idle state for the menu screen. Enter attaches a pooled particle to the player, sets
 * an animator state from the facing side and starts step sounds. Each frame, Execute releases the
 * particle while the animator is inactive and takes a fresh one once it is active again. It also
 * stops step sounds while any panel is fully opaque or the logo is shown. Exit stops the particle
 * and clears RS._raycastHit, and the input and trigger callbacks do nothing.
 */
using UnityEngine;

public sealed class MainMenuState : FMSstates
{
    private static readonly MainMenuState instance;
    ParticleSystem ps;
    private MainMenuState()
    {
    }

    public static MainMenuState Instance
    {
        get { return instance; }
    }

    static MainMenuState()
    {
        instance = new MainMenuState();
    }

    public void Enter()
    {
		DP._currentState = "mainmenustate";
        DJS.activated = false;

        ps = ParticlesManager.singleton._pool[15].Find(x => !x.gameObject.activeSelf)._ps;
        ps.transform.parent.gameObject.SetActive(true);
        ps.transform.parent.transform.parent = DP._player.transform;
        ps.transform.parent.transform.localPosition = Vector3.zero;
        ps.Play();

        try
        {
            // Facing left, or already in animator state 7, gives state 12 with a skid sound;
            // otherwise state 1. The empty catch swallows any exception so the rest of Enter still
            // runs.
            if (DP._playerSide == "Left" || DP._playerAnimator.GetInteger("State") == 7)
            {
		        DP._playerAnimator.SetInteger("State", 12);
                SoundManager.singleton.playSfx("sfxDerapage");
            }
            else
            {
                DP._playerAnimator.SetInteger("State", 1);
            }
        }
        catch { }
		DP._currentState = "mainmenustate";
		// Clears the stored hit so no earlier raycast result carries into this state.
		RS._raycastHit = new RaycastHit();
        SoundManager.singleton.playSteps();
    }

    public void Execute()
    {
        if(DP._playerAnimator != null)
        {
            if (!DP._playerAnimator.isActiveAndEnabled)
            {
                if(ps != null)
                {
                    ps.Stop();
                    ps.transform.parent.gameObject.SetActive(false);
                    // Nulling the field makes the next frame with an active animator take a fresh
                    // pool entry.
                    ps = null;
                }
            }
        }

        if(DP._playerAnimator != null)
        {
            if (DP._playerAnimator.isActiveAndEnabled)
            {
                if (ps == null)
                {
                    ps = ParticlesManager.singleton._pool[15].Find(x => !x.gameObject.activeSelf)._ps;
                    ps.transform.parent.gameObject.SetActive(true);
                    ps.transform.parent.transform.parent = DP._player.transform;
                    ps.transform.parent.transform.localPosition = Vector3.zero;
                    ps.Play();
                }
            }
        }

        // Only a panel alpha of exactly 1 counts as open; a panel still fading keeps the steps
        // playing.
        if (UIData.creditsPanel.alpha == 1f ||
            UIData.shopPanel.alpha == 1f ||
            UIData.characterPanel.alpha == 1f ||
            UIData.optionPanel.alpha == 1f ||
            UIData.logoSprite.gameObject.activeSelf)
        {
            SoundManager.singleton.stopSteps();
        }
        else
        {
            SoundManager.singleton.playSteps();
        }
    }

    public void Exit()
    {
		RS._raycastHit = new RaycastHit();
        if (ps != null)
        {
            ps.Stop();
            ps.transform.parent.gameObject.SetActive(false);
        }
    }

    public void EnterTrigger(Transform trigger, Transform col)
    {
    }

    public void ExitTrigger(Transform trigger, Transform col)
    {
    }

    public FMSstates GetInstance()
    {
        return Instance;
    }

    public void Tap()
    {
    }

    public void Release()
    {
    }

    public void Update()
    {
    }
}
