/*
 * Plays a wheel round: SetTheWinningNumber stores the result, and RotateWheels starts Rotate,
 * which hands RotationSpinDia the angles for that number and flips the middle symbol through its
 * frames. After the spin time, Rotate passes the outcome to UI_Manager, BidingConfiguration and
 * SoundManager. A win still owed from APIManager.dueamount is shown at start through
 * CallingDirect, without spinning. Setintialize and setWinning_OldNumber instead set the wheel's
 * resting angle and middle sprite from the last round's data held by UI_Manager.
 */
using System.Collections;
using UnityEngine; 
using UnityEngine.UI; 

public class WheelMechanism : MonoBehaviour
{
    public static WheelMechanism instance;

    /// <summary>
    /// Expected to be 0 to 9; it picks the winningangle entry in Rotate, and any other value passes
    /// no angle to RotationSpinDia.
    /// </summary>
    public int WinningNumbers;
    /// <summary>
    /// A value of 1 selects the joker frames in SpinMiddleSymbol; any other value falls back to
    /// middleNumber.
    /// </summary>
    public int jokernumber;
    public int middleNumber;
    /// <summary>
    /// Set only in Start from APIManager.dueamount and passed on to RunWInningAnimation.
    /// </summary>
    public int winningamount;

    [Space(10)]
    [Header("mid Rotator")]
    public Image Mid_spin_rotator;
    /// <summary>
    /// Must hold at least 350 sprites, because SpinMiddleSymbol steps through indices 0 to 349
    /// unless isMidSpin stops it first.
    /// </summary>
    public Sprite[] MID_Rotator;

    [Header("Joker winner")]
    public Sprite[] JokerWinner;

    [Header("CoinBox winner")]
    public Sprite[] Boxwinner;
    [Header("CoinBox winner")]
    public Sprite[] GoldenBoxwinner;
    [Header("Coin winner")]
    public Sprite[] CoinWinner;


    [Header("Animation")]
    public Animator animKnob;

    [Header("Animation")]
    public float[] winningangle;
    int rotatenumber;
    /// <summary>
    /// Seconds between rotator frames; 350 frames at the default 0.01 s take at least 3.5 s, and
    /// longer when a frame outlasts the wait.
    /// </summary>
    public float TimeSpeed = 0.01f;
    public float LastDelaySpeed = 0.1f;
    /// <summary>
    /// Setting this true ends the rotator loop early; SpinMiddleSymbol sets it back to false once
    /// the final frames finish.
    /// </summary>
    public bool isMidSpin;

    public Sprite[] Allnumber;

    [Range(1, 20)]
    [Header("Rotate Speed")]
    public float Speeds = 3;

    [Header("Data File Register")]
    public Sprite[] midallselctiondata;
      

    private void Awake()
    {
        instance = this;
    }
     
    void Start()
    {
        // A nonzero due amount is shown as a win at once, with no spin.
        if(APIManager.instance.dueamount!=0)
        {
            print("Runing Amount system "+ APIManager.instance.dueamount.ToString());
            winningamount = APIManager.instance.dueamount;
            CallingDirect(APIManager.instance.dueamount);
        }
    }
    void Update()
    {

    }


    public void SetTheWinningNumber(int winningNumber, int joker, int midNumber)
    {
        WinningNumbers = winningNumber;  
        jokernumber= joker;
        middleNumber = midNumber;
        
       
    }

    public void RotateWheels()
    {
        if (!this.gameObject.activeSelf) return;
        
        if (this.gameObject.activeSelf)
        {
            // TakingTimes, which Rotate raises on a win, must be back at 0 before another spin can
            // start.
            if (BidingConfiguration.instance.TakingTimes != 0) return;

            StartCoroutine(Rotate());
        }    
    }

