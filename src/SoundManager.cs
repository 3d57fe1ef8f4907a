/*
 * Plays the game's audio through a static instance. Short effects share one source, so a new one
 * cuts off whatever that source was playing, while wheel, bet and tick sounds each have their own
 * source. The exit methods also stop the ticking and hand control to UI_Manager.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake with no duplicate check, so the last SoundManager to wake is the one used.
    /// </summary>
    public static SoundManager instance;

    public AudioClip BetSound;
    public AudioClip ButtonSound;
    public AudioClip ExitSound;
    public AudioClip LoadingSOund;
    public AudioClip LoseSOund;
    public AudioClip takeSound;
    public AudioClip wheelEndSound;
    public AudioClip wheelStartSound;
    public AudioClip winSound;
    public AudioClip TickSound;



    [Header("Audio SOurce")]
    [Space(10)]
    public AudioSource Source_WheelSOund;
    public AudioSource Source_ButtonSound;
    public AudioSource Source_betSound;
    public AudioSource TickTockSound;


    UI_Manager uimanager;
    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        // Fetched in Start, after Awake has run, and playTickSound depends on it being set.
        uimanager = UI_Manager.Instance;
    }

    public void playTickSound()
    {
        // Ticks stay silent unless the game panel is showing.
        if (!uimanager.GamePanel.activeSelf)
        {
            return;
        }
            TickTockSound.clip = TickSound;
            TickTockSound.Play();
    }

    public void ActiveTickTick()
    {
        // This only enables the source and plays nothing itself.
        TickTockSound.enabled = true;
    }

    public void PlayButtonSound()
    {
        Source_ButtonSound.clip = ButtonSound;
        Source_ButtonSound.Play();
    }

    public void PlayTakeSound()
    {
        Source_ButtonSound.clip = takeSound;
        Source_ButtonSound.Play();
    }


    public void PlayLossSound()
    {
        Source_ButtonSound.clip = LoseSOund;
        Source_ButtonSound.Play();
    }

    public void PlayWinSound()
    {
        Source_ButtonSound.clip = winSound;
        Source_ButtonSound.Play();
    }

    public void PlayStartWheelSound()
    {
        Source_WheelSOund.clip = wheelStartSound;
        Source_WheelSOund.Play();
    }

    public void PlayEndWheelSound()
    {
        Source_WheelSOund.clip = wheelEndSound;
        Source_WheelSOund.Play();
    }


    public void StopWheelSound()
    {
        Source_WheelSOund.Stop();
    }


    public void PlayBetSound()
    {
        Source_betSound.clip = BetSound;
        Source_betSound.Play();
    }

    /// <summary>
    /// Does nothing unless TimeManager allows exit. DirectCallExit below skips both this check and
    /// the bet cancellation.
    /// </summary>
    public void ExitButton()
    {
        if (!TimeManager.instance.isExitpermission)
        {
            return;
        }
        Source_ButtonSound.clip = ExitSound;
        Source_ButtonSound.Play();
        TickTockSound.Stop();
        BidingConfiguration.instance.CancelBet();
        UI_Manager.Instance.AccessExitForMenuPanel();
    }

    public void DirectCallExit()
    {
        Source_ButtonSound.clip = ExitSound;
        Source_ButtonSound.Play();
        TickTockSound.Stop();
        UI_Manager.Instance.AccessExitForMenuPanel();
    }
}
