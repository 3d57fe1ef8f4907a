/*
 * Tracks the player's stake on each of ten numbered bet buttons. Each amount lives as the text of
 * its TextBiding label, and the total is found by summing those labels. A chip is chosen through
 * AddbidingAmount. bidingButton then deducts that chip from the DataFile wallet and adds it to a
 * label, while the cancel methods credit label amounts back and set them to zero. TimeManager's
 * SendPlayerBidingDetails and BidHOld flags, and the isTakeActive state set by
 * DirectionNumberSelection, decide when bets and cancels are refused. TakeBUtton collects a
 * pending win and clears the board for the next round.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BidingConfiguration : MonoBehaviour
{

    /// <summary>
    /// Assigned in Awake; other scripts reach this component through it, so only one instance
    /// should exist in a scene.
    /// </summary>
    public static BidingConfiguration instance;
    /// <summary>
    /// AllButtons, DefaultImage, SelectionImage and TextBiding are read with the same index, and
    /// loops run to AllButtons.Length, so all four arrays must be at least that long.
    /// </summary>
    public Image[] AllButtons;
    public Sprite[] DefaultImage;
    public Sprite[] SelectionImage;
    public TextMeshProUGUI[] TextBiding;
    public TextMeshProUGUI TotalAmountofbiding;
    /// <summary>
    /// AmountTake is the stake the next bidingButton call adds. It is set back to chipAmount after
    /// every successful bet, so a value from addPrevious affects only one bet.
    /// </summary>
    public int AmountTake;
    public bool isTakeActive;
    public GameObject IstakingActiveBlinking;
    public GameObject previouseButtonBlinking;
    public bool iswinningANimations;
    public GameObject previousBIDButton;
    public GameObject BidOkButton;

    [Header("Taken value")]

    public int TakingTimes;

    int chipAmount;

    /// <summary>
    /// The winning-animation loops always index 0 to 9, so at least ten animators must be assigned.
    /// </summary>
    public Animator[] animat;


    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        UI_Manager.Instance.GameSendDetailMessage("You can either make Bet or Press BETOK Button");
        ResetDefaultImage(false);
    }

    public void TakeBUtton()
    {
        // Taking is allowed only while the countdown is between 10 and 53 inclusive; at 9 or 54
        // seconds the press is ignored.
        if (TimeManager.instance.Timeseconds < 10 || TimeManager.instance.Timeseconds > 53)
        {
            return;
        }
        if (!isTakeActive)
        {
            return;
        }
        // Clearing this flag lets RunWInningAnimation run again in later rounds.
        iswiningnumberfrompreviousGame = false;
        TakingTimes = 0;
        IstakingActiveBlinking.SetActive(false);
        isTakeActive = false;
        UI_Manager.Instance.CollectTheWinningFunds();
        // Besides stopping the animators, this also resets every label to "0", so the restored win
        // stake disappears before the next round's bets.
        DisableAnimationAnimation();

        ChangeBid();
        ResetTheTotalAmount();
        UI_Manager.Instance.GameSendDetailMessage("You can either make Bet or Press BETOK Button");


        WheelMechanism.instance.animKnob.enabled = false;
        SoundManager.instance.PlayTakeSound();
        iswinningANimations = false;
        ResetDefaultImage(false);
        previouseButtonBlinking.SetActive(true);
        // DisableButtonBlinkpre is called by name through Invoke, so renaming it silently breaks
        // the three-second blink timeout.
        Invoke("DisableButtonBlinkpre", 3);

        APIManager.instance.FetchLastDataCollections();
    }
    public void DisableButtonBlinkpre()
    {
        previouseButtonBlinking.SetActive(false);
    }

    public void ChangeBid()
    {
        BidOkButton.SetActive(false);
        previousBIDButton.SetActive(true);
    }

    public void AddbidingAmount(int amount)
    {
        AmountTake = amount;
        chipAmount = amount;
        print(AmountTake + "amount date");
        SoundManager.instance.PlayButtonSound();

    }

    public void addPrevious(int amount)
    {
        AmountTake = amount;
    }

    /// <summary>
    /// Does nothing while a stake restored from the previous game is on the board. A nonzero
    /// winAmount resets only sprites and keeps stake labels visible, while zero also clears them.
    /// number must be from 0 to 9.
    /// </summary>
    public void RunWInningAnimation(int number, int winAmount)
    {
        if (!iswiningnumberfrompreviousGame)
        {
            for (int i = 0; i < 10; i++)
            {
                animat[i].SetBool("start", false);
                animat[i].enabled = false;
            }
            if (winAmount != 0)
            {
                ResetDefaultImage(true);
            }
            else
            {
                ResetDefaultImage(false);
            }
            iswinningANimations = true;

            animat[number].enabled = true;
            animat[number].SetBool("start", true);
        }
    }

    public void DisableAnimationAnimation()
    {
        for (int i = 0; i < 10; i++)
        {
            animat[i].SetBool("start", false);
            animat[i].enabled = false;
        }
        ResetDefaultImage(false);
    }



    /// <summary>
    /// Set by DirectionNumberSelection when it restores a stake, and cleared by TakeBUtton.
    /// </summary>
    bool iswiningnumberfrompreviousGame;
    /// <summary>
    /// While true, the next bidingButton call refunds that button instead of betting.
    /// </summary>
    bool isactivecancelspecific;
    int lastBetNumber;
    public bool isCancelbid;


    //---bidding button

    public void bidingButton(int number)
    {
        // The label text is the stake itself, so int.Parse needs every label to hold an integer;
        // the reset paths write "0" rather than leaving it empty.
        int digitAmount = int.Parse(TextBiding[number].text);
        print((digitAmount + AmountTake) + "data constructor");
        // Caps each number at 5000. With 4800 staked and a 500 chip, 5300 exceeds the cap and the
        // press is ignored rather than partly applied.
        if ((digitAmount + AmountTake) > 5000)
        {
            return;
        }

        if (digitAmount >= 5000)
        {
            return;
        }

        if (isTakeActive)
        {
            return;
        }
        if (isCancelbid)
        {
            return;
        }
        if (TimeManager.instance.SendPlayerBidingDetails)
        {
            return;
        }
        // A bet press ends any win animation that is showing; this also resets every label to "0"
        // before the new stake is added.
        if (iswinningANimations)
        {
            iswinningANimations = false;
            DisableAnimationAnimation();
            print("winning condition");

        }
        if (isactivecancelspecific)
        {
            isactivecancelspecific = false;
            AllButtons[number].sprite = DefaultImage[number];
            DataFile.Creditamount(int.Parse(TextBiding[number].text));
            TextBiding[number].text = "0";
            UI_Manager.Instance.Update_walletScore();
            TotalAmount();
            return;
        }
        if (AmountTake == 0)
        {
            return;
        }
        if (TimeManager.instance.BidHOld)
        {
            return;
        }

        TotalAmount();
        // The wallet is charged before any label changes; if Deduction_wallet returns false, the
        // board is left as it was.
        var isPaid = DataFile.Deduction_wallet(AmountTake);
        print("is true value" + isPaid);
        if (!isPaid)
        {
            return;
        }

        WheelMechanism.instance.animKnob.enabled = false;
        BidOkButton.SetActive(true);
        previousBIDButton.SetActive(false);
        AllButtons[number].sprite = SelectionImage[number];
        TextBiding[number].enabled = true;
        int GetAmount = int.Parse(TextBiding[number].text);
        GetAmount += AmountTake;
        TextBiding[number].text = GetAmount.ToString();
        UI_Manager.Instance.Update_walletScore();
        TotalAmount();
        SoundManager.instance.PlayBetSound();

        SetTheFileBlinker(true);
        lastBetNumber = number;
        // Restores the chosen chip, so an amount set by addPrevious is used for one bet only.
        AmountTake = chipAmount;
    }



    public void ISsetTakingSystem()
    {

    }

    /// <summary>
    /// Writes amountsetup onto button number, replacing rather than adding to the label, and leaves
    /// the wallet untouched. With istaking true it enters the take state, which blocks bets and
    /// cancels until TakeBUtton runs.
    /// </summary>
    public void DirectionNumberSelection(int number, int amountsetup, bool istaking)
    {
        if (istaking)
        {
            isTakeActive = true;
            TakingTimes = 1;
        }
        print("winning data" + amountsetup + "  ----" + number);
        if (amountsetup != 0)
        {
            iswiningnumberfrompreviousGame = true;
            AllButtons[number].sprite = SelectionImage[number];
            TextBiding[number].enabled = true;
            TextBiding[number].text = amountsetup.ToString();
            TotalAmount();
        }
    }

    public void SetMecho()
    {
        for (int i = 0; i < 10; i++)
        {
            if (TextBiding[i].text != string.Empty)
            {
                var IntConvert = int.Parse(TextBiding[i].text);

            }
        }
    }


    /// <summary>
    /// Refunds only the button of the most recent successful bet; lastBetNumber starts at 0, so
    /// before any bet it targets button 0.
    /// </summary>
    public void CancelSpecificBet()
    {
        if (TimeManager.instance.SendPlayerBidingDetails)
        {
            return;
        }
        if (isTakeActive)
        {
            return;
        }

        // A label of "0" means there is nothing to refund.
        if (TextBiding[lastBetNumber].text == "0")
        {
            return;
        }

        isactivecancelspecific = false;
        AllButtons[lastBetNumber].sprite = DefaultImage[lastBetNumber];
        DataFile.Creditamount(int.Parse(TextBiding[lastBetNumber].text));
        TextBiding[lastBetNumber].text = "0";
        TextBiding[lastBetNumber].enabled = false;
        UI_Manager.Instance.Update_walletScore();
        TotalAmount();




    }



    /// <summary>
    /// Checks no round or take flags itself; RightClickSystem checks SendPlayerBidingDetails and
    /// isTakeActive before calling it.
    /// </summary>
    public void CancelFromRight(int value)
    {
        if (TextBiding[value].text == "0")
        {
            return;
        }

        AllButtons[value].sprite = DefaultImage[value];
        DataFile.Creditamount(int.Parse(TextBiding[value].text));
        TextBiding[value].text = "0";
        TextBiding[value].enabled = false;
        UI_Manager.Instance.Update_walletScore();
        TotalAmount();
    }

    



    /// <summary>
    /// With iswinning true only sprites go back to default. With false every label becomes "0" and
    /// is hidden, and the total display resets.
    /// </summary>
    public void ResetDefaultImage(bool iswinning)
    {
        for (int i = 0; i < AllButtons.Length; i++)
        {
            AllButtons[i].sprite = DefaultImage[i];
            if (!iswinning)
            {
                TextBiding[i].text = "0";
                TextBiding[i].enabled = false;
                ResetTheTotalAmount();
            }
        }

    }

    /// <summary>
    /// Sums every label; for example 100, 0 and 250 give 350. The text is written inside the loop,
    /// so the last pass leaves the full sum.
    /// </summary>
    public void TotalAmount()
    {
        int totalamount = 0;

        for (int i = 0; i < AllButtons.Length; i++)
        {
            int digitAmount = int.Parse(TextBiding[i].text);
            totalamount += digitAmount;
            TotalAmountofbiding.text = totalamount.ToString();
        }
    }

    public void ResetTheTotalAmount()
    {
        TotalAmountofbiding.text = "0";
    }

    /// <summary>
    /// Refunds the sum of all labels in a single credit, then shows the wallet read straight from
    /// DataFile.Get_Wallet.
    /// </summary>
    public void CancelBet()
    {
        if (isTakeActive)
        {
            return;
        }
        if (TimeManager.instance.SendPlayerBidingDetails)
        {
            return;
        }

        TotalAmountofbiding.text = "0";
        int refundTotal = 0;
        isCancelbid = false;
        for (int i = 0; i < AllButtons.Length; i++)
        {
            refundTotal += int.Parse(TextBiding[i].text);
            AllButtons[i].sprite = DefaultImage[i];
            TextBiding[i].text = "0";
            TextBiding[i].enabled = false;
        }

        DataFile.Creditamount(refundTotal);
        UI_Manager.Instance.Score.text = DataFile.Get_Wallet().ToString();
        SetTheFileBlinker(false);
    }

    [Header("Button Specific")]
    public GameObject Image1button;
    public GameObject Image2button;
    public GameObject Image3button;
    /// <summary>
    /// Shown after each successful bet and hidden by CancelBet.
    /// </summary>
    public void SetTheFileBlinker(bool isActive)
    {
        Image1button.SetActive(isActive);
        Image2button.SetActive(isActive);
        Image3button.SetActive(isActive);
    }


}
