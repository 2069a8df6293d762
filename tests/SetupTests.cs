/*
 * Covers the auction setup screens: page one's lot details and their checks, and page two's lists
 * of graphics sets and studios. It also covers the random lot and phone fillers, the choice
 * fields, campaigns, and the start and back paths. Most tests pass Run a prepared lot followed by
 * further steps, then read the setup fields, the warning box or the next screen. Random values are
 * checked against the data lines the fillers draw on or against allowed ranges, since the exact
 * pick varies.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SetupTests : Game
{
    /// <summary>
    /// Lists the indices of toggles whose objects are active, space-separated; none active gives an
    /// empty string, as in the rising drop row.
    /// </summary>
    static string Active(UnityEngine.UI.Toggle[] toggles) => string.Join(" ", Enumerable.Range(0, toggles.Length).Where(i => toggles[i].gameObject.activeSelf));

    /// <summary>
    /// Each row names a lot, a channel, and the graphics sets and studios expected for it; studios
    /// depend only on the channel, while graphics sets also depend on the lot type and timing.
    /// </summary>
    [Theory]
    [InlineData(FallingLot, "bid", "3 4 5 6 17 23", "0 1 2 9 10 11")]
    [InlineData(FallingLot, "drop", "7 8 9 10 18 24", "3 4 5 12 13 16")]
    [InlineData(FallingLot, "speed", "12 13 19 25", "6 7 8 14 15 17")]
    [InlineData(RisingLot + "|toggle timedButton on", "bid", "0 1 2 26", "0 1 2 9 10 11")]
    [InlineData(RisingLot, "drop", "", "3 4 5 12 13 16")]
    [InlineData(RisingLot, "speed", "11", "6 7 8 14 15 17")]
    [InlineData(ChoiceLot, "bid", "14 20 23", "0 1 2 9 10 11")]
    [InlineData(ChoiceLot, "drop", "15 21 24", "3 4 5 12 13 16")]
    [InlineData(ChoiceLot, "speed", "16 22 25", "6 7 8 14 15 17")]
    public void LotGoesToPageTwoWhichListsTheChannelsSetsForItsType(string lot, string channel, string graphicsSets, string studios)
    {
        Run(lot, "click nextButton");
        // Next leads to the SetupPage2 animator state, where the button reads start, and the timed
        // flag is set only when the lot turned the timed button on.
        Assert.True(Setup.animsSetup.GetCurrentAnimatorStateInfo(0).IsName("SetupPage2"));
        Assert.Equal("start )", Setup.nextButtonText.text);
        Assert.Equal(lot.Contains("timed"), Setup.auctionIsTimed);

        // The channel name picks its index in bid, drop, speed, so drop clicks entry 1 of both
        // channel lists.
        Run($"click graphicsSetChannels[{"bid drop speed".Split(' ').ToList().IndexOf(channel)}]", $"click studioSetChannels[{"bid drop speed".Split(' ').ToList().IndexOf(channel)}]");
        Assert.Equal(graphicsSets, Active(Setup.graphicsChoiceButton));
        Assert.Equal(studios, Active(Setup.studioChoiceButton));
    }

    [Fact]
    public void ChoiceLotKeepsItsChoices()
    {
        // Two adds bring the choice lot to five choices, with XL and XXL given quantities 3 and
        // 1000.
        Run(ChoiceLot, "call AddChoice add|call AddChoice add|type inputChoice[3] XL|type inputChoice[4] XXL|type inputChoiceQuantity[3] 3|type inputChoiceQuantity[4] 1000", "click nextButton");
        Assert.Equal(5, Setup.numberOfChoices);
        Assert.Equal(new[] { "M", "S", "L", "XL", "XXL" }, Setup.choiceLabels);
        // The total adds the lot's own 5, 4 and 6 to the new 3 and 1000, giving 1018.
        Assert.Equal(5 + 4 + 6 + 3 + 1000, Setup.choiceTotalQuantity);
        Assert.Equal(120, Setup.choiceBoxHeight);
        Assert.Equal("sizes", Setup.choiceTypePlural);

        // Removing a choice after going back drops the last one, so losing the 1000 leaves the
        // total at 18.
        Run("click backButton|call AddChoice remove|click nextButton");
        Assert.Equal(5 + 4 + 6 + 3, Setup.choiceTotalQuantity);
    }

    /// <summary>
    /// Each row adds one bad change to the falling lot. The limits shown are quantity 3 to 1000
    /// (100 when rising), guide price 10 to 9999, call charge 0.50 to 2.00 and postage up to 35.99.
    /// A rising price of 121 is refused because it is above the lot's guide price of 120. A missing
    /// rising price gets a message of its own, apart from an out-of-range one.
    /// </summary>
    [Theory]
    [InlineData("type inputLotDescription", "you must enter an item description")]
    [InlineData("type inputGuidePrice 9", "you must enter a guide price between\n£10 and £9999")]
    [InlineData("type inputQuantity 2", "you must enter a quantity between\n3 and 1000")]
    [InlineData("type inputQuantity 1001", "you must enter a quantity between\n3 and 1000")]
    [InlineData("toggle risingButton on|type inputQuantity 101", "you must enter a quantity between\n3 and 100")]
    [InlineData("toggle risingButton on|type inputQuantity 20", "you must enter a rising price of at least \n£1, and no higher than the guide price")]
    [InlineData("toggle risingButton on|type inputQuantity 20|type inputBidFrom 121", "the rising price must be at least £1 and\nno higher than the guide price")]
    [InlineData("toggle risingButton on|type inputQuantity 20|type inputBidFrom 0", "the rising price must be at least £1 and\nno higher than the guide price")]
    [InlineData("toggle choiceButton on", "you must enter a choice type")]
    [InlineData("toggle choiceButton on|type inputChoiceVariantType size|type inputChoice[0] M", "you must enter a choice name for all\nactive choices")]
    [InlineData("toggle choiceButton on|type inputChoiceVariantType size|type inputChoice[0] M|type inputChoice[1] S|type inputChoiceQuantity[1] 2",
        "you must enter a quantity between\n3 and 1000 for all active choices")]
    [InlineData("type inputPhoneNumber2", "you must enter all three sections of\nthe phone number")]
    [InlineData("type inputPhoneCharge 0.49", "you must enter a call charge between\n£0.50 and £2.00")]
    [InlineData("type inputPhoneCharge 2.01", "you must enter a call charge between\n£0.50 and £2.00")]
    [InlineData("type inputPostageCharge 36", "you must enter a postage charge between\n£0.00 and £35.99")]
    [InlineData("click nextButton", "you must choose a graphics set")]
    [InlineData("click nextButton|toggle graphicsChoiceButton[3] on", "you must choose a studio")]
    public void BadLotIsRefusedWithItsWarningUntilAcknowledged(string change, string warning)
    {
        // A refused lot stays on setup with the warning box shown and the page's buttons and
        // panels locked until WarningBoxAcknowledge hides the box and unlocks them.
        Run(FallingLot, change, "click nextButton");
        Assert.Equal(warning, Setup.displayErrorMessage.text);
        Assert.True(Setup.messageBox.activeSelf);
        Assert.False(Setup.nextButton.interactable || Setup.backButton.interactable || Setup.auctionDetailsPanel.interactable || Setup.graphicsPanel.interactable);
        Assert.IsType<AuctionSetup>(player.script);

        Run("call WarningBoxAcknowledge");
        Assert.False(Setup.messageBox.activeSelf);
        Assert.True(Setup.nextButton.interactable && Setup.backButton.interactable && Setup.auctionDetailsPanel.interactable && Setup.graphicsPanel.interactable);
    }

    [Fact]
    public void RandomLotFillsALotOfEachCategory()
    {
        // Each of the eight categories must produce a description, guide price and quantity that
        // appear together as one line of its RandomAuctions data.
        for (int category = 0; category < 8; category++)
        {
            Run("call RandomLot " + category);
            Assert.Contains(Setup.inputLotDescription.text + "|" + Setup.inputGuidePrice.text + "|" + Setup.inputQuantity.text, Lines("RandomAuctions" + category));
        }
    }

    /// <summary>
    /// Each preset fixes the first two parts, the call charge and the postage, and draws a
    /// four-digit last part within its range, so the 0 to 198 range pads small values, such as 42
    /// shown as 0042.
    /// </summary>
    [Theory]
    [InlineData(0, "0906", "954", 3000, 3198, "0.75", "6.95")]
    [InlineData(1, "0901", "290", 2000, 2198, "1", "6.99")]
    [InlineData(2, "0904", "251", 2000, 2000, "1.50", "7.99")]
    [InlineData(3, "0905", "081", 1000, 1198, "1", "6.95")]
    [InlineData(4, "0901", "290", 0, 198, "1", "6.99")]
    [InlineData(5, "0904", "251", 100, 100, "1.50", "7.99")]
    [InlineData(6, "0901", "290", 3210, 3210, "1", "7.99")]
    [InlineData(7, "0904", "251", 3100, 3210, "1.50", "7.99")]
    public void RandomPhoneFillsThePreset(int preset, string part1, string part2, int lowest, int highest, string charge, string postage)
    {
        Run("call RandomPhone " + preset);
        Assert.Equal(new[] { part1, part2, charge, postage }, new[] { Setup.inputPhoneNumber1.text, Setup.inputPhoneNumber2.text, Setup.inputPhoneCharge.text, Setup.inputPostageCharge.text });
        Assert.Equal(4, Setup.inputPhoneNumber3.text.Length);
        Assert.InRange(int.Parse(Setup.inputPhoneNumber3.text), lowest, highest);
    }

    [Fact]
    public void SecondBidShoppingPresetSwapsTheLastPart()
    {
        // Preset 7 alternates its last part: after preset 6 sets 3210 it gives 3100, and called
        // again from 3100 it gives 3210.
        Run("call RandomPhone 6|call RandomPhone 7");
        Assert.Equal("3100", Setup.inputPhoneNumber3.text);
        Run("call RandomPhone 7");
        Assert.Equal("3210", Setup.inputPhoneNumber3.text);
    }

    [Fact]
    public void AuctionTypeSwitchShowsItsOptionsAndQuantityLimit()
    {
        // A graphics set is chosen first to show that switching to rising clears it; the typed 50
        // is also replaced by a value from 6 to 25.
        Setup.graphicsChoiceButton[3].isOn = true;
        Run(FallingLot, "type inputQuantity 50|toggle risingButton on");
        Assert.True(Setup.risingPriceOptions.activeSelf);
        Assert.False(Setup.choiceOptions.activeSelf);
        Assert.InRange(int.Parse(Setup.inputQuantity.text), 6, 25);
        Assert.False(Setup.graphicsChoiceToggleGroup.AnyTogglesOn());
        // Rising lots cap the quantity at 100, so 101 is refused.
        Run("type inputQuantity 101|click nextButton");
        Assert.Equal("you must enter a quantity between\n3 and 100", Setup.displayErrorMessage.text);

        // The choice options replace the rising ones, and turning choice off hides them and brings
        // back the 1000 cap.
        Run("call WarningBoxAcknowledge|toggle risingButton off|toggle choiceButton on");
        Assert.False(Setup.risingPriceOptions.activeSelf);
        Assert.True(Setup.choiceOptions.activeSelf);
        Run("toggle choiceButton off|type inputQuantity 1001|click nextButton");
        Assert.False(Setup.choiceOptions.activeSelf);
        Assert.Equal("you must enter a quantity between\n3 and 1000", Setup.displayErrorMessage.text);
    }

    [Fact]
    public void ChoicesAreAddedRemovedFilledAndMatchedToTheQuantity()
    {
        // Four adds end with every choice field usable; four removes from five stop at two rather
        // than one.
        Run("call AddChoice add|call AddChoice add|call AddChoice add|call AddChoice add");
        Assert.Equal(5, Setup.numberOfChoices);
        Assert.All(Setup.inputChoice, field => Assert.True(field.interactable));
        Run("call AddChoice remove|call AddChoice remove|call AddChoice remove|call AddChoice remove");
        Assert.Equal(2, Setup.numberOfChoices);
        Assert.Equal(new[] { true, true, false, false, false }, Setup.inputChoiceQuantity.Select(field => field.interactable));

        // Bedding fills the type and three choices and leaves the rest blank; colour sets the
        // second quantity to 30; size picks one of several first values.
        Run("call AutoFillChoices bedding");
        Assert.Equal(new[] { "size", "double", "single", "king", "", "" }, new[] { Setup.inputChoiceVariantType }.Concat(Setup.inputChoice).Select(f => f.text));
        Run("call AutoFillChoices colour");
        Assert.Equal("colour", Setup.inputChoiceVariantType.text);
        Assert.Equal("30", Setup.inputChoiceQuantity[1].text);
        Run("call AutoFillChoices size");
        Assert.Contains(Setup.inputChoice[0].text, new[] { "small", "M", "10" });
        // Typing the lot quantity copies it into the first choice's quantity.
        Run("type inputQuantity 40");
        Assert.Equal("40", Setup.inputChoiceQuantity[0].text);
    }

    [Fact]
    public void DescriptionIsCapitalisedAndPostageCutToTwoDecimals()
    {
        // first capitalises only the opening letter; each capitalises every word.
        Run("type inputLotDescription gold heart locket|call CapitaliseLotDescription first");
        Assert.Equal("Gold heart locket", Setup.inputLotDescription.text);
        Run("call CapitaliseLotDescription each");
        Assert.Equal("Gold Heart Locket", Setup.inputLotDescription.text);
        // Postage is cut, not rounded, after two decimals: 6.955 keeps 6.95, and .999 keeps .99
        // without a leading zero.
        Run("type inputPostageCharge 6.955");
        Assert.Equal("6.95", Setup.inputPostageCharge.text);
        Run("type inputPostageCharge .999");
        Assert.Equal(".99", Setup.inputPostageCharge.text);
        Run("type inputPostageCharge 12.345");
        Assert.Equal("12.34", Setup.inputPostageCharge.text);
    }

    [Fact]
    public void StartLoadsTheAuctionScreenWithTheLotSetAndStudio()
    {
        // Starting the falling lot on set 6 copies the lot, charges, set and studio into
        // AuctionSetup and the lot description into the auction.
        Start(FallingLot, 6);
        AuctionSetup setup = AuctionSetup.Instance;
        Assert.Equal(("gold locket", 120m, 25, 0.75m, 6.95m), (setup.lotDescription, setup.guidePrice, setup.quantity, setup.phoneCharge, setup.postageCharge));
        Assert.Equal((6, "Bid", true, true), (setup.graphicsChoice, setup.channelName, setup.hasPennies, setup.hasSpawnableClock));
        Assert.Equal((1, true, true), (setup.studioChoice, setup.hasScreenBidHigh, setup.hasAnglesRight));
        Assert.Equal("gold locket", Auction.auctionLotDescription);
    }

    [Fact]
    public void BackGoesFromPageTwoToPageOneThenToTheMainMenu()
    {
        // Turning rising off after a timed rising lot clears the timed flag.
        Run(RisingLot, "toggle timedButton on|click nextButton|click backButton|toggle risingButton off|click nextButton|click backButton");
        Assert.False(Setup.auctionIsTimed);
        // Back from page two returns to SetupPage1 with the button reading next; back again leaves
        // the program, which Run reports and marks as ended.
        Run(FallingLot, "click nextButton|click backButton");
        Assert.True(Setup.animsSetup.GetCurrentAnimatorStateInfo(0).IsName("SetupPage1"));
        Assert.Equal("next )", Setup.nextButtonText.text);
        Assert.Equal("MainMenu is not part of this program: the run ends", player.Run("click backButton"));
        Assert.True(player.ended);
    }

    [Fact]
    public void PreviousConfigurationSettingIsRememberedOnTheNextStart()
    {
        // Switching the remember toggle on saves 1, and a new Player reads the saved setting back
        // into the toggle.
        Run("toggle toggleRememberPreviousConfig on");
        Assert.Equal(1, PlayerPrefs.GetInt("RememberPreviousConfig"));
        player = new Player();
        Assert.True(Setup.toggleRememberPreviousConfig.isOn);
        Run("toggle toggleRememberPreviousConfig off");
        player = new Player();
        Assert.False(Setup.toggleRememberPreviousConfig.isOn);
    }

    [Fact]
    public void CampaignsLoadTheirDetailsAndStartTheFirstAuction()
    {
        // Each campaign's first line holds its info text, graphics set and studio split by '|',
        // and every later line is one auction, so the length is the line count minus one.
        for (int campaign = 0; campaign < 9; campaign++)
        {
            string[] lines = Lines("CampaignLots" + campaign);
            Run($"toggle campaignChoiceButton[{campaign}] on");
            Assert.Equal(lines[0].Split('|')[0], Setup.textCampaignInfo.text);
            Assert.Equal((int.Parse(lines[0].Split('|')[1]), int.Parse(lines[0].Split('|')[2]), lines.Length - 1), (Setup.graphicsChoice, Setup.studioChoice, Setup.campaignLength));
        }
        // A timed rising lot is set up first to show that starting campaign 4 sets campaign mode,
        // turns timing off, and uses the campaign's set 10 and studio 5 for its first lot.
        Run(RisingLot, "toggle timedButton on|click nextButton|click backButton");
        Run("toggle campaignChoiceButton[4] on|call StartCampaign|wait 1");
        Assert.True(AuctionSetup.Instance.isCampaignMode);
        Assert.False(AuctionSetup.Instance.auctionIsTimed);
        Assert.Equal((10, 5), (AuctionSetup.Instance.graphicsChoice, AuctionSetup.Instance.studioChoice));
        Assert.Equal(("leather handbag", 129m, 40, "0101"), (Auction.auctionLotDescription, Auction.auctionGuidePrice, Auction.auctionQuantity, Auction.auctionPhonePart3));
    }
}
