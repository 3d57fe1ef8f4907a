/*
 * Keeps the player's profile and wallet balance in PlayerPrefs under the fixed key strings
 * declared below. SAVE_Data writes every field as a string, and the wallet helpers parse the
 * stored string as an int, change it and write it back, so the balance stays a decimal integer
 * string.
 */
using UnityEngine;

public class DataFile
{
    /// <summary>
    /// These are PlayerPrefs key names, so renaming one leaves data saved under the old key unread.
    /// </summary>
    public  static string Data_id="DataID";
    public  static string Data_username = "Data_username";
    public  static string Data_email= "Data_email";
    public  static string Data_mobile = "Data_mobile";
    public  static string Data_wallet = "Data_wallet";
    public  static string Data_status= "Data_status";
    public  static string Data_selected_amt = "Data_selected_amt";
    public  static string Data_token = "Data_token";
    public  static string Data_lastuserloginsession_id = "Data_lastuserloginsession_id";
    public  static string WinResultId = "WinResultID";

    public static string Lastresult = "LastResultDefine";

    /// <summary>
    /// Overwrites all nine entries in one call and returns true whatever values are passed.
    /// </summary>
    public static bool SAVE_Data(string id, string username, string email, string mobile, string wallet, string status, string selectamt, string token, string lastloginsession)
    {
        PlayerPrefs.SetString(Data_id, id);
        PlayerPrefs.SetString(Data_username, username);
        PlayerPrefs.SetString(Data_email, email);
        PlayerPrefs.SetString(Data_mobile, mobile);
        PlayerPrefs.SetString(Data_wallet, wallet);
        PlayerPrefs.SetString(Data_status, status);
        PlayerPrefs.SetString(Data_selected_amt, selectamt);
        PlayerPrefs.SetString(Data_token, token);
        PlayerPrefs.SetString(Data_lastuserloginsession_id, lastloginsession);

        Debug.Log("Save Detail");
        return true;
    }

    /// <summary>
    /// Leaves the balance untouched and returns false when it would go negative; for example a
    /// stored "500" minus 200 saves "300", while minus 600 returns false.
    /// </summary>
    public static bool Deduction_wallet(int changeamount)
    {
        int CurrentValue = int.Parse(PlayerPrefs.GetString(Data_wallet));
        if (CurrentValue < changeamount)
        {
            return false;
        }
        else
        {
            CurrentValue -= changeamount;
            PlayerPrefs.SetString(Data_wallet,CurrentValue.ToString());
            return true;
        }
    }

    /// <summary>
    /// Adds with no limit check, and a negative amount lowers the balance.
    /// </summary>
    public static void Creditamount(int amount)
    {
        int CurrentValue = int.Parse(PlayerPrefs.GetString(Data_wallet));
        CurrentValue += amount;
        PlayerPrefs.SetString(Data_wallet, CurrentValue.ToString());
    }

    public static string Get_SendThePlayerID()
    {
        return PlayerPrefs.GetString(Data_id);
    }
    public static int Get_Wallet()
    {
        // A player with no saved wallet reads as zero instead of parsing a missing value.
        if (!PlayerPrefs.HasKey(Data_wallet))
        {
            return 0;
        }
        return int.Parse(PlayerPrefs.GetString(Data_wallet));
    }

    public static string Get_Token()
    {
        return PlayerPrefs.GetString(Data_token);
    }

    public static string Get_LastUserLoginDataID()
    {
        return PlayerPrefs.GetString(Data_lastuserloginsession_id);
    }
}
