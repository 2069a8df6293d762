/*
 * Keeps a leaderboard of up to six bidder names and bids on screen using two parallel sets of UI
 * Text rows, a regular set and a clone set, each indexed by AuctionSetup.Instance.graphicsChoice.
 * Both methods compare the text already on one set against the current sorted data. When that set
 * is stale and layer 1 of the chosen animator is in the matching state, they write the data into
 * the other set and flip the "FadeLeading" bool to hand the change to the animator.
 * AuctionGraphicsLeaderboardReversedUpdate reads sortedNamesAltLeaderboardDisplay and
 * sortedBidsAltLeaderboardDisplay through one written-out branch per row count.
 * AuctionGraphicsLeaderboardUpdate reads sortedNames and sortedBids with loops over the same row
 * count. Rows beyond that count are never cleared, so they keep whatever text they last held.
 */
using UnityEngine.UI;
using UnityEngine;
using System;

public partial class Auction : MonoBehaviour
{
    /// <summary>
    /// Shows min(bidsPlaced, currentQuantity) rows, capped at 6, by picking one branch of the
    /// if/else-if chain below; if either count is 0 or less, no branch matches and nothing on
    /// screen changes. Every branch has two stages. If the regular rows differ from the data and
    /// layer 1 is in "LeadingClonesToLeading", it writes the data into the clone rows, sets
    /// FadeLeading true and returns. Otherwise, if the clone rows differ and layer 1 is in
    /// "LeadingToLeadingClones", it writes the data into the regular rows and sets FadeLeading
    /// false.
    /// </summary>
    void AuctionGraphicsLeaderboardReversedUpdate()
    {
        // Six rows are used only when both counts reach 6. For example, bidsPlaced 9 with
        // currentQuantity 7 lands here, while bidsPlaced 9 with currentQuantity 5 falls through to
        // the five-row branch. Here both sorted alt-display collections must hold at least six
        // entries, or indexing throws.
        if (bidsPlaced >= 6 && currentQuantity >= 6)
        {
            // Checks whether the regular rows are stale. Each name is lowercased and each bid is
            // written as "£" followed by its ToString(), exactly as the writes below produce them,
            // so a set that was just written compares equal. If the format is changed in only one
            // place, this test stays true and the hand-over repeats every time the animator is in
            // the state. A null name entry makes ToLower throw.
            if (textLeadingName1[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[0].ToLower() || textLeadingBid1[AuctionSetup.Instance.graphicsChoice].text !=  "£" + sortedBidsAltLeaderboardDisplay[0].ToString() ||
                        textLeadingName2[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[1].ToLower() || textLeadingBid2[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[1].ToString() ||
                        textLeadingName3[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[2].ToLower() || textLeadingBid3[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[2].ToString() ||
                        textLeadingName4[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[3].ToLower() || textLeadingBid4[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[3].ToString() ||
                        textLeadingName5[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[4].ToLower() || textLeadingBid5[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[4].ToString() ||
                        textLeadingName6[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[5].ToLower() || textLeadingBid6[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[5].ToString()) //////// << THIS IS THE COMPARISON CONDITION TO SHOW NEW RESULTS
            {
                // Writes only while layer 1 of the chosen animator is in the state named
                // "LeadingClonesToLeading". In any other state the change is not dropped: control
                // falls to the clone check below, and a later call picks the change up once the
                // state is reached.
                if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(1).IsName("LeadingClonesToLeading")) ////////// << THIS IS THE CONDITION TO CHANGE THE ANIMATION
                {
                    // The new data goes into the clone rows, not into the regular rows that were
                    // just compared, so the regular rows keep their old text until a later call
                    // rewrites them.
                    textLeadingNameClone1[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[0].ToLower(); //////// << THIS IS THE NEW RESULTS FOR CLONE DISPLAY
                    textLeadingNameClone2[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[1].ToLower();
                    textLeadingNameClone3[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[2].ToLower();
                    textLeadingNameClone4[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[3].ToLower();
                    textLeadingNameClone5[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[4].ToLower();
                    textLeadingNameClone6[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[5].ToLower();
                    // Bids use the same "£" plus ToString() form as the comparisons, which keeps
                    // the clone check below from seeing these rows as stale on the next call.
                    textLeadingBidClone1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[0].ToString();
                    textLeadingBidClone2[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[1].ToString();
                    textLeadingBidClone3[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[2].ToString();
                    textLeadingBidClone4[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[3].ToString();
                    textLeadingBidClone5[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[4].ToString();
                    textLeadingBidClone6[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[5].ToString();
                    // Setting FadeLeading true is the only signal this method sends toward the
                    // clone rows. The regular rows are left stale, and the next change to the data
                    // is detected by the clone check instead.
                    animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeLeading", true);
                    // Ends the call. The clone check below would find the just-written clone rows
                    // equal to the data and do nothing anyway.
                    return;
                }
            }
            // Checks whether the clone rows are stale; this runs when the regular rows matched or
            // the animator was not in "LeadingClonesToLeading". Example: in
            // "LeadingClonesToLeading" with data D1, the first stage writes D1 to the clones. Once
            // layer 1 is in "LeadingToLeadingClones", further calls with D1 change nothing because
            // the clones match. When the data becomes D2, the clones are stale and this stage
            // writes D2 to the regular rows.
            if (textLeadingNameClone1[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[0].ToLower() || textLeadingBidClone1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[0].ToString() ||
                        textLeadingNameClone2[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[1].ToLower() || textLeadingBidClone2[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[1].ToString() ||
                        textLeadingNameClone3[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[2].ToLower() || textLeadingBidClone3[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[2].ToString() ||
                        textLeadingNameClone4[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[3].ToLower() || textLeadingBidClone4[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[3].ToString() ||
                        textLeadingNameClone5[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[4].ToLower() || textLeadingBidClone5[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[4].ToString() ||
                        textLeadingNameClone6[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[5].ToLower() || textLeadingBidClone6[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[5].ToString()) /////// << THIS IS THE COMPARISON CONDITION TO SHOW NEW RESULTS
            {/////// << THIS IS THE COMPARISON CONDITION TO SHOW NEW RESULTS
                // This state test mirrors the one above. It writes only while layer 1 is in
                // "LeadingToLeadingClones"; otherwise the change waits for a later call.
                if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(1).IsName("LeadingToLeadingClones")) ///////// << THIS IS THE CONDITION TO CHANGE THE ANIMATION
                {/////// << THIS IS THE CONDITION TO CHANGE THE ANIMATION
                    // The data goes into the regular rows, and the clone rows keep the values they
                    // held before.
                    textLeadingName1[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[0].ToLower(); //////// << THIS IS THE NEW RESULTS FOR REGULAR DISPLAY
                    textLeadingName2[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[1].ToLower();
                    textLeadingName3[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[2].ToLower();
                    textLeadingName4[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[3].ToLower();
                    textLeadingName5[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[4].ToLower();
                    textLeadingName6[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[5].ToLower();
                    // These are formatted the same way as in the stale checks, so the first stage
                    // finds the regular rows matching until the data changes again.
                    textLeadingBid1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[0].ToString();
                    textLeadingBid2[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[1].ToString();
                    textLeadingBid3[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[2].ToString();
                    textLeadingBid4[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[3].ToString();
                    textLeadingBid5[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[4].ToString();
                    textLeadingBid6[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[5].ToString();
                    // Setting FadeLeading false sends the signal back toward the regular rows. No
                    // return is needed because nothing else in this branch follows.
                    animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeLeading", false);
                }
            }
        }
        ///////// << THIS IS THE END TO THE LEADERBOARD FOR 6 POSITIONS
        else if ((bidsPlaced == 5 && currentQuantity >= 5) || (bidsPlaced >= 5 && currentQuantity == 5)) ///////// << THIS IS THE LEADERBOARD FOR 5 POSITIONS
        {
            // Five rows are shown when the smaller of bidsPlaced and currentQuantity is exactly 5
            // and the six-row branch did not match. For example, bidsPlaced 5 with currentQuantity
            // 8, or bidsPlaced 12 with currentQuantity 5. This branch uses the same two stages
            // over rows 1 to 5 only; row 6 of both sets is untouched, and the data needs only five
            // entries.
            if (textLeadingName1[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[0].ToLower() || textLeadingBid1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[0].ToString() ||
                        textLeadingName2[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[1].ToLower() || textLeadingBid2[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[1].ToString() ||
                        textLeadingName3[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[2].ToLower() || textLeadingBid3[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[2].ToString() ||
                        textLeadingName4[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[3].ToLower() || textLeadingBid4[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[3].ToString() ||
                        textLeadingName5[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[4].ToLower() || textLeadingBid5[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[4].ToString()) //////// << THIS IS THE COMPARISON CONDITION TO SHOW NEW RESULTS
            {
                // Regular rows 1 to 5 are stale and layer 1 is in "LeadingClonesToLeading", so the
                // data is handed to clone rows 1 to 5.
                if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(1).IsName("LeadingClonesToLeading")) ////////// << THIS IS THE CONDITION TO CHANGE THE ANIMATION
                {
                    textLeadingNameClone1[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[0].ToLower(); //////// << THIS IS THE NEW RESULTS FOR CLONE DISPLAY
                    textLeadingNameClone2[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[1].ToLower();
                    textLeadingNameClone3[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[2].ToLower();
                    textLeadingNameClone4[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[3].ToLower();
                    textLeadingNameClone5[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[4].ToLower();
                    textLeadingBidClone1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[0].ToString();
                    textLeadingBidClone2[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[1].ToString();
                    textLeadingBidClone3[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[2].ToString();
                    textLeadingBidClone4[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[3].ToString();
                    textLeadingBidClone5[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[4].ToString();
                    // This is the same hand-over signal as in the six-row branch, and the return
                    // skips the clone check.
                    animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeLeading", true);
                    return;
                }
            }
            // Clone rows 1 to 5 are compared only when the first stage did not return.
            if (textLeadingNameClone1[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[0].ToLower() || textLeadingBidClone1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[0].ToString() ||
                        textLeadingNameClone2[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[1].ToLower() || textLeadingBidClone2[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[1].ToString() ||
                        textLeadingNameClone3[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[2].ToLower() || textLeadingBidClone3[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[2].ToString() ||
                        textLeadingNameClone4[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[3].ToLower() || textLeadingBidClone4[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[3].ToString() ||
                        textLeadingNameClone5[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[4].ToLower() || textLeadingBidClone5[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[4].ToString()) /////// << THIS IS THE COMPARISON CONDITION TO SHOW NEW RESULTS
            {/////// << THIS IS THE COMPARISON CONDITION TO SHOW NEW RESULTS
                // Writes only while layer 1 is in "LeadingToLeadingClones".
                if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(1).IsName("LeadingToLeadingClones")) ///////// << THIS IS THE CONDITION TO CHANGE THE ANIMATION
                {/////// << THIS IS THE CONDITION TO CHANGE THE ANIMATION
                    // Rows 1 to 5 of the regular set receive the data; row 6 keeps its earlier
                    // text.
                    textLeadingName1[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[0].ToLower(); //////// << THIS IS THE NEW RESULTS FOR REGULAR DISPLAY
                    textLeadingName2[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[1].ToLower();
                    textLeadingName3[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[2].ToLower();
                    textLeadingName4[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[3].ToLower();
                    textLeadingName5[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[4].ToLower();
                    textLeadingBid1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[0].ToString();
                    textLeadingBid2[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[1].ToString();
                    textLeadingBid3[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[2].ToString();
                    textLeadingBid4[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[3].ToString();
                    textLeadingBid5[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[4].ToString();
                    // Signals back toward the regular rows, which now hold the current data.
                    animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeLeading", false);
                }
            }
        }
        ///////// << THIS IS THE END TO THE LEADERBOARD FOR 5 POSITIONS
        else if ((bidsPlaced == 4 && currentQuantity >= 4) || bidsPlaced >= 4 && currentQuantity == 4)
        {
            // Four rows are shown when the smaller count is exactly 4. Because && binds tighter
            // than ||, the condition reads (bidsPlaced == 4 && currentQuantity >= 4) ||
            // (bidsPlaced >= 4 && currentQuantity == 4); for example, bidsPlaced 4 with
            // currentQuantity 10 matches. Rows 5 and 6 of both sets keep their earlier text.
            if (textLeadingName1[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[0].ToLower() || textLeadingBid1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[0].ToString() ||
                    textLeadingName2[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[1].ToLower() || textLeadingBid2[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[1].ToString() ||
                    textLeadingName3[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[2].ToLower() || textLeadingBid3[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[2].ToString() ||
                    textLeadingName4[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[3].ToLower() || textLeadingBid4[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[3].ToString()) //////// << THIS IS THE COMPARISON CONDITION TO SHOW NEW RESULTS
            {
                // Regular rows 1 to 4 are stale and layer 1 is in "LeadingClonesToLeading", so the
                // data is written into clone rows 1 to 4.
                if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(1).IsName("LeadingClonesToLeading")) ////////// << THIS IS THE CONDITION TO CHANGE THE ANIMATION
                {
                    textLeadingNameClone1[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[0].ToLower(); //////// << THIS IS THE NEW RESULTS FOR CLONE DISPLAY
                    textLeadingNameClone2[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[1].ToLower();
                    textLeadingNameClone3[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[2].ToLower();
                    textLeadingNameClone4[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[3].ToLower();
                    textLeadingBidClone1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[0].ToString();
                    textLeadingBidClone2[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[1].ToString();
                    textLeadingBidClone3[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[2].ToString();
                    textLeadingBidClone4[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[3].ToString();
                    // Hands the change toward the clone rows and returns before the clone check.
                    animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeLeading", true);
                    return;
                }
            }
            // Clone rows 1 to 4 are compared when the first stage did not write.
            if (textLeadingNameClone1[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[0].ToLower() || textLeadingBidClone1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[0].ToString() ||
                        textLeadingNameClone2[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[1].ToLower() || textLeadingBidClone2[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[1].ToString() ||
                        textLeadingNameClone3[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[2].ToLower() || textLeadingBidClone3[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[2].ToString() ||
                        textLeadingNameClone4[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[3].ToLower() || textLeadingBidClone4[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[3].ToString()) /////// << THIS IS THE COMPARISON CONDITION TO SHOW NEW RESULTS
            {/////// << THIS IS THE COMPARISON CONDITION TO SHOW NEW RESULTS
                // Writes only while layer 1 is in "LeadingToLeadingClones".
                if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(1).IsName("LeadingToLeadingClones")) ///////// << THIS IS THE CONDITION TO CHANGE THE ANIMATION
                {/////// << THIS IS THE CONDITION TO CHANGE THE ANIMATION
                    textLeadingName1[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[0].ToLower(); //////// << THIS IS THE NEW RESULTS FOR REGULAR DISPLAY
                    textLeadingName2[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[1].ToLower();
                    textLeadingName3[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[2].ToLower();
                    textLeadingName4[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[3].ToLower();
                    textLeadingBid1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[0].ToString();
                    textLeadingBid2[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[1].ToString();
                    textLeadingBid3[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[2].ToString();
                    textLeadingBid4[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[3].ToString();
                    // Signals back toward the regular rows after rows 1 to 4 are rewritten.
                    animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeLeading", false);
                }
            }
        }
        ///////// << THIS IS THE END TO THE LEADERBOARD FOR 4 POSITIONS
        else if ((bidsPlaced == 3 && currentQuantity >= 3) || bidsPlaced >= 3 && currentQuantity == 3)
        {
            // Three rows are shown when the smaller count is exactly 3, for example bidsPlaced 7
            // with currentQuantity 3. Only the first three data entries are read, and rows 4 to 6
            // keep their earlier text.
            if (textLeadingName1[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[0].ToLower() || textLeadingBid1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[0].ToString() ||
                    textLeadingName2[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[1].ToLower() || textLeadingBid2[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[1].ToString() ||
                    textLeadingName3[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[2].ToLower() || textLeadingBid3[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[2].ToString()) //////// << THIS IS THE COMPARISON CONDITION TO SHOW NEW RESULTS
            {
                // Regular rows 1 to 3 are stale and layer 1 is in "LeadingClonesToLeading", so
                // clone rows 1 to 3 receive the data.
                if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(1).IsName("LeadingClonesToLeading")) ////////// << THIS IS THE CONDITION TO CHANGE THE ANIMATION
                {
                    textLeadingNameClone1[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[0].ToLower(); //////// << THIS IS THE NEW RESULTS FOR CLONE DISPLAY
                    textLeadingNameClone2[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[1].ToLower();
                    textLeadingNameClone3[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[2].ToLower();
                    textLeadingBidClone1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[0].ToString();
                    textLeadingBidClone2[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[1].ToString();
                    textLeadingBidClone3[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[2].ToString();
                    // Hands the change toward the clone rows and returns.
                    animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeLeading", true);
                    return;
                }
            }
            // Clone rows 1 to 3 are compared when the first stage did not write.
            if (textLeadingNameClone1[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[0].ToLower() || textLeadingBidClone1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[0].ToString() ||
                        textLeadingNameClone2[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[1].ToLower() || textLeadingBidClone2[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[1].ToString() ||
                        textLeadingNameClone3[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[2].ToLower() || textLeadingBidClone3[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[2].ToString()) /////// << THIS IS THE COMPARISON CONDITION TO SHOW NEW RESULTS
            {/////// << THIS IS THE COMPARISON CONDITION TO SHOW NEW RESULTS
                // Writes only while layer 1 is in "LeadingToLeadingClones".
                if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(1).IsName("LeadingToLeadingClones")) ///////// << THIS IS THE CONDITION TO CHANGE THE ANIMATION
                {/////// << THIS IS THE CONDITION TO CHANGE THE ANIMATION
                    textLeadingName1[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[0].ToLower(); //////// << THIS IS THE NEW RESULTS FOR REGULAR DISPLAY
                    textLeadingName2[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[1].ToLower();
                    textLeadingName3[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[2].ToLower();
                    textLeadingBid1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[0].ToString();
                    textLeadingBid2[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[1].ToString();
                    textLeadingBid3[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[2].ToString();
                    // Signals back toward the regular rows after rows 1 to 3 are rewritten.
                    animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeLeading", false);
                }
            }
        }
        ///////// << THIS IS THE END TO THE LEADERBOARD FOR 3 POSITIONS
        else if ((bidsPlaced == 2 && currentQuantity >= 2) || bidsPlaced >= 2 && currentQuantity == 2)
        {
            // Two rows are shown when the smaller count is exactly 2, for example bidsPlaced 2
            // with currentQuantity 5. Only two data entries are read.
            if (textLeadingName1[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[0].ToLower() || textLeadingBid1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[0].ToString() ||
                    textLeadingName2[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[1].ToLower() || textLeadingBid2[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[1].ToString()) //////// << THIS IS THE COMPARISON CONDITION TO SHOW NEW RESULTS
            {
                // Regular rows 1 and 2 are stale and layer 1 is in "LeadingClonesToLeading", so
                // clone rows 1 and 2 receive the data.
                if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(1).IsName("LeadingClonesToLeading")) ////////// << THIS IS THE CONDITION TO CHANGE THE ANIMATION
                {
                    textLeadingNameClone1[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[0].ToLower(); //////// << THIS IS THE NEW RESULTS FOR CLONE DISPLAY
                    textLeadingNameClone2[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[1].ToLower();
                    textLeadingBidClone1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[0].ToString();
                    textLeadingBidClone2[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[1].ToString();
                    // Hands the change toward the clone rows and returns.
                    animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeLeading", true);
                    return;
                }
            }
            // Clone rows 1 and 2 are compared when the first stage did not write.
            if (textLeadingNameClone1[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[0].ToLower() || textLeadingBidClone1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[0].ToString() ||
                        textLeadingNameClone2[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[1].ToLower() || textLeadingBidClone2[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[1].ToString()) /////// << THIS IS THE COMPARISON CONDITION TO SHOW NEW RESULTS
            {/////// << THIS IS THE COMPARISON CONDITION TO SHOW NEW RESULTS
                // Writes only while layer 1 is in "LeadingToLeadingClones".
                if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(1).IsName("LeadingToLeadingClones")) ///////// << THIS IS THE CONDITION TO CHANGE THE ANIMATION
                {/////// << THIS IS THE CONDITION TO CHANGE THE ANIMATION
                    textLeadingName1[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[0].ToLower(); //////// << THIS IS THE NEW RESULTS FOR REGULAR DISPLAY
                    textLeadingName2[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[1].ToLower();
                    textLeadingBid1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[0].ToString();
                    textLeadingBid2[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[1].ToString();
                    // Signals back toward the regular rows after rows 1 and 2 are rewritten.
                    animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeLeading", false);
                }
            }
        }
        ///////// << THIS IS THE END TO THE LEADERBOARD FOR 2 POSITIONS
        else if ((bidsPlaced == 1 && currentQuantity >= 1) || bidsPlaced >= 1 && currentQuantity == 1)
        {
            // One row is shown when the smaller count is exactly 1, for example the first bid
            // placed with currentQuantity 3. Only the first data entry is read, and it is the last
            // branch, so counts of 0 or less skip the whole method.
            if (textLeadingName1[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[0].ToLower() || textLeadingBid1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[0].ToString()) //////// << THIS IS THE COMPARISON CONDITION TO SHOW NEW RESULTS
            {
                // The regular top row is stale and layer 1 is in "LeadingClonesToLeading", so the
                // clone top row receives the data.
                if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(1).IsName("LeadingClonesToLeading")) ////////// << THIS IS THE CONDITION TO CHANGE THE ANIMATION
                {
                    textLeadingNameClone1[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[0].ToLower(); //////// << THIS IS THE NEW RESULTS FOR CLONE DISPLAY
                    textLeadingBidClone1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[0].ToString();
                    // Hands the change toward the clone row and returns.
                    animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeLeading", true);
                    return;
                }
            }
            // The clone top row is compared when the first stage did not write.
            if (textLeadingNameClone1[AuctionSetup.Instance.graphicsChoice].text != sortedNamesAltLeaderboardDisplay[0].ToLower() || textLeadingBidClone1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBidsAltLeaderboardDisplay[0].ToString()) /////// << THIS IS THE COMPARISON CONDITION TO SHOW NEW RESULTS
            {/////// << THIS IS THE COMPARISON CONDITION TO SHOW NEW RESULTS
                // Writes only while layer 1 is in "LeadingToLeadingClones".
                if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(1).IsName("LeadingToLeadingClones")) ///////// << THIS IS THE CONDITION TO CHANGE THE ANIMATION
                {/////// << THIS IS THE CONDITION TO CHANGE THE ANIMATION
                    textLeadingName1[AuctionSetup.Instance.graphicsChoice].text = sortedNamesAltLeaderboardDisplay[0].ToLower(); //////// << THIS IS THE NEW RESULTS FOR REGULAR DISPLAY
                    textLeadingBid1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBidsAltLeaderboardDisplay[0].ToString();
                    // Signals back toward the regular row after it is rewritten.
                    animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeLeading", false);
                }
            }
        }
    }

    /// <summary>
    /// Uses the same two-set hand-over as the reversed method, but reads sortedNames and sortedBids
    /// and replaces the per-count branches with loops. The four Text[][] locals hold references to
    /// the six per-row field arrays, so writes through [row][graphicsChoice] land on the same Text
    /// objects the fields point to.
    /// </summary>
    void AuctionGraphicsLeaderboardUpdate()
    {
        // The outer index is the row, with 0 for row 1, and the inner index is the graphics
        // choice. The row order here must match the order of sortedNames and sortedBids.
        Text[][] leadingNames = { textLeadingName1, textLeadingName2, textLeadingName3, textLeadingName4, textLeadingName5, textLeadingName6 };
        Text[][] leadingBids = { textLeadingBid1, textLeadingBid2, textLeadingBid3, textLeadingBid4, textLeadingBid5, textLeadingBid6 };
        Text[][] leadingNameClones = { textLeadingNameClone1, textLeadingNameClone2, textLeadingNameClone3, textLeadingNameClone4, textLeadingNameClone5, textLeadingNameClone6 };
        Text[][] leadingBidClones = { textLeadingBidClone1, textLeadingBidClone2, textLeadingBidClone3, textLeadingBidClone4, textLeadingBidClone5, textLeadingBidClone6 };
        // This gives the same row count that the reversed method reaches through its branches. For
        // example, bidsPlaced 9 with currentQuantity 4 gives 4, and 20 with 20 gives 6. Counts of
        // 0 or less give 0 or less, so the loops never run, both flags stay false and nothing
        // changes.
        int positions = Math.Min(6, Math.Min(bidsPlaced, currentQuantity)); //////// << 6 DOWN TO 1 POSITIONS, AS FOR THE REVERSED LEADERBOARD
        // Both flags are computed over every visible row before anything is written, so one
        // differing row is enough to rewrite the whole set.
        bool leadingChanged = false;
        bool clonesChanged = false;
        // sortedNames and sortedBids must hold at least positions entries, and each name must be
        // non-null, or this loop throws.
        for (int i = 0; i < positions; i++)
        {
            // Accumulates across rows with |=, using the same lowercasing and "£" formatting as
            // the writes below, so a freshly written set compares equal on the next call.
            leadingChanged |= leadingNames[i][AuctionSetup.Instance.graphicsChoice].text != sortedNames[i].ToLower() || leadingBids[i][AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[i].ToString();
            // The clone rows are checked in the same pass. This flag matters only when the first
            // hand-over below does not happen.
            clonesChanged |= leadingNameClones[i][AuctionSetup.Instance.graphicsChoice].text != sortedNames[i].ToLower() || leadingBidClones[i][AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[i].ToString();
        }
        // The regular rows are stale and layer 1 is in "LeadingClonesToLeading", so the data goes
        // into the clone rows. In any other state the change is left for a later call.
        if (leadingChanged && animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(1).IsName("LeadingClonesToLeading")) //////// << NEW RESULTS GO TO THE CLONE DISPLAY
        {
            for (int i = 0; i < positions; i++)
            {
                // Writes only the first positions clone rows; higher rows keep their earlier text.
                leadingNameClones[i][AuctionSetup.Instance.graphicsChoice].text = sortedNames[i].ToLower();
                leadingBidClones[i][AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[i].ToString();
            }
            // Hands the change toward the clone rows. The return skips the second stage, which
            // would find the clones matching anyway.
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeLeading", true);
            return;
        }
        // Reached when the regular rows matched or the animator was in another state.
        // clonesChanged still describes the rows as they were at the start of the call, and that
        // is accurate here because the first stage returns whenever it writes.
        if (clonesChanged && animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(1).IsName("LeadingToLeadingClones")) //////// << NEW RESULTS GO TO THE REGULAR DISPLAY
        {
            for (int i = 0; i < positions; i++)
            {
                // The regular rows receive the data, and the clone rows keep their previous
                // values.
                leadingNames[i][AuctionSetup.Instance.graphicsChoice].text = sortedNames[i].ToLower();
                leadingBids[i][AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[i].ToString();
            }
            // Signals back toward the regular rows. The next data change is then caught by
            // leadingChanged once layer 1 is in "LeadingClonesToLeading" again.
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeLeading", false);
        }
    }
}
