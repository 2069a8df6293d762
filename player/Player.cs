// The host: plays the part of Unity and the scene files. It builds each scene (the scene's script on a game object,
// its public fields filled with blank objects and the text files, its controls wired to their handlers, its animators
// given their transitions), runs the engine's frames and turns typed commands into the presenter's clicks and keys.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the scene now loaded, the words collected for the current command, and the flag that stops
/// the run; every command finds its control or handler on the scene script by reflection.
/// </summary>
public class Player
{
    // control (or control[i]; an array without an index means each of its elements) -> handler and argument, # for the index
    static readonly Dictionary<string, string> Wiring = new Dictionary<string, string>
    {
        ["nextButton"] = "ButtonNext", ["backButton"] = "ButtonBack", ["toggleRememberPreviousConfig"] = "TogglePreviousConfig",
        ["risingButton"] = "FallingRisingSwitch", ["choiceButton"] = "FallingRisingSwitch",
        ["graphicsSetChannels[0]"] = "PopulateGraphicsSelectionList bid", ["graphicsSetChannels[1]"] = "PopulateGraphicsSelectionList drop",
        ["graphicsSetChannels[2]"] = "PopulateGraphicsSelectionList speed", ["studioSetChannels[0]"] = "PopulateStudioSelectionList bid",
        ["studioSetChannels[1]"] = "PopulateStudioSelectionList drop", ["studioSetChannels[2]"] = "PopulateStudioSelectionList speed",
        ["campaignChoiceButton"] = "LoadCampaignDetails #", ["inputPostageCharge"] = "InputFieldDecimalPlaces",
        ["inputQuantity"] = "MatchChoiceQuantityWithQuantity",

        ["auctionButtonOpen"] = "OpenAuction", ["auctionButtonClose"] = "CloseAuction", ["auctionButtonSpawnGraphics"] = "SpawnGraphics",
        ["auctionButtonExit"] = "ExitAuction", ["timeoutButtonTimerAdd"] = "SetTimeoutTimer add", ["timeoutButtonTimerMinus"] = "SetTimeoutTimer minus",
        ["timeoutButtonStartClock"] = "StartTimeoutTimer", ["timeoutToggleSpawnClock"] = "SpawnTimeoutClock",
        ["fallInputTargetPrice"] = "SetPriceInputDecimalPlaces", ["fallButtonInstantDrop"] = "SetPrice", ["fallButtonPlunge"] = "PricePlunge",
        ["fallButtonAvalanchePlunge"] = "AuctionAvalanche", ["fallButtonBellsPlunge"] = "BellsPlunge", ["fallButtonRaceCarPlunge"] = "RaceCarPlunge",
        ["fallButtonRaceLightsPlunge"] = "RaceLightsPlunge", ["fallButtonClearancePlunge"] = "ClearancePlunge", ["fallButtonMegadrop"] = "Megadrop",
        ["fallToggleFreefall"] = "FreeFall", ["fallButtonStopAutoDrop"] = "FallingPriceSpeed Stop",
        ["fallButtonPoundsMinus"] = "FallingPriceSpeed PoundsMinus", ["fallButtonPoundsPlus"] = "FallingPriceSpeed PoundsPlus",
        ["fallButtonPenniesMinus"] = "FallingPriceSpeed PenniesMinus", ["fallButtonPenniesPlus"] = "FallingPriceSpeed PenniesPlus",
        ["risingToggleLeaderboard"] = "Leaderboard", ["risingToggleOutbid"] = "OutbidBoard", ["risingToggleTopBid"] = "TopBid",
        ["risingToggleTopBidBox"] = "TopBidBox", ["risingToggleBidsIn"] = "BidsIn", ["risingToggleSplitBoards"] = "SplitBoards",
        ["graphicsToggleRedGraphics"] = "ClearanceGraphics", ["graphicsToggleSwapColours"] = "SwapColours", ["graphicsButtonRaceLights"] = "RaceLightsLive",
        ["graphicsToggleXmas"] = "SnowGraphics", ["graphicsToggleFont"] = "BidFromFont", ["graphicsToggleCollapse"] = "CollapseArrows",
        ["graphicsButtonNextChoice"] = "CycleChoices", ["graphicsToggleQuantitySold"] = "QuantitySold", ["graphicsToggleHidePrice"] = "HidePrice",
        ["graphicsToggleHideQuantity"] = "HideQuantity", ["graphicsToggleHideGraphics"] = "HideGraphics", ["dogButtonNextDOG"] = "CycleDOGs",
        ["dogInputCustom"] = "DOGInputCustom", ["dogButtonNextPreset"] = "CustomDOGPresetsCycle", ["pulseTogglePrice"] = "PulsePrice",
        ["pulseToggleQuantity"] = "PulseQuantity", ["pulseTogglePhone"] = "PulsePhone", ["pulseToggleClock"] = "PulseClock",
        ["effectsTogglePrice"] = "EffectsPrice", ["effectsToggleQuantity"] = "EffectsQuantity", ["effectsToggleCoins"] = "EffectsCoins",
        ["effectsToggleSnow"] = "EffectsSnow", ["tickerToggleBidders"] = "BiddersTicker", ["tickerToggleCustom"] = "CustomTicker",
        ["tickerButtonCustomUpdate"] = "CustomTickerUpdate", ["tickerButtonCustomTextReset"] = "CustomTickerTextReset",
        ["tickerButtonCustomNext"] = "CustomTickerPresetsCycle", ["tickerToggleInfoStrap"] = "InfoStrip", ["tickerButtonInfoStrapUpdate"] = "InfoStripUpdate",
        ["studioToggleView"] = "ShowStudio", ["toggleStudioScreens"] = "ShowScreens", ["toggleWebcam"] = "ShowWebcam",
        ["sliderMusic"] = "SaveVolumeLevels music", ["sliderSFX"] = "SaveVolumeLevels sfx",

        ["buttonNewAuction"] = "NewOrNexAuction",
    };

