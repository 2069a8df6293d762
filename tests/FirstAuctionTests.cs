/*
 * Runs a falling auction from the £120 gold locket lot until its timeout clock closes it, then
 * follows exit to the report and checks the report's figures against the closed auction's fields.
 */
using System.Globalization;
using Xunit;

public class FirstAuctionTests : Game
{
    [Fact]
    public void FallingAuctionClosedByTheTimeoutClockIsReported()
    {
        Start(FallingLot, 6);
        Assert.Equal("0906 954 " + AuctionSetup.Instance.phoneNumber3, Auction.textPhoneNumber[6].text);
        Assert.Equal("120", Auction.textPrice[6].text);
        Assert.Equal("25", Auction.textQuantity[6].text);

        Run("click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus|click timeoutButtonStartClock|wait 130");
        Assert.True(Auction.callsPlaced > 0);
        Assert.True(Auction.fallingPrice < 120);
        Assert.Equal("exit", Label(Auction.auctionButtonExit));
        // The reference is kept because exit replaces the player's script with the report.
        Auction auction = Auction;

        Run("click auctionButtonExit|wait 0.2");
        Assert.Equal("gold locket", Report.textLot.text);
        Assert.Equal("<size=18>£</size>" + auction.closingPrice.ToString("n2"), Report.textClosingPrice.text);
        Assert.Equal(auction.winningBids.ToString(), Report.textWinningBids.text);
        // Profit adds the item margin and postage margin on each winning bid to the phone revenue,
        // formatted as en-GB currency.
        decimal total = (auction.closingPrice - auction.auctionUnitCost) * auction.winningBids + (auction.auctionPostageCharge - auction.auctionPostageCost) * auction.winningBids
            + auction.auctionPhoneRevenuePerCall * auction.callsPlaced;
        Assert.Equal(total.ToString("C", CultureInfo.GetCultureInfo("en-GB")), Report.textTotalProfit.text);
    }
}
