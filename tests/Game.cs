using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the player on a PlayerPrefs file of its own, with a fixed random sequence.
public abstract class Game
{
    protected readonly Player player;

    protected Game()
    {
        Environment.SetEnvironmentVariable("AUCTION_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
        UnityEngine.Random.InitState(7);
        player = new Player();
    }

    protected AuctionSetup Setup => (AuctionSetup)player.script;
    protected Auction Auction => (Auction)player.script;
    protected AuctionReport Report => (AuctionReport)player.script;

    protected void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Assert.Equal("", player.Run(command));
        }
    }

    // page 1 of a falling lot, then page 2 with the given graphics set and studio, then the auction screen
    protected void StartFallingLot(int graphics, int studio, string channel = "bid", string quantity = "25")
    {
        Run("type inputLotDescription gold locket", "type inputGuidePrice 120", "type inputQuantity " + quantity, "call RandomPhone 0", "click nextButton",
            "call PopulateGraphicsSelectionList " + channel, "call PopulateStudioSelectionList " + channel,
            $"toggle graphicsChoiceButton[{graphics}] on", $"toggle studioChoiceButton[{studio}] on", "click nextButton", "wait 1");
    }

    protected static T Get<T>(object script, string field) => (T)script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(script);

    protected string Text(UnityEngine.UI.Text[] texts) => texts[AuctionSetup.Instance.graphicsChoice].text;
}
