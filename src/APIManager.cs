/*
 * Runs the client side of a betting round against a remote server. It checks login input, posts
 * login, fund and bet forms, and fetches the timer, the last-ten history, the round result and the
 * last result id. Each reply goes through one of two coroutines, and a caller enum picks the
 * handler. Bets are read from ten text fields as integers, and the last submitted set is cached so
 * that pressing Enter on an empty board replays it. A successful login saves the shop data and
 * token through DataFile, restores any pending bet onto the board, then calls LastresultDefine,
 * which also requests the timer. The last result id in PlayerPrefs ties the calls together: bets
 * send it, and result calculation queries with it and then replaces it with the id from the reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class APIManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts reach the most recently awakened manager through
    /// APIManager.instance.
    /// </summary>
    public static APIManager instance;

    [Header("Login Details")]
    [Space(6)]
    public TMP_InputField Login_Username;
    public TMP_InputField Login_Password;

    [Header("Text mesh biding shot")]
    [Space(3)]
    public TextMeshProUGUI[] BidingText;
    /// <summary>
    /// Copy of the last submitted board, filled by SavePreviousBid just before a bet is posted and
    /// replayed by LoadPreviousBid.
    /// </summary>
    public int[] Previousbiding = new int[10];
    /// <summary>
    /// Set true once a bet request has started and set false by a zero-total submission.
    /// LoadPreviousBid does nothing while it is false.
    /// </summary>
    public bool IsPreviouBetActive;

    /// <summary>
    /// Set from the login reply's due value when that value is nonzero.
    /// </summary>
    public int dueamount;
    /// <summary>
    /// Set true when login reports a pending calculation while due is 0.
    /// </summary>
    public bool checkoldcalculation;
    /// <summary>
    /// Tells GetMethods which reply handler to run for a response.
    /// </summary>
    private enum GetCaller
    {
        ResultCalculation = 0,
        timer = 1,
        FetchLast10_data = 2,
        Lastresult = 3,

    }
    /// <summary>
    /// Picks the headers, the timeout and the success branch in PostMethods. Only login is sent
    /// without a bearer token.
    /// </summary>
    private enum PostCaller
    {
        login = 0,
        BET_Accepted = 1,
        ResultCalculation=2,
        AddFund=3,
    }

    private void Awake()
    {
        instance = this;
        // Keeps the device screen from dimming for as long as the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    private void Update()
    {
        // Either Enter key submits the board, unless the take state is active.
        if (Input.GetKeyDown(KeyCode.KeypadEnter)|| Input.GetKeyDown(KeyCode.Return))
        {
            if(!BidingConfiguration.instance.isTakeActive)
            {
                int totalBet = 0;
                for (int i = 0; i < BidingText.Length; i++)
                {
                    // Sums every field. For example, amounts 0, 50 and 0 on the first three digits
                    // and zeros elsewhere give 50, which leads to AcessBetAccepted.
                    totalBet += int.Parse(BidingText[i].text);
                }
                // An empty board replays the previous bid instead, and the return keeps a zero bet
                // from being sent.
                if (totalBet == 0)
                {
                    LoadPreviousBid();
                    return;
                }
               
                AcessBetAccepted();
            }
        }

    }
    #region Login Details
    /// <summary>
    /// Stops at the first empty field and shows a message for it, so the password is only checked
    /// once the username is filled.
    /// </summary>
    public void LoginPlayer()
    {
        if (Login_Username.text == string.Empty)
        {
            UI_Manager.Instance.AccessMessageBox("Please Enter The User Name");
            return;
        }
       
        if (Login_Password.text == string.Empty)
        {
            UI_Manager.Instance.AccessMessageBox("Please Enter The Password");
            return;
        }
        // A fixed prefix is added to the typed name, so the server receives the prefixed username.
        string username ="GK"+ Login_Username.text;
        print(username+ "dEFINE THE NAME");
        WWWForm form = new WWWForm();
        form.AddField("username", username);
        form.AddField("password", Login_Password.text);
        string url = ServerDetail.Post_LoginURL;
        print(url+"posting");
        // The reply is handled in the login branch of PostMethods.
        StartCoroutine(PostMethods(form, url, PostCaller.login));
    }
    /// <summary>
    /// Sends the amount string unchanged along with the stored shop id. A success reply only writes
    /// a log line.
    /// </summary>
    public void AddPlayerFund(string amountadding)
    {
        WWWForm form =new  WWWForm();
        form.AddField("shop_id", PlayerPrefs.GetString(DataFile.Data_id));
        form.AddField("amount", amountadding);
        form.AddField("shop_child_id", "112");//AddFund
        string url = ServerDetail.Post_AddFund;
        StartCoroutine(PostMethods(form, url, PostCaller.AddFund));

    }
    #endregion


    #region Biding And Game Interface
    /// <summary>
    /// Copies the board exactly as it is being submitted. AcessBetAccepted calls this just before
    /// building its form.
    /// </summary>
    void SavePreviousBid()
    {
        for (int i = 0; i < 10; i++)
        {
            Previousbiding[i] = int.Parse(BidingText[i].text);

        }
    }
    /// <summary>
    /// Replays the cached bet only when take is inactive, a previous bet exists, and the wallet
    /// covers its total.
    /// </summary>
    public void LoadPreviousBid()
    {
        if (BidingConfiguration.instance.isTakeActive)
            return;
        if (!IsPreviouBetActive)
            return;
        int totalBet = 0;
        for (int i = 0; i < 10; i++)
        {
            totalBet += Previousbiding[i];

        }
        // The wallet string stored in PlayerPrefs is parsed as an int. With a wallet of 100 and a
        // previous bet of 20 + 50 = 70 the replay goes ahead; with a wallet of 60 it returns
        // without any message.
        if (int.Parse(PlayerPrefs.GetString(DataFile.Data_wallet)) < totalBet)
        {
            return;
        }
        // The board is reset first. Each nonzero digit then has its amount set through addPrevious
        // before bidingButton places it, and digits with zero are skipped.
        BidingConfiguration.instance.ResetDefaultImage(false);
        for (int i = 0; i < 10; i++)
        {
            if (Previousbiding[i] > 0)
            {
                BidingConfiguration.instance.addPrevious(Previousbiding[i]);
                BidingConfiguration.instance.bidingButton(i);
            }
        }
       
        UI_Manager.Instance.Update_walletScore();

    }
    /// <summary>
    /// Returns early if take is active or a submission was already sent. The flag is set before the
    /// total is checked, so it stays set after a zero-total attempt as well.
    /// </summary>
    public void AcessBetAccepted()
    {
        if (BidingConfiguration.instance.isTakeActive)
            return;
        if (TimeManager.instance != null)
        {
            if (TimeManager.instance.SendPlayerBidingDetails)
            {
                return;
            }
        }
        TimeManager.instance.SendPlayerBidingDetails = true;
        int totalBet = 0;
        for (int i = 0; i < BidingText.Length; i++)
        {
            totalBet += int.Parse(BidingText[i].text);
            
        }
        if (totalBet == 0)
        {
            IsPreviouBetActive = false;
            // The "Bet Time Over" message appears only when fewer than 10 timer seconds remain.
            // Otherwise a zero total returns without any message.
            if (TimeManager.instance.Timeseconds < 10)
            {
                UI_Manager.Instance.GameSendDetailMessage("Bet Time Over");
            }
            print("previous Bid Disable");
            return;
        }
      
        print("Access bet working phase 2");
        SoundManager.instance.PlayButtonSound();
        // The snapshot is saved before posting, so a later Enter on an empty board can resend
        // these amounts.
        SavePreviousBid();
        WWWForm form = new WWWForm();
        // Each digit's amount goes out as a named field using the text as shown. The field names
        // match those in BedAmountData.
        form.AddField("zero", BidingText[0].text);
        form.AddField("one", BidingText[1].text);
        form.AddField("two", BidingText[2].text);
        form.AddField("three", BidingText[3].text);
        form.AddField("foure", BidingText[4].text);
        form.AddField("five", BidingText[5].text);
        form.AddField("six", BidingText[6].text);
        form.AddField("saven", BidingText[7].text);
        form.AddField("eight", BidingText[8].text);
        form.AddField("nine", BidingText[9].text);
        form.AddField("shop_id", PlayerPrefs.GetString(DataFile.Data_id));
        // The stored last result id ties this bet to the current round.
        form.AddField("lase_win_result_id", PlayerPrefs.GetString(DataFile.Lastresult));
        string url = ServerDetail.Post_BetAccepted;
        // The accepted message appears and IsPreviouBetActive becomes true as soon as the request
        // starts, before any reply arrives.
        UI_Manager.Instance.GameSendDetailMessage("You Bet Has Been Accepted");
        StartCoroutine(PostMethods(form, url, PostCaller.BET_Accepted));
        IsPreviouBetActive = true;
    }
    #endregion
    #region Getter Method
    public void FetchLastDataCollections()
    {
        string url = ServerDetail.Get_FetchLast10Data;
        StartCoroutine(GetMethods(url, GetCaller.FetchLast10_data));
    }
    public void GetTime()
    {
        string url = ServerDetail.Get_Timer;
        StartCoroutine(GetMethods(url, GetCaller.timer));
    }

    
   
    public void Get_Result_Calculation()
    {

        // The stored last result id is appended as a query parameter. The success and error
        // handlers both replace it with the reply's id.
        string url = ServerDetail.Get_ResultCalculation + "?win_result_id=" + PlayerPrefs.GetString(DataFile.Lastresult);
        print("ResultCalculation caller with url  " + url);
        StartCoroutine(GetMethods(url, GetCaller.ResultCalculation));
    }

    /// <summary>
    /// Requests the last result id and the timer together, so their replies can arrive in either
    /// order.
    /// </summary>
    public void LastresultDefine()
    {

        string url = ServerDetail.LastResultdefine;
        StartCoroutine(GetMethods(url, GetCaller.Lastresult));
        GetTime();
    }
    #endregion
    #region Type Code Definer
    /// <summary>
    /// Builds a form POST with a buffered body, adds a bearer token for every caller except login,
    /// then handles the reply according to the caller.
    /// </summary>
    IEnumerator PostMethods(WWWForm form, string URL, PostCaller postcall)
    {
        Debug.Log("Calling post" + postcall.ToString());
        using (UnityWebRequest wwr = UnityWebRequest.Post(URL, form))
        {
            Debug.Log("Calling post 2" + postcall.ToString());
            wwr.downloadHandler = new DownloadHandlerBuffer();
            Debug.Log("Calling post 1" + postcall.ToString());
            if (postcall != PostCaller.login)
            {
                print("Request calling");
                wwr.SetRequestHeader("Authorization", "Bearer " + DataFile.Get_Token());
            }
            if (postcall == PostCaller.BET_Accepted || postcall== PostCaller.ResultCalculation)
            {
                // The timeout is in seconds, so a bet or calculation reply slower than 2 seconds
                // takes the failure path and shows the internet panels.
                wwr.timeout = 2;
            }


            yield return wwr.SendWebRequest();
            // Any non-success result shows the connection panels. A 401 error string also clears
            // all PlayerPrefs, token included, and reloads the active scene.
            if (wwr.result != UnityWebRequest.Result.Success)
            {
                InternetCheck.Instance.AccessObjectPanel();
                Debug.Log(wwr.error);
                UI_Manager.Instance.AccesswaitinPageInternet();

                if (wwr.error == "HTTP/1.1 401 Unauthorized")
                {
                    PlayerPrefs.DeleteAll();
                    SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
                }


            }
            else
            {
                #region Every thing will crack here
                Debug.Log(wwr.downloadHandler.text + " Form upload complete!");
                Debug.Log("Player Status" + wwr.downloadHandler.text);
                string JsonTrack = wwr.downloadHandler.text;
                // Every successful body is first read as AdsFile for its status and message. An
                // error status shows the message, and then the caller-specific checks below still
                // run.
                AdsFile response = JsonUtility.FromJson<AdsFile>(JsonTrack);
                print(response.message);
                if (response.status == "error")
                {
                    UI_Manager.Instance.AccessMessageBox(response.message);
                }
                if (postcall == PostCaller.login && response.status == "success")
                {
                    Debug.Log("login caller");


                    // The body is parsed again with the full login shape, and its fields are saved
                    // in the order SAVE_Data takes them.
                    LoginDataAccess LoginConfirmation = JsonUtility.FromJson<LoginDataAccess>(JsonTrack);
                    DataFile.SAVE_Data(LoginConfirmation.shop.id,
                        LoginConfirmation.shop.username,
                        LoginConfirmation.shop.email,
                        LoginConfirmation.shop.mobile,
                        LoginConfirmation.shop.wallet,
                        LoginConfirmation.shop.status,
                        LoginConfirmation.shop.selected_amt,
                        LoginConfirmation.token,
                        LoginConfirmation.last_user_login_session_id);

                    print(LoginConfirmation.shop.wallet + "at the starting time" + LoginConfirmation.due + " pending calculation " + LoginConfirmation.pending_caculation);
                    // A nonzero due takes priority. The pending flag is used only when due is 0.
                    // For example, due "0" with pending "true" takes the pending path, while due
                    // "30" takes the due path whatever the pending value is. A due value that is
                    // not an integer makes int.Parse throw.
                    if (int.Parse(LoginConfirmation.due) != 0 || LoginConfirmation.pending_caculation != "false")
        
                 {
                        if (int.Parse(LoginConfirmation.due) != 0)
                        {
                            print("Due Calculation ");
                            // On the due path, each digit's pending amount is restored with the
                            // flag set to true.
                            dueamount = (int.Parse(LoginConfirmation.due));
                            bool checktype = true;
                             

                            BidingConfiguration.instance.DirectionNumberSelection(0, int.Parse(LoginConfirmation.pending_bet.zero), checktype);
                            BidingConfiguration.instance.DirectionNumberSelection(1, int.Parse(LoginConfirmation.pending_bet.one), checktype);
                            BidingConfiguration.instance.DirectionNumberSelection(2, int.Parse(LoginConfirmation.pending_bet.two), checktype);
                            BidingConfiguration.instance.DirectionNumberSelection(3, int.Parse(LoginConfirmation.pending_bet.three), checktype);
                            BidingConfiguration.instance.DirectionNumberSelection(4, int.Parse(LoginConfirmation.pending_bet.foure), checktype);
                            BidingConfiguration.instance.DirectionNumberSelection(5, int.Parse(LoginConfirmation.pending_bet.five), checktype);
                            BidingConfiguration.instance.DirectionNumberSelection(6, int.Parse(LoginConfirmation.pending_bet.six), checktype);
                            BidingConfiguration.instance.DirectionNumberSelection(7, int.Parse(LoginConfirmation.pending_bet.saven), checktype);
                            BidingConfiguration.instance.DirectionNumberSelection(8, int.Parse(LoginConfirmation.pending_bet.eight), checktype);
                            BidingConfiguration.instance.DirectionNumberSelection(9, int.Parse(LoginConfirmation.pending_bet.nine), checktype);
                        }
                        else if (LoginConfirmation.pending_caculation != "false")
                        {
                            print("Pending Calculation ");
                            // On the pending path, setting SendPlayerBidingDetails makes
                            // AcessBetAccepted return early. The amounts are then restored with
                            // the flag set to false.
                            checkoldcalculation = true;
                            TimeManager.instance.SendPlayerBidingDetails = true;
                            bool newcheck = false;

                            BidingConfiguration.instance.DirectionNumberSelection(0,int.Parse(LoginConfirmation.pending_bet.zero),newcheck);
                            BidingConfiguration.instance.DirectionNumberSelection(1, int.Parse(LoginConfirmation.pending_bet.one), newcheck);
                            BidingConfiguration.instance.DirectionNumberSelection(2, int.Parse(LoginConfirmation.pending_bet.two), newcheck);
                            BidingConfiguration.instance.DirectionNumberSelection(3, int.Parse(LoginConfirmation.pending_bet.three), newcheck);
                            BidingConfiguration.instance.DirectionNumberSelection(4, int.Parse(LoginConfirmation.pending_bet.foure), newcheck);
                            BidingConfiguration.instance.DirectionNumberSelection(5, int.Parse(LoginConfirmation.pending_bet.five), newcheck);
                            BidingConfiguration.instance.DirectionNumberSelection(6, int.Parse(LoginConfirmation.pending_bet.six), newcheck);
                            BidingConfiguration.instance.DirectionNumberSelection(7, int.Parse(LoginConfirmation.pending_bet.saven), newcheck);
                            BidingConfiguration.instance.DirectionNumberSelection(8, int.Parse(LoginConfirmation.pending_bet.eight), newcheck);
                            BidingConfiguration.instance.DirectionNumberSelection(9, int.Parse(LoginConfirmation.pending_bet.nine), newcheck);


                           

                        }
                    }
                    else
                    {
                        print("clear Calculation ");
                    }
                    
                    
                    // After any successful login, the UI is refreshed and LastresultDefine loads
                    // the round id and the timer.
                    UI_Manager.Instance.Update_walletScore();
                    UI_Manager.Instance.SetDetailINUI();
                    UI_Manager.Instance.AccessMenuPanel();
                    LastresultDefine();
                }

                if (postcall == PostCaller.BET_Accepted && response.status == "success")
                {
                    Debug.Log("BET_Accepted caller");
                    // A successful bet turns off the blinker on the board.
                    BidingConfiguration.instance.SetTheFileBlinker(false);
                }

                if (postcall == PostCaller.ResultCalculation && response.status == "success")
                {
                    Debug.Log("ResultCalculation caller");
                }
                if (postcall == PostCaller.AddFund && response.status == "success")
                {
                    Debug.Log("AddFund caller");
                }
                // Non-success statuses are only logged here. Error messages were already shown
                // above.
                if (response.status != "success")
                {
                    Debug.Log("unsuccess definer");
                }
                #endregion

            }


        }
    }

    /// <summary>
    /// Sends a GET that always carries the bearer token and has no timeout. The handler is chosen
    /// by the caller and the reply status.
    /// </summary>
    IEnumerator GetMethods(string url, GetCaller caller)
    {
        using (UnityWebRequest webRequest = UnityWebRequest.Get(url))
        {
            webRequest.downloadHandler = new DownloadHandlerBuffer();
            print("tokken");
            webRequest.SetRequestHeader("Authorization", "Bearer " + DataFile.Get_Token());
            yield return webRequest.SendWebRequest();

            // Only connection and protocol errors count as failures, so any other non-success
            // result falls through to the parsing branch below.
            if (webRequest.result == UnityWebRequest.Result.ConnectionError || webRequest.result == UnityWebRequest.Result.ProtocolError)
            {
                Debug.Log("Status" + webRequest.downloadHandler.text);
                Debug.Log(webRequest.error);
                UI_Manager.Instance.AccesswaitinPageInternet();
                if (webRequest.error == "HTTP/1.1 401 Unauthorized")
                {
                    PlayerPrefs.DeleteAll();
                    SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
                }
                string JsonTrack = webRequest.downloadHandler.text;
                AdsFile response = JsonUtility.FromJson<AdsFile>(JsonTrack);
            }
            else
            {
                #region Every thing will crack here
                Debug.Log($"{caller}" + "Player Status" + webRequest.downloadHandler.text);
                string JsonTrack = webRequest.downloadHandler.text;
                AdsFile response = JsonUtility.FromJson<AdsFile>(JsonTrack);
                if (caller == GetCaller.FetchLast10_data && response.status == "success")
                {
                    Debug.Log("login caller");
                    // The history reply's data string and center image go to the UI. The wheel is
                    // then reinitialised if it exists.
                    LastDataCollect GetInside = JsonUtility.FromJson<LastDataCollect>(JsonTrack);
                    UI_Manager.Instance.Update_thelastWinningList(GetInside.data,GetInside.center_image);
                    if (WheelMechanism.instance != null)
                    {
                        WheelMechanism.instance.Setintialize();
                    }
                }
                else if (caller == GetCaller.timer && response.status == "success")
                {
                    LastDataCollect GetInside = JsonUtility.FromJson<LastDataCollect>(JsonTrack);
                    // The timer arrives as a string and is parsed into seconds, so "45" becomes
                    // 45f.
                    TimeManager.instance.SetTime(float.Parse(GetInside.data));
                }
                else if (caller == GetCaller.ResultCalculation && response.status == "success")
                {
               
                    Debug.Log("ResultCalculation caller" + PlayerPrefs.GetString(DataFile.Lastresult) );
                    // Number, joker, center image and winning amount all arrive as strings and are
                    // each parsed with int.Parse.
                    WinnerDeclaration GetInside = JsonUtility.FromJson<WinnerDeclaration>(JsonTrack);
                    Debug.Log("ResultCalculation caller data" + JsonTrack);
                    if (WheelMechanism.instance != null)
                    {
                        // On success the wheel's fields are set directly, while the error branch
                        // goes through SetTheWinningNumber instead.
                        WheelMechanism.instance.WinningNumbers = int.Parse(GetInside.data.number);
                        WheelMechanism.instance.jokernumber = int.Parse(GetInside.data.joker);
                        WheelMechanism.instance.middleNumber = int.Parse(GetInside.data.center_image);
                        WheelMechanism.instance.winningamount = int.Parse(GetInside.data.wining_amount);
                    }

                    // Joker values 0 and 1 both show the winning amount. Any other joker value
                    // leaves the amount unchanged.
                    if (int.Parse(GetInside.data.joker) == 0)
                    {
                        print("Joker :" + int.Parse(GetInside.data.wining_amount).ToString());
                        UI_Manager.Instance.UPdate_TheWinningAmount(int.Parse(GetInside.data.wining_amount));

                    }
                    if (int.Parse(GetInside.data.joker) == 1)
                    {
                        print("Joker 1 :" + int.Parse(GetInside.data.wining_amount).ToString());
                        UI_Manager.Instance.UPdate_TheWinningAmount(int.Parse(GetInside.data.wining_amount));

                    }
                    // Replacing the stored id means the next Get_Result_Calculation asks about the
                    // new round.
                    PlayerPrefs.SetString(DataFile.Lastresult, GetInside.data.win_result_id);
                    Debug.Log("ResultCalculation caller Result caller " + GetInside.data.win_result_id);
                }
                else if (caller == GetCaller.ResultCalculation && response.status == "error")
                {
                    // An error status still carries result data. The wheel is given the number,
                    // joker and center image, and the amount shown is 0.
                    Debug.Log("ResultCalculation caller " + PlayerPrefs.GetString(DataFile.Lastresult));
                    WinnerDeclaration GetInside = JsonUtility.FromJson<WinnerDeclaration>(JsonTrack);
                    if (WheelMechanism.instance != null)
                    {
                        print("winining number " + int.Parse(GetInside.data.number).ToString());
                        print(" jocker number  " + int.Parse(GetInside.data.joker).ToString());
                        WheelMechanism.instance.SetTheWinningNumber(int.Parse(GetInside.data.number), int.Parse(GetInside.data.joker),int.Parse(GetInside.data.center_image));
                        PlayerPrefs.SetString(DataFile.Lastresult, GetInside.data.win_result_id);
                        Debug.Log("result With ID SEnd With NEW ID1  " + GetInside.data.win_result_id);

                    }
                    // The id is also written outside the wheel check, so it advances even when no
                    // wheel exists.
                    PlayerPrefs.SetString(DataFile.Lastresult, GetInside.data.win_result_id);
                    UI_Manager.Instance.UPdate_TheWinningAmount(0);
                    Debug.Log("result With ID SEnd With NEW ID2  " + GetInside.data.win_result_id);
                }
                else if(caller == GetCaller.Lastresult)
                {
                    // This branch runs whatever the status is and only updates the stored last
                    // result id.
                    WinnerDeclaration GetInside = JsonUtility.FromJson<WinnerDeclaration>(JsonTrack);
                    PlayerPrefs.SetString(DataFile.Lastresult, GetInside.data.win_result_id);
                    print(GetInside.data.win_result_id + "winresultID");
                    print("result With ID Recieve lastdata  With " + GetInside.data.win_result_id);
                }    
                #endregion
            }

        }
    }
    #endregion
}
/// <summary>
/// The minimal envelope read from every reply before the typed parse.
/// </summary>
[System.Serializable]
public class AdsFile
{
    public string status;
    public string message;

 
}
/// <summary>
/// Numeric values such as due arrive as strings and are parsed where they are used.
/// </summary>
[System.Serializable]
public class LoginDataAccess
{
    public string status;
    public string message;
    public AfterloginUserdata shop;
    public string token;
    public string last_user_login_session_id;

    public string due;
    public BedAmountData pending_bet;
    public string pending_caculation;
}
/// <summary>
/// Holds one amount string per digit. The names match the form keys the bet request sends.
/// </summary>
[System.Serializable]
public class BedAmountData
{
    public string zero;
    public string one;
    public string two;
    public string three;
    public string foure;
    public string five;
    public string six;
    public string saven;
    public string eight;
    public string nine;
}
/// <summary>
/// The shop record saved through DataFile after login.
/// </summary>
[System.Serializable]
public class AfterloginUserdata
{
    public string id;
    public string username;
    public string email;
    public string wallet;
    public string status;
    public string selected_amt;
    public string mobile;
}
/// <summary>
/// Holds a how_to_play string and a list of adscollection entries.
/// </summary>
[Serializable]
public class DataFileAds
{
    public string how_to_play;
    public List<adscollection> data;
}
[Serializable]
public class adscollection
{
    public string id;
    public string posterUrl;
    public string boardId;
}
/// <summary>
/// Used for both the history and timer replies: data holds either the history string or the timer
/// seconds.
/// </summary>
[Serializable]
public class LastDataCollect
{
    public string status;
    public string message;
    public string data;
    public string center_image;
}
/// <summary>
/// Wraps the round result for both the ResultCalculation and Lastresult replies.
/// </summary>
[Serializable]
public class WinnerDeclaration
{
    public string status;
    public string message;
    public InfoWinning data;
}
[Serializable]
public class InfoWinning
{
    public string win_result_id;
    public string joker;
    public string number;
    public string center_image;
    public string WinnerDeclaration;
    public string wining_amount;
}