    // animator layer, the state while the bool is false, the state while it is true, the bool
    static readonly (int, string, string, string)[] GraphicsLayers =
    {
        (1, "LeadingClonesToLeading", "LeadingToLeadingClones", "FadeLeading"), (2, "OutbidClonesToOutbid", "OutbidToOutbidClones", "FadeOutbid"),
        (3, "BiddersOn", "BiddersCloneOn", "UpdateBidders"), (6, "QuantityOn", "QuantityCloneOn", "FadeQuantity"),
    };

    /// <summary>
    /// The current scene's script, replaced on each Load; Control and Handle look up fields and
    /// methods on its actual type, so a name means whatever the loaded scene declares.
    /// </summary>
    public MonoBehaviour script;
    /// <summary>
    /// Set by "quit" or by a load of MainMenu; Wait stops running frames once it is set, and the
    /// read loop in Program then ends.
    /// </summary>
    public bool ended;
    /// <summary>
    /// Cleared at the start of each Run, so a message added during a frame, such as the MainMenu
    /// one, is returned with the command whose frames caused it.
    /// </summary>
    readonly List<string> messages = new List<string>();

    public Player()
    {
        // The frame loop and input lists are static, so they are emptied before building the first
        // scene; otherwise behaviours or keys left from an earlier Player would keep running.
        FrameLoop.Clear();
        FrameLoop.loadScene = Load;
        Input.buttonsDown.Clear();
        Input.keysHeld.Clear();
        Load("AuctionSetup");
        // One frame runs the new scene's Start and first Update before any command is read.
        FrameLoop.RunFrame();
    }

