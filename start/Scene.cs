// The start's scene: builds in code what the game's Unity scene holds, with blank placeholder art, and fills the
// fields that Unity's inspector fills. The managers sit at the root, awake before any panel opens; the game panel's
// scripts sit inside it, inactive with it until it opens.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene in code: managers at the root, panels under Canvas, and the game panel's
/// scripts inside that panel, each with its inspector fields filled.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Every panel is a direct child of this object, and Program.Screen lists those children as the
    /// open panels; each Build replaces it.
    /// </summary>
    public static GameObject Canvas;
    /// <summary>Buttons, blinkers and glows: objects that the screen shows or hides and that hold no script.</summary>
    public static readonly List<GameObject> Markers = new List<GameObject>();

    /// <summary>
    /// UnityHost.LoadScene calls this with its loading flag set, so Enable does nothing while the
    /// scene is built. Scripts get Awake and OnEnable only after Build returns, when LoadScene
    /// enables each active root, so every field filled here is in place by then.
    /// </summary>
    public static void Build(int index)
    {
        // Each reload runs Build again, so the list restarts and holds only this build's markers.
        Markers.Clear();
        // Adding without a parent makes an active root object, so these managers wake at load,
        // before any panel opens.
        var ui = Add<UI_Manager>("UI_Manager");
        var api = Add<APIManager>("APIManager");
        var bids = Add<BidingConfiguration>("BidingConfiguration");
        var timer = Add<TimeManager>("TimeManager");
        var sound = Add<SoundManager>("SoundManager");
        var check = Add<InternetCheck>("InternetCheck");
        Add<InternetConnectivityChecker>("InternetConnectivityChecker");
        Add<RotateWheel>("DecorativeWheel");

        // The panels are named by UI_Manager's fields; at start the splash covers the login panel.
        Canvas = new GameObject("Canvas");
        // Each public GameObject field of UI_Manager becomes an empty Canvas child with the
        // field's name; only splashScreen and LoginPanel start active. This loop must run first,
        // because the lines below use those panels as parents.
        foreach (var field in typeof(UI_Manager).GetFields().Where(f => f.FieldType == typeof(GameObject)))
            field.SetValue(ui, Make(field.Name, Canvas, field.Name == "splashScreen" || field.Name == "LoginPanel"));
        // InternetCheck's game panel is the same object as UI_Manager's GamePanel, and everything
        // parented to game stays inactive until that panel opens.
        var game = check.Game_objectPanel = ui.GamePanel;
        check.objectPanel = Make("NoInternet", Canvas, false);
        api.Login_Username = Add<TMP_InputField>("Username", ui.LoginPanel);
        api.Login_Password = Add<TMP_InputField>("Password", ui.LoginPanel);
        ui.MessageText = Text("Message", ui.MessageBox);
        ui.PlayerIDTExt = Text("PlayerID", ui.MenuScreen);
        ui.wallettext = Text("MenuWallet", ui.MenuScreen);
        ui.ReformMessageText = Text("GameMessage", game);
        ui.Score = Text("Wallet", game);
        // Screen skips empty texts, so Win shows "0" whenever the game panel is open, while the
        // other texts appear only after a script writes them.
        ui.WinningAmount = Text("Win", game, "0");
        ui.LastListRound = Text("LastTen", game);
        ui.animButton = Enumerable.Range(0, 10).Select(i => Add<Animator>("WinSpot" + i, game)).ToArray();
        timer.Timeseconds = 60;
        timer.TEXTMESH_PRO = Text("Timer", game);
        timer.Glowanimation = Marker("TimerGlow", game, false);

        // A digit cell holds its button image, winning animator, pointer handler and bid text.
        bids.AllButtons = new Image[10];
        bids.animat = new Animator[10];
        // BidingConfiguration and APIManager share this one array, so a bid text written by either
        // shows in the same cell.
        bids.TextBiding = api.BidingText = new TextMeshProUGUI[10];
        // Each cell is named Digit0 to Digit9, which is the name Program's pointer command looks
        // up. Cells are active children of the inactive game panel, so pointer events on them are
        // skipped until the panel opens.
        for (int i = 0; i < 10; i++)
        {
            var cell = Make("Digit" + i, game);
            bids.AllButtons[i] = cell.AddComponent<Image>();
            bids.animat[i] = cell.AddComponent<Animator>();
            // The handler is told which digit it stands for, e.g. the cell Digit3 gets 3.
            cell.AddComponent<RightClickSystem>().NumberClickRight = i;
            bids.TextBiding[i] = Text("Bid" + i, cell, "0");
        }
        bids.DefaultImage = Art("Digit", 10);
        bids.SelectionImage = Art("DigitSelected", 10);
        bids.TotalAmountofbiding = Text("Total", game, "0");
        bids.IstakingActiveBlinking = Marker("TakeBlink", game, false);
        bids.previouseButtonBlinking = Marker("PrebetBlink", game, false);
        // Of these markers, only PREBET starts shown.
        bids.previousBIDButton = Marker("PREBET", game, true);
        bids.BidOkButton = Marker("BETOK", game, false);
        bids.Image1button = Marker("Blinker1", game, false);
        bids.Image2button = Marker("Blinker2", game, false);
        bids.Image3button = Marker("Blinker3", game, false);

        // Each AudioClip field gets a blank clip named after the field, and each AudioSource field
        // gets its own child object under SoundManager that holds the source. Fields of other
        // types are left unset.
        foreach (var field in typeof(SoundManager).GetFields())
            if (field.FieldType == typeof(AudioClip)) field.SetValue(sound, new AudioClip { name = field.Name });
            else if (field.FieldType == typeof(AudioSource)) field.SetValue(sound, Add<AudioSource>(field.Name, sound.gameObject));

        var wheel = Add<WheelMechanism>("Wheel", game);
        wheel.Mid_spin_rotator = Add<Image>("MiddleSymbol", game);
        wheel.MID_Rotator = Art("Middle", 350);
        wheel.JokerWinner = Art("Joker", 10);
        wheel.Boxwinner = Art("Box", 10);
        wheel.GoldenBoxwinner = Art("GoldenBox", 10);
        wheel.CoinWinner = Art("Coin", 10);
        // Takes the last sprite, index 9, of the Box, Coin and GoldenBox sets, in that order.
        wheel.midallselctiondata = new[] { wheel.Boxwinner[9], wheel.CoinWinner[9], wheel.GoldenBoxwinner[9] };
        wheel.Allnumber = Art("Number", 10);
        wheel.animKnob = Add<Animator>("Knob", game);
        // Ten equal sectors of 36°: index 0 gives 0°, index 3 gives 108° and index 9 gives 324°.
        wheel.winningangle = Enumerable.Range(0, 10).Select(i => 36f * i).ToArray();
        Add<RotationSpinDia>("WheelSpin", game);

        var keys = Add<KeyFunction>("Keys", game);
        keys.BConfig = bids;
        keys.BS = keys.gameObject.AddComponent<ButtonSelect>();
        keys.BS.Imagecollection = Enumerable.Range(0, 10).Select(i => Add<Image>("Chip" + i, game)).ToArray();

        var sample = Add<DropdownSample>("DropdownSample");
        var withPlaceholder = Add<TMP_Dropdown>("DropdownWithPlaceholder", sample.gameObject);
        withPlaceholder.value = -1;
        Inspector(sample, "dropdownWithPlaceholder", withPlaceholder);
        Inspector(sample, "dropdownWithoutPlaceholder", Add<TMP_Dropdown>("Dropdown", sample.gameObject));
        Inspector(sample, "text", Text("DropdownResult", sample.gameObject));
    }

    /// <summary>
    /// A null parent leaves the object at the root. An active child of an inactive panel is still
    /// inactive in the hierarchy.
    /// </summary>
    static GameObject Make(string name, GameObject parent, bool active = true)
    {
        var made = new GameObject(name);
        made.transform.SetParent(parent?.transform);
        made.SetActive(active);
        return made;
    }

    static GameObject Marker(string name, GameObject parent, bool active)
    {
        var marker = Make(name, parent, active);
        Markers.Add(marker);
        return marker;
    }

    /// <summary>
    /// The new object is active, so only its parent decides whether it is live.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

    static TextMeshProUGUI Text(string name, GameObject parent, string text = "")
    {
        var made = Add<TextMeshProUGUI>(name, parent);
        made.text = text;
        return made;
    }

    /// <summary>
    /// Makes count blank sprites named with their index, e.g. Art("Middle", 350) gives Middle0
    /// through Middle349.
    /// </summary>
    static Sprite[] Art(string name, int count) => Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();

    // A private [SerializeField] field, as the inspector fills it.
    static void Inspector(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
