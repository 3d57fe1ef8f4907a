/*
 * Singleton screen controller that switches between the app's panels and fills the wallet, player
 * and round labels from PlayerPrefs and other managers. It also drives ten winning-spot animators
 * and moves pending winnings into the wallet. Start shows the splash screen and, two seconds
 * later, switches to the login panel. Other scripts such as WheelMechanism reach it through
 * Instance, which Awake sets, so they should not use it before this object has awoken.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UI_Manager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so a second UI_Manager in the scene would overwrite it.
    /// </summary>
    public static UI_Manager Instance;

    [Header("GamePanel")]
    public GameObject GamePanel;
    public GameObject LoginPanel;
    public GameObject RegisterPanel;
    public GameObject PointTransfer;
    public GameObject MenuScreen;
    public GameObject ContactUS; 
    public GameObject LoadingPage;
    public GameObject MessageBox;
    public GameObject ComingSoonPanel;
    public GameObject splashScreen;
    public GameObject WaitingForInternet;

    public TextMeshProUGUI MessageText;
    public TextMeshProUGUI ReformMessageText;

    [Header("wallet collect and player id ")]
    public TextMeshProUGUI PlayerIDTExt;
    public TextMeshProUGUI wallettext;

    [Header("Text Detail")]
    public TextMeshProUGUI WinningAmount;  
    public TextMeshProUGUI LastListRound;  
    public TextMeshProUGUI Score;

    [Header("Wining Spot")]
    public Animator[] animButton;

    public int winningamountBy;

    [HideInInspector]
    public string listdata;
    [HideInInspector]
    public int midnumbersection;

    private  void Awake()
    {
        Instance = this;
    }

    
    public void GameSendDetailMessage(string Detail)
    {
        ReformMessageText.text = Detail;
    } 

    void Start()
    {
        splashScreen.SetActive(true);
        // Calls setinitialize by its name after 2 seconds, so renaming that method breaks this
        // string reference.
        Invoke("setinitialize", 2);
    }

    public void SetDetailINUI()
    {
        // The labels show the stored strings as they are, while Update_walletScore reformats the
        // wallet to two decimals.
        wallettext.text = PlayerPrefs.GetString(DataFile.Data_wallet); 
        PlayerIDTExt.text = PlayerPrefs.GetString(DataFile.Data_username);
    }

    void setinitialize()
    {
        Accesslogin();
        disableAnimButton(); 
    }
    void Update()
    {

    }

    /// <summary>
    /// Hides the main panels only; ComingSoonPanel, LoadingPage and WaitingForInternet are not
    /// touched here and stay as they were.
    /// </summary>
    void DisableAllpanel()
    {
        splashScreen.SetActive(false);
        GamePanel.SetActive(false);
        LoginPanel.SetActive(false);
        RegisterPanel.SetActive(false);
        PointTransfer.SetActive(false);
        MenuScreen.SetActive(false);
        ContactUS.SetActive(false);
        MessageBox.SetActive(false);
    }
    
    public void AccessComingSoon()
    {
        ComingSoonPanel.SetActive(true);
    }

    public void Accesslogin()
    {
        DisableAllpanel();
        LoginPanel.SetActive(true);
    }

    public void AccessMessageBox(string Message)
    {
        MessageText.text = Message;
        MessageBox.SetActive(true);
    }

    public void AccessGamePanel()
    {
        Update_ALLDataofAPI();
        DisableAllpanel();
        GamePanel.SetActive(true); 
    }
    public void AccessMenuPanel()
    {
        DisableAllpanel();
        MenuScreen.SetActive(true);
    }
    public void AccessExitForMenuPanel()
    {
        DisableAllpanel();
        MenuScreen.SetActive(true);
        // Copies the in-game Score label to the menu wallet label, so the menu shows the
        // two-decimal value written by Update_walletScore.
        wallettext.text= Score.text;
    }
    public void Update_ALLDataofAPI()
    {
       
        APIManager.instance.FetchLastDataCollections();
    }

    public void PlayWinningAnimation(int number)
    {
        disableAnimButton();
        
        // number must be 0 to 9. disableAnimButton turns every Animator off, so this one has to be
        // re-enabled before its bool takes effect.
        animButton[number].enabled = true;
        animButton[number].SetBool("start", true);
    }
    
    public void disableAnimButton()
    {
        // Assumes animButton holds at least ten Animators; a shorter array throws
        // IndexOutOfRangeException here and in PlayWinningAnimation.
        for (int a = 0; a < 10; a++)
        {
            animButton[a].SetBool("start", false);
            animButton[a].enabled = false;
        }
    }

    public void UPdate_TheWinningAmount(int value)
    {       
        // A nonzero amount sets BidingConfiguration.isTakeActive; zero leaves that flag as it was.
        if(value!=0)
        {
            BidingConfiguration.instance.isTakeActive = true;
        }
        winningamountBy = value;
    }

    public void ShowWinningAmount()
    {
        WinningAmount.text = winningamountBy.ToString();
        // A nonzero amount turns on the blinking object, while zero calls ResetDefaultImage(false)
        // instead.
        if(winningamountBy !=0)
        {
            BidingConfiguration.instance.IstakingActiveBlinking.SetActive(true);
        }
        if(winningamountBy==0)
        {
            BidingConfiguration.instance.ResetDefaultImage(false);
        }
    }
    public void CollectTheWinningFunds()
    {       
        // Order matters: WinningAmount.text is read for the API call and the credit before it is
        // reset to "0"; int.Parse throws if the label holds anything but an integer.
        APIManager.instance.AddPlayerFund(WinningAmount.text);
        DataFile.Creditamount(int.Parse(WinningAmount.text));
        WinningAmount.text = "0"; 
        Update_walletScore();
    }


    public void Update_thelastWinningList(string winninglist,string midsectionnumber) //oldnumber
    {
        print(" Old number "+ winninglist);
        listdata = winninglist;
        LastListRound.text = winninglist;
        // midsectionnumber must be an integer string or int.Parse throws; listdata and
        // midnumbersection are read later by WheelMechanism.Setintialize.
        midnumbersection = int.Parse(midsectionnumber);
    }

    public void Update_walletScore()
    {
        // The wallet is stored as a string, so for example "12.5" is shown as "12.50"; a
        // non-numeric value throws.
        float Amount =float.Parse( PlayerPrefs.GetString(DataFile.Data_wallet));
        Score.text = Amount.ToString("F2");
    }


    public void  Logout() {
            // Clears every PlayerPrefs key, including the stored wallet and username, before the
            // first scene in build order is reloaded.
            PlayerPrefs.DeleteAll(); 
            Accesslogin();
        SceneManager.LoadScene(0);
    }
    
    public void CloseTheApplication()
    {
        Application.Quit();
    }

     void OnApplicationPause(bool pause)
    { 
        // Unity also calls this with false as the script starts, so only a pause reloads scene 0.
        if (pause)
            SceneManager.LoadScene(0);
    }

    private void FixedUpdate()
    { 
    } 

    public void AccesswaitinPageInternet()
    {
        WaitingForInternet.SetActive(true);
    }

   
}
