using TMPro;
using UnityEngine;

/// <summary>
/// Drives the 60-second round: tick sound, bet submission, result request and wheel spin.
/// </summary>
public class TimeManager : MonoBehaviour
{
    public static TimeManager instance;
    public float Timeseconds;
    public TextMeshProUGUI TEXTMESH_PRO;
    public GameObject Glowanimation;
    private float milisecond;
    public float submitingtime=15;
    public bool isExitpermission;


    bool Get1stTime;
    bool Get2ndTime;
    bool Isresultwinner;

    public bool SendPlayerBidingDetails;
    bool Isrunningwheel;
    public bool BidHOld;
    private void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (UI_Manager.Instance.LoginPanel.activeSelf)
        {
            return;
        }
        // Adds 10 per second, so Timeseconds drops by one roughly every second. The overshoot past
        // 10 is discarded.
        milisecond += Time.deltaTime * 10;
        if (milisecond > 10)
        {
            milisecond = 0;

            Timeseconds--;
            SoundManager.instance.playTickSound();
        }

        // Below submitingtime, bets are held and submission is requested every frame until
        // SendPlayerBidingDetails becomes true.
        if(Timeseconds < submitingtime)
        {
            if (!BidHOld)
            {
                BidHOld = true;
            }
            if (!SendPlayerBidingDetails)
            {
                  APIManager.instance.AcessBetAccepted();
            }

            
            if (!Isrunningwheel)
            {
                Isrunningwheel = true;
            }
        }

        // The exact comparisons rely on Timeseconds moving in whole steps. A fractional value from
        // SetTime would never match them.
        if (Timeseconds == 15 && !Get1stTime)
        {
            if (!Glowanimation.activeSelf)
            {
                Glowanimation.SetActive(true);
            }
            Get1stTime = true;
            APIManager.instance.GetTime();
        }


        if (Timeseconds == 9)
        {
            Glowanimation.SetActive(false);
        }
        // At 50 a new betting window opens, and Get2ndTime keeps this to once per round.
        if (Timeseconds == 50 && !Get2ndTime)
        {
            if (!APIManager.instance.checkoldcalculation)
            {
                SendPlayerBidingDetails = false;
            }
            BidHOld = false;
         
            Get2ndTime = true;
            APIManager.instance.GetTime();
            SoundManager.instance.ActiveTickTick();
        }

        if (Timeseconds == 53)
        {
            
            SoundManager.instance.ActiveTickTick();
        }


        // The result is requested once, at 3 seconds.
        if (Timeseconds == 3 && !Isresultwinner)
        {
            if (!BidHOld)
            {
                BidHOld = true;
            }
            Glowanimation.SetActive(false);
            Isresultwinner = true;
            APIManager.instance.Get_Result_Calculation();
        }



        // Past zero the wheel spins, the round flags reset and the timer restarts at 60 until
        // server time arrives.
        if (Timeseconds < 0)
        {
            if (WheelMechanism.instance != null)
            {
                WheelMechanism.instance.RotateWheels();
            }
            SoundManager.instance.TickTockSound.enabled = false;
            Isresultwinner = false;
            Isrunningwheel = false;
            Get1stTime = false;
            Get2ndTime = false;
            Glowanimation.SetActive(false);
            Timeseconds = 60;
            APIManager.instance.GetTime();
            BidingConfiguration.instance.isCancelbid = false;
        }

        // Exit is allowed only from 10 to 51, and not after bets have been sent.
        if (Timeseconds < 10 || Timeseconds > 51)
        {
            isExitpermission = false;
        }
        else
        {
            isExitpermission = !SendPlayerBidingDetails;
        }
        


        // The "00" format pads single digits, e.g. 5 shows as 0:05.
        TEXTMESH_PRO.text = "0:" + Timeseconds.ToString("00");


    }

    public void SetTime(float TIMEDetail)
    {
        print(TIMEDetail + "Time Detail Function");
        Timeseconds = TIMEDetail;
    }
}
