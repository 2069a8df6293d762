/*
 * Drives the horizontally scrolling tickers of the auction graphics. Each ticker is a chain of
 * text elements: a primary element chosen by graphicsChoice, fixed clone elements and, optionally,
 * arrow elements alternating with them. The elements are laid end to end with a loop spacing.
 * Reset methods lay the chain out from a start x. Per-frame scrolling methods shift every element
 * left by speed times Time.deltaTime, then move any element that has fully passed x 0 to just
 * behind its predecessor in the chain, so the strip loops without end. BiddersTicker shows or
 * hides the bidders ticker through an animator bool, and polls until bidsPlaced reaches a minimum.
 * The preset methods load saved custom ticker strings from PlayerPrefs and rotate them into the
 * input field.
 */
using UnityEngine;

public partial class Auction : MonoBehaviour
{
	/// <summary>
	/// Lays out the custom ticker from tickerCustomStartPosition. Each element's x is the previous
	/// element's x plus the previous element's width plus tickerLoopSpacing, all on customY. It
	/// uses the cached customWidth and customArrowWidth for every text and arrow element rather
	/// than measuring each one, so those fields must already match the current text. Example
	/// without arrows: start 100, customWidth 300, spacing 50 puts CloneA at 450 and CloneB at 800.
	/// </summary>
	private void CustomScrollingReset()
	{
		textTickerCustom[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition = new Vector2(AuctionSetup.Instance.tickerCustomStartPosition, customY);

		if (AuctionSetup.Instance.hasCustomTickerArrow)
		{
			// With arrows the chain alternates text, arrow, text, arrow, ending at ArrowCloneK. An
			// arrow sits customWidth plus spacing after the text before it. A text element sits
			// customArrowWidth plus spacing after the arrow before it.
			textTickerCustomArrow[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition = new Vector2(textTickerCustom[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

			// Each statement reads the position the statement above it has just written, so the
			// order of these assignments cannot change without shifting every later element.
			textTickerCustomCloneA.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrow[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomArrowCloneA.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneA.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomCloneB.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrowCloneA.rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomArrowCloneB.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneB.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

			textTickerCustomCloneC.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrowCloneB.rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomArrowCloneC.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneC.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomCloneD.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrowCloneC.rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomArrowCloneD.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneD.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

			textTickerCustomCloneE.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrowCloneD.rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomArrowCloneE.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneE.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomCloneF.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrowCloneE.rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomArrowCloneF.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneF.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

			textTickerCustomCloneG.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrowCloneF.rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomArrowCloneG.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneG.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomCloneH.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrowCloneG.rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomArrowCloneH.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneH.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

			textTickerCustomCloneI.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrowCloneH.rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomArrowCloneI.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneI.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomCloneJ.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrowCloneI.rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomArrowCloneJ.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneJ.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

			textTickerCustomCloneK.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrowCloneJ.rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomArrowCloneK.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneK.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
		}
		else
		{
			// Without arrows the eleven clones follow the primary text directly, each customWidth
			// plus spacing after the previous one. The arrow elements are left where they are.
			textTickerCustomCloneA.rectTransform.anchoredPosition = new Vector2(textTickerCustom[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomCloneB.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneA.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomCloneC.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneB.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomCloneD.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneC.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomCloneE.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneD.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomCloneF.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneE.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomCloneG.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneF.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomCloneH.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneG.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomCloneI.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneH.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomCloneJ.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneI.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerCustomCloneK.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneJ.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
		}
	}

	/// <summary>
	/// Runs per frame for the bidders ticker, whose three elements form a ring: primary, CloneA,
	/// CloneB, then back to primary. Unlike the custom ticker, it measures each element with
	/// preferredWidth, so an element's follower is placed correctly even after that element's text
	/// changes length.
	/// </summary>
	private void BiddersScrolling()
	{
		// Each of the three checks handles one element that is still right of x 1472 and whose
		// ring predecessor lies to its left. That element takes the latest biddersTickerText and
		// is placed again right after its predecessor, using the predecessor's current
		// preferredWidth. New bidder text therefore reaches only elements that are still beyond
		// that x, and their gap is recomputed for the new width.
		if (textTickerBidders[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x > 1472 && textTickerBiddersCloneB.rectTransform.anchoredPosition.x < textTickerBidders[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x)
		{
			textTickerBidders[AuctionSetup.Instance.graphicsChoice].text = biddersTickerText;
			textTickerBidders[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition = new Vector2(textTickerBiddersCloneB.rectTransform.anchoredPosition.x + textTickerBiddersCloneB.preferredWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
		}
		if (textTickerBiddersCloneA.rectTransform.anchoredPosition.x > 1472 && textTickerBidders[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x < textTickerBiddersCloneA.rectTransform.anchoredPosition.x)
		{
			textTickerBiddersCloneA.text = biddersTickerText;
			textTickerBiddersCloneA.rectTransform.anchoredPosition = new Vector2(textTickerBidders[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + textTickerBidders[AuctionSetup.Instance.graphicsChoice].preferredWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
		}
		if (textTickerBiddersCloneB.rectTransform.anchoredPosition.x > 1472 && textTickerBiddersCloneA.rectTransform.anchoredPosition.x < textTickerBiddersCloneB.rectTransform.anchoredPosition.x)
		{
			textTickerBiddersCloneB.text = biddersTickerText;
			textTickerBiddersCloneB.rectTransform.anchoredPosition = new Vector2(textTickerBiddersCloneA.rectTransform.anchoredPosition.x + textTickerBiddersCloneA.preferredWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
		}

		// All three elements move by the same amount so their spacing is kept. Example: speed 200
		// and deltaTime 0.02 move each one 4 units left this frame.
		textTickerBidders[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>().anchoredPosition -= new Vector2((AuctionSetup.Instance.tickerBiddersScrollSpeed * Time.deltaTime), 0);
		textTickerBiddersCloneA.GetComponent<RectTransform>().anchoredPosition -= new Vector2((AuctionSetup.Instance.tickerBiddersScrollSpeed * Time.deltaTime), 0);
		textTickerBiddersCloneB.GetComponent<RectTransform>().anchoredPosition -= new Vector2((AuctionSetup.Instance.tickerBiddersScrollSpeed * Time.deltaTime), 0);

		// An element whose right edge, x plus preferredWidth, is below 0 moves to follow its ring
		// predecessor. Because of the else-if chain, at most one element wraps per frame, and the
		// primary is tested first.
		if (textTickerBidders[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>().anchoredPosition.x + textTickerBidders[AuctionSetup.Instance.graphicsChoice].preferredWidth < 0)
		{
			textTickerBidders[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>().anchoredPosition = new Vector2(textTickerBiddersCloneB.GetComponent<RectTransform>().anchoredPosition.x + textTickerBiddersCloneB.preferredWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
		}
		else if (textTickerBiddersCloneA.GetComponent<RectTransform>().anchoredPosition.x + textTickerBiddersCloneA.preferredWidth < 0)
		{
			textTickerBiddersCloneA.GetComponent<RectTransform>().anchoredPosition = new Vector2(textTickerBidders[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>().anchoredPosition.x + textTickerBidders[AuctionSetup.Instance.graphicsChoice].preferredWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
		}
		else if (textTickerBiddersCloneB.GetComponent<RectTransform>().anchoredPosition.x + textTickerBiddersCloneB.preferredWidth < 0)
		{
			textTickerBiddersCloneB.GetComponent<RectTransform>().anchoredPosition = new Vector2(textTickerBiddersCloneA.GetComponent<RectTransform>().anchoredPosition.x + textTickerBiddersCloneA.preferredWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
		}
	}

	/// <summary>
	/// Applies the bidders toggle state. When it is on and bidsPlaced has reached
	/// tickerBiddersMinimum, the ticker is laid out and shown at once. When it is on but the
	/// minimum is not yet met, BiddersTickerCheck is invoked at once and then every 0.5 seconds.
	/// When it is off, the ticker is hidden and any pending check is cancelled.
	/// </summary>
	public void BiddersTicker()
	{
		if (tickerToggleBidders.isOn)
		{
			if (bidsPlaced >= AuctionSetup.Instance.tickerBiddersMinimum)
			{
				// Holding either Shift key selects the layout that starts 1100 units further left.
				// Without Shift the chain starts at the configured start position.
				if (!Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift))
					BiddersScrollingReset();
				else
					BiddersScrollingResetAlreadyScrolling();

				// The animator bool on the graphics chosen by graphicsChoice controls whether the
				// ticker is shown.
				animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("BiddersTicker", true);
			}
			else
				InvokeRepeating("BiddersTickerCheck", 0, 0.5f);
		}
		else
		{
			animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("BiddersTicker", false);

			// Stops the repeating check so that a later rise in bidsPlaced does not show a ticker
			// the toggle has turned off.
			CancelInvoke("BiddersTickerCheck");
		}
	}

	/// <summary>
	/// Repeats until bidsPlaced reaches tickerBiddersMinimum. It then lays the ticker out with the
	/// standard start, never the Shift variant, sets the animator bool and cancels its own
	/// repetition, so it acts only once.
	/// </summary>
	private void BiddersTickerCheck()
	{
		if (bidsPlaced >= AuctionSetup.Instance.tickerBiddersMinimum)
		{
			BiddersScrollingReset();

			animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("BiddersTicker", true);

			CancelInvoke("BiddersTickerCheck");
		}
	}

	/// <summary>
	/// Skipped entirely when graphicsChoice is 11. All three texts are refreshed before positioning
	/// because each follower's x depends on the preferredWidth of the text before it. The chain
	/// shares tickerCustomStartPosition, tickerLoopSpacing and customY with the custom ticker.
	/// Example: start 1900, widths 600, spacing 50 put CloneA at 2550 and CloneB at 3200.
	/// </summary>
	private void BiddersScrollingReset()
	{
		if (AuctionSetup.Instance.graphicsChoice != 11)
		{
			textTickerBidders[AuctionSetup.Instance.graphicsChoice].text = biddersTickerText;
			textTickerBiddersCloneA.text = biddersTickerText;
			textTickerBiddersCloneB.text = biddersTickerText;

			textTickerBidders[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition = new Vector2(AuctionSetup.Instance.tickerCustomStartPosition, customY);
			textTickerBiddersCloneA.rectTransform.anchoredPosition = new Vector2(textTickerBidders[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + textTickerBidders[AuctionSetup.Instance.graphicsChoice].preferredWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerBiddersCloneB.rectTransform.anchoredPosition = new Vector2(textTickerBiddersCloneA.rectTransform.anchoredPosition.x + textTickerBiddersCloneA.preferredWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
		}
	}

	/// <summary>
	/// Same as BiddersScrollingReset, including the skip for graphicsChoice 11, except that the
	/// primary starts at tickerCustomStartPosition minus 1100. Example: start 1900 puts the primary
	/// at 800, and the clones chain on from there.
	/// </summary>
	private void BiddersScrollingResetAlreadyScrolling()
	{
		if (AuctionSetup.Instance.graphicsChoice != 11)
		{
			textTickerBidders[AuctionSetup.Instance.graphicsChoice].text = biddersTickerText;
			textTickerBiddersCloneA.text = biddersTickerText;
			textTickerBiddersCloneB.text = biddersTickerText;

			textTickerBidders[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition = new Vector2(AuctionSetup.Instance.tickerCustomStartPosition - 1100, customY);
			textTickerBiddersCloneA.rectTransform.anchoredPosition = new Vector2(textTickerBidders[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + textTickerBidders[AuctionSetup.Instance.graphicsChoice].preferredWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
			textTickerBiddersCloneB.rectTransform.anchoredPosition = new Vector2(textTickerBiddersCloneA.rectTransform.anchoredPosition.x + textTickerBiddersCloneA.preferredWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);
		}
	}

	/// <summary>
	/// Runs per frame for the closing ticker, moving every element left by tickerCloseScrollSpeed
	/// times Time.deltaTime. With arrows, six elements form a ring: primary, arrow, CloneA,
	/// ArrowCloneA, CloneB, ArrowCloneB, then back to primary. Texts sit on closingY and arrows on
	/// closingArrowY. Widths come from the cached closingWidth and closingArrowWidth, and gaps from
	/// tickerClosingLoopSpacing. The .rectTransform property and
	/// GetComponent&lt;RectTransform&gt;() reach the same component.
	/// </summary>
	private void ClosingScrolling()
	{
		textTickerClosing[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition -= new Vector2((AuctionSetup.Instance.tickerCloseScrollSpeed * Time.deltaTime), 0);
		textTickerClosingCloneA.GetComponent<RectTransform>().anchoredPosition -= new Vector2((AuctionSetup.Instance.tickerCloseScrollSpeed * Time.deltaTime), 0);
		textTickerClosingCloneB.GetComponent<RectTransform>().anchoredPosition -= new Vector2((AuctionSetup.Instance.tickerCloseScrollSpeed * Time.deltaTime), 0);

		if (AuctionSetup.Instance.hasClosingTickerArrow)
		{
			textTickerClosingArrow[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>().anchoredPosition -= new Vector2((AuctionSetup.Instance.tickerCloseScrollSpeed * Time.deltaTime), 0);
			textTickerClosingArrowCloneA.rectTransform.anchoredPosition -= new Vector2((AuctionSetup.Instance.tickerCloseScrollSpeed * Time.deltaTime), 0);
			textTickerClosingArrowCloneB.rectTransform.anchoredPosition -= new Vector2((AuctionSetup.Instance.tickerCloseScrollSpeed * Time.deltaTime), 0);

			// The first element in ring order whose right edge is below 0 moves to just after its
			// ring predecessor. The primary follows ArrowCloneB, and each arrow follows the text
			// before it. Only one element wraps per frame.
			if (textTickerClosing[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + closingWidth < 0)
			{
				textTickerClosing[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition = new Vector2(textTickerClosingArrowCloneB.rectTransform.anchoredPosition.x + closingArrowWidth + AuctionSetup.Instance.tickerClosingLoopSpacing, closingY);
			}
			else if (textTickerClosingArrow[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + closingArrowWidth < 0)
			{
				textTickerClosingArrow[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition = new Vector2(textTickerClosing[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + closingWidth + AuctionSetup.Instance.tickerClosingLoopSpacing, closingArrowY);
			}
			else if (textTickerClosingCloneA.rectTransform.anchoredPosition.x + closingWidth < 0)
			{
				textTickerClosingCloneA.rectTransform.anchoredPosition = new Vector2(textTickerClosingArrow[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + closingArrowWidth + AuctionSetup.Instance.tickerClosingLoopSpacing, closingY);
			}
			else if (textTickerClosingArrowCloneA.rectTransform.anchoredPosition.x + closingArrowWidth < 0)
			{
				textTickerClosingArrowCloneA.rectTransform.anchoredPosition = new Vector2(textTickerClosingCloneA.rectTransform.anchoredPosition.x + closingWidth + AuctionSetup.Instance.tickerClosingLoopSpacing, closingArrowY);
			}
			else if (textTickerClosingCloneB.rectTransform.anchoredPosition.x + closingWidth < 0)
			{
				textTickerClosingCloneB.rectTransform.anchoredPosition = new Vector2(textTickerClosingArrowCloneA.rectTransform.anchoredPosition.x + closingArrowWidth + AuctionSetup.Instance.tickerClosingLoopSpacing, closingY);
			}
			else if (textTickerClosingArrowCloneB.rectTransform.anchoredPosition.x + closingArrowWidth < 0)
			{
				textTickerClosingArrowCloneB.rectTransform.anchoredPosition = new Vector2(textTickerClosingCloneB.rectTransform.anchoredPosition.x + closingWidth + AuctionSetup.Instance.tickerClosingLoopSpacing, closingArrowY);
			}
		}
		else
		{
			// Without arrows the ring is primary, CloneA, CloneB, and every step uses closingWidth
			// plus tickerClosingLoopSpacing.
			if (textTickerClosing[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + closingWidth < 0)
			{
				textTickerClosing[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition = new Vector2(textTickerClosingCloneB.rectTransform.anchoredPosition.x + closingWidth + AuctionSetup.Instance.tickerClosingLoopSpacing, closingY);
			}
			else if (textTickerClosingCloneA.rectTransform.anchoredPosition.x + closingWidth < 0)
			{
				textTickerClosingCloneA.rectTransform.anchoredPosition = new Vector2(textTickerClosing[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + closingWidth + AuctionSetup.Instance.tickerClosingLoopSpacing, closingY);
			}
			else if (textTickerClosingCloneB.rectTransform.anchoredPosition.x + closingWidth < 0)
			{
				textTickerClosingCloneB.rectTransform.anchoredPosition = new Vector2(textTickerClosingCloneA.rectTransform.anchoredPosition.x + closingWidth + AuctionSetup.Instance.tickerClosingLoopSpacing, closingY);
			}
		}
	}

	/// <summary>
	/// Lays out the closing ticker with the primary at the fixed x 1772 on closingY, then chains
	/// the other elements after it in the same ring order that ClosingScrolling uses. Example with
	/// arrows: closingWidth 400, closingArrowWidth 40, spacing 60 put the arrow at 2232 and CloneA
	/// at 2332.
	/// </summary>
	private void ClosingScrollingReset()
	{
		textTickerClosing[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition = new Vector2(1772, closingY);

		if (AuctionSetup.Instance.hasClosingTickerArrow)
		{
			// Arrows are placed on closingArrowY, while texts stay on closingY.
			textTickerClosingArrow[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition = new Vector2(textTickerClosing[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + closingWidth + AuctionSetup.Instance.tickerClosingLoopSpacing, closingArrowY);

			textTickerClosingCloneA.rectTransform.anchoredPosition = new Vector2(textTickerClosingArrow[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + closingArrowWidth + AuctionSetup.Instance.tickerClosingLoopSpacing, closingY);
			textTickerClosingArrowCloneA.rectTransform.anchoredPosition = new Vector2(textTickerClosingCloneA.rectTransform.anchoredPosition.x + closingWidth + AuctionSetup.Instance.tickerClosingLoopSpacing, closingArrowY);
			textTickerClosingCloneB.rectTransform.anchoredPosition = new Vector2(textTickerClosingArrowCloneA.rectTransform.anchoredPosition.x + closingArrowWidth + AuctionSetup.Instance.tickerClosingLoopSpacing, closingY);
			textTickerClosingArrowCloneB.rectTransform.anchoredPosition = new Vector2(textTickerClosingCloneB.rectTransform.anchoredPosition.x + closingWidth + AuctionSetup.Instance.tickerClosingLoopSpacing, closingArrowY);

		}
		else
		{
			// Without arrows only the two text clones are chained. The arrow elements keep their
			// previous positions.
			textTickerClosingCloneA.rectTransform.anchoredPosition = new Vector2(textTickerClosing[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + closingWidth + AuctionSetup.Instance.tickerClosingLoopSpacing, closingY);
			textTickerClosingCloneB.rectTransform.anchoredPosition = new Vector2(textTickerClosingCloneA.rectTransform.anchoredPosition.x + closingWidth + AuctionSetup.Instance.tickerClosingLoopSpacing, closingY);
		}
	}

	/// <summary>
	/// Looks up the keys SavedCustomTicker0 through SavedCustomTicker4 in order and appends each
	/// one that exists. Missing keys are skipped, so a list index need not equal its key number:
	/// saved keys 1 and 3 become indices 0 and 1. When no key is found, the next-preset button is
	/// disabled.
	/// </summary>
	private void CustomTickerPresetsInitialise()
	{
		for (int i = 0; i < 5; i++)
		{
			if (PlayerPrefs.HasKey("SavedCustomTicker" + i))
				tickerPresets.Add(PlayerPrefs.GetString("SavedCustomTicker" + i));
		}

		if (tickerPresets.Count == 0)
			DisableTickerButtonCustomNext();
	}

	/// <summary>
	/// Advances to the next loaded preset, wrapping past the last one back to 0, and writes it into
	/// tickerInputCustom. Example with 3 presets: an index of 2 becomes 3 and then wraps to 0. This
	/// expects at least one loaded preset, and CustomTickerPresetsInitialise disables the next
	/// button when none were found.
	/// </summary>
	public void CustomTickerPresetsCycle()
	{
		currentTickerPreset++;
		if (currentTickerPreset > tickerPresets.Count - 1)
		{
			currentTickerPreset = 0;
		}

		tickerInputCustom.text = tickerPresets[currentTickerPreset];
	}
}
