/*
 * Base class for the scene tests: it wraps a Player so that tests can send commands and require
 * each answer to be empty. It reads scene objects by casting the current script, and types a lot
 * through the setup pages to reach the auction.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the player on a PlayerPrefs file of its own, with a fixed random sequence.
public abstract class Game : IDisposable
{
    protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
    protected Player player;

    protected Game()
    {
        // The variable and the static random state are process-wide, which is why the assembly
        // turns off parallel runs; xUnit builds one instance per test, so each test gets its own
        // file.
        Environment.SetEnvironmentVariable("AUCTION_PLAYERPREFS", prefsFile);
        UnityEngine.Random.InitState(7);
        player = new Player();
    }

    public void Dispose() => File.Delete(prefsFile);

    protected AuctionSetup Setup => (AuctionSetup)player.script;
    /// <summary>
    /// These casts throw if another scene's script is current, for example Auction after exit to
    /// the report.
    /// </summary>
    protected Auction Auction => (Auction)player.script;
    protected AuctionReport Report => (AuctionReport)player.script;
    protected Animator Graphics => Auction.animsGraphics[AuctionSetup.Instance.graphicsChoice];

    protected void Run(params string[] commands)
    {
        foreach (string command in commands.SelectMany(c => c.Split('|')).Where(c => c != ""))
        {
            // Any answer from the player fails the test, so each command must be taken silently.
            Assert.Equal("", player.Run(command));
        }
    }

    protected const string FallingLot = "type inputLotDescription gold locket|type inputGuidePrice 120|type inputQuantity 25|call RandomPhone 0";
    protected const string RisingLot = "type inputLotDescription silver watch|type inputGuidePrice 200|toggle risingButton on|type inputQuantity 8|type inputBidFrom 5|call RandomPhone 1";
    protected const string ChoiceLot = "type inputLotDescription cotton shirt|type inputGuidePrice 60|toggle choiceButton on|type inputQuantity 5|type inputChoiceVariantType size"
        + "|type inputChoice[0] M|type inputChoice[1] S|call AddChoice add|type inputChoice[2] L|type inputChoiceQuantity[1] 4|type inputChoiceQuantity[2] 6|call RandomPhone 0";

    // A lot typed on page 1, then the graphics set and studio of the channel picked on page 2, then the auction screen.
    protected void Start(string lot, int graphics, string channel = "bid", int studio = -1)
    {
        // Without a studio, bid picks 1, drop picks 4, and any other channel, such as speed, picks
        // 15.
        studio = studio >= 0 ? studio : channel == "bid" ? 1 : channel == "drop" ? 4 : 15;
        Run(lot, "click nextButton", "call PopulateGraphicsSelectionList " + channel, "call PopulateStudioSelectionList " + channel,
            $"toggle graphicsChoiceButton[{graphics}] on", $"toggle studioChoiceButton[{studio}] on", "click nextButton", "wait 1");
        // The 1 s wait lets the frame loop carry out the pending scene load before this check.
        Assert.IsType<Auction>(player.script);
    }

    /// <summary>
    /// Reaches public and private instance fields by name; a wrong name makes GetField return null
    /// and GetValue throw.
    /// </summary>
    protected static T Get<T>(object script, string field) => (T)script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(script);

    protected static string Label(Component control) => control.GetComponentInChildren<Text>().text;

    protected static string[] Lines(string file) => File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Assets", "Text", file + ".txt"));
}
