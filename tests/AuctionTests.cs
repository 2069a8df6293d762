/*
 * Drives the auction scene through the player's text commands and checks what it shows and stores.
 * Each test types a lot on the setup pages through Start, then runs clicks, toggles, typed values
 * and waits of game time. It then reads Auction's public fields, private ones through Get, and the
 * chosen graphics set's animator parameters. Tests that need a second run in one method replace
 * the player, keeping the same prefs file and random sequence.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AuctionTests : Game
{
    /// <summary>
    /// Read afresh by reflection on each use, so it follows the count as the auction runs.
    /// </summary>
    int BidsPlaced => Get<int>(Auction, "bidsPlaced");

    /// <summary>
    /// Each row gives the lot, the graphics set, the channel and the texts that set must show; the
    /// rows differ in how their sets word and format the same lot.
    /// </summary>
    [Theory]
    [InlineData(FallingLot, 6, "bid", "calls cost £0.75 from a BT landline", "GB mainland £6.95 p&p", "start price £120", "120", "25")]
    [InlineData(FallingLot, 3, "bid", "calls cost £0.75", "£6.95 p&p", "guide £120", "£120", "quantity left 25")]
    [InlineData(FallingLot, 23, "bid", "£0.75 PER CALL FROM A BT LANDLINE", "UK P&P £6.95", "", "120", "25")]
    [InlineData(RisingLot, 26, "bid", "calls cost £1.00 per minute", "£6.99 p&p", "guide £200", "£5", "quantity 8")]
    [InlineData(RisingLot, 11, "speed", "calls cost £1 from a BT landline", "GB mainland £6.99 p&p", "", "£5", "quantity 8")]
    public void ScreenShowsTheLotOnTheChosenSet(string lot, int set, string channel, string phoneCharge, string postage, string guide, string price, string quantity)
    {
        Start(lot, set, channel);
        AuctionSetup setup = AuctionSetup.Instance;
        Assert.Equal(setup.phoneNumber1 + " " + setup.phoneNumber2 + " " + setup.phoneNumber3, Auction.textPhoneNumber[set].text);
        Assert.Equal(new[] { phoneCharge, postage, guide, price, quantity, setup.lotDescription },
            new[] { Auction.textPhoneCharge, Auction.textPostageCharge, Auction.textGuidePrice, Auction.textPrice, Auction.textQuantity, Auction.textTickerLot }.Select(t => t[set].text));
        // Unit cost is shown as guide price over 5.4: the £120 lot gives 22.222…, shown as £22.22.
        Assert.Equal("£" + (setup.guidePrice / 5.4m).ToString("n2"), Auction.statsUnitCost.text);
        Assert.Equal("£" + (setup.phoneCharge / 1.58m).ToString("n2"), Auction.statsPhoneCharge.text);
        Assert.InRange(Auction.auctionTargetPrice, Auction.auctionUnitCost * 1.5m, Auction.auctionUnitCost * 1.9m);
        // Start picks studio 1 for bid and 15 for speed; with studio 1, sets 3 and 26 take their
        // image from studioSet1b instead of studioSet1.
        Assert.Same(channel == "speed" ? Auction.studioSet15[0] : set == 3 || set == 26 ? Auction.studioSet1b[0] : Auction.studioSet1[0], Auction.studioImage.sprite);
        Assert.True(Auction.graphicsSet[set].activeSelf);
        // The expected colour is read from the scene's own private field for the channel, so only
        // the choice between the two colours is tested.
        Assert.Equal(Get<Color32>(Auction, channel == "speed" ? "colourBackgroundSpeed" : "colourBackgroundBid"), Auction.background.color);
    }

    [Fact]
    public void OpenFallingAuctionTakesCallsAndBids()
    {
        Start(FallingLot, 6);
        // Five pounds-plus clicks set the fall running, and 55 s of game time lets callers phone
        // and bid.
        Run("click auctionButtonOpen|click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus|wait 55");
        Assert.True(Auction.callsPlaced > 0 && BidsPlaced > 0);
        // Each bid takes one unit off the 25 in stock.
        Assert.Equal(25 - BidsPlaced, Auction.currentQuantity);
        // The stats label may lag the counter by some frames; each 0.034 s wait is just over one
        // 1/30 s frame, and up to 30 are tried.
        for (int frame = 0; frame < 30 && Auction.statsBidsPlaced.text != BidsPlaced.ToString(); frame++)
        {
            Run("wait 0.034");
        }
        Assert.Equal(BidsPlaced.ToString(), Auction.statsBidsPlaced.text);
        Assert.Equal("£" + (Auction.callsPlaced * Auction.auctionPhoneRevenuePerCall).ToString("n2"), Auction.statsPhoneRevenue.text);
        // Item revenue is checked as every bid taken at the current falling price, less the unit
        // cost.
        Assert.Equal("£" + (BidsPlaced * (Auction.fallingPrice - Auction.auctionUnitCost)).ToString("n2"), Auction.statsItemRevenue.text);
        Assert.Contains(Auction.indicatorPhoneLine, line => line.color.a > 0);
        Assert.All(Auction.indicatorPhoneLine, line => Assert.True(new[] { line.color.r, line.color.g, line.color.b, line.color.a }.Max() <= 1));
        string ticker = Get<string>(Auction, "biddersTickerText");
        // The cast shows the list holds its entries as objects; the newest one must appear in the
        // ticker.
        Assert.Contains(((string)Auction.bidderNameAndPlace[Auction.bidderNameAndPlace.Count - 1]), ticker);
        Assert.Equal(BidsPlaced, Auction.bidderNameAndPlace.Count);
    }

    [Fact]
    public void PreBidsAreHonouredAsThePriceFallsPastThem()
    {
        Start(FallingLot.Replace("inputQuantity 25", "inputQuantity 500"), 6);
        // Pre-bids exist before the auction opens; the count is taken now because honoured ones
        // leave the list.
        int preBids = Get<List<int>>(Auction, "preBids").Count;
        Assert.True(preBids > 0);
        Run("click auctionButtonOpen|wait 0.1");
        Assert.Equal(0, Auction.preBidsHonoured);
        // Dropping straight to £1 passes every pre-bid price, so each must be honoured and the
        // list emptied.
        Run("type fallInputTargetPrice 1|click fallButtonInstantDrop");
        Assert.Equal(preBids, Auction.preBidsHonoured);
        Assert.Empty(Get<List<int>>(Auction, "preBids"));
    }

    [Fact]
    public void PriceFallsAtTheSetSpeed()
    {
        Start(FallingLot, 6);
        Run("click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus");
        Assert.Equal("£1 per second", Auction.statsFallingPoundsSpeed.text);
        // 10 s at £1 per second takes 120 to 110.
        Run("wait 10");
        Assert.Equal(110m, Auction.fallingPrice);
        // Pennies-plus adds 1p per second on top: 10 s at £1.01 takes 110 to 99.90.
        Run("click fallButtonPenniesPlus|wait 10");
        Assert.Equal("1p per second", Auction.statsFallingPenniesSpeed.text);
        Assert.Equal(99.9m, Auction.fallingPrice);
        Run("click fallButtonStopAutoDrop|wait 5");
        Assert.Equal(99.9m, Auction.fallingPrice);
        Assert.Equal(("£0 per second", "0p per second"), (Auction.statsFallingPoundsSpeed.text, Auction.statsFallingPenniesSpeed.text));
    }

    [Fact]
    public void SpeedsStayBetweenStopAndTheFastest()
    {
        Start(FallingLot, 6);
        // Nine rounds of both plus buttons go past the fastest step; the labels then show tildes
        // where digits would be.
        Run(string.Concat(Enumerable.Repeat("click fallButtonPoundsPlus|click fallButtonPenniesPlus|", 9)));
        Assert.Equal(("£~ per second", "£0.~~ per second"), (Auction.statsFallingPoundsSpeed.text, Auction.statsFallingPenniesSpeed.text));
        Assert.Equal(7 * 37.857143f, Auction.fallMeterPoundSpeed.sizeDelta.x, 3);
        // Nine rounds of minus bring both speeds back to stop; the second string then runs one
        // pounds-plus click, and from stop that gives the slowest rate, £1 every 4 seconds.
        Run(string.Concat(Enumerable.Repeat("click fallButtonPoundsMinus|click fallButtonPenniesMinus|", 9)), "click fallButtonPoundsPlus");
        Assert.Equal(("£1 every 4 seconds", "0p per second"), (Auction.statsFallingPoundsSpeed.text, Auction.statsFallingPenniesSpeed.text));
    }

    [Fact]
    public void SetPriceDropsToTheTypedPriceOnlyBelowTheCurrentOne()
    {
        Start(FallingLot, 6);
        // A typed 99.999 keeps two decimals and shows 99.99, not a rounded 100.
        Run("type fallInputTargetPrice 99.999");
        Assert.Equal("99.99", Auction.fallInputTargetPrice.text);
        Run("click fallButtonInstantDrop");
        Assert.Equal((99.99m, ""), (Auction.fallingPrice, Auction.fallInputTargetPrice.text));
        // 150 is above the price, 0 is refused as a target and '.' is no number, so none of the
        // three drops moves it.
        Run("type fallInputTargetPrice 150|click fallButtonInstantDrop|type fallInputTargetPrice 0|click fallButtonInstantDrop|type fallInputTargetPrice .|click fallButtonInstantDrop");
        Assert.Equal(99.99m, Auction.fallingPrice);

        // A fresh Player starts over on the setup pages in the same test; the prefs file and the
        // random sequence carry on from the first run.
        player = new Player();
        Start(FallingLot, 7, "drop");
        // On set 7 with the drop channel the typed 80.75 becomes £80, whole pounds only.
        Run("type fallInputTargetPrice 80.75|click fallButtonInstantDrop");
        Assert.Equal(80m, Auction.fallingPrice);
        Assert.Equal("£80", Auction.textPrice[7].text);
        Run("type fallInputTargetPrice 1|click fallButtonInstantDrop");
        Assert.Equal(1m, Auction.fallingPrice);
        Assert.False(Auction.fallButtonPoundsPlus.interactable);
    }

    [Fact]
    public void FreeFallStopsAtItsTarget()
    {
        Start(FallingLot, 6);
        // A freefall target above the £120 price is refused: the toggle turns straight back off.
        Run("type fallInputTargetPrice 150|toggle fallToggleFreefall on");
        Assert.False(Auction.fallToggleFreefall.isOn);
        // Six pounds-plus clicks give £3 per second, against £1 for four.
        Run("type fallInputTargetPrice 100|click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus|toggle fallToggleFreefall on");
        Assert.Equal("falling to £100 at £3 per second", Auction.statsFallingPoundsSpeed.text);
        // 10 s at £3 per second would reach £90, but the fall stops at the £100 target, switches
        // freefall off, clears the input and zeroes the speed.
        Run("wait 10");
        Assert.Equal(100m, Auction.fallingPrice);
        Assert.False(Auction.fallToggleFreefall.isOn);
        Assert.Equal(("", "£0 per second"), (Auction.fallInputTargetPrice.text, Auction.statsFallingPoundsSpeed.text));
    }

    /// <summary>
    /// Each row names a plunge button and its delay in seconds; 0 means the price moves at once.
    /// </summary>
    [Theory]
    [InlineData(7, "drop", "fallButtonPlunge", 6)]
    [InlineData(3, "bid", "fallButtonAvalanchePlunge", 4)]
    [InlineData(4, "bid", "fallButtonAvalanchePlunge", 15)]
    [InlineData(23, "bid", "fallButtonBellsPlunge", 6)]
    [InlineData(12, "speed", "fallButtonRaceCarPlunge", 0)]
    [InlineData(12, "speed", "fallButtonRaceLightsPlunge", 2.8)]
    [InlineData(3, "bid", "fallButtonClearancePlunge", 6)]
    public void PlungeSetsThePriceAfterItsWait(int set, string channel, string plunge, float seconds)
    {
        Start(FallingLot, set, channel);
        // The button is found by its public field name, as the row gives it.
        Button button = (Button)typeof(Auction).GetField(plunge).GetValue(Auction);
        // The first plunge has no valid target; the second, to 80, is the one timed below.
        Run("type fallInputTargetPrice .|click " + plunge, "type fallInputTargetPrice 80|click " + plunge);
        if (seconds > 0)
        {
            Assert.Equal(120m, Auction.fallingPrice);
            Assert.False(button.interactable);
            // Example: bells on set 23 wait 6 s, so at 5.9 s the price is still £120 with the
            // button off, and 0.2 s later it is £80 with the button back.
            Run("wait " + (seconds - 0.1f));
            Assert.Equal(120m, Auction.fallingPrice);
            Run("wait 0.2");
        }
        Assert.Equal(80m, Auction.fallingPrice);
        Assert.True(button.interactable);
    }

    [Fact]
    public void MegadropTakesThePriceToAPoundWithFasterCallers()
    {
        Start(FallingLot.Replace("inputQuantity 25", "inputQuantity 1000"), 7, "drop");
        // The megadrop disables its button and sets a private caller multiplier of 5.
        Run("click auctionButtonOpen|click fallButtonMegadrop");
        Assert.False(Auction.fallButtonMegadrop.interactable);
        Assert.Equal(5f, Get<float>(Auction, "megadropMultiplier"));
        Run("wait 2");
        Assert.Equal(1m, Auction.fallingPrice);
        Assert.True(Auction.fallButtonMegadrop.interactable);

        // Pressed again at £1, the megadrop puts its caption on the animator and keeps its button
        // off longer: still off at 2.1 s, back by 2.7 s.
        Run("click fallButtonMegadrop");
        Assert.Contains("Megadrop!", Graphics.ToString());
        Assert.False(Auction.fallButtonMegadrop.interactable);
        Run("wait 2.1");
        Assert.False(Auction.fallButtonMegadrop.interactable);
        Run("wait 0.6");
        Assert.True(Auction.fallButtonMegadrop.interactable);
    }

    [Theory]
    [InlineData(0, "bid")]
    [InlineData(11, "speed")]
    public void RisingAuctionRanksItsBiddersOnTheLeaderboard(int set, string channel)
    {
        Start(RisingLot, set, channel);
        // 90 s with the leaderboard shown lets in more bids than the eight in stock.
        Run("click auctionButtonOpen|toggle risingToggleLeaderboard on|wait 90");
        Assert.True(BidsPlaced > 8);
        Assert.True(Auction.risingPrice > 5);
        Run("click auctionButtonClose|wait 5");

        List<Bidder> bidders = Get<List<Bidder>>(Auction, "bidders");
        // The private bidders list is kept in descending bid order.
        Assert.Equal(bidders.Select(b => b.bid).OrderByDescending(b => b), bidders.Select(b => b.bid));
        // With 8 in stock, the eighth bid at index 7 is the lowest that still wins; the asking
        // price is £1 above it, and the closing price equals it.
        Assert.Equal(bidders[7].bid + 1, Auction.risingPrice);
        Assert.Equal(Auction.risingPrice - 1, Auction.closingPrice);
        Assert.Equal("£" + bidders[0].bid, Auction.textTopBid[set].text);
        // Set 11 shows the eight winners reordered, with ties going to the higher bid number;
        // other sets show the list as it stands.
        IEnumerable<Bidder> board = set == 11 ? bidders.Take(8).OrderByDescending(b => b.bid).ThenByDescending(b => b.bidNumber) : bidders;
        // Layer 1 of the animator decides whether the leaderboard is on its clone texts or its
        // first ones, so the test reads whichever is showing.
        bool clonesShown = Graphics.GetCurrentAnimatorStateInfo(1).IsName("LeadingToLeadingClones");
        Text[][] names = clonesShown ? new[] { Auction.textLeadingNameClone1, Auction.textLeadingNameClone2, Auction.textLeadingNameClone3, Auction.textLeadingNameClone4, Auction.textLeadingNameClone5, Auction.textLeadingNameClone6 }
            : new[] { Auction.textLeadingName1, Auction.textLeadingName2, Auction.textLeadingName3, Auction.textLeadingName4, Auction.textLeadingName5, Auction.textLeadingName6 };
        Text[][] bids = clonesShown ? new[] { Auction.textLeadingBidClone1, Auction.textLeadingBidClone2, Auction.textLeadingBidClone3, Auction.textLeadingBidClone4, Auction.textLeadingBidClone5, Auction.textLeadingBidClone6 }
            : new[] { Auction.textLeadingBid1, Auction.textLeadingBid2, Auction.textLeadingBid3, Auction.textLeadingBid4, Auction.textLeadingBid5, Auction.textLeadingBid6 };
        Assert.Equal(board.Take(6).Select(b => b.firstName + " £" + b.bid), names.Zip(bids, (n, b) => n[set].text + " " + b[set].text));
        bool outbidClonesShown = Graphics.GetCurrentAnimatorStateInfo(2).IsName("OutbidToOutbidClones");
        // The outbid board shows bidders[8], the highest bid outside the eight winners; layer 2
        // picks clone or first text.
        Assert.Equal("£" + bidders[8].bid, (outbidClonesShown ? Auction.textOutbidBidClone1 : Auction.textOutbidBid1)[set].text);
    }

    [Fact]
    public void RisingBoardTogglesShowOneBoardAtATime()
    {
        Start(RisingLot, 11, "speed");
        // On set 11 the leaderboard, outbid and top bid boards can all be on together.
        Run("toggle risingToggleLeaderboard on|toggle risingToggleOutbid on|toggle risingToggleTopBid on");
        Assert.True(Graphics.GetBool("Leaderboard") && Graphics.GetBool("Outbid") && Graphics.GetBool("TopBid"));
        // Turning bids-in on switches the leaderboard and outbid toggles and parameters off, and
        // turning the leaderboard back on clears bids-in.
        Run("toggle risingToggleBidsIn on");
        Assert.True(Graphics.GetBool("BidsIn"));
        Assert.False(Auction.risingToggleLeaderboard.isOn || Auction.risingToggleOutbid.isOn || Graphics.GetBool("Leaderboard") || Graphics.GetBool("Outbid"));
        Run("toggle risingToggleLeaderboard on");
        Assert.False(Graphics.GetBool("BidsIn"));
        Assert.False(Auction.risingToggleSplitBoards.interactable);

        player = new Player();
        Start(RisingLot, 26);
        // Set 26 hides the top bid toggle, and its top bid box toggle sets the TopBid parameter
        // instead.
        Assert.False(Auction.risingToggleTopBid.gameObject.activeSelf);
        Run("toggle risingToggleTopBidBox on|toggle risingToggleSplitBoards on|click auctionButtonOpen|wait 30");
        Assert.True(Graphics.GetBool("TopBid") && Graphics.GetBool("SplitBoards"));
        Assert.StartsWith("top bid £", Auction.textTopBid[26].text);
        Assert.False(Auction.risingToggleBidsIn.interactable);
    }

    /// <summary>
    /// Main choice M takes the lot quantity of 3; two AddChoice calls open rows for L and XL, and
    /// S, L and XL have 12 each.
    /// </summary>
    const string FourChoices = "type inputLotDescription cotton shirt|type inputGuidePrice 60|toggle choiceButton on|type inputQuantity 3|type inputChoiceVariantType size|type inputChoice[0] M"
        + "|type inputChoice[1] S|call AddChoice add|call AddChoice add|type inputChoice[2] L|type inputChoice[3] XL|type inputChoiceQuantity[1] 12|type inputChoiceQuantity[2] 12"
        + "|type inputChoiceQuantity[3] 12|call RandomPhone 0";

    [Fact]
    public void ChoiceAuctionSellsEachChoiceOutThenCloses()
    {
        Start(FourChoices, 14);
        Run("click auctionButtonOpen|click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus|wait 120");
        int[] bids = Get<int[]>(Auction, "choicesBidsPlaced");
        Assert.Equal(new[] { 3, 12, 12, 12, 0 }, bids);
        Assert.Equal("3 / 12 / 12 / 12", Auction.statsBidsPlacedChoice.text);
        Assert.Equal(new[] { false, true, true, true, false }, Get<bool[]>(Auction, "choicesLimited"));
        Assert.True(Graphics.GetBool("MainChoiceGone") && Graphics.GetBool("OtherChoicesGone") && Graphics.GetBool("CloseAuction"));
        Assert.Equal("exit", Label(Auction.auctionButtonExit));
    }

    [Fact]
    public void EveryChoiceLeftIsChosenOnceTheMainChoiceHasSoldOut()
    {
        Start(FourChoices, 14);
        Run("click auctionButtonOpen|click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus");
        int[] bids = Get<int[]>(Auction, "choicesBidsPlaced");
        // These loops poll the array fetched once, so they rely on the scene updating that same
        // array in place.
        while (bids[0] < 3)
        {
            Run("wait 0.1");
        }
        // ToArray takes a copy: the counts at the moment the main choice sold out.
        int[] atMainSoldOut = bids.ToArray();
        while (bids.Sum() < atMainSoldOut.Sum() + 12)
        {
            Run("wait 0.1");
        }
        // Across the next 12 bids, each of S, L and XL must have gained at least one.
        Assert.All(new[] { 1, 2, 3 }, choice => Assert.True(bids[choice] > atMainSoldOut[choice]));
    }

    [Fact]
    public void NextChoiceCyclesThroughTheChoicesLeft()
    {
        Start(ChoiceLot, 23);
        // The plural text carries the choice's quantity: 5 for M, 4 for S.
        Assert.Equal(("size M", "5"), (Auction.textChoiceVariant[23].text, Auction.textChoiceVariantPlural[23].text));
        Run("click graphicsButtonNextChoice");
        Assert.Equal(("size S", "4"), (Auction.textChoiceVariant[23].text, Auction.textChoiceVariantPlural[23].text));
        // Two more clicks go through L and back to M, so the three choices cycle.
        Run("click graphicsButtonNextChoice|click graphicsButtonNextChoice");
        Assert.Equal("size M", Auction.textChoiceVariant[23].text);

        Run("click auctionButtonOpen|click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus|wait 120");
        Assert.Equal(new[] { 5, 4, 6, 0, 0 }, Get<int[]>(Auction, "choicesBidsPlaced"));
        Assert.False(Auction.graphicsButtonNextChoice.interactable);
        Assert.Equal("exit", Label(Auction.auctionButtonExit));
    }

    [Fact]
    public void TimeoutClockIsSetSpawnedAndClosesTheAuctionAtZero()
    {
        Start(FallingLot.Replace("inputQuantity 25", "inputQuantity 1000"), 23);
        // Thirteen adds reach 5:00, and twenty minuses from there stop at 0:15.
        Run(string.Concat(Enumerable.Repeat("click timeoutButtonTimerAdd|", 13)));
        Assert.Equal("5:00", Auction.timeoutInputTimer.text);
        Run(string.Concat(Enumerable.Repeat("click timeoutButtonTimerMinus|", 20)));
        Assert.Equal("0:15", Auction.timeoutInputTimer.text);
        // One add from 0:15 gives 0:30; spawning the clock locks both buttons and shows the time
        // on set 23.
        Run("click timeoutButtonTimerAdd|toggle timeoutToggleSpawnClock on");
        Assert.True(Graphics.GetBool("Clock"));
        Assert.False(Auction.timeoutButtonTimerAdd.interactable || Auction.timeoutButtonTimerMinus.interactable);
        Assert.Equal("0:30", Auction.textTimeLeft[23].text);
        Run("toggle timeoutToggleSpawnClock off");
        Assert.False(Graphics.GetBool("Clock"));
        Assert.True(Auction.timeoutButtonTimerAdd.interactable);

        // After 10 s of the 30, the set shows 0:21.
        Run("click timeoutButtonStartClock|wait 10");
        Assert.False(Auction.auctionButtonOpen.interactable);
        Assert.Equal("0:21", Auction.textTimeLeft[23].text);
        // 22 s more passes zero: the auction closes, the timer input is emptied, and the elapsed
        // time reads just over 31 s.
        Run("wait 22");
        Assert.Equal("exit", Label(Auction.auctionButtonExit));
        Assert.Equal("", Auction.timeoutInputTimer.text);
        Assert.InRange(Auction.timeElapsed, 31, 31.2f);
    }

    [Fact]
    public void TimedRisingAuctionClosesAfterFourMinutes()
    {
        // The timed option on a rising lot leaves the start clock button off.
        Start(RisingLot + "|toggle timedButton on", 11, "speed");
        Assert.False(Auction.timeoutButtonStartClock.interactable);
        // 120 s after opening, 2:00 of the four minutes remains and the close button is off.
        Run("click auctionButtonOpen|wait 120");
        Assert.False(Auction.auctionButtonClose.interactable);
        Assert.Equal("2:00", Auction.statsTimeRemaining.text);
        Run("wait 3");
        Assert.True(Graphics.GetBool("Clock"));
        // At 241 s the auction has closed, and the report then shows 4:00 elapsed.
        Run("wait 118");
        Assert.Equal("exit", Label(Auction.auctionButtonExit));
        Run("click auctionButtonExit|wait 0.2");
        Assert.Equal("4:00", Report.textTimeElapsed.text);

        player = new Player();
        // Set 26 gives the clock meter's speed as an animator parameter, read through the
        // animator's text form.
        Start(RisingLot + "|toggle timedButton on", 26);
        Run("click auctionButtonOpen|wait 125");
        Assert.Contains("ClockMeterSpeed=0.00826", Graphics.ToString());
    }

    [Fact]
    public void ClosingARisingAuctionFixesItsWinnersAndExitGoesToTheReport()
    {
        Start(RisingLot, 0);
        // Closing after 60 s fixes the price at one under the asking price, with eight winners for
        // the eight in stock.
        Run("click auctionButtonOpen|wait 60|click auctionButtonClose");
        Assert.Equal(Auction.risingPrice - 1, Auction.closingPrice);
        Assert.Equal(8, Auction.winningBids);
        Assert.False(Auction.auctionButtonClose.interactable || Auction.timeoutButtonStartClock.interactable);
        Assert.Equal("exit", Label(Auction.auctionButtonExit));
        // The phone lines are shut within 3.1 s of closing.
        Run("wait 3.1");
        Assert.False(Get<bool>(Auction, "phoneLinesOpen"));
        Run("click auctionButtonExit|wait 0.1");
        Assert.IsType<AuctionReport>(player.script);
    }

    [Fact]
    public void SoldOutFallingAuctionClosesItselfAndExitBeforeTheAuctionLeavesForTheMenu()
    {
        // Three in stock and a megadrop to £1 sell out within 20 s.
        Start(FallingLot.Replace("inputQuantity 25", "inputQuantity 3"), 7, "drop");
        Run("click auctionButtonOpen|click fallButtonMegadrop|wait 20");
        Assert.Equal((0, 3, 3, 1m), (Auction.currentQuantity, Auction.winningBids, BidsPlaced, Auction.closingPrice));
        Assert.False(Auction.fallButtonMegadrop.interactable || Auction.fallButtonPoundsPlus.interactable || Auction.fallToggleFreefall.interactable || Auction.pulseTogglePrice.interactable);

        player = new Player();
        Start(FallingLot, 7, "drop");
        // Exit before the auction has opened goes to MainMenu, and the player answers with the
        // message that ends its run; Run would fail on any answer, so player.Run is called
        // directly.
        Assert.Equal("MainMenu is not part of this program: the run ends", player.Run("click auctionButtonExit"));
    }

    /// <summary>
    /// Each row gives commands and the animator parameters that must then be on and off; a toggled
    /// control can still leave its parameter off, as PulsePrice does in the first row.
    /// </summary>
    [Theory]
    [InlineData(FallingLot, 3, "bid", "toggle graphicsToggleRedGraphics on|toggle graphicsToggleSwapColours on|toggle graphicsToggleXmas on|toggle graphicsToggleCollapse on"
        + "|toggle pulseTogglePrice on|toggle pulseToggleQuantity on|click dogButtonNextDOG", "Clearance Snow SwapColours Collapse PulseQuantity", "PulsePrice")]
    [InlineData(FallingLot, 6, "bid", "toggle effectsTogglePrice on|toggle effectsToggleQuantity on|toggle pulseTogglePrice on|key LeftShift|toggle pulseToggleQuantity on",
        "EffectsPrice EffectsQuantity PulsePrice PulseQuantity", "")]
    [InlineData(FallingLot, 10, "drop", "toggle effectsToggleCoins on|toggle graphicsToggleHideGraphics on", "EffectsCoins", "")]
    [InlineData(FallingLot, 23, "bid", "toggle graphicsToggleQuantitySold on|toggle graphicsToggleHidePrice on|toggle graphicsToggleHideQuantity on", "QuantitySold HidePrice HideQuantity", "")]
    [InlineData(RisingLot, 1, "bid", "toggle graphicsToggleFont on", "AltBidFont", "")]
    [InlineData(RisingLot, 11, "speed", "toggle pulseToggleClock on|toggle pulseTogglePrice on", "PulsePrice", "PulseClock")]
    public void GraphicsControlsSetTheirAnimatorParameters(string lot, int set, string channel, string commands, string on, string off)
    {
        Start(lot, set, channel);
        Run(commands);
        Assert.All(on.Split(' '), parameter => Assert.True(Graphics.GetBool(parameter), parameter));
        // RemoveEmptyEntries keeps an empty off list from checking a parameter named by the empty
        // string.
        Assert.All(off.Split(' ', System.StringSplitOptions.RemoveEmptyEntries), parameter => Assert.False(Graphics.GetBool(parameter), parameter));
        // These four choices are remembered in PlayerPrefs; each test's prefs file starts without
        // them, so the unused ones read 0.
        Assert.Equal(commands.Contains("RedGraphics") ? 1 : 0, PlayerPrefs.GetInt("PreviousRedGraphics"));
        Assert.Equal(commands.Contains("Xmas") ? 1 : 0, PlayerPrefs.GetInt("PreviousXmas"));
        Assert.Equal(commands.Contains("Font") ? 1 : 0, PlayerPrefs.GetInt("PreviousFont"));
        Assert.Equal(commands.Contains("NextDOG") ? 1 : 0, PlayerPrefs.GetInt("PreviousDOG"));
        Assert.Equal(commands.Contains("HideGraphics") ? 0 : 1, Auction.graphicsSet[set].GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void CustomDOGTextIsShownAndItsPresetsCycle()
    {
        // The presets are saved before Start so that the auction scene finds them when it loads.
        PlayerPrefs.SetString("SavedCustomDOG0", "BIG DEALS");
        PlayerPrefs.SetString("SavedCustomDOG1", "LAST CHANCE");
        Start(FallingLot, 17);
        Run("type dogInputCustom SALE");
        Assert.Equal("SALE", Auction.textInfoStrip[17].text);
        Assert.Equal("SALE", PlayerPrefs.GetString("PreviousCustomDOGText"));
        // Next preset replaces the custom text with the first saved preset; three presses go BIG
        // DEALS, LAST CHANCE and back to BIG DEALS, and the input shows it too.
        Run("click dogButtonNextPreset");
        Assert.Equal("BIG DEALS", Auction.textInfoStrip[17].text);
        Run("click dogButtonNextPreset|click dogButtonNextPreset");
        Assert.Equal("BIG DEALS", Auction.dogInputCustom.text);
    }

    /// <summary>
    /// Each row lists the controls that must be interactable on that set and channel, and those
    /// that must not.
    /// </summary>
    [Theory]
    [InlineData(FallingLot, 3, "bid", "graphicsToggleRedGraphics graphicsToggleSwapColours fallButtonClearancePlunge fallButtonAvalanchePlunge dogButtonNextDOG",
        "fallButtonBellsPlunge graphicsToggleHidePrice graphicsToggleFont effectsTogglePrice risingToggleLeaderboard fallButtonPenniesPlus dogInputCustom tickerToggleInfoStrap timeoutToggleSpawnClock")]
    [InlineData(FallingLot, 23, "bid", "fallButtonBellsPlunge graphicsToggleHidePrice effectsTogglePrice fallButtonPenniesPlus tickerToggleInfoStrap timeoutToggleSpawnClock",
        "graphicsToggleRedGraphics graphicsToggleSwapColours fallButtonAvalanchePlunge dogButtonNextDOG graphicsToggleXmas graphicsButtonNextChoice")]
    [InlineData(RisingLot, 11, "speed", "risingToggleLeaderboard risingToggleBidsIn graphicsButtonRaceLights pulseToggleClock graphicsToggleFont",
        "fallButtonPlunge fallButtonMegadrop fallInputTargetPrice risingToggleSplitBoards graphicsToggleCollapse")]
    public void ControlsTheSetLacksAreDisabled(string lot, int set, string channel, string enabled, string disabled)
    {
        Start(lot, set, channel);
        foreach (string control in enabled.Split(' '))
        {
            // Controls are fetched by field name and read as Selectable, the base of the buttons,
            // toggles and inputs; the name labels a failure.
            Assert.True(((Selectable)typeof(Auction).GetField(control).GetValue(Auction)).interactable, control);
        }
        foreach (string control in disabled.Split(' '))
        {
            Assert.False(((Selectable)typeof(Auction).GetField(control).GetValue(Auction)).interactable, control);
        }
    }
}
