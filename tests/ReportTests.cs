/*
 * Checks the earnings report reached after an auction ends: its text fields, the score it works
 * out and the running totals it saves in PlayerPrefs. Each test drives the game through
 * pipe-separated steps given to Run. It then reads the report's fields, or calls CalculateScore
 * directly after changing the auction's values. The last test follows the report's button back
 * into setup, or on into a campaign's next auction.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class ReportTests : Game
{
    /// <summary>
    /// Report money amounts carry this size-16 pound sign; only the closing price uses a size-18
    /// one, as the expected list shows.
    /// </summary>
    const string Pound = "<size=16>£</size>";

    [Fact]
    public void RisingAuctionReportShowsItsEarningsScoreAndAddsToTheStatistics()
    {
        Start(RisingLot, 0);
        Run("click auctionButtonOpen|wait 90|click auctionButtonClose|wait 4");
        // The auction is kept in a local before exiting, and its closing price, winning bids,
        // calls and web bids feed every expected figure below.
        Auction auction = Auction;
        // These totals are seeded before the exit click so the last assertions can show the report
        // adding to them: TotalScore becomes 100 plus the shown score, and Graphics0 goes from 2
        // to 3.
        PlayerPrefs.SetInt("TotalScore", 100);
        PlayerPrefs.SetInt("Graphics0", 2);
        Run("click auctionButtonExit|wait 0.2");

        // The derived costs match the rounded strings: 200 / 5.4 ≈ 37.037 shows as £37.04, 6.99 /
        // 1.8 ≈ 3.883 as £3.88, and 1 / 1.58 ≈ 0.633 as £0.63.
        decimal closing = auction.closingPrice, unitCost = 200 / 5.4m, postageCost = 6.99m / 1.8m, perCall = 1 / 1.58m;
        int winning = auction.winningBids, calls = auction.callsPlaced;
        Assert.Equal(8, winning);
        // Expected texts pair up by position with the report fields in the second array; the
        // 90-second wait shows as 1:30 and no pre-bids as 0.
        Assert.Equal(new[] { "earnings for your rising price auction", "silver watch", Pound + "200.00", Pound + "37.04", "<size=18>£</size>" + closing.ToString("n2"), "1:30", "8",
                calls.ToString(), auction.webBids.ToString(), "0", "8", Pound + "6.99", Pound + "3.88", Pound + "1.00", Pound + "0.63", "new auction" },
            new[] { Report.textSubtitle, Report.textLot, Report.textGuide, Report.textUnitCost, Report.textClosingPrice, Report.textTimeElapsed, Report.textStartQuantity,
                Report.textCallsPlaced, Report.textWebBids, Report.textPreBids, Report.textWinningBids, Report.textPostageCharge, Report.textPostageCost,
                Report.textCallCharge, Report.textRevenuePerCall, Report.buttonNewAuctionText }.Select(t => t.text));
        // Each profit line spells out its sum before the result, and the result is worked from the
        // unrounded unit cost, not the shown 37.04.
        Assert.Equal($"({Pound}{closing:n2} - {Pound}37.04) * 8 = {Pound}{(closing - unitCost) * 8:n2}", Report.textLotProfit.text);
        Assert.Equal($"({Pound}6.99 - {Pound}3.88) * 8 = {Pound}{(6.99m - postageCost) * 8:n2}", Report.textPostageProfit.text);
        Assert.Equal($"{Pound}0.63 * {calls} = {Pound}{perCall * calls:n2}", Report.textPhoneProfit.text);
        decimal total = (closing - unitCost) * 8 + (6.99m - postageCost) * 8 + perCall * calls;
        // The total uses en-GB currency formatting, giving a form like £1,234.56 without the
        // size-tagged pound sign.
        Assert.Equal(total.ToString("C", CultureInfo.GetCultureInfo("en-GB")), Report.textTotalProfit.text);

        Assert.Equal(1, PlayerPrefs.GetInt("RisingAuctionsHeld"));
        // Saved totals are floats, so they are compared to two decimal places against the decimal
        // sums.
        Assert.Equal((float)closing * 8, PlayerPrefs.GetFloat("ItemRevenue"), 2);
        Assert.Equal(6.99f * 8, PlayerPrefs.GetFloat("PostageRevenue"), 2);
        Assert.Equal((float)(perCall * calls), PlayerPrefs.GetFloat("PhoneRevenue"), 2);
        Assert.Equal((float)(unitCost * 8), PlayerPrefs.GetFloat("ItemCosts"), 2);
        Assert.Equal((float)(postageCost * 8), PlayerPrefs.GetFloat("PostageCosts"), 2);
        Assert.Equal((float)total, PlayerPrefs.GetFloat("TotalProfit"), 2);
        Assert.Equal(100 + int.Parse(Report.textTotalScore.text), PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal((1000, 3, 1), (PlayerPrefs.GetInt("PossibleScore"), PlayerPrefs.GetInt("Graphics0"), PlayerPrefs.GetInt("Studio1")));
    }

    [Fact]
    public void ScoreIsCappedAndLosesFivePointsForEachPercentUnsold()
    {
        Start(FallingLot, 6);
        Run("click timeoutButtonStartClock|wait 125|click auctionButtonExit|wait 0.2");
        Auction auction = Auction.Instance;

        // Zero elapsed time, a closing price equal to unit cost and every unit sold give the
        // capped score of 600.
        auction.timeElapsed = 0;
        auction.closingPrice = auction.auctionUnitCost;
        auction.winningBids = auction.auctionQuantity;
        Report.CalculateScore();
        Assert.Equal("600", Report.textTotalScore.text);

        // Selling a fifth leaves 80 percent unsold, and 80 * 5 = 400 points off the cap leaves
        // 200.
        auction.winningBids = auction.auctionQuantity / 5;
        Report.CalculateScore();
        Assert.Equal("200", Report.textTotalScore.text);

        // A long elapsed time and a zero closing price drive the shown score down to 0.
        auction.timeElapsed = 3000;
        auction.closingPrice = 0;
        Report.CalculateScore();
        Assert.Equal("0", Report.textTotalScore.text);
    }

    [Fact]
    public void NewAuctionGoesBackToSetupAndACampaignGoesOnToItsNextAuction()
    {
        Start(FallingLot, 6);
        Run("click timeoutButtonStartClock|wait 125|click auctionButtonExit|wait 0.2|click buttonNewAuction");
        // Leaving the report puts a fresh AuctionSetup in charge rather than the earlier instance.
        Assert.IsType<AuctionSetup>(player.script);
        Assert.NotSame(AuctionSetup.Instance, player.script);

        // Campaign 4 is started and its first auction run to the end, so the report's button reads
        // next auction.
        Run("toggle campaignChoiceButton[4] on|call StartCampaign|wait 1|click auctionButtonOpen|click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus|wait 300|click auctionButtonExit|wait 0.2");
        Assert.Equal("next auction", Report.buttonNewAuctionText.text);
        Run("click buttonNewAuction|wait 1");
        // Following that button moves the campaign on to index 1 and loads that auction's lot.
        Assert.Equal(1, AuctionSetup.Instance.currentCampaignAuction);
        Assert.Equal(("cashmere scarf", 59m, 150, "0102"), (Auction.auctionLotDescription, Auction.auctionGuidePrice, Auction.auctionQuantity, Auction.auctionPhonePart3));
    }
}
