/*
 * Simulates bidders and bids for a TV-style auction and drives its on-screen graphics, all through
 * state shared across the partial Auction class. In a rising auction each new bidder gets a random
 * name or web/new label, a location and a bid; the bidders are then re-sorted into the leaderboard
 * lists, and once enough bids exist the minimum bid is raised. The falling auction only records
 * names and places for the scrolling ticker. The AuctionGraphicsInitialise methods fill the chosen
 * graphics set from AuctionSetup.Instance at start, and the shrink and price-update methods adjust
 * the price text as fallingPrice changes. Every graphics array is indexed by graphicsChoice, so
 * each holds an entry for the active set.
 */
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class Auction : MonoBehaviour
{
    #region Rising Price Auction

    /// <summary>
    /// Adds one simulated bidder for a rising auction, rebuilds the bidders ticker text, then
    /// re-sorts all bidders into the leaderboard lists. randomWebNew picks the bidder type: 0 is a
    /// web bid, 1–2 a new bidder, 3–6 a male name, and anything else a female name. The bid comes
    /// from GenerateBestBid with risingPrice as the floor, so every new bid is at least the current
    /// minimum.
    /// </summary>
    void GetBidderAndLocationRising(int randomWebNew)
    {
        #region Creating Bidder and Adding to LIST
        if (randomWebNew == 0 )
        {                   
            bidderNameAndPlace.Add(AuctionSetup.Instance.webText);
            // Web and new bidders get a location stored on the Bidder, but only the label itself
            // goes into bidderNameAndPlace, so the ticker shows no place for them.
            bidders.Add(new Bidder(AuctionSetup.Instance.webText, bidderLocations[Random.Range(0, bidderLocations.Length - 1)].ToUpper(), GenerateBestBid(risingPrice, (int)auctionGuidePrice), bidsPlaced));
        }
        else if (randomWebNew >= 1 && randomWebNew <= 2)
        {
            bidderNameAndPlace.Add(AuctionSetup.Instance.newText);
            bidders.Add(new Bidder(AuctionSetup.Instance.newText, bidderLocations[Random.Range(0, bidderLocations.Length - 1)].ToUpper(), GenerateBestBid(risingPrice, (int)auctionGuidePrice), bidsPlaced));
        }
        else if (randomWebNew >= 3 && randomWebNew <= 6)
        {
            // One index is drawn and reused for the name, so the ticker entry and the Bidder
            // record carry the same lower-cased name.
            int i = Random.Range(0, bidderNamesMale.Length - 1);
            string place = bidderLocations[Random.Range(0, bidderLocations.Length - 1)].ToUpper();
            bidderNameAndPlace.Add(bidderNamesMale[i].ToLower() + AuctionSetup.Instance.biddersPlaceSpacing + place);
            bidders.Add(new Bidder(bidderNamesMale[i].ToLower(), place, GenerateBestBid(risingPrice, (int)auctionGuidePrice), bidsPlaced));
        }
        else
        {
            int i = Random.Range(0, bidderNamesFemale.Length - 1);
            string place = bidderLocations[Random.Range(0, bidderLocations.Length - 1)].ToUpper();
            bidderNameAndPlace.Add(bidderNamesFemale[i].ToLower() + AuctionSetup.Instance.biddersPlaceSpacing + place);
            bidders.Add(new Bidder(bidderNamesFemale[i].ToLower(), place, GenerateBestBid(risingPrice, (int)auctionGuidePrice), bidsPlaced));
        }

        #endregion
        //Add Ticker Text

        if (AuctionSetup.Instance.graphicsChoice == 11)
        {
            // Graphics set 11 lists at most the two most recent bidders, newest first. The ticker
            // relies on bidderNameAndPlace holding at least as many entries as the names it reads
            // back from its end.
            if (bidsPlaced >= 2) 
            {
                biddersTickerText = AuctionSetup.Instance.tickerBiddersIntro + bidderNameAndPlace[bidderNameAndPlace.Count - 1] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 2];
            }

            else if (bidsPlaced == 1) 
            {                                
                biddersTickerText = AuctionSetup.Instance.tickerBiddersIntro + bidderNameAndPlace[bidderNameAndPlace.Count - 1];
            }
        }

        else //Default
        {
            // The other sets list up to six of the most recent bidders, newest first, so each
            // branch reads back min(bidsPlaced, 6) entries from the end of the list. With
            // bidsPlaced 0, biddersTickerText is left unchanged.
            if (bidsPlaced >= 6)//if six or more bidders have placed, this consider the last six bidders
            {
                biddersTickerText = AuctionSetup.Instance.tickerBiddersIntro + bidderNameAndPlace[bidderNameAndPlace.Count - 1] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 2] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 3] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 4] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 5] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 6];
            }

            else if (bidsPlaced == 5) //else move down the list depending on the amount of bidders
            {
                biddersTickerText = AuctionSetup.Instance.tickerBiddersIntro + bidderNameAndPlace[bidderNameAndPlace.Count - 1] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 2] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 3] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 4] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 5];
            }

            else if (bidsPlaced == 4)
            {
                biddersTickerText = AuctionSetup.Instance.tickerBiddersIntro + bidderNameAndPlace[bidderNameAndPlace.Count - 1] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 2] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 3] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 4];
            }

            else if (bidsPlaced == 3)
            {
                biddersTickerText = AuctionSetup.Instance.tickerBiddersIntro + bidderNameAndPlace[bidderNameAndPlace.Count - 1] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 2] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 3];
            }

            else if (bidsPlaced == 2)
            {
                biddersTickerText = AuctionSetup.Instance.tickerBiddersIntro + bidderNameAndPlace[bidderNameAndPlace.Count - 1] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 2];
            }

            else if (bidsPlaced == 1)
            {
                biddersTickerText = AuctionSetup.Instance.tickerBiddersIntro + bidderNameAndPlace[bidderNameAndPlace.Count - 1];
            }
        }

        // winningBids counts bids that currently hold one of the items on offer, so it can never
        // exceed currentQuantity. For example, with a quantity of 3 the fourth bidder leaves it at
        // 3.
        winningBids++;
        if(winningBids> currentQuantity)
        {
            winningBids = currentQuantity;
        }
        // Sorting highest bid first puts the current winners at the front of the list. That front
        // segment is what the Take below and the risingPrice step rely on.
        bidders = bidders.OrderByDescending(bidder => bidder.bid).ToList();
        if (bidsPlaced > 0)
        {
            // The sorted lists are cleared and refilled on every call so they mirror bidders in
            // the same order, index for index.
            sortedBids.Clear();
            sortedNames.Clear();

            foreach (Bidder bidder in bidders)
            {
                sortedBids.Add(bidder.bid);
                sortedNames.Add(bidder.firstName);
            }

            sortedBidsAltLeaderboardDisplay.Clear();
            sortedNamesAltLeaderboardDisplay.Clear();

            // Only the winning bids go into the alternative leaderboard. Among equal bids, the one
            // with the higher bidNumber is listed first.
            biddersAltLeaderboardDisplay = bidders.Take(winningBids).ToList();
            biddersAltLeaderboardDisplay = biddersAltLeaderboardDisplay.OrderByDescending(bidder => bidder.bid).ThenByDescending(bidder => bidder.bidNumber).ToList();
            
            foreach(Bidder bidder in biddersAltLeaderboardDisplay)
            {
                sortedBidsAltLeaderboardDisplay.Add(bidder.bid);
                sortedNamesAltLeaderboardDisplay.Add(bidder.firstName);
            }
        }
        
        // Once the winners fill every item, the next bid must beat the lowest winning bid by one.
        // For example, with a quantity of 3 and sorted bids 50, 40, 30, risingPrice becomes 31.
        // This needs sortedBids to hold at least currentQuantity entries, and it is only refilled
        // when bidsPlaced is above 0.
        if (bidsPlaced >= currentQuantity)
        {
            risingPrice = sortedBids[currentQuantity - 1] + 1;

        }
    }
