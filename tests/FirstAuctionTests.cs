using System.Globalization;
using Xunit;

public class FirstAuctionTests : Game
{
    [Fact]
    public void FallingAuctionClosedByTheTimeoutClockIsReported()
    {
        StartFallingLot(6, 1);
        Assert.Equal("0906 954 " + AuctionSetup.Instance.phoneNumber3, Text(Auction.textPhoneNumber));
        Assert.Equal("120", Text(Auction.textPrice));
        Assert.Equal("25", Text(Auction.textQuantity));

        Run("click fallButtonPoundsPlus", "click fallButtonPoundsPlus", "click fallButtonPoundsPlus", "click fallButtonPoundsPlus", "click timeoutButtonStartClock", "wait 130");
        Assert.False(Auction.auctionButtonOpen.interactable);
        Assert.True(Auction.callsPlaced > 0);
        Assert.True(Auction.fallingPrice < 120);
        Assert.Equal("exit", Auction.auctionButtonExit.GetComponentInChildren<UnityEngine.UI.Text>().text);
        decimal closing = Auction.closingPrice;
        int winning = Auction.winningBids;

        Run("click auctionButtonExit", "wait 0.2");
        Assert.Equal("gold locket", Report.textLot.text);
        Assert.Equal("<size=18>£</size>" + closing.ToString("n2"), Report.textClosingPrice.text);
        Assert.Equal(winning.ToString(), Report.textWinningBids.text);
        Auction auction = global::Auction.Instance;
        decimal total = (closing - auction.auctionUnitCost) * winning + (auction.auctionPostageCharge - auction.auctionPostageCost) * winning + auction.auctionPhoneRevenuePerCall * auction.callsPlaced;
        Assert.Equal(total.ToString("C", CultureInfo.GetCultureInfo("en-GB")), Report.textTotalProfit.text);
    }
}
