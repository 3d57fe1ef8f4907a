/*
 * Builds endpoint addresses by appending fixed paths to Post_BaseURL inside static initializers,
 * so changing Post_BaseURL at runtime leaves the other strings unchanged.
 */
using UnityEngine;

public class ServerDetail
{
    public static string Post_BaseURL = "game.spinhall.example";
    public static string Post_LoginURL= Post_BaseURL+"/api/v1/shops/login";
    public static string Post_BetAccepted = Post_BaseURL + "/api/v1/shops/games/bets";
    public static string Get_ResultCalculation = Post_BaseURL + "/api/v1/shops/games/winsTest";
    public static string Post_AddFund = Post_BaseURL + "/api/v1/funds";

    public static string LastResultdefine = Post_BaseURL + "/api/v1/shops/games/lastResult";
    public static string Get_FetchLast10Data = Post_BaseURL + "/api/v1/shops/games/lastTenData";

    public static string Get_Timer= Post_BaseURL + "/api/v1/shops/timer";

}
