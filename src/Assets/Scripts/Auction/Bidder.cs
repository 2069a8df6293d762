// A caller of the rising price auction: GetBidderAndLocationRising builds one for each bid and ranks them by bid.
public class Bidder
{
    public string firstName;
    public int bid;
    /// <summary>
    /// This orders equal bids on set 11's board, where the higher number ranks first.
    /// </summary>
    public int bidNumber;

    public Bidder(string firstName, string place, int bid, int bidNumber)
    {
        this.firstName = firstName;
        this.bid = bid;
        this.bidNumber = bidNumber;
    }
}
