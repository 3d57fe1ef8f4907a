/*
 * Runs a round countdown from 60 down in whole seconds, advanced by Update only while the login
 * panel is hidden. At set seconds it triggers server calls and flips round flags that
 * BidingConfiguration reads. Below submitingtime bets are held, and APIManager.AcessBetAccepted is
 * called every frame while SendPlayerBidingDetails is false. At 50 bidding reopens, at 3 the
 * result is requested, and below 0 the wheel spins and the round resets. One-shot flags stop the
 * checks at 15, 50 and 3 from repeating across the many frames that share one second.
 */
using TMPro;
using UnityEngine;

public class TimeManager : MonoBehaviour
{
    public static TimeManager instance;
    public float Timeseconds;
    public TextMeshProUGUI TEXTMESH_PRO;
    public GameObject Glowanimation;
    private float tenthsOfSecond;
    public float submitingtime=15;
    public bool isExitpermission;


    bool isTimeFetchedAt15;
    bool isTimeFetchedAt50;
    bool isResultRequested;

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
        // Counts tenths of a second and drops Timeseconds once more than 10 have built up. The
        // remainder is discarded, so each tick lasts slightly over one second.
        tenthsOfSecond += Time.deltaTime * 10;
        if (tenthsOfSecond > 10)
        {
            tenthsOfSecond = 0;

            Timeseconds--;
            SoundManager.instance.playTickSound();
        }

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

        // Exact comparisons hold because Timeseconds moves in whole steps, given SetTime supplies
        // whole values.
        if (Timeseconds == 15 && !isTimeFetchedAt15)
        {
            if (!Glowanimation.activeSelf)
            {
                Glowanimation.SetActive(true);
            }
            isTimeFetchedAt15 = true;
            APIManager.instance.GetTime();
        }


        if (Timeseconds == 9)
        {
            Glowanimation.SetActive(false);
        }
        // Bidding reopens here: BidHOld clears, and SendPlayerBidingDetails clears unless
        // APIManager.checkoldcalculation is set.
        if (Timeseconds == 50 && !isTimeFetchedAt50)
        {
            if (!APIManager.instance.checkoldcalculation)
            {
                SendPlayerBidingDetails = false;
            }
            BidHOld = false;
         
            isTimeFetchedAt50 = true;
            APIManager.instance.GetTime();
            SoundManager.instance.ActiveTickTick();
        }

        if (Timeseconds == 53)
        {
            
            SoundManager.instance.ActiveTickTick();
        }


        if (Timeseconds == 3 && !isResultRequested)
        {
            if (!BidHOld)
            {
                BidHOld = true;
            }
            Glowanimation.SetActive(false);
            isResultRequested = true;
            APIManager.instance.Get_Result_Calculation();
        }



        // Past zero the wheel spins, Timeseconds returns to 60, the one-shot flags clear for the
        // next round, and the server time is requested again.
        if (Timeseconds < 0)
        {
            if (WheelMechanism.instance != null)
            {
                WheelMechanism.instance.RotateWheels();
            }
            SoundManager.instance.TickTockSound.enabled = false;
            isResultRequested = false;
            Isrunningwheel = false;
            isTimeFetchedAt15 = false;
            isTimeFetchedAt50 = false;
            Glowanimation.SetActive(false);
            Timeseconds = 60;
            APIManager.instance.GetTime();
            BidingConfiguration.instance.isCancelbid = false;
        }

        // Exit is allowed only from 10 to 51 seconds and only while bets are unsent; at 30 with
        // SendPlayerBidingDetails false, isExitpermission is true.
        if (Timeseconds < 10 || Timeseconds > 51)
        {
            isExitpermission = false;
        }
        else
        {
            isExitpermission = !SendPlayerBidingDetails;
        }
        


        // The "00" format pads single digits, so 5 shows as 0:05.
        TEXTMESH_PRO.text = "0:" + Timeseconds.ToString("00");


    }

    public void SetTime(float seconds)
    {
        print(seconds + "Time Detail Function");
        Timeseconds = seconds;
    }
}
