using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of shared/JOBS.md, through the start's scene, the game's scripts and the server stand-in.
public class JobTests : GameTest
{
    [Fact]
    public void StartUpShowsTheSplashThenTheLoginAndChecksTheConnection()
    {
        // At 1.5 s the splash still shows; at 2.2 s in all it has given way to the login.
        Play(1.5f);
        Assert.True(ui.splashScreen.activeSelf);
        Play(0.7f);
        // The second line of Screen() names the active panels, and NoInternet is already up beside
        // the login.
        Assert.Equal("panels: LoginPanel, NoInternet", Program.Screen().Split('\n')[1]); // the proxy has no way out
        Assert.All(ui.animButton, a => Assert.False(a.enabled));
        // The stub's sleepTimeout starts at SystemSetting, so NeverSleep here shows that the start
        // set it.
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    [Fact]
    public void LoginKeepsTheProfileShowsTheWalletAndOpensTheMenu()
    {
        Login();
        Assert.Contains("PlayerID: GKplayer1\n  MenuWallet: 5000\n", Program.Screen());
        Assert.Equal(Account("player1").token, DataFile.Get_Token());
        // The key of the server's latest round is what the client stores as its last result after
        // login.
        Assert.Equal(GameServer.Rounds.Keys.Last().ToString(), PlayerPrefs.GetString(DataFile.Lastresult));
    }

    [Fact]
    public void ADueWinIsRestoredInTakeModeAndShownWhenTheGameOpens()
    {
        // A due win of 90 from 10 staked on digit 3 is put on the server account before login, so
        // the client finds it at start.
        Account("player1").due = 90;
        Account("player1").dueBet[3] = 10;
        Login();
        Assert.True(bids.isTakeActive);
        Assert.Equal("10", bids.TextBiding[3].text);
        Do("click UI_Manager AccessGamePanel");
        Assert.Equal("90", ui.WinningAmount.text);
        Assert.True(bids.IstakingActiveBlinking.activeSelf);
    }

    [Fact]
    public void TheGamePanelShowsTheLastResultsAndPicksChipOne()
    {
        Login();
        Do("click UI_Manager AccessGamePanel");
        // The last-results text fills only after the game panel's request returns, so the test
        // waits instead of checking at once.
        PlayUntil(() => ui.LastListRound.text != "");
        var last = GameServer.Rounds.Values.Last();
        Assert.Equal(LastTen, ui.LastListRound.text);
        // The wheel rests at 36 degrees a digit, offset by five. A last number of 7 gives (7 + 5)
        // % 10 = 2, which is 72 degrees.
        Assert.Equal(36 * ((last.number + 5) % 10), WheelMechanism.instance.transform.rotation.eulerAngles.z, 3);
        // The round's center value modulo 3 picks the entry of midallselctiondata that the centre
        // image shows.
        Assert.Equal(WheelMechanism.instance.midallselctiondata[last.center % 3], WheelMechanism.instance.Mid_spin_rotator.sprite);
        Assert.Equal(1, bids.AmountTake);
        Assert.Contains("chip: Chip4\n", Program.Screen());
        Do("click UI_Manager AccessMenuPanel", "click UI_Manager AccessComingSoon", "click UI_Manager AccessMessageBox Hello");
        Assert.Contains("panels: MenuScreen, MessageBox, ComingSoonPanel, NoInternet\nshown: \n  Message: Hello\n", Program.Screen());
        Do("click UI_Manager Accesslogin");
        // ComingSoonPanel, opened before, is still listed, so switching to login does not close
        // it.
        Assert.Contains("panels: LoginPanel, ComingSoonPanel, NoInternet\n", Program.Screen());
    }

    [Fact]
    public void AChipSetsTheAmountAndIsHighlighted()
    {
        OpenGame();
        Do("click BidingConfiguration AddbidingAmount 50", "click ButtonSelect Selective 7");
        Assert.Equal(50, bids.AmountTake);
        Assert.Contains("chip: Chip7\n", Program.Screen());
        // Picking a chip sets the button sound's clip; the stub AudioSource only records the clip
        // it plays.
        Assert.Equal(sound.ButtonSound, sound.Source_ButtonSound.clip);
    }

    [Fact]
    public void BetsComeFromAButtonAKeypadKeyAndAHeldPointer()
    {
        OpenGame();
        Do("click BidingConfiguration AddbidingAmount 10", "click BidingConfiguration bidingButton 3", "key press Keypad5", "key down Keypad8");
        Play(1); // one bet on the press, one more every 0.4 s
        Do("key up Keypad8", "pointer down Left 6");
        Play(0.55f); // one bet every 0.25 s
        Do("pointer up Left 6");
        // Digit 3 gets 10 from the button and 5 gets 10 from the key press. Digit 8 gets 30 from
        // the held key at 0, 0.4 and 0.8 s, and 6 gets 30 from the pointer at 0, 0.25 and 0.5 s.
        // That is 80 in all, so the wallet shows 5000 - 80 = 4920.
        Assert.Equal(new[] { "0", "0", "0", "10", "0", "10", "30", "0", "30", "0" }, bids.TextBiding.Select(t => t.text));
        Assert.Contains("Wallet: 4920.00\n", Program.Screen());
        Assert.Equal("80", bids.TotalAmountofbiding.text);
        Assert.True(bids.Image1button.activeSelf);
        Assert.True(sound.Source_betSound.isPlaying);
        Do("pointer down Left 9", "pointer up Left 9", "pointer down Left 9"); // pressed again within a quarter second
        Play(0.3f);
        Do("pointer up Left 9");
        // The expected 30 on digit 9 is three bets of 10 across the two presses and the 0.3 s
        // hold.
        Assert.Equal("30", bids.TextBiding[9].text);
    }

    [Fact]
    public void BetsAreCancelledOneByOneByRightClickOrAllTogether()
    {
        OpenGame();
        Do("click BidingConfiguration AddbidingAmount 10", "click BidingConfiguration bidingButton 2", "click BidingConfiguration bidingButton 4",
            "click BidingConfiguration bidingButton 6", "pointer click Right 2", "click BidingConfiguration CancelSpecificBet");
        // Three bets of 10 take the wallet to 4970. The right click and CancelSpecificBet undo two
        // of them, leaving only digit 4 and a wallet of 4990.
        Assert.Equal(new[] { "0", "0", "0", "0", "10", "0", "0", "0", "0", "0" }, bids.TextBiding.Select(t => t.text));
        Assert.Equal(4990, DataFile.Get_Wallet());
        Do("click BidingConfiguration bidingButton 1", "click BidingConfiguration CancelBet");
        Assert.All(bids.TextBiding, t => Assert.Equal("0", t.text));
        Assert.Equal(5000, DataFile.Get_Wallet());
        Assert.False(bids.Image1button.activeSelf);
    }

    [Fact]
    public void BetOkPostsTheBoardForTheNextRoundOnce()
    {
        OpenGame();
        int round = GameServer.Rounds.Keys.Last() + 1;
        Do("click BidingConfiguration AddbidingAmount 10", "click BidingConfiguration bidingButton 3", "click APIManager AcessBetAccepted");
        Assert.Equal("You Bet Has Been Accepted", ui.ReformMessageText.text);
        PlayUntil(() => Account("player1").bets.ContainsKey(round));
        // The Return press after submitting must not post a second time: the server still holds
        // only the 10 staked.
        Do("key press Return");
        Play(0.3f);
        Assert.Equal(10, Account("player1").bets[round].Sum());
        Assert.Equal(4990, Account("player1").wallet);
        Do("click UI_Manager Logout");
        Login("player2", "secret2");
        Do("click UI_Manager AccessGamePanel", "click BidingConfiguration bidingButton 3", "click APIManager AcessBetAccepted");
        // After the logout, a second account submits for the same round, and the server files
        // those bets under that account.
        PlayUntil(() => Account("player2").bets.ContainsKey(round)); // under the logged-in shop's own id
    }

    [Fact]
    public void TheRoundTimerCountsDownGlowsTakesTheServersTimeAndHoldsBets()
    {
        // The game opens at 53 s, so exit is not yet allowed; by 0:51 it is.
        OpenGame(53);
        Assert.False(timer.isExitpermission);
        PlayUntil(() => timer.TEXTMESH_PRO.text == "0:51");
        Play(0.1f);
        Assert.True(timer.isExitpermission);
        Assert.Equal(sound.TickSound, sound.TickTockSound.clip);
        GameServer.ClockOffset += System.TimeSpan.FromSeconds(20); // the server is 20 s further on
        // With the server 20 s ahead, the countdown drops below 40 without 20 s of play.
        PlayUntil(() => timer.Timeseconds < 40);
        SetRound(16);
        PlayUntil(() => timer.Timeseconds == 14);
        Assert.True(timer.Glowanimation.activeSelf);
        Assert.True(timer.BidHOld);
        Assert.False(timer.isExitpermission);
        SetRound(10);
        PlayUntil(() => timer.Timeseconds == 8);
        Assert.False(timer.Glowanimation.activeSelf);
    }

    // Bets 10 on the digit, submits, fixes the round's draw on the server and moves the clock to 4 s before the round's end.
    int BetTenAndGoToTheResult(int digit, GameServer.Round draw)
    {
        OpenGame();
        int round = GameServer.Rounds.Keys.Last() + 1;
        Do("click BidingConfiguration AddbidingAmount 10", "click BidingConfiguration bidingButton " + digit, "click APIManager AcessBetAccepted");
        PlayUntil(() => Account("player1").bets.ContainsKey(round)); // the server closes a round's bets once it is drawn
        // The draw is replaced after the bets are in, so the test decides the result the client
        // will read.
        GameServer.Rounds[round] = draw;
        SetRound(4);
        return round;
    }

    [Fact]
    public void TheResultIsAppliedThenTheWheelSpinsToItAndAWinWaitsToBeTaken()
    {
        int round = BetTenAndGoToTheResult(7, new GameServer.Round { number = 7, joker = 1, center = 2 });
        PlayUntil(() => PlayerPrefs.GetString(DataFile.Lastresult) == round.ToString());
        var wheel = WheelMechanism.instance;
        // 180 is 18 times the 10 staked on the winning 7.
        Assert.Equal((7, 1, 2, 180), (wheel.WinningNumbers, wheel.jokernumber, wheel.middleNumber, wheel.winningamount));
        Assert.Equal(180, ui.winningamountBy);
        PlayUntil(() => timer.Timeseconds == 60, 8);
        Assert.Equal("FOR AMUSEMENT ONLY NO CASH VALUE.", ui.ReformMessageText.text);
        PlayUntil(() => wheel.Mid_spin_rotator.sprite.name == "Joker9"); // the middle symbol's frames end on the joker
        PlayUntil(() => sound.Source_ButtonSound.clip == sound.winSound, 9);
        // The spin stops at 36 degrees a digit: 7 × 36 = 252.
        Assert.Equal(252, RotationSpinDia.instance.transform.rotation.eulerAngles.z, 3);
        Assert.Contains("  Win: 180\n", Program.Screen());
        Assert.Contains("animating: Digit7\n", Program.Screen());
        Assert.EndsWith("7", ui.LastListRound.text);
        Assert.Equal("Congratulation !!! you Win .", ui.ReformMessageText.text);
        SetRound(1);
        PlayUntil(() => timer.Timeseconds == 60);
        Play(0.2f);
        Assert.Equal("Congratulation !!! you Win .", ui.ReformMessageText.text); // no spin while the win waits
    }

    [Fact]
    public void ThePreviousBetIsPlacedAgainInTheNextRound()
    {
        BetTenAndGoToTheResult(3, new GameServer.Round { number = 1, joker = 0, center = 1 });
        PlayUntil(() => bids.TotalAmountofbiding.text == "0", 14); // the lost board is cleared after the spin
        SetRound(51);
        // SetRound(51) starts a new round. The wait ends once the timer's submit flag clears,
        // after which Return repeats the previous board.
        PlayUntil(() => !timer.SendPlayerBidingDetails);
        Do("key press Return");
        Assert.Equal("10", bids.TextBiding[3].text);
        // 5000, less the lost 10 and less the repeated 10, gives 4980.
        Assert.Equal(4980, DataFile.Get_Wallet());
    }

    [Fact]
    public void TakeCreditsTheWinToTheWalletAndTheServer()
    {
        Account("player1").due = 90;
        Account("player1").dueBet[3] = 10;
        OpenGame();
        Do("key down Space");
        Do("key up Space");
        // Holding and releasing Space takes the win, giving 5000 + 90 = 5090 locally at once; the
        // server's wallet follows later.
        Assert.Equal(5090, DataFile.Get_Wallet());
        Assert.Equal("0", ui.WinningAmount.text);
        Assert.All(bids.TextBiding, t => Assert.Equal("0", t.text));
        PlayUntil(() => Account("player1").wallet == 5090);
        Assert.Equal(0, Account("player1").due);
    }

    [Fact]
    public void ExitRefundsUnsentBetsAndShowsTheWalletOnTheMenu()
    {
        OpenGame();
        Do("click BidingConfiguration AddbidingAmount 10", "click BidingConfiguration bidingButton 2", "click SoundManager ExitButton");
        // The unsent 10 on digit 2 is refunded before the menu shows, so the wallet reads 5000
        // again.
        Assert.Contains("panels: MenuScreen, NoInternet\nshown: \n  PlayerID: GKplayer1\n  MenuWallet: 5000\n", Program.Screen());
        Assert.Equal(5000, DataFile.Get_Wallet());
    }

    [Fact]
    public void LogoutWipesThePreferencesAndReloadsAtLoginAndPauseReloads()
    {
        Login();
        var before = ui;
        Do("click UI_Manager Logout");
        Assert.False(PlayerPrefs.HasKey(DataFile.Data_token));
        Assert.NotSame(before, ui);
        Login();
        before = ui;
        Do("pause");
        Assert.NotSame(before, ui);
        Assert.True(ui.splashScreen.activeSelf);
        Do("click UI_Manager CloseTheApplication");
        Assert.True(UnityHost.QuitRequested);
    }

    [Fact]
    public void AFailedRequestLeavesTheGameForTheMenuAndShowsTheWaitingPage()
    {
        OpenGame();
        // ServerDetail.Post_BetAccepted is static, so the finally puts the path back before later
        // tests run.
        string bets = ServerDetail.Post_BetAccepted;
        ServerDetail.Post_BetAccepted = "elsewhere.example/api/v1/shops/games/bets"; // a host the proxy refuses
        try
        {
            Do("click BidingConfiguration AddbidingAmount 10", "click BidingConfiguration bidingButton 2", "click APIManager AcessBetAccepted");
            PlayUntil(() => ui.WaitingForInternet.activeSelf);
        }
        finally { ServerDetail.Post_BetAccepted = bets; }
        Assert.Contains("panels: MenuScreen, WaitingForInternet, NoInternet\n", Program.Screen());
        string log = File.ReadAllText(Path.Combine(Setup.DataFolder, "Player.log"));
        // The stub's UnityWebRequest writes the proxy's refusal as HTTP/1.1 with code and reason,
        // and the game logs it to Player.log.
        Assert.Contains("HTTP/1.1 502 Bad Gateway", log);
        // Which connection line is logged follows the stub's reachability check: any network
        // interface that is up and not loopback.
        Assert.Contains(Application.internetReachability == NetworkReachability.NotReachable ? "No internet connection" : "Connected via Wi-Fi", log);
    }

    [Fact]
    public void TheDecorativeWheelTurnsStopsSuddenlyAndGoesOn()
    {
        var wheel = UnityHost.Objects.First(o => o.name == "DecorativeWheel").transform;
        Play(1);
        Assert.InRange(wheel.rotation.eulerAngles.z, 1, 3); // 360 degrees in 180 s
        DG.Tweening.ShortcutExtensions.DOKill(wheel);
        Play(0.05f);
        // After DOKill the wheel stands at exactly 90 degrees.
        Assert.Equal(90, wheel.rotation.eulerAngles.z, 3);
        Play(1);
        // From 90 degrees, at 3 degrees a second, one second gives 93.
        Assert.InRange(wheel.rotation.eulerAngles.z, 92, 94); // 270 degrees in 90 s
    }

    [Fact]
    public void TheDropdownSampleShowsBothValuesOrTheError()
    {
        Do("click DropdownSample OnButtonClick");
        // TMP_Dropdown.value is -1 while a placeholder shows, so the untouched placeholder
        // dropdown gives the error.
        Assert.Contains("DropdownResult: Error: Please make a selection", Program.Screen());
        Do("type DropdownWithPlaceholder 2", "click DropdownSample OnButtonClick");
        Assert.Contains("DropdownResult: Selected values:\n0 - 2", Program.Screen());
    }
}