    IEnumerator Rotate() {


        UI_Manager.Instance.GameSendDetailMessage("FOR AMUSEMENT ONLY NO CASH VALUE.");



        // Each case passes the target angle minus 1080 * Speeds, plus the target itself; for
        // example, Speeds 3 and a target of 36 give -3204 and 36.
        switch (WinningNumbers)
        {
            case 0:
                RotationSpinDia.instance.UpdateTheRoll(-1080f * Speeds + winningangle[0], winningangle[0]);
                break;

            case 1:
                RotationSpinDia.instance.UpdateTheRoll(-1080f * Speeds + winningangle[1], winningangle[1]);
                break;

            case 2:
                RotationSpinDia.instance.UpdateTheRoll(-1080f * Speeds + winningangle[2], winningangle[2]);
                break;

            case 3:
                RotationSpinDia.instance.UpdateTheRoll(-1080f * Speeds + winningangle[3], winningangle[3]);
                break;

            case 4:
                RotationSpinDia.instance.UpdateTheRoll(-1080f * Speeds + winningangle[4], winningangle[4]);
                break;

            case 5:
                RotationSpinDia.instance.UpdateTheRoll(-1080f * Speeds + winningangle[5], winningangle[5]);
                break;

            case 6:
                RotationSpinDia.instance.UpdateTheRoll(-1080f * Speeds + winningangle[6], winningangle[6]);
                break;

            case 7:
                RotationSpinDia.instance.UpdateTheRoll(-1080f * Speeds + winningangle[7], winningangle[7]);
                break;

            case 8:
                RotationSpinDia.instance.UpdateTheRoll(-1080f * Speeds + winningangle[8], winningangle[8]);
                break;

            case 9:
                RotationSpinDia.instance.UpdateTheRoll(-1080f * Speeds + winningangle[9], winningangle[9]);
                break;
        }
        // The middle-symbol coroutine runs alongside this one; Rotate does not wait for it to
        // finish.
        StartCoroutine(SpinMiddleSymbol()); 
        // A zero pending win means a normal round end after 5.5 s; int.Parse throws if the label
        // is not an integer.
        if (int.Parse(UI_Manager.Instance.WinningAmount.text)==0)
        {
            yield return new WaitForSeconds(5.5f);
            APIManager.instance.FetchLastDataCollections();
            BidingConfiguration.instance.RunWInningAnimation(WinningNumbers,winningamount);
            animKnob.enabled = true;
            UI_Manager.Instance.GameSendDetailMessage("Game over. Press PREBetOK button or Make Bet.");
            UI_Manager.Instance.ShowWinningAmount();
            BidingConfiguration.instance.ChangeBid();
            SoundManager.instance.TickTockSound.enabled = true;
            SoundManager.instance.playTickSound();
            APIManager.instance.checkoldcalculation = false;
        }
        
         
        // The label is read again after the first block, whose ShowWinningAmount rewrites it from
        // winningamountBy, so a win recorded during the wait is also counted here.
        if(int.Parse(UI_Manager.Instance.WinningAmount.text) != 0)
        {
            BidingConfiguration.instance.TakingTimes++;
            UI_Manager.Instance.GameSendDetailMessage("Congratulation !!! you Win .");
        }
    }

    /// <summary>
    /// RunWInningAnimation gets number 0 and the winningamount field, which Start sets to the same
    /// due amount before calling this.
    /// </summary>
    public void CallingDirect(int winamount)
    {
        UI_Manager.Instance.UPdate_TheWinningAmount(winamount);
        BidingConfiguration.instance.RunWInningAnimation(0, winningamount);
            UI_Manager.Instance.GameSendDetailMessage("Congratulation !!! you Win .");
        animKnob.enabled = true;
            UI_Manager.Instance.ShowWinningAmount();
    }

