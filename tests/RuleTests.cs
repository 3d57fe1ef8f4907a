/*
 * Checks single rules with the same GameTest helpers as the job tests. Wallet arithmetic and the
 * two-key table are called directly. Login checks, pending bets, the per-digit cap, timing
 * windows, a 401 reset and a failed connection check run through the game. Most tests first set
 * PlayerPrefs, a server account or the round clock, so that the rule is hit at a known value.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : GameTest
{
    [Fact]
    public void WalletRefusesADeductionBeyondItAndTakesCredit()
    {
        PlayerPrefs.SetString(DataFile.Data_wallet, "100");
        // 101 is refused and leaves 100. Deducting exactly 100 is allowed and leaves 0, and the
        // credit of 25 then gives 25.
        Assert.False(DataFile.Deduction_wallet(101));
        Assert.Equal(100, DataFile.Get_Wallet());
        Assert.True(DataFile.Deduction_wallet(100));
        DataFile.Creditamount(25);
        Assert.Equal(25, DataFile.Get_Wallet());
    }

    [Fact]
    public void TwoKeyDictionaryIndexerAddsAnEmptyInnerDictionaryAndContainsKeyAddsNothing()
    {
        var table = new MultiKeyDictionary<string, int, string>();
        Assert.False(table.ContainsKey("a", 1));
        // ContainsKey on a missing outer key adds nothing, while reading table["b"] creates an
        // empty inner dictionary, so both keys are listed.
        Assert.Empty(table);
        table["a"][1] = "one";
        Assert.True(table.ContainsKey("a", 1));
        Assert.False(table.ContainsKey("a", 2));
        Assert.Empty(table["b"]);
        Assert.Equal(new[] { "a", "b" }, new List<string>(table.Keys));
    }

    [Fact]
    public void LoginAsksForEmptyFieldsAndShowsTheServersError()
    {
        // Login can be clicked only once the splash has gone and the login panel shows.
        PlayUntil(() => ui.LoginPanel.activeSelf && !ui.splashScreen.activeSelf);
        Do("click APIManager LoginPlayer");
        Assert.Equal("Please Enter The User Name", ui.MessageText.text);
        Do("type Username player1", "click APIManager LoginPlayer");
        Assert.Equal("Please Enter The Password", ui.MessageText.text);
        Do("type Password wrong", "click APIManager LoginPlayer");
        PlayUntil(() => ui.MessageText.text == "Invalid username or password");
        Assert.True(ui.LoginPanel.activeSelf);
    }

    [Fact]
    public void APendingCalculationRestoresTheBoardAndBlocksSubmittingThatRound()
    {
        int round = GameServer.Rounds.Keys.Last() + 1;
        // A bet of 5 on digit 2 is already on the server for the coming round before login.
        Account("player1").bets[round] = new[] { 0, 0, 5, 0, 0, 0, 0, 0, 0, 0 };
        Login();
        Assert.Equal("5", bids.TextBiding[2].text);
        Assert.False(bids.isTakeActive);
        Do("click APIManager AcessBetAccepted");
        Play(0.3f);
        // The server still holds only the 5, so the submit for that round was not accepted.
        Assert.Equal(5, Account("player1").bets[round].Sum());
        Assert.NotEqual("You Bet Has Been Accepted", ui.ReformMessageText.text);
    }

    [Fact]
    public void ADigitHoldsAtMost5000AndNoBetGoesBeyondTheWallet()
    {
        OpenGame();
        PlayerPrefs.SetString(DataFile.Data_wallet, "6000");
        Do("click BidingConfiguration AddbidingAmount 2500", "click BidingConfiguration bidingButton 1", "click BidingConfiguration bidingButton 1",
            "click BidingConfiguration bidingButton 1", "click BidingConfiguration bidingButton 2");
        Assert.Equal(("5000", "0"), (bids.TextBiding[1].text, bids.TextBiding[2].text)); // the third is over the cap, the fourth over the wallet
        // Two bets of 2500 reach the 5000 cap on digit 1, leaving 6000 - 5000 = 1000.
        Assert.Equal(1000, DataFile.Get_Wallet());
    }

    [Fact]
    public void AnEmptySubmitTurnsRepeatOffAndUnderTenSecondsSaysTheTimeIsOver()
    {
        OpenGame();
        APIManager.instance.IsPreviouBetActive = true;
        // With 9 s left the empty submit comes too late and also turns the repeat flag off.
        SetRound(9);
        Play(0.1f);
        Assert.False(APIManager.instance.IsPreviouBetActive);
        Assert.Equal("Bet Time Over", ui.ReformMessageText.text);
    }

    [Fact]
    public void ExitAndTakeWorkOnlyInsideTheirWindows()
    {
        Account("player1").due = 90;
        Account("player1").dueBet[3] = 10;
        OpenGame(56);
        Do("key down Space", "key up Space", "click SoundManager ExitButton");
        Assert.True(ui.GamePanel.activeSelf);
        Assert.True(bids.isTakeActive);
        SetRound(9);
        Do("key down Space", "key up Space", "click SoundManager ExitButton");
        Assert.True(ui.GamePanel.activeSelf);
        // At 56 s and at 9 s, Space and Exit are both refused: the game stays open and the 90 is
        // not credited.
        Assert.Equal(5000, DataFile.Get_Wallet());
    }

    [Fact]
    public void AStaleTokenGetsA401ThatWipesThePreferencesAndReloads()
    {
        Login();
        var before = ui;
        PlayerPrefs.SetString(DataFile.Data_token, "stale");
        Do("click UI_Manager AccessGamePanel");
        // The 401 reload replaces the UI manager, so the wait ends on a new one.
        PlayUntil(() => ui != before);
        Assert.False(PlayerPrefs.HasKey(DataFile.Data_wallet));
        Assert.True(ui.splashScreen.activeSelf);
    }

    [Fact]
    public void AFailedConnectionCheckLeavesTheGameForTheMenu()
    {
        OpenGame();
        // The panel is hidden first to show that the failed check turns it back on.
        InternetCheck.Instance.objectPanel.SetActive(false);
        InternetCheck.Instance.CheckInternetConnections();
        PlayUntil(() => ui.MenuScreen.activeSelf);
        Assert.True(InternetCheck.Instance.objectPanel.activeSelf);
        Assert.False(ui.GamePanel.activeSelf);
    }
}