    void Load(string scene)
    {
        if (scene == "MainMenu")
        {
            messages.Add("MainMenu is not part of this program: the run ends");
            ended = true;
            return;
        }
        // Any name other than AuctionSetup and AuctionScreen builds an AuctionReport.
        Type type = scene == "AuctionSetup" ? typeof(AuctionSetup) : scene == "AuctionScreen" ? typeof(Auction) : typeof(AuctionReport);
        // The script is a component, so Blank adds it to a new game object; its constructor
        // registers it with the frame loop, and its Start runs on the next frame.
        script = (MonoBehaviour)Blank(type);
        // Only public instance fields that are still null after construction and hold Unity
        // objects, or arrays of them, are filled; values the script sets itself are kept.
        foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null && IsSceneObject(f.FieldType)))
        {
            // A text asset is read from the file named by the field name without its first four
            // characters, plus ".txt".
            field.SetValue(script, field.FieldType.IsArray ? FillArray(field) : field.FieldType == typeof(TextAsset) ? Text(field.Name.Substring(4)) : Blank(field.FieldType));
        }
        foreach (KeyValuePair<string, string> wire in Wiring)
        {
            // "graphicsSetChannels[1]" gives the field name graphicsSetChannels, and a key without
            // brackets is its own field name.
            string name = wire.Key.Split('[')[0];
            object value = type.GetField(name)?.GetValue(script);
            // For an array, a key without an index wires every element, and a key with [i] wires
            // only element i; "#" becomes the index, so campaignChoiceButton[3] calls
            // "LoadCampaignDetails 3". For a non-array value the loop does not run.
            for (int i = 0; value is Array controls && i < controls.Length; i++)
            {
                if (wire.Key == name || wire.Key == name + "[" + i + "]")
                {
                    Listen(controls.GetValue(i), wire.Value.Replace("#", i.ToString()));
                }
            }
            // A field the scene lacks gives null and is skipped, which lets one table serve all
            // three scenes.
            if (value != null && !(value is Array))
            {
                Listen(value, wire.Value);
            }
        }
        if (script is AuctionSetup setup)
        {
            Label(setup.graphicsChoiceButton, "graphics set ", setup.graphicsChoiceToggleGroup);
            Label(setup.studioChoiceButton, "studio ", setup.studioChoiceToggleGroup);
            // The campaign buttons share one fresh group, so turning one on turns the others off.
            ToggleGroup campaigns = (ToggleGroup)Blank(typeof(ToggleGroup));
            Array.ForEach(setup.campaignChoiceButton, t => t.group = campaigns);
            // The choice inputs have five elements each (see FillArray), and only the first two
            // start usable.
            for (int i = 2; i < 5; i++)
            {
                setup.inputChoice[i].interactable = false;
                setup.inputChoiceQuantity[i].interactable = false;
            }
            setup.messageBox.SetActive(false);
            setup.animsSetup.Play("SetupPage1", 0, 0);
            // GoToPage2 moves layer 0 from page 1 to page 2 when it is fired as a trigger or set
            // true as a bool; Previous moves it back the same way.
            setup.animsSetup.transitions.Add((0, "SetupPage1", "SetupPage2", "GoToPage2", true));
            setup.animsSetup.transitions.Add((0, "SetupPage2", "SetupPage1", "Previous", true));
        }
        if (script is Auction auction)
        {
            auction.risingToggleTopBidBox.gameObject.SetActive(false);
            foreach (Animator animator in auction.animsGraphics)
            {
                // Each layer starts in its false state and follows its bool both ways. For
                // example, FadeLeading set true moves layer 1 from LeadingClonesToLeading to
                // LeadingToLeadingClones, and set false moves it back.
                foreach ((int layer, string whenFalse, string whenTrue, string parameter) in GraphicsLayers)
                {
                    animator.Play(whenFalse, layer, 0);
                    animator.transitions.Add((layer, whenFalse, whenTrue, parameter, true));
                    animator.transitions.Add((layer, whenTrue, whenFalse, parameter, false));
                }
            }
        }
    }

    // The choice lists start empty: page 2 shows the buttons of the channel's sets.
    static void Label(Toggle[] toggles, string label, ToggleGroup group)
    {
        // Each toggle is labelled with the text plus its index, such as "studio 0", joined to the
        // group and hidden.
        for (int i = 0; i < toggles.Length; i++)
        {
            toggles[i].GetComponentInChildren<Text>().text = label + i;
            toggles[i].group = group;
            toggles[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// An array counts by its element type, so Toggle[] is filled while string or int fields are
    /// left alone.
    /// </summary>
    static bool IsSceneObject(Type type) => typeof(UnityEngine.Object).IsAssignableFrom(type.IsArray ? type.GetElementType() : type);

    static Array FillArray(FieldInfo field)
    {
        string name = field.Name;
        // The order of the tests matters. studioSetChannels fails the studioSet test because it
        // ends in Channels, so it falls through to "SetChannels" and gets 3, while other studioSet
        // arrays get 12. inputChoiceQuantity gets 5, campaignChoiceButton gets 9, and any
        // unmatched name gets 27.
        int length = name == "indicatorPhoneLine" ? 25 : name == "studioToggleView" ? 12 : name.StartsWith("studioSet") && !name.EndsWith("Channels") ? 12
            : name == "toggleStudioScreens" || name.StartsWith("inputChoice") ? 5 : name.EndsWith("SetChannels") ? 3 : name == "randomAuctions" ? 8
            : name.StartsWith("campaign") ? 9 : name == "studioChoiceButton" || name == "availableStudios" ? 18 : 27;
        Array array = Array.CreateInstance(field.FieldType.GetElementType(), length);
        for (int i = 0; i < length; i++)
        {
            // A text asset array reads one file per element: the field name with its first letter
            // capitalised, followed by the index, so a field named notes of length 3 reads
            // Notes0.txt to Notes2.txt.
            array.SetValue(field.FieldType == typeof(TextAsset[]) ? Text(char.ToUpper(name[0]) + name.Substring(1) + i) : Blank(field.FieldType.GetElementType()), i);
        }
        return array;
    }

    /// <summary>
    /// The path is Assets/Text under the program's base directory; a missing file makes
    /// File.ReadAllText throw out of Load.
    /// </summary>
    static TextAsset Text(string file) => new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Assets", "Text", file + ".txt")));

    // A blank object of that type; a game object (or a component's game object) sits under a parent of its own.
    static object Blank(Type type)
    {
        if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
        {
            // Any other type needs a public parameterless constructor.
            return Activator.CreateInstance(type);
        }
        GameObject gameObject = new GameObject();
        gameObject.transform.SetParent(new GameObject().transform);
        // A component is fetched through the generic GetComponent, which adds it blank to the new
        // game object and sets its gameObject.
        return type == typeof(GameObject) ? gameObject : typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(type).Invoke(gameObject, null);
    }

    /// <summary>
    /// Only buttons and toggles get listeners, and a toggle's handler runs on any change whatever
    /// the new value is; inputs and sliders reach their handler through CallWired instead.
    /// </summary>
    void Listen(object control, string handler)
    {
        if (control is Button button)
        {
            button.onClick.AddListener(() => Handle(handler));
        }
        if (control is Toggle toggle)
        {
            toggle.onValueChanged.AddListener(on => Handle(handler));
        }
    }

    // Runs one typed command and answers with what it has to say.
    public string Run(string line)
    {
        messages.Clear();
        // The command word and its argument are split at the first space; with no argument, rest
        // is null, so commands that need one throw and are reported as an error.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : null;
        try
        {
            switch (words[0])
            {
                case "click": Click(rest); break;
                // "toggle name" flips the toggle, while "toggle name on" or "toggle name off" sets
                // it; any word other than "on" means off.
                case "toggle": Toggle(rest.Split(' ')[0], rest.Contains(' ') ? rest.Split(' ')[1] : null); break;
                // The text keeps its inner spaces, and a name with no text clears the field.
                case "type": Type(rest.Split(' ', 2)[0], rest.Contains(' ') ? rest.Split(' ', 2)[1] : ""); break;
                // The number is parsed in invariant culture, so "0.5" works in any locale.
                case "slide": Slide(rest.Split(' ')[0], float.Parse(rest.Split(' ')[1], CultureInfo.InvariantCulture)); break;
                case "call": Call(rest); break;
                case "key": Key(rest); break;
                case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
                case "show": messages.Add(Show()); break;
                case "quit": ended = true; break;
                case "": break;
                default: messages.Add("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e)
        {
            // Handlers are invoked with DoNotWrapExceptions, so the name here is the script's own
            // exception and not TargetInvocationException.
            messages.Add("error: " + e.GetType().Name + ": " + e.Message);
        }
        // Nothing to say gives an empty string, which Program does not print.
        return string.Join("\n", messages);
    }

    T Control<T>(string name) where T : class
    {
        // "inputChoice[2]" splits into "inputChoice", "2" and an empty string, while a plain name
        // gives one part.
        string[] parts = name.Split('[', ']');
        object value = script.GetType().GetField(parts[0])?.GetValue(script);
        // An index on a non-array, or a control of another type, gives null and is reported as
        // unknown; an index out of range throws and is caught in Run.
        T control = (parts.Length > 1 && value is Array array ? array.GetValue(int.Parse(parts[1])) : value) as T;
        if (control == null)
        {
            messages.Add("unknown control: " + name);
        }
        else if (control is Selectable selectable && (!selectable.interactable || !selectable.gameObject.activeSelf))
        {
            messages.Add(name + " is not interactable");
            return null;
        }
        return control;
    }

    // A click, toggle, typed text, slide or handler call happens during a frame, which then runs to its end.
    public void Click(string name)
    {
        Control<Button>(name)?.onClick.Invoke();
        // 1/30 s rounds to exactly one frame.
        Wait(1 / 30f);
    }

    public void Toggle(string name, string onOrOff)
    {
        Toggle toggle = Control<Toggle>(name);
        if (toggle != null)
        {
            // The toggle's listeners run only if the value actually changes, so "on" for a toggle
            // already on does nothing.
            toggle.isOn = onOrOff == null ? !toggle.isOn : onOrOff == "on";
        }
        Wait(1 / 30f);
    }

    public void Type(string name, string text)
    {
        InputField field = Control<InputField>(name);
        if (field != null)
        {
            field.text = text;
            // Only a name that is itself a key in Wiring calls a handler, so an element of an
            // array field typed as name[i] needs its own indexed key.
            CallWired(name);
        }
        Wait(1 / 30f);
    }

    public void Slide(string name, float value)
    {
        Slider slider = Control<Slider>(name);
        if (slider != null)
        {
            slider.value = value;
            CallWired(name);
        }
        Wait(1 / 30f);
    }

    void CallWired(string name)
    {
        if (Wiring.TryGetValue(name, out string handler))
        {
            Handle(handler);
        }
    }

    public void Call(string handler)
    {
        Handle(handler);
        Wait(1 / 30f);
    }

    // "Method" or "Method argument": the scene script's public handler.
    void Handle(string handler)
    {
        string[] words = handler.Split(' ', 2);
        MethodInfo method = script.GetType().GetMethod(words[0]);
        if (method == null)
        {
            messages.Add("unknown handler: " + words[0]);
            return;
        }
        // Every parameter gets the same single argument, converted from text; a parameterless
        // handler ignores any argument, and a handler with parameters but no argument throws on
        // words[1].
        object[] arguments = method.GetParameters().Select(p => Convert.ChangeType(words[1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
    }

    // An input button is down for one frame; a key (LeftShift, RightShift) is held until the next button's frame has run.
    public void Key(string name)
    {
        // A KeyCode name such as LeftShift is only held; any other name is pressed as an input
        // button.
        if (Enum.TryParse(name, out KeyCode key))
        {
            Input.keysHeld.Add(key);
            return;
        }
        Input.buttonsDown.Add(name);
        // The button is down for exactly this frame; clearing the held keys afterwards means that
        // "key LeftShift" followed by "key X" gives one frame with both.
        FrameLoop.RunFrame();
        Input.buttonsDown.Clear();
        Input.keysHeld.Clear();
    }

    public void Wait(float seconds)
    {
        // The frame count is seconds times 30, rounded: 0.1 s gives 3 frames and 0.01 s gives
        // none. The loop stops early once the run has ended.
        for (int frame = 0; frame < Math.Round(seconds * 30) && !ended; frame++)
        {
            FrameLoop.RunFrame();
        }
    }

    /// <summary>
    /// Lists every public field of the scene script that has something to show, one line per
    /// control.
    /// </summary>
    public string Show() => string.Join("\n", script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).SelectMany(f => Describe(f.Name, f.GetValue(script), false)));

    static IEnumerable<string> Describe(string name, object value, bool inArray)
    {
        if (value is Array array && !(value is string))
        {
            // Arrays are flattened into name[i] entries.
            return Enumerable.Range(0, array.Length).SelectMany(i => Describe(name + "[" + i + "]", array.GetValue(i), true));
        }
        // Inactive components are left out.
        if (value is Component component && !component.gameObject.activeSelf)
        {
            return Enumerable.Empty<string>();
        }
        // A slider shows only when it is non-zero. An unlabelled toggle that is on shows "(on)"
        // after Trim. An animator shows on its own whenever it is not in an array, and in an array
        // only when it has parameters.
        string text = value is Text t ? t.text : value is InputField f ? f.text : value is Slider s && s.value != 0 ? s.value.ToString(CultureInfo.InvariantCulture)
            : value is Button b ? b.GetComponentInChildren<Text>().text : value is Toggle toggle ? (toggle.GetComponentInChildren<Text>().text + (toggle.isOn ? " (on)" : "")).Trim()
            : value is Animator animator && (animator.HasParameters || !inArray) ? animator.ToString() : "";
        return text == "" ? Enumerable.Empty<string>() : new[] { name + ": " + text };
    }
}