    /// <summary>
    /// Runs in two phases: up to 350 spinning frames at TimeSpeed, then the result frames chosen
    /// below, each shown for LastDelaySpeed seconds.
    /// </summary>
    IEnumerator SpinMiddleSymbol()
    {
        int i = 0; 
        while (i < 350)
        {
            Mid_spin_rotator.sprite = MID_Rotator[i];
            yield return new WaitForSeconds(TimeSpeed);           
            if (isMidSpin)
                     break; 
            i++; 
        }
      
        Sprite[] finalFrames = new Sprite[0];
        // A joker overrides middleNumber. Values 0 and 3 share Boxwinner. Any other value leaves
        // finalFrames empty, so the last rotator frame stays.
        if (jokernumber==1)
        {
            finalFrames = JokerWinner;
        }
        else
        {
            print(middleNumber.ToString() + "Middle number");
            switch(middleNumber)
            {
                case 0:
                    finalFrames = Boxwinner;
                    break;
                case 1:
                    finalFrames = CoinWinner;
                    break;
                case 2:
                    finalFrames = GoldenBoxwinner;
                    break;
                case 3:
                    finalFrames = Boxwinner;
                    break;

            }
           
        }
        i = 0;
        while (i < finalFrames.Length)
        {
            Mid_spin_rotator.sprite = finalFrames[i];
            yield return new WaitForSeconds(LastDelaySpeed);
            i++;
        }
        isMidSpin = false;
        StopCoroutine(SpinMiddleSymbol());
    }

    private void OnEnable()
    {
        print(UI_Manager.Instance.LastListRound.text+" Old number");
    }

    public void setWinning_OldNumber(string Windata) //Oldnumber
    {
        // Only the last character of Windata is used, and it must be a digit; for example, "4827"
        // gives 7, while an empty string or a non-digit throws.
        int Number = int.Parse(Windata[Windata.Length - 1].ToString());

        print(Windata + " Old number " + Number.ToString());

        // Resetting to a 45-degree X tilt first keeps the Z rotations below from adding up across
        // calls.
        transform.rotation = Quaternion.Euler(45,0,0);
        // Each number uses winningangle at index (n + 5) mod 10, so 2 uses index 7 and 7 uses
        // index 2.
        switch (Number)
        {
            case 0:
                transform.Rotate( 0, 0, winningangle[5]);
                 break;
             case 1:
                transform.Rotate(0, 0, winningangle[6]);
                break;
            case 2:
                transform.Rotate( 0, 0, winningangle[7]);
                break;

            case 3:
                transform.Rotate(0, 0, winningangle[8]);
                break;

            case 4:
                transform.Rotate(0, 0, winningangle[9]);
                break;

            case 5:
                transform.Rotate(0, 0, winningangle[0]);
                break;

            case 6:
                transform.Rotate(0, 0, winningangle[1]);
                break;

            case 7:
                transform.Rotate(0, 0, winningangle[2]);
                break;

            case 8:
                transform.Rotate(0, 0, winningangle[3]);
                break;

            case 9:
                transform.Rotate(0,0,winningangle[4]);
                break;
            
        }
        
    }


    void SetTheMidDatas(int number)
    {
         
        print("mid wala number"+ number.ToString());
        // 3 reuses index 0, matching Boxwinner in SpinMiddleSymbol(). Other numbers leave the sprite
        // unchanged.
        switch (number)
        {
            case 0:
                Mid_spin_rotator.sprite = midallselctiondata[0];
                break;
            case 1:
                Mid_spin_rotator.sprite = midallselctiondata[1];
                break;
            case 2:
                Mid_spin_rotator.sprite = midallselctiondata[2];
                break;
            case 3:
                Mid_spin_rotator.sprite = midallselctiondata[0];
                break;
        }
    }  

    /// <summary>
    /// Needs Update_thelastWinningList to have run first, since listdata and midnumbersection come
    /// from it; an empty listdata throws.
    /// </summary>
    public void Setintialize()  
    {
        string winningList = UI_Manager.Instance.listdata;
        int midSection = UI_Manager.Instance.midnumbersection;

        print(winningList + "ddd");
        int lastDigit = int.Parse(winningList[winningList.Length - 1].ToString());
        print(lastDigit.ToString() + "calculate " + winningList[winningList.Length - 1].ToString());
        // After Update_thelastWinningList, LastListRound.text holds the same string as listdata,
        // so the same last digit sets the rotation.
        setWinning_OldNumber(UI_Manager.Instance.LastListRound.text);
        SetTheMidDatas(midSection);
    }
}
