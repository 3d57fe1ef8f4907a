// The start: does Unity's part for the game's scripts and no more. It builds the scene (Scene.cs), runs the frame loop
// at about 60 frames a second in real time and carries out the lines typed on standard input (or read from a file):
//   key down|up|press <KeyCode>            a key, e.g. key press Keypad3, key down Space
//   click <Component> <Method> [argument]  the button that calls that method, e.g. click BidingConfiguration bidingButton 3
//   type <field> <text>                    text into an input field, or a choice into a dropdown: type Username player1
//   pointer down|up|click Left|Right <d>   a pointer event on digit cell d, e.g. pointer click Right 3
//   pause | resume | wait <seconds> | print
// print shows what the screen would: the open panels, the shown buttons and blinkers, the visible texts and the wheel.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        UnityHost.SceneBuilder = Scene.Build;
        UnityHost.LoadScene(0);
        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            for (string line; (line = Console.ReadLine()) != null;) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();
        float resume = 0;
        while (!UnityHost.QuitRequested && !(lines.IsCompleted && Time.time >= resume))
        {
            while (Time.time >= resume && lines.TryTake(out string line)) resume = Run(line);
            UnityHost.Frame();
            Thread.Sleep(15);
        }
    }

    /// <summary>Carries out one typed line; gives the time until which the next line waits.</summary>
    public static float Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w.FirstOrDefault())
            {
                case "key":
                    var key = Enum.Parse<KeyCode>(w[2]);
                    if (w[1] != "up") UnityHost.KeyDown(key);
                    if (w[1] != "down") UnityHost.KeyUp(key);
                    break;
                case "click":
                    var type = typeof(UI_Manager).Assembly.GetType(w[1]);
                    var script = UnityHost.Objects.Select(o => o.GetComponent(type)).First(c => c != null);
                    var method = type.GetMethod(w[2]);
                    method.Invoke(script, w.Length > 3 ? new[] { Convert.ChangeType(w[3], method.GetParameters()[0].ParameterType) } : null);
                    break;
                case "type":
                    var field = Named(w[1]);
                    string text = string.Join(' ', w.Skip(2));
                    if (field.GetComponent(typeof(TMP_Dropdown)) is TMP_Dropdown dropdown) dropdown.value = int.Parse(text);
                    else ((TMP_InputField)field.GetComponent(typeof(TMP_InputField))).text = text;
                    break;
                case "pointer":
                    var cell = Named("Digit" + w[3]);
                    var data = new PointerEventData { button = Enum.Parse<PointerEventData.InputButton>(w[2]) };
                    if (!cell.activeInHierarchy) break;
                    if (w[1] != "up") ((IPointerDownHandler)cell.GetComponent(typeof(IPointerDownHandler))).OnPointerDown(data);
                    if (w[1] != "down") ((IPointerUpHandler)cell.GetComponent(typeof(IPointerUpHandler))).OnPointerUp(data);
                    if (w[1] == "click") ((IPointerClickHandler)cell.GetComponent(typeof(IPointerClickHandler))).OnPointerClick(data);
                    break;
                case "pause": UnityHost.Pause(true); break;
                case "resume": UnityHost.Pause(false); break;
                case "wait": return Time.time + float.Parse(w[1], CultureInfo.InvariantCulture);
                case "print": Console.Write(Screen()); break;
                case null: break;
                default: Console.WriteLine("? " + line); break;
            }
        }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); } // as a button's call in Unity
        catch (Exception e) { Console.WriteLine($"? {line}: {e.Message}"); }
        return Time.time;
    }

    static GameObject Named(string name) => UnityHost.Objects.First(o => o.name == name);

    /// <summary>What the screen would show.</summary>
    public static string Screen()
    {
        var shown = UnityHost.Objects.Where(o => o.activeInHierarchy).ToList();
        var screen = new StringBuilder($"--- {Time.time:0.0} s\n");
        screen.AppendLine("panels: " + string.Join(", ", shown.Where(o => o.transform.parent == Scene.Canvas.transform).Select(o => o.name)));
        screen.AppendLine("shown: " + string.Join(", ", shown.Intersect(Scene.Markers).Select(o => o.name)));
        foreach (var o in shown)
            if (o.GetComponent(typeof(TextMeshProUGUI)) is TextMeshProUGUI t && t.enabled && t.text != "") screen.AppendLine($"  {o.name}: {t.text}");
        screen.AppendLine($"decorative wheel at {Named("DecorativeWheel").transform.rotation.eulerAngles.z:0}°");
        var wheel = WheelMechanism.instance;
        if (wheel != null && wheel.gameObject.activeInHierarchy)
        {
            screen.AppendLine($"wheel at {RotationSpinDia.instance.transform.rotation.eulerAngles.z:0}°, last result wheel at {wheel.transform.rotation.eulerAngles.z:0}°, middle symbol {wheel.Mid_spin_rotator.sprite?.name}");
            screen.AppendLine("chip: " + string.Join(", ", shown.Where(o => o.name.StartsWith("Chip") && ((Image)o.GetComponent(typeof(Image))).color.a == 150).Select(o => o.name)));
            screen.AppendLine("animating: " + string.Join(", ", shown.Where(o => o.GetComponent(typeof(Animator)) is Animator a && a.enabled && a.GetBool("start")).Select(o => o.name)));
        }
        return screen.ToString();
    }
}