#endregion
    #region falling price auction
    /// <summary>
    /// Falling-auction counterpart of GetBidderAndLocationRising, using the same randomWebNew
    /// bands. No bid is generated here; names and places are kept in the parallel lists bidderName
    /// and bidderPlace, with the combined ticker entry in bidderNameAndPlace.
    /// </summary>
    void GetBidderAndLocationFalling(int randomWebNew)
        {
            if (randomWebNew == 0)                                                    //Web Bid
            {
                // A place is still drawn for web bids so that bidderName and bidderPlace keep
                // equal lengths and matching indices, even though the ticker entry is the label
                // alone.
                bidderName.Add(AuctionSetup.Instance.webText);
                bidderPlace.Add(bidderLocations[Random.Range(0, bidderLocations.Length - 1)].ToUpper());
                bidderNameAndPlace.Add(AuctionSetup.Instance.webText);
            }
            else if (randomWebNew >= 1 && randomWebNew <= 2)                         //New Bid   
            {
                bidderName.Add(AuctionSetup.Instance.newText);
                bidderPlace.Add(bidderLocations[Random.Range(0, bidderLocations.Length - 1)].ToUpper());
                bidderNameAndPlace.Add(AuctionSetup.Instance.newText);
            }
            else if (randomWebNew >= 3 && randomWebNew <= 6)                         //Male   
            {
                bidderName.Add(bidderNamesMale[Random.Range(0, bidderNamesMale.Length - 1)].ToLower());
                bidderPlace.Add(bidderLocations[Random.Range(0, bidderLocations.Length - 1)].ToUpper());
                // The ticker entry is built from the entries just appended, so it always pairs
                // this call's name with this call's place.
                bidderNameAndPlace.Add(bidderName[bidderName.Count - 1] + AuctionSetup.Instance.biddersPlaceSpacing + bidderPlace[bidderPlace.Count - 1]);
            }
            else                                                                            //Female   
            {
                bidderName.Add(bidderNamesFemale[Random.Range(0, bidderNamesFemale.Length - 1)].ToLower());
                bidderPlace.Add(bidderLocations[Random.Range(0, bidderLocations.Length - 1)].ToUpper());
                bidderNameAndPlace.Add(bidderName[bidderName.Count - 1] + AuctionSetup.Instance.biddersPlaceSpacing + bidderPlace[bidderPlace.Count - 1]);            
            }

            // Unlike the rising auction, every graphics set here shows up to six recent bidders,
            // newest first. Nothing changes when bidsPlaced is 0.
            if (bidsPlaced >= 6)
            { 
                biddersTickerText = AuctionSetup.Instance.tickerBiddersIntro + bidderNameAndPlace[bidderNameAndPlace.Count - 1] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 2] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 3] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 4] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 5] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 6];          
            }
            else if (bidsPlaced == 5)//else move down the list depending on the amount of bidders
            { 
                biddersTickerText = AuctionSetup.Instance.tickerBiddersIntro + bidderNameAndPlace[bidderNameAndPlace.Count - 1] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 2] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 3] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 4] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 5];
            }

            else if (bidsPlaced == 4)
            {
                biddersTickerText = AuctionSetup.Instance.tickerBiddersIntro + bidderNameAndPlace[bidderNameAndPlace.Count - 1] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 2] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 3] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 4];
            }

            else if (bidsPlaced == 3)
            {
                biddersTickerText = AuctionSetup.Instance.tickerBiddersIntro + bidderNameAndPlace[bidderNameAndPlace.Count - 1] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 2] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 3];
            }

            else if (bidsPlaced == 2)
            {
                biddersTickerText = AuctionSetup.Instance.tickerBiddersIntro + bidderNameAndPlace[bidderNameAndPlace.Count - 1] + AuctionSetup.Instance.biddersElementSpacing + bidderNameAndPlace[bidderNameAndPlace.Count - 2];
            }

            else if (bidsPlaced == 1)
            {
                biddersTickerText = AuctionSetup.Instance.tickerBiddersIntro + bidderNameAndPlace[bidderNameAndPlace.Count - 1];
            }
        }
    #endregion

    //Assign the next bid as a random value above a minimum, with the largest bids capped below a maximum, using a probability system
    public int GenerateBestBid(int minimumBid, int maximumBid)
    {       
        // The float overload of Random.Range includes both ends, so chance falls in [0, 1]. The
        // int overloads below exclude their upper bound. The bands are: up to 0.1 gives min or
        // min+1; above 0.1 up to 0.4 gives min+2..min+5; above 0.4 and below 0.9 gives
        // min+6..min+11; and 0.9 or more falls through to the last line.
        float chance = Random.Range(0f, 1f);
        if(chance <= 0.1f)
        {
            return Random.Range(minimumBid, minimumBid + 2);
        }
        
        if(chance > 0.1f && chance <= 0.4f)
        {
            return Random.Range(minimumBid+2, minimumBid + 6);
        }
        
        if(chance > 0.4f && chance < 0.9f)
        {
            return Random.Range(minimumBid + 6, minimumBid + 12);
        }
        
            // Only this top band uses maximumBid, giving min+12 up to maximumBid-11. For example,
            // with minimumBid 20 and maximumBid 100 the result lies between 32 and 89.
            return Random.Range(minimumBid + 12, maximumBid - 10);

    }

    /// <summary>
    /// Sums coeffs[i] * x^i, with coefficients in ascending powers of x. xPower is multiplied by x
    /// after each term, so no power is recomputed. For example, coeffs {1, 2, 3} at x = 2 give 1 +
    /// 4 + 12 = 17. An empty array gives 0.
    /// </summary>
    public static float EvaluatePolynomial(float[] coeffs, float x)
    {
        float result = 0;
        float xPower = 1;
        for (int i = 0; i < coeffs.Length; i++)
        {
            result = result + (xPower * coeffs[i]);
            xPower = xPower * x;
        }
        return result;
    }

    /// <summary>
    /// Picks a random choice variant that still has stock, then books one sale against it.
    /// choicesCurrentQuantity and choicesBidsPlaced are indexed by choice number.
    /// </summary>
    void ChooseAChoice()
    {
        // The candidate list is only rebuilt while currentQuantity is 0 or more; otherwise the
        // previous call's candidates are reused.
        if (currentQuantity >= 0)
        {
            choicesToChooseFrom.Clear();
            for (int i = 0; i < AuctionSetup.Instance.numberOfChoices; i++)
            {
                if (choicesCurrentQuantity[i] >= 1)
                {
                    choicesToChooseFrom.Add(i);
                }
            }
        }
        // At least one candidate is needed: with an empty list, indexing [0] throws. The int
        // Random.Range excludes Count, so every candidate index can be drawn.
        if (choicesToChooseFrom.Count > 1)
        {
            currentChoice = choicesToChooseFrom[Random.Range(0, choicesToChooseFrom.Count)];
        }
        else
        {
            currentChoice = choicesToChooseFrom[0];
        }

        choicesCurrentQuantity[currentChoice] -= 1;
        choicesBidsPlaced[currentChoice] += 1;

        // When any choice other than 0 sells out, one entry is removed from the end of
        // choicesShown, so that list shrinks by one per exhausted choice.
        if (currentChoice != 0 && choicesCurrentQuantity[currentChoice] == 0)
        {
            choicesShown.RemoveAt(choicesShown.Count - 1);
        }
    }

    /// <summary>
    /// Fills preBids with between 0 and 24 opening bids, since the int Random.Range excludes 25.
    /// Each bid is drawn between 1 and a limit derived from the guide price.
    /// </summary>
    void PreBidsInitialise()
    {
        numberOfPreBids = Random.Range(0, 25);

        for (int i = 0; i < numberOfPreBids; i++)
        {
            preBids.Add(GeneratePreBid(1, (int)auctionGuidePrice));
        }
    }

    /// <summary>
    /// probability is in [0, 1]. Up to 0.2 gives min or min+1; above 0.2 up to 0.6 gives min..14;
    /// above 0.6 gives up to 70% of the maximum. Integer division happens first, so maximumBid 95
    /// gives 95 / 10 * 7 = 63, and the bid is between min and 62.
    /// </summary>
    int GeneratePreBid(int minimumBid, int maximumBid)
    {
        int preBid;
        float probability = Random.Range(0f, 1f);
        if(probability <= 0.2f)
        {
            preBid = Random.Range(minimumBid, minimumBid + 2);
        }
        else if(probability > 0.2f && probability <= 0.6f)
        {
            preBid = Random.Range(minimumBid, 15);
        }
        else
        {
            preBid = Random.Range(minimumBid, maximumBid / 10 * 7);
            // The floor of 1 is applied only in this top band.
            if(preBid < 1)
            {
                preBid = 1;
            }
        }

        return preBid;
    }

    //Here all the GRAPHICS are initialised 
    void AuctionGraphicsInitialiseGraphicsSet()
    {
        // Only the chosen set is switched on here; this method does not deactivate the other
        // entries of graphicsSet.
        graphicsSet[AuctionSetup.Instance.graphicsChoice].SetActive(true);//Activates the chosen graphic  

        if (AuctionSetup.Instance.sharedGraphicsSet) //If the graphic is from a shared graphic set, this means the animator needs each state to be "activated" to play, this corresponds to each channel
        {
            // A channel name other than Bid, Drop or Speed sets no animator state, even for a
            // shared set.
            if(AuctionSetup.Instance.channelName == "Bid")
            {
                animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("Bid", true);
            }
            else if (AuctionSetup.Instance.channelName == "Drop")
            {
                animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("Drop", true);
            }
            else if (AuctionSetup.Instance.channelName == "Speed")
            {
                animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("Speed", true);
            }
        }
    }

    void AuctionGraphicsInitialisePhoneNumber()
    {        
        // Set 11 and set 12 also get three progressively longer rich-text versions: the first part
        // alone, then parts one and two, then all three, each part wrapped in its own colour tag
        // with an FF alpha.
        textPhoneNumber[AuctionSetup.Instance.graphicsChoice].text = auctionPhonePart1 + " " + auctionPhonePart2 + " " + auctionPhonePart3;  //Phonenumber split into a number of parts so it is easier to manage and editable from a script
        if (AuctionSetup.Instance.graphicsChoice == 12 || AuctionSetup.Instance.graphicsChoice == 11)
        {
            textPhoneColourRed[AuctionSetup.Instance.graphicsChoice].text = "<color=" + "#B40000" + "FF>" + auctionPhonePart1 + "</color>";
            textPhoneColourAmber[AuctionSetup.Instance.graphicsChoice].text = "<color=" + "#B40000" + "FF>" + auctionPhonePart1 + "</color>" + " " + "<color=" + "#F79E1C" + "FF>" + auctionPhonePart2 + "</color>";
            textPhoneColourGreen[AuctionSetup.Instance.graphicsChoice].text = "<color=" + "#B40000" + "FF>" + auctionPhonePart1 + "</color>" + " " + "<color=" + "#F79E1C" + "FF>" + auctionPhonePart2 + "</color>" + " " + "<color=" + "#4BBA1D" + "FF>" + auctionPhonePart3 + "</color>";
        }

        // The charge wording is chosen by the first flag that is set, checked in this order:
        // hasBidShoppingPhoneNumber, hasPencePhoneNumber, hasOldPhoneNumber, then the default
        // wording.
        if (AuctionSetup.Instance.hasBidShoppingPhoneNumber)
        {
            textPhoneCharge[AuctionSetup.Instance.graphicsChoice].text = "£" + auctionPhoneCharge.ToString("0.00") + " PER CALL FROM A BT LANDLINE";
            textPostageCharge[AuctionSetup.Instance.graphicsChoice].text = "UK P&P £" + auctionPostageCharge;
        }

        else if (AuctionSetup.Instance.hasPencePhoneNumber)
        {
            // Charges under £1 are shown in pence using the two digits after the point, so 0.45
            // becomes "45p per minute". A charge of 1.50 instead shows "£1.50 per minute".
            if (auctionPhoneCharge.ToString("0.00").StartsWith("0"))
            {
                string[] splitNumber = auctionPhoneCharge.ToString("0.00").Split('.');
                textPhoneCharge[AuctionSetup.Instance.graphicsChoice].text = "calls cost " + splitNumber[1] + "p per minute";
            }
            else
            {
                textPhoneCharge[AuctionSetup.Instance.graphicsChoice].text = "calls cost £" + auctionPhoneCharge.ToString("0.00") + " per minute"; 
            }
            textPostageCharge[AuctionSetup.Instance.graphicsChoice].text = "£" + auctionPostageCharge + " p&p";
        }
        else if (AuctionSetup.Instance.hasOldPhoneNumber)
        {
            // Whole-pound charges drop the decimals, so 2.00 shows "£2" while 1.50 keeps "£1.50".
            if(auctionPhoneCharge.ToString("0.00").EndsWith("00"))
            {
                textPhoneCharge[AuctionSetup.Instance.graphicsChoice].text = "calls cost £" + auctionPhoneCharge.ToString("0");
            }
            else
            {
                textPhoneCharge[AuctionSetup.Instance.graphicsChoice].text = "calls cost £" + auctionPhoneCharge.ToString("0.00");
            }
            textPostageCharge[AuctionSetup.Instance.graphicsChoice].text = "£" + auctionPostageCharge + " p&p";
        }
       else
        {
            if (auctionPhoneCharge.ToString("0.00").EndsWith("00"))
            {
                textPhoneCharge[AuctionSetup.Instance.graphicsChoice].text = "calls cost £" + auctionPhoneCharge.ToString("0") + " from a BT landline";
            }
            else
            {
                textPhoneCharge[AuctionSetup.Instance.graphicsChoice].text = "calls cost £" + auctionPhoneCharge.ToString("0.00") + " from a BT landline";
            }
            textPostageCharge[AuctionSetup.Instance.graphicsChoice].text = "GB mainland £" + auctionPostageCharge + " p&p";
        }
       
    }

    void AuctionGraphicsInitialiseGuidePrice()
    {
        // hasGuide takes precedence over hasStart; with neither flag set, the guide text is left
        // as it is.
        if (AuctionSetup.Instance.hasGuide)
        {
            textGuidePrice[AuctionSetup.Instance.graphicsChoice].text = "guide" + " £" + auctionGuidePrice;
        }
        else if (AuctionSetup.Instance.hasStart)
        {
            textGuidePrice[AuctionSetup.Instance.graphicsChoice].text = "start price" + " £" + auctionGuidePrice;
        }
    }

    void AuctionGraphicsInitialisePriceAndQuantity()
    {
        // The branches are checked in order, so a rising auction never reaches the pennies branch.
        // decimal.Truncate drops the pence rather than rounding, so 12.99 shows as £12.
        if (AuctionSetup.Instance.auctionIsRising)
        {
            textPrice[AuctionSetup.Instance.graphicsChoice].text = "£" + AuctionSetup.Instance.bidFrom;
            textQuantity[AuctionSetup.Instance.graphicsChoice].text = "quantity" + " " + currentQuantity;
        }
        else if (AuctionSetup.Instance.hasQuantityBox)
        {
            textPrice[AuctionSetup.Instance.graphicsChoice].text = "£" + decimal.Truncate(fallingPrice);
            textQuantity[AuctionSetup.Instance.graphicsChoice].text = "quantity left" + " " + currentQuantity;
        }
        else if (!AuctionSetup.Instance.hasPennies)
        {
            textPrice[AuctionSetup.Instance.graphicsChoice].text = "£" + (decimal.Truncate(fallingPrice));
            textQuantity[AuctionSetup.Instance.graphicsChoice].text = currentQuantity.ToString();
        }
        else if (AuctionSetup.Instance.hasPennies)
        {
            // The pennies layout only caches the starting heights here. AuctionGraphicsPriceUpdate
            // later moves the pound sign and pennies sideways while keeping these y values.
            poundSignY = textSmallPoundSign[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.y;
            penniesY = textPennies[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.y;
        }

        // A choice auction overwrites whatever quantity text was set above with the stock of
        // choice 0.
        if (AuctionSetup.Instance.auctionIsChoice)
        {
            textQuantity[AuctionSetup.Instance.graphicsChoice].text = choicesCurrentQuantity[0].ToString();
        }
    }

    void AuctionGraphicsInitialiseChoice()
    {
        // One visible flag is added per choice. ChooseAChoice later removes entries from this list
        // as non-zero choices sell out.
        for (int i = 0; i < AuctionSetup.Instance.numberOfChoices; i++)
        {
            choicesShown.Add(true);
        }

        if (AuctionSetup.Instance.hasBidShoppingPhoneNumber && AuctionSetup.Instance.auctionIsChoice)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("ChoiceAuction", true);

            // The label panels are hidden from the top down, so with 3 choices both E and D are
            // hidden and A to C stay visible. Each check disables the label's parent object, not
            // just the text.
            if (AuctionSetup.Instance.numberOfChoices < 5)
            {
                textChoiceLabelE[AuctionSetup.Instance.graphicsChoice].transform.parent.gameObject.SetActive(false);
            }
            if (AuctionSetup.Instance.numberOfChoices < 4)
            {
                textChoiceLabelD[AuctionSetup.Instance.graphicsChoice].transform.parent.gameObject.SetActive(false);
            }
            if (AuctionSetup.Instance.numberOfChoices < 3)
            {
                textChoiceLabelC[AuctionSetup.Instance.graphicsChoice].transform.parent.gameObject.SetActive(false);
            }

            // The variant label and its remaining stock both follow displayedChoice, so they must
            // stay in step with choiceLabels and choicesCurrentQuantity.
            textChoiceVariant[AuctionSetup.Instance.graphicsChoice].text = AuctionSetup.Instance.choiceType + " " + AuctionSetup.Instance.choiceLabels[displayedChoice];
            textChoiceVariantPlural[AuctionSetup.Instance.graphicsChoice].text = choicesCurrentQuantity[displayedChoice].ToString();
        }
    }

    void AuctionGraphicsInitialiseLeaderboards()
    {
        // Rising auctions start with all six leading and outbid rows blank, including the clone
        // copies, so no leftover scene text shows before the first bid.
        if (AuctionSetup.Instance.auctionIsRising)
        {
            textLeadingName1[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingName2[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingName3[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingName4[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingName5[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingName6[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingBid1[AuctionSetup.Instance.graphicsChoice].text = (""); 
            textLeadingBid2[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingBid3[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingBid4[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingBid5[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingBid6[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingNameClone1[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingNameClone2[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingNameClone3[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingNameClone4[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingNameClone5[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingNameClone6[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingBidClone1[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingBidClone2[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingBidClone3[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingBidClone4[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingBidClone5[AuctionSetup.Instance.graphicsChoice].text = ("");
            textLeadingBidClone6[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidName1[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidName2[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidName3[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidName4[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidName5[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidName6[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidBid1[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidBid2[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidBid3[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidBid4[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidBid5[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidBid6[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidNameClone1[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidNameClone2[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidNameClone3[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidNameClone4[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidNameClone5[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidNameClone6[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidBidClone1[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidBidClone2[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidBidClone3[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidBidClone4[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidBidClone5[AuctionSetup.Instance.graphicsChoice].text = ("");
            textOutbidBidClone6[AuctionSetup.Instance.graphicsChoice].text = ("");
        }        
    }

    void AuctionGraphicsInitialiseUpdates()
    {
        // Exactly one once-a-second method is scheduled, starting immediately and called by name.
        // Fading quantity takes precedence, so a rising auction with hasFadingQuantity set does
        // not get UpdateRisingGraphics.
        if (AuctionSetup.Instance.hasFadingQuantity)
        {
            InvokeRepeating("FadeQuantity", 0, 1f);//Fading the quantity left in so it remains at a faint grey visible on TV after it counts below 1
        }

        else if (!AuctionSetup.Instance.auctionIsRising)
        {
            InvokeRepeating("UpdateQuantity", 0, 1f);//Updating Quantity left to once a second rate
        }
        
        else if (AuctionSetup.Instance.auctionIsRising)//Updating Rising order to order of bids to once a second rate
        {
            InvokeRepeating("UpdateRisingGraphics", 0, 1f);
        }
    }

    void AuctionGraphicsInitialiseClock() //Used for clock style only, graphics can be changed to show the time is running out
    {
        // Only graphics set 2 has the clock state, and only a timed auction turns it on.
        if (AuctionSetup.Instance.graphicsChoice == 2 && AuctionSetup.Instance.auctionIsTimed)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("Clock", true);
        }        
    }

    void AuctionGraphicsShrinkPriceCheck()
    {
        // Arms the squash when the price starts at or above squashPriceAt.
        // AuctionGraphicsShrinkPrice then applies it.
        if (AuctionSetup.Instance.hasSquashingPrice)
        {
            if (fallingPrice >= AuctionSetup.Instance.squashPriceAt)
            {
                shrinkPrice = true;

            }
        }
    }

    void AuctionGraphicsShrinkQuantityCheck()
    {
        // Only falling auctions with a quantity box flag the quantity for shrinking, once it
        // reaches three digits (100 or more).
        if (AuctionSetup.Instance.hasQuantityBox)
        {
            if (!AuctionSetup.Instance.auctionIsRising)
            {
                if (currentQuantity >= 100)
                {
                    shrinkQuantity = true;

                }
            }
        }
    }
    /// <summary>
    /// shrinkPrice records which scale change is still due, so each crossing of squashPriceAt
    /// changes the scale only once. At or above the threshold with the flag set, the text is
    /// squashed to 80% width and the flag cleared. Once the price drops below, the scale is
    /// restored and the flag set again, and later calls below the threshold do nothing.
    /// </summary>
    void AuctionGraphicsShrinkPrice()
    {
        if (AuctionSetup.Instance.hasSquashingPrice)
        {
            if (shrinkPrice == true && fallingPrice >= AuctionSetup.Instance.squashPriceAt)
            {
                textPrice[AuctionSetup.Instance.graphicsChoice].transform.localScale = new Vector3(0.8f, 1f, 1f);
                shrinkPrice = false;
            }
            else if (fallingPrice < AuctionSetup.Instance.squashPriceAt && shrinkPrice == false)
            {
                textPrice[AuctionSetup.Instance.graphicsChoice].transform.localScale = new Vector3(1f, 1f, 1f);
                shrinkPrice = true;
            }
        }
    }

    void AuctionGraphicsPriceUpdate()
    {
        // Falling auctions without pennies show whole pounds only. A rising auction without
        // pennies takes neither branch and changes nothing here.
        if (!AuctionSetup.Instance.auctionIsRising && !AuctionSetup.Instance.hasPennies)
        {
            textPrice[AuctionSetup.Instance.graphicsChoice].text = "£" + decimal.Truncate(fallingPrice);
        }
        else if (AuctionSetup.Instance.hasPennies)
        {
            // The price is split at the point of its two-decimal form, so 12.5 gives "12" and
            // ".50". The pennies branch is taken whether or not the auction is rising.
            poundsAndPence = fallingPrice.ToString("0.00").Split('.');
            textPrice[AuctionSetup.Instance.graphicsChoice].text = poundsAndPence[0];
            textPennies[AuctionSetup.Instance.graphicsChoice].text = "." + poundsAndPence[1];
            // The three texts are laid end to end, with the pound sign starting half their
            // combined preferred width left of the anchor. For example, widths 20, 60 and 40 give
            // x values of -60, -40 and 20. The cached poundSignY and penniesY keep their heights,
            // while the price text keeps its current y.
            textSmallPoundSign[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition = new Vector2(-((textSmallPoundSign[AuctionSetup.Instance.graphicsChoice].preferredWidth + textPrice[AuctionSetup.Instance.graphicsChoice].preferredWidth + textPennies[AuctionSetup.Instance.graphicsChoice].preferredWidth) / 2), poundSignY);
            textPrice[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition = new Vector2(textSmallPoundSign[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + textSmallPoundSign[AuctionSetup.Instance.graphicsChoice].preferredWidth, textPrice[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.y);
            textPennies[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition = new Vector2(textPrice[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + textPrice[AuctionSetup.Instance.graphicsChoice].preferredWidth, penniesY);
        }
    }
}
