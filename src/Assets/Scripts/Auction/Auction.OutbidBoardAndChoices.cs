/*
 * Keeps an outbid board of up to six rows in step with the sortedNames and sortedBids data, and
 * removes entries from a choices list with a spin animation. The board has two sets of text
 * fields, main and clone, on the animator picked by AuctionSetup.Instance.graphicsChoice. New
 * values go into one set only while layer 2 of that animator is in a particular state, and the
 * FadeOutbid bool is then flipped. The sets therefore take turns: main, clone, main, and so on.
 * Rows start at index currentQuantity, and the number of rows is bidsPlaced minus currentQuantity.
 * The choice-removal coroutine sets coroutineSpinRunning while it runs. It hides one label, moves
 * the labels below it up 30 units and shrinks the choices box by the same 30.
 */
using System.Collections;
using UnityEngine;

public partial class Auction : MonoBehaviour
{
	/// <summary>
	/// Gets its result by comparing the text on screen with the data, then writing the data into
	/// whichever field set the animator state allows. Row count is bidsPlaced - currentQuantity; a
	/// count of six or more shows six rows, and zero or less changes nothing. Worked cycle: a new
	/// top bid arrives while layer 2 is in OutbidClonesToOutbid, so the clone fields get the new
	/// text and FadeOutbid becomes true. While the animator is in any other state, including
	/// OutbidToOutbidClones, the main-field check cannot write, so the main fields stay stale. The
	/// clone check finds the clones current and does nothing. At the next new bid, with the state
	/// now OutbidToOutbidClones, the clone fields are stale. The main fields are written and
	/// FadeOutbid becomes false.
	/// </summary>
	private void AuctionGraphicsOutbidBoardUpdate()
	{
		// Any count above six is capped at six rows, indices currentQuantity to currentQuantity+5.
		// For example, bidsPlaced 10 and currentQuantity 3 give 7, so rows 3 to 8 are shown. Six
		// or more entries must exist from currentQuantity on, or the indexing past the end throws.
		if (bidsPlaced - currentQuantity >= 6)
		{
			// Each compare uses the same form as the writes below: the lowercased name, and "£"
			// followed by the bid's default string form. If the format changes in a write but not
			// here, the check never matches, and the board rewrites on every call where the state
			// allows. One mismatched field in any row is enough to start a rewrite.
			if (textOutbidName1[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity].ToLower() || textOutbidBid1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity] || textOutbidName2[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 1].ToLower() || textOutbidBid2[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 1] || textOutbidName3[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 2].ToLower() || textOutbidBid3[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 2] || textOutbidName4[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 3].ToLower() || textOutbidBid4[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 3] || textOutbidName5[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 4].ToLower() || textOutbidBid5[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 4] || textOutbidName6[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 5].ToLower() || textOutbidBid6[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 5])
			{
				// Layer index 2 is the board's layer. The clone fields are only written while that
				// layer is in the OutbidClonesToOutbid state. In any other state, including a
				// blend in progress, this block does nothing, and the same compare runs again on
				// the next call.
				if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(2).IsName("OutbidClonesToOutbid"))
				{
					textOutbidNameClone1[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity].ToLower();
					textOutbidNameClone2[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 1].ToLower();
					textOutbidNameClone3[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 2].ToLower();
					textOutbidNameClone4[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 3].ToLower();
					textOutbidNameClone5[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 4].ToLower();
					textOutbidNameClone6[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 5].ToLower();
					textOutbidBidClone1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity];
					textOutbidBidClone2[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 1];
					textOutbidBidClone3[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 2];
					textOutbidBidClone4[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 3];
					textOutbidBidClone5[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 4];
					textOutbidBidClone6[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 5];
					// FadeOutbid true steers the animator toward the clone fields. The return ends
					// the call, so the main fields are not also written this time. The clone check
					// below would find the just-written clones equal anyway.
					animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeOutbid", value: true);
					return;
				}
			}
			// Reached when the main fields already match, or when the animator is not in
			// OutbidClonesToOutbid. This block tests whether the clone fields are stale instead.
			if (textOutbidNameClone1[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity].ToLower() || textOutbidBidClone1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity] || textOutbidNameClone2[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 1].ToLower() || textOutbidBidClone2[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 1] || textOutbidNameClone3[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 2].ToLower() || textOutbidBidClone3[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 2] || textOutbidNameClone4[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 3].ToLower() || textOutbidBidClone4[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 3] || textOutbidNameClone5[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 4].ToLower() || textOutbidBidClone5[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 4] || textOutbidNameClone6[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 5].ToLower() || textOutbidBidClone6[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 5])
			{
				// The main fields are only rewritten in the OutbidToOutbidClones state, which is
				// the mirror of the state checked above. Without this gate, the visible set could
				// change text with no fade.
				if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(2).IsName("OutbidToOutbidClones"))
				{
					textOutbidName1[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity].ToLower();
					textOutbidName2[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 1].ToLower();
					textOutbidName3[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 2].ToLower();
					textOutbidName4[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 3].ToLower();
					textOutbidName5[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 4].ToLower();
					textOutbidName6[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 5].ToLower();
					textOutbidBid1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity];
					textOutbidBid2[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 1];
					textOutbidBid3[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 2];
					textOutbidBid4[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 3];
					textOutbidBid5[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 4];
					textOutbidBid6[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 5];
					// FadeOutbid false steers the animator back to the main fields, which
					// completes one swap cycle. No return is needed because this is the last step
					// of the branch.
					animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeOutbid", value: false);
				}
			}
		}
		else if (bidsPlaced - currentQuantity == 5)
		{
			// Five rows, indices currentQuantity to currentQuantity+4. The sixth-row main and
			// clone fields are neither compared nor written here, so they keep whatever text they
			// last had.
			if (textOutbidName1[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity].ToLower() || textOutbidBid1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity] || textOutbidName2[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 1].ToLower() || textOutbidBid2[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 1] || textOutbidName3[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 2].ToLower() || textOutbidBid3[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 2] || textOutbidName4[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 3].ToLower() || textOutbidBid4[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 3] || textOutbidName5[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 4].ToLower() || textOutbidBid5[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 4])
			{
				// Same gate as the six-row case: the clone fields are written only in
				// OutbidClonesToOutbid.
				if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(2).IsName("OutbidClonesToOutbid"))
				{
					textOutbidNameClone1[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity].ToLower();
					textOutbidNameClone2[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 1].ToLower();
					textOutbidNameClone3[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 2].ToLower();
					textOutbidNameClone4[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 3].ToLower();
					textOutbidNameClone5[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 4].ToLower();
					textOutbidBidClone1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity];
					textOutbidBidClone2[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 1];
					textOutbidBidClone3[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 2];
					textOutbidBidClone4[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 3];
					textOutbidBidClone5[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 4];
					animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeOutbid", value: true);
					return;
				}
			}
			// Five-row clone check. A stale clone row starts a main-field write when the state
			// allows it.
			if (textOutbidNameClone1[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity].ToLower() || textOutbidBidClone1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity] || textOutbidNameClone2[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 1].ToLower() || textOutbidBidClone2[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 1] || textOutbidNameClone3[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 2].ToLower() || textOutbidBidClone3[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 2] || textOutbidNameClone4[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 3].ToLower() || textOutbidBidClone4[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 3] || textOutbidNameClone5[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 4].ToLower() || textOutbidBidClone5[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 4])
			{
				if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(2).IsName("OutbidToOutbidClones"))
				{
					textOutbidName1[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity].ToLower();
					textOutbidName2[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 1].ToLower();
					textOutbidName3[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 2].ToLower();
					textOutbidName4[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 3].ToLower();
					textOutbidName5[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 4].ToLower();
					textOutbidBid1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity];
					textOutbidBid2[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 1];
					textOutbidBid3[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 2];
					textOutbidBid4[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 3];
					textOutbidBid5[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 4];
					animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeOutbid", value: false);
				}
			}
		}
		else if (bidsPlaced - currentQuantity == 4)
		{
			// Four rows, indices currentQuantity to currentQuantity+3. Rows five and six keep
			// their last text. For example, bidsPlaced 7 and currentQuantity 3 land here.
			if (textOutbidName1[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity].ToLower() || textOutbidBid1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity] || textOutbidName2[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 1].ToLower() || textOutbidBid2[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 1] || textOutbidName3[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 2].ToLower() || textOutbidBid3[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 2] || textOutbidName4[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 3].ToLower() || textOutbidBid4[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 3])
			{
				// The clone fields are written only in OutbidClonesToOutbid, then the call
				// returns.
				if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(2).IsName("OutbidClonesToOutbid"))
				{
					textOutbidNameClone1[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity].ToLower();
					textOutbidNameClone2[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 1].ToLower();
					textOutbidNameClone3[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 2].ToLower();
					textOutbidNameClone4[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 3].ToLower();
					textOutbidBidClone1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity];
					textOutbidBidClone2[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 1];
					textOutbidBidClone3[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 2];
					textOutbidBidClone4[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 3];
					animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeOutbid", value: true);
					return;
				}
			}
			// Four-row clone check. It leads to the main-field write and FadeOutbid false.
			if (textOutbidNameClone1[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity].ToLower() || textOutbidBidClone1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity] || textOutbidNameClone2[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 1].ToLower() || textOutbidBidClone2[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 1] || textOutbidNameClone3[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 2].ToLower() || textOutbidBidClone3[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 2] || textOutbidNameClone4[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 3].ToLower() || textOutbidBidClone4[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 3])
			{
				if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(2).IsName("OutbidToOutbidClones"))
				{
					textOutbidName1[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity].ToLower();
					textOutbidName2[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 1].ToLower();
					textOutbidName3[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 2].ToLower();
					textOutbidName4[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 3].ToLower();
					textOutbidBid1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity];
					textOutbidBid2[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 1];
					textOutbidBid3[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 2];
					textOutbidBid4[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 3];
					animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeOutbid", value: false);
				}
			}
		}
		else if (bidsPlaced - currentQuantity == 3)
		{
			// Three rows, indices currentQuantity to currentQuantity+2. Rows four to six are left
			// as they were.
			if (textOutbidName1[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity].ToLower() || textOutbidBid1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity] || textOutbidName2[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 1].ToLower() || textOutbidBid2[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 1] || textOutbidName3[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 2].ToLower() || textOutbidBid3[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 2])
			{
				// Same state gate. In any other state the main fields stay stale until the clone
				// path below applies.
				if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(2).IsName("OutbidClonesToOutbid"))
				{
					textOutbidNameClone1[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity].ToLower();
					textOutbidNameClone2[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 1].ToLower();
					textOutbidNameClone3[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 2].ToLower();
					textOutbidBidClone1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity];
					textOutbidBidClone2[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 1];
					textOutbidBidClone3[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 2];
					animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeOutbid", value: true);
					return;
				}
			}
			// Three-row clone check, the mirror of the main check above.
			if (textOutbidNameClone1[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity].ToLower() || textOutbidBidClone1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity] || textOutbidNameClone2[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 1].ToLower() || textOutbidBidClone2[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 1] || textOutbidNameClone3[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 2].ToLower() || textOutbidBidClone3[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 2])
			{
				if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(2).IsName("OutbidToOutbidClones"))
				{
					textOutbidName1[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity].ToLower();
					textOutbidName2[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 1].ToLower();
					textOutbidName3[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 2].ToLower();
					textOutbidBid1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity];
					textOutbidBid2[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 1];
					textOutbidBid3[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 2];
					animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeOutbid", value: false);
				}
			}
		}
		else if (bidsPlaced - currentQuantity == 2)
		{
			// Two rows, indices currentQuantity and currentQuantity+1.
			if (textOutbidName1[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity].ToLower() || textOutbidBid1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity] || textOutbidName2[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 1].ToLower() || textOutbidBid2[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 1])
			{
				// The clone fields are written only in OutbidClonesToOutbid. FadeOutbid then goes
				// true and the call returns.
				if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(2).IsName("OutbidClonesToOutbid"))
				{
					textOutbidNameClone1[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity].ToLower();
					textOutbidNameClone2[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 1].ToLower();
					textOutbidBidClone1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity];
					textOutbidBidClone2[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 1];
					animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeOutbid", value: true);
					return;
				}
			}
			// Two-row clone check. It writes the main pair when the state is OutbidToOutbidClones.
			if (textOutbidNameClone1[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity].ToLower() || textOutbidBidClone1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity] || textOutbidNameClone2[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity + 1].ToLower() || textOutbidBidClone2[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity + 1])
			{
				if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(2).IsName("OutbidToOutbidClones"))
				{
					textOutbidName1[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity].ToLower();
					textOutbidName2[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity + 1].ToLower();
					textOutbidBid1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity];
					textOutbidBid2[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity + 1];
					animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeOutbid", value: false);
				}
			}
		}
		else
		{
			// By this point counts of two and above are handled, so anything but one is zero or
			// negative. With no row to show, the board is left exactly as it is, and it is not
			// cleared.
			if (bidsPlaced - currentQuantity != 1)
			{
				return;
			}
			// Single row at index currentQuantity. The other five rows keep their previous text.
			if (textOutbidName1[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity].ToLower() || textOutbidBid1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity])
			{
				// The same alternation applies even for one row. The clone field is written in
				// OutbidClonesToOutbid and the fade flips to true.
				if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(2).IsName("OutbidClonesToOutbid"))
				{
					textOutbidNameClone1[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity].ToLower();
					textOutbidBidClone1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity];
					animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeOutbid", value: true);
					return;
				}
			}
			// One-row clone check. Writing the main row here flips FadeOutbid back to false.
			if (textOutbidNameClone1[AuctionSetup.Instance.graphicsChoice].text != sortedNames[currentQuantity].ToLower() || textOutbidBidClone1[AuctionSetup.Instance.graphicsChoice].text != "£" + sortedBids[currentQuantity])
			{
				if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(2).IsName("OutbidToOutbidClones"))
				{
					textOutbidName1[AuctionSetup.Instance.graphicsChoice].text = sortedNames[currentQuantity].ToLower();
					textOutbidBid1[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[currentQuantity];
					animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeOutbid", value: false);
				}
			}
		}
	}

	/// <summary>
	/// Removes one entry from the choices list in the current graphics set. "choice1" to "choice4"
	/// map to labels B to E and to choicesLimitedGraphic indices 1 to 4. Any other string hides
	/// nothing, but the spin still plays and the box still shrinks by 30. coroutineSpinRunning is
	/// true from the start of the run until its last line.
	/// </summary>
	private IEnumerator AuctionGraphicsChoiceRemove(string choice)
	{
		coroutineSpinRunning = true;
		// The spin is triggered at once, and the layout changes follow after the wait below.
		animsGraphics[AuctionSetup.Instance.graphicsChoice].SetTrigger("SpinChoices");
		// The label hide, the shifts and the box shrink all happen 0.6 seconds after the
		// SpinChoices trigger, not at the same moment.
		yield return new WaitForSeconds(0.6f);
		// The removed label is hidden, and each label below it moves up by 30 to close the gap.
		// Example: with "choice1", label B is hidden and labels C, D and E each move up 30, so C
		// lands where B was. Each call moves labels from their current positions, so repeated
		// removals add up.
		if (choice == "choice1")
		{
			textChoiceLabelB[AuctionSetup.Instance.graphicsChoice].enabled = false;
			choicesLimitedGraphic[1].SetActive(value: false);
			// Only the y coordinate changes and x is kept. Adding 30 to a RectTransform's local y
			// moves it up 30 units in its parent's space.
			textChoiceLabelC[AuctionSetup.Instance.graphicsChoice].rectTransform.localPosition = new Vector2(textChoiceLabelC[AuctionSetup.Instance.graphicsChoice].rectTransform.localPosition.x, textChoiceLabelC[AuctionSetup.Instance.graphicsChoice].rectTransform.localPosition.y + 30f);
			textChoiceLabelD[AuctionSetup.Instance.graphicsChoice].rectTransform.localPosition = new Vector2(textChoiceLabelD[AuctionSetup.Instance.graphicsChoice].rectTransform.localPosition.x, textChoiceLabelD[AuctionSetup.Instance.graphicsChoice].rectTransform.localPosition.y + 30f);
			textChoiceLabelE[AuctionSetup.Instance.graphicsChoice].rectTransform.localPosition = new Vector2(textChoiceLabelE[AuctionSetup.Instance.graphicsChoice].rectTransform.localPosition.x, textChoiceLabelE[AuctionSetup.Instance.graphicsChoice].rectTransform.localPosition.y + 30f);
		}
		else if (choice == "choice2")
		{
			// "choice2" hides label C and its graphic. Only D and E sit below it, so only those
			// two move.
			textChoiceLabelC[AuctionSetup.Instance.graphicsChoice].enabled = false;
			choicesLimitedGraphic[2].SetActive(value: false);
			textChoiceLabelD[AuctionSetup.Instance.graphicsChoice].rectTransform.localPosition = new Vector2(textChoiceLabelD[AuctionSetup.Instance.graphicsChoice].rectTransform.localPosition.x, textChoiceLabelD[AuctionSetup.Instance.graphicsChoice].rectTransform.localPosition.y + 30f);
			textChoiceLabelE[AuctionSetup.Instance.graphicsChoice].rectTransform.localPosition = new Vector2(textChoiceLabelE[AuctionSetup.Instance.graphicsChoice].rectTransform.localPosition.x, textChoiceLabelE[AuctionSetup.Instance.graphicsChoice].rectTransform.localPosition.y + 30f);
		}
		else if (choice == "choice3")
		{
			// "choice3" hides label D. Only E moves up.
			textChoiceLabelD[AuctionSetup.Instance.graphicsChoice].enabled = false;
			choicesLimitedGraphic[3].SetActive(value: false);
			textChoiceLabelE[AuctionSetup.Instance.graphicsChoice].rectTransform.localPosition = new Vector2(textChoiceLabelE[AuctionSetup.Instance.graphicsChoice].rectTransform.localPosition.x, textChoiceLabelE[AuctionSetup.Instance.graphicsChoice].rectTransform.localPosition.y + 30f);
		}
		else if (choice == "choice4")
		{
			// "choice4" hides the last label, E. Nothing sits below it, so nothing moves.
			textChoiceLabelE[AuctionSetup.Instance.graphicsChoice].enabled = false;
			choicesLimitedGraphic[4].SetActive(value: false);
		}
		// The box loses the same 30 units the labels moved, whichever branch ran, so each removal
		// shrinks it by one row height. Two removals take 60 off its height.
		choicesBox[AuctionSetup.Instance.graphicsChoice].sizeDelta = new Vector2(choicesBox[AuctionSetup.Instance.graphicsChoice].sizeDelta.x, choicesBox[AuctionSetup.Instance.graphicsChoice].sizeDelta.y - 30f);
		// The flag is cleared only after every layout change is applied. Any code that reads
		// coroutineSpinRunning sees it true for the whole 0.6-second wait and the changes.
		coroutineSpinRunning = false;
	}

	/// <summary>
	/// Adds a one-second delay before the removal, so the layout change comes about 1.6 seconds
	/// after this starts. coroutineSpinRunning stays false during the first second, because only
	/// the inner coroutine sets it.
	/// </summary>
	private IEnumerator AuctionGraphicsChoiceRemoveWait(string choice)
	{
		yield return new WaitForSeconds(1f);
		// The removal runs as its own coroutine and is not yielded on. This wrapper ends right
		// away, while the removal goes on by itself.
		StartCoroutine(AuctionGraphicsChoiceRemove(choice));
	}
}
