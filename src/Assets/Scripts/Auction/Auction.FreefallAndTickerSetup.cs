/*
 * Sets up and drives the falling-price side of an auction and builds the scrolling text tickers
 * for the chosen graphics layout. AutoFallingPennies lowers fallingPrice by a random step picked
 * by fallingPenniesSpeed. When a freefall target set by FreeFall is reached, it clamps the price
 * there and stops the fall. FreeFallIndicator keeps the speed status labels in step with whether a
 * freefall is active. The TickersInitialise methods clone a ticker's text element into its box (or
 * its parent) so the copies can scroll as a loop, storing widths and heights that the scrolling
 * reset methods are called to use.
 */
using UnityEngine;

public partial class Auction : MonoBehaviour {
    /// <summary>
    /// Lowers fallingPrice by one step whose size range grows with fallingPenniesSpeed (1 is a
    /// fixed penny, 7 is up to 99p). For 0 or any value outside 1 to 7 the price is left unchanged,
    /// but the freefall check and CheckDropButtons still run. The float from Random.Range is cast
    /// to decimal, so steps carry float precision rather than whole pennies.
    /// </summary>
    private void AutoFallingPennies() {
        if (fallingPenniesSpeed == 7) {
            fallingPrice -= (decimal)UnityEngine.Random.Range(0.01f, 0.99f);

        } else if (fallingPenniesSpeed == 6) {
            fallingPrice -= (decimal)UnityEngine.Random.Range(0.50f, 0.80f);

        } else if (fallingPenniesSpeed == 5) {
            fallingPrice -= (decimal)UnityEngine.Random.Range(0.35f, 0.50f);

        } else if (fallingPenniesSpeed == 4) {
            fallingPrice -= (decimal)UnityEngine.Random.Range(0.15f, 0.35f);

        } else if (fallingPenniesSpeed == 3) {
            fallingPrice -= (decimal)UnityEngine.Random.Range(0.05f, 0.15f);

        } else if (fallingPenniesSpeed == 2) {
            fallingPrice -= (decimal)UnityEngine.Random.Range(0.02f, 0.05f);

        } else if (fallingPenniesSpeed == 1) {
            fallingPrice -= 0.01M;

        }

        // Freefall end: with price 10.00, target 9.95 and speed 3, a step of 0.10 gives 9.90,
        // which is at or below 9.95. The price is then pinned to 9.95 so it never ends below the
        // target. The target box is cleared, the toggle turned off and the fall stopped.
        if (isFreeFalling && fallingPrice <= freefallTo) {
            fallingPrice = freefallTo;

            fallInputTargetPrice.text = "";

            fallToggleFreefall.isOn = false;
            FallingPriceSpeed("Stop");
        }

        CheckDropButtons();
    }

    /// <summary>
    /// Starts or cancels a freefall from the toggle and the typed target price. The target must
    /// parse as a decimal, be above zero and be strictly below the current fallingPrice.
    /// </summary>
    public void FreeFall() {
        decimal targetPrice;

        // Example: with fallingPrice 12.50, typing "10" starts a fall to 10. Typing "15", "0",
        // "abc" or nothing cancels any freefall instead.
        if (fallToggleFreefall.isOn && !string.IsNullOrEmpty(fallInputTargetPrice.text) && decimal.TryParse(fallInputTargetPrice.text, out targetPrice) && targetPrice < fallingPrice && targetPrice > 0.00M) {

            freefallTo = targetPrice;
            isFreeFalling = true;

        } else {

            // Any failed condition, including the toggle being off, clears the freefall flag and
            // forces the toggle off, so the two never disagree after this call.
            isFreeFalling = false;
            fallToggleFreefall.isOn = false;

        }

        // The labels are refreshed on both branches so a cancelled freefall drops its "falling to"
        // prefix.
        FreeFallIndicator();
    }

    /// <summary>
    /// Rewrites the pennies and pounds speed labels to show or remove the freefall target prefix,
    /// leaving the speed indicator text after it.
    /// </summary>
    private void FreeFallIndicator() {
        if (isFreeFalling) {
            freefallTargetIndicator = "falling to £" + freefallTo.ToString() + " at ";
            // A label is only prefixed while its speed is above zero. Text starting with
            // "freefalling" is left untouched, so that status is not overwritten by the target
            // prefix.
            if (fallingPenniesSpeed > 0 && !statsFallingPenniesSpeed.text.StartsWith("freefalling")) {
                statsFallingPenniesSpeed.text = freefallTargetIndicator + fallingPenniesSpeedIndicator;
            }

            if (fallingPoundsSpeed > 0 && !statsFallingPoundsSpeed.text.StartsWith("freefalling")) {
                statsFallingPoundsSpeed.text = freefallTargetIndicator + fallingPoundsSpeedIndicator;
            }

        } else {
            // Only labels carrying the "falling to" prefix are restored. "freefalling" does not
            // start with "falling", so such labels are also kept here.
            if (statsFallingPenniesSpeed.text.StartsWith("falling")) {
                statsFallingPenniesSpeed.text = fallingPenniesSpeedIndicator;
            }

            if (statsFallingPoundsSpeed.text.StartsWith("falling")) {
                statsFallingPoundsSpeed.text = fallingPoundsSpeedIndicator;
            }

        }
    }

    /// <summary>
    /// Fills the lot ticker for the selected graphics layout with the lot description. If the lot
    /// ticker is enabled, it lays out eleven copies end to end so the text can scroll as a
    /// continuous loop.
    /// </summary>
    private void TickersInitialiseLot() {
        textTickerLot[AuctionSetup.Instance.graphicsChoice].text = auctionLotDescription;

        // Only the height is changed to 110; the current width is kept.
        if (AuctionSetup.Instance.hasBidShoppingPhoneNumber && AuctionSetup.Instance.auctionIsChoice) {
            textTickerLot[AuctionSetup.Instance.graphicsChoice].rectTransform.sizeDelta = new Vector2(textTickerLot[AuctionSetup.Instance.graphicsChoice].rectTransform.sizeDelta.x, 110f);
        }

        // The speed prefix wins over the clearance prefix when both flags are set. Both replace
        // the text set above rather than adding to it.
        if (AuctionSetup.Instance.hasPrefixSpeed) {
            textTickerLot[AuctionSetup.Instance.graphicsChoice].text = "speed auction..." + auctionLotDescription;

        } else if (AuctionSetup.Instance.hasPrefixClearance) {
            textTickerLot[AuctionSetup.Instance.graphicsChoice].text = "warehouse clearance..." + auctionLotDescription;
        }

        if (AuctionSetup.Instance.hasLotTicker) {
            // Width and y are read after the prefix is applied, so the spacing below matches the
            // final text length.
            lotWidth = textTickerLot[AuctionSetup.Instance.graphicsChoice].preferredWidth;
            lotY = textTickerLot[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>().anchoredPosition.y;

            // Each clone is copied from the one before, after the text is final, so every copy
            // shows the same prefixed description.
            textTickerLotCloneA = Instantiate(textTickerLot[AuctionSetup.Instance.graphicsChoice]);
            textTickerLotCloneB = Instantiate(textTickerLotCloneA);
            textTickerLotCloneC = Instantiate(textTickerLotCloneB);
            textTickerLotCloneD = Instantiate(textTickerLotCloneC);
            textTickerLotCloneE = Instantiate(textTickerLotCloneD);
            textTickerLotCloneF = Instantiate(textTickerLotCloneE);
            textTickerLotCloneG = Instantiate(textTickerLotCloneF);
            textTickerLotCloneH = Instantiate(textTickerLotCloneG);
            textTickerLotCloneI = Instantiate(textTickerLotCloneH);
            textTickerLotCloneJ = Instantiate(textTickerLotCloneI);
            textTickerLotCloneK = Instantiate(textTickerLotCloneJ);

            // Instantiate leaves the copies outside the ticker box, so each is moved under the
            // box's RectTransform before being positioned.
            textTickerLotCloneA.GetComponent<RectTransform>().SetParent(tickerBoxLot[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerLotCloneB.GetComponent<RectTransform>().SetParent(tickerBoxLot[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerLotCloneC.GetComponent<RectTransform>().SetParent(tickerBoxLot[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerLotCloneD.GetComponent<RectTransform>().SetParent(tickerBoxLot[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerLotCloneE.GetComponent<RectTransform>().SetParent(tickerBoxLot[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerLotCloneF.GetComponent<RectTransform>().SetParent(tickerBoxLot[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerLotCloneG.GetComponent<RectTransform>().SetParent(tickerBoxLot[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerLotCloneH.GetComponent<RectTransform>().SetParent(tickerBoxLot[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerLotCloneI.GetComponent<RectTransform>().SetParent(tickerBoxLot[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerLotCloneJ.GetComponent<RectTransform>().SetParent(tickerBoxLot[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerLotCloneK.GetComponent<RectTransform>().SetParent(tickerBoxLot[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());

            // Copies sit one text width plus tickerLoopSpacing apart along x at the original's y.
            // With start 0, width 300 and spacing 50, the original is at 0, A at 350, B at 700 and
            // K at 3850.
            textTickerLot[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition = new Vector2(AuctionSetup.Instance.tickerLotStartPosition, lotY);
            textTickerLotCloneA.rectTransform.anchoredPosition = new Vector2(AuctionSetup.Instance.tickerLotStartPosition + lotWidth + AuctionSetup.Instance.tickerLoopSpacing, lotY);
            textTickerLotCloneB.rectTransform.anchoredPosition = new Vector2(AuctionSetup.Instance.tickerLotStartPosition + (2f * (lotWidth + AuctionSetup.Instance.tickerLoopSpacing)), lotY);
            textTickerLotCloneC.rectTransform.anchoredPosition = new Vector2(AuctionSetup.Instance.tickerLotStartPosition + (3f * (lotWidth + AuctionSetup.Instance.tickerLoopSpacing)), lotY);
            textTickerLotCloneD.rectTransform.anchoredPosition = new Vector2(AuctionSetup.Instance.tickerLotStartPosition + (4f * (lotWidth + AuctionSetup.Instance.tickerLoopSpacing)), lotY);
            textTickerLotCloneE.rectTransform.anchoredPosition = new Vector2(AuctionSetup.Instance.tickerLotStartPosition + (5f * (lotWidth + AuctionSetup.Instance.tickerLoopSpacing)), lotY);
            textTickerLotCloneF.rectTransform.anchoredPosition = new Vector2(AuctionSetup.Instance.tickerLotStartPosition + (6f * (lotWidth + AuctionSetup.Instance.tickerLoopSpacing)), lotY);
            textTickerLotCloneG.rectTransform.anchoredPosition = new Vector2(AuctionSetup.Instance.tickerLotStartPosition + (7f * (lotWidth + AuctionSetup.Instance.tickerLoopSpacing)), lotY);
            textTickerLotCloneH.rectTransform.anchoredPosition = new Vector2(AuctionSetup.Instance.tickerLotStartPosition + (8f * (lotWidth + AuctionSetup.Instance.tickerLoopSpacing)), lotY);
            textTickerLotCloneI.rectTransform.anchoredPosition = new Vector2(AuctionSetup.Instance.tickerLotStartPosition + (9f * (lotWidth + AuctionSetup.Instance.tickerLoopSpacing)), lotY);
            textTickerLotCloneJ.rectTransform.anchoredPosition = new Vector2(AuctionSetup.Instance.tickerLotStartPosition + (10f * (lotWidth + AuctionSetup.Instance.tickerLoopSpacing)), lotY);
            textTickerLotCloneK.rectTransform.anchoredPosition = new Vector2(AuctionSetup.Instance.tickerLotStartPosition + (11f * (lotWidth + AuctionSetup.Instance.tickerLoopSpacing)), lotY);
        }
    }

    /// <summary>
    /// Sets the custom ticker and its input field to the default text, measures it and creates
    /// eleven copies for looping. If enabled, it also creates eleven arrow copies, then hands
    /// positioning to CustomScrollingReset.
    /// </summary>
    private void TickersInitialiseCustom() {
        // The custom ticker will initialize with the default text.

        textTickerCustom[AuctionSetup.Instance.graphicsChoice].text = AuctionSetup.Instance.defaultCustomTickerText;
        tickerInputCustom.text = AuctionSetup.Instance.defaultCustomTickerText;

        // The stored width and y are taken from the default text, before any user edit.
        customWidth = textTickerCustom[AuctionSetup.Instance.graphicsChoice].preferredWidth;
        customY = textTickerCustom[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.y;

        // Unlike the lot ticker, no positions are set here. The copies keep whatever placement
        // they get until CustomScrollingReset runs at the end.
        textTickerCustomCloneA = Instantiate(textTickerCustom[AuctionSetup.Instance.graphicsChoice]);
        textTickerCustomCloneB = Instantiate(textTickerCustomCloneA);
        textTickerCustomCloneC = Instantiate(textTickerCustomCloneB);
        textTickerCustomCloneD = Instantiate(textTickerCustomCloneC);
        textTickerCustomCloneE = Instantiate(textTickerCustomCloneD);
        textTickerCustomCloneF = Instantiate(textTickerCustomCloneE);
        textTickerCustomCloneG = Instantiate(textTickerCustomCloneF);
        textTickerCustomCloneH = Instantiate(textTickerCustomCloneG);
        textTickerCustomCloneI = Instantiate(textTickerCustomCloneH);
        textTickerCustomCloneJ = Instantiate(textTickerCustomCloneI);
        textTickerCustomCloneK = Instantiate(textTickerCustomCloneI);

        textTickerCustomCloneA.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
        textTickerCustomCloneB.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
        textTickerCustomCloneC.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
        textTickerCustomCloneD.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
        textTickerCustomCloneE.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
        textTickerCustomCloneF.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
        textTickerCustomCloneG.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
        textTickerCustomCloneH.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
        textTickerCustomCloneI.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
        textTickerCustomCloneJ.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
        textTickerCustomCloneK.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());

        // With a shopping phone number configured, the copies are moved from the ticker box to the
        // original text's own parent, so they share its container instead.
        if (AuctionSetup.Instance.hasBidShoppingPhoneNumber) {
            textTickerCustomCloneA.rectTransform.SetParent(textTickerCustom[AuctionSetup.Instance.graphicsChoice].transform.parent.transform);
            textTickerCustomCloneB.rectTransform.SetParent(textTickerCustom[AuctionSetup.Instance.graphicsChoice].transform.parent.transform);
            textTickerCustomCloneC.rectTransform.SetParent(textTickerCustom[AuctionSetup.Instance.graphicsChoice].transform.parent.transform);
            textTickerCustomCloneD.rectTransform.SetParent(textTickerCustom[AuctionSetup.Instance.graphicsChoice].transform.parent.transform);
            textTickerCustomCloneE.rectTransform.SetParent(textTickerCustom[AuctionSetup.Instance.graphicsChoice].transform.parent.transform);
            textTickerCustomCloneF.rectTransform.SetParent(textTickerCustom[AuctionSetup.Instance.graphicsChoice].transform.parent.transform);
            textTickerCustomCloneG.rectTransform.SetParent(textTickerCustom[AuctionSetup.Instance.graphicsChoice].transform.parent.transform);
            textTickerCustomCloneH.rectTransform.SetParent(textTickerCustom[AuctionSetup.Instance.graphicsChoice].transform.parent.transform);
            textTickerCustomCloneI.rectTransform.SetParent(textTickerCustom[AuctionSetup.Instance.graphicsChoice].transform.parent.transform);
            textTickerCustomCloneJ.rectTransform.SetParent(textTickerCustom[AuctionSetup.Instance.graphicsChoice].transform.parent.transform);
            textTickerCustomCloneK.rectTransform.SetParent(textTickerCustom[AuctionSetup.Instance.graphicsChoice].transform.parent.transform);
        }

        // Arrow copies are parented to the ticker box only; they are not moved under the text's
        // parent when a phone number is set. Their y position is not recorded here.
        if (AuctionSetup.Instance.hasCustomTickerArrow) {
            customArrowWidth = textTickerCustomArrow[AuctionSetup.Instance.graphicsChoice].preferredWidth;

            textTickerCustomArrowCloneA = Instantiate(textTickerCustomArrow[AuctionSetup.Instance.graphicsChoice]);
            textTickerCustomArrowCloneB = Instantiate(textTickerCustomArrowCloneA);
            textTickerCustomArrowCloneC = Instantiate(textTickerCustomArrowCloneB);
            textTickerCustomArrowCloneD = Instantiate(textTickerCustomArrowCloneC);
            textTickerCustomArrowCloneE = Instantiate(textTickerCustomArrowCloneD);
            textTickerCustomArrowCloneF = Instantiate(textTickerCustomArrowCloneE);
            textTickerCustomArrowCloneG = Instantiate(textTickerCustomArrowCloneF);
            textTickerCustomArrowCloneH = Instantiate(textTickerCustomArrowCloneG);
            textTickerCustomArrowCloneI = Instantiate(textTickerCustomArrowCloneH);
            textTickerCustomArrowCloneJ = Instantiate(textTickerCustomArrowCloneI);
            textTickerCustomArrowCloneK = Instantiate(textTickerCustomArrowCloneI);

            textTickerCustomArrowCloneA.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerCustomArrowCloneB.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerCustomArrowCloneC.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerCustomArrowCloneD.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerCustomArrowCloneE.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerCustomArrowCloneF.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerCustomArrowCloneG.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerCustomArrowCloneH.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerCustomArrowCloneI.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerCustomArrowCloneJ.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerCustomArrowCloneK.rectTransform.SetParent(tickerBoxCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
        }

        // Runs only after every text copy, optional arrow copy and measured width is in place.
        CustomScrollingReset();
    }

    /// <summary>
    /// Sets the bidders ticker text. Except for graphics choice 11, it creates two copies in the
    /// bidders box, or under the text's parent when a phone number is set. No width or y is stored
    /// here.
    /// </summary>
    private void TickersInitialiseBidders() {
        textTickerBidders[AuctionSetup.Instance.graphicsChoice].text = biddersTickerText;

        // For graphics choice 11 only the text is set: no copies are made and
        // BiddersScrollingReset is not called.
        if (AuctionSetup.Instance.graphicsChoice != 11) {
            textTickerBiddersCloneA = Instantiate(textTickerBidders[AuctionSetup.Instance.graphicsChoice]);
            textTickerBiddersCloneB = Instantiate(textTickerBiddersCloneA);

            textTickerBiddersCloneA.rectTransform.SetParent(tickerBoxBidders[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerBiddersCloneB.rectTransform.SetParent(tickerBoxBidders[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());

            if (AuctionSetup.Instance.hasBidShoppingPhoneNumber) {
                textTickerBiddersCloneA.rectTransform.SetParent(textTickerBidders[AuctionSetup.Instance.graphicsChoice].transform.parent.transform);
                textTickerBiddersCloneB.rectTransform.SetParent(textTickerBidders[AuctionSetup.Instance.graphicsChoice].transform.parent.transform);
            }

            BiddersScrollingReset();
        }
    }

    /// <summary>
    /// Builds the closing ticker only for auctions that are not rising. It stores the empty text's
    /// width and y and makes two copies, plus two arrow copies when the closing arrow is enabled,
    /// then calls ClosingScrollingReset.
    /// </summary>
    private void TickersInitialiseClosing() {
        if (!AuctionSetup.Instance.auctionIsRising) {
            // The closing ticker will not initialize with any text.

            closingWidth = textTickerClosing[AuctionSetup.Instance.graphicsChoice].preferredWidth;
            // Since the text starts empty, the width read here reflects the element before any
            // closing message is shown.
            closingY = textTickerClosing[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>().anchoredPosition.y;

            textTickerClosingCloneA = Instantiate(textTickerClosing[AuctionSetup.Instance.graphicsChoice]);
            textTickerClosingCloneB = Instantiate(textTickerClosingCloneA);

            textTickerClosingCloneA.rectTransform.SetParent(tickerBoxClosing[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            textTickerClosingCloneB.rectTransform.SetParent(tickerBoxClosing[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());

            if (AuctionSetup.Instance.hasClosingTickerArrow) {
                // The closing ticker arrow will not initialize with any text.

                closingArrowWidth = textTickerClosingArrow[AuctionSetup.Instance.graphicsChoice].preferredWidth;
                closingArrowY = textTickerClosingArrow[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.y;

                textTickerClosingArrowCloneA = Instantiate(textTickerClosingArrow[AuctionSetup.Instance.graphicsChoice]);
                textTickerClosingArrowCloneB = Instantiate(textTickerClosingArrowCloneA);

                // Arrow copies go into the same closing box as the text copies, with their own
                // stored width and y.
                textTickerClosingArrowCloneA.rectTransform.SetParent(tickerBoxClosing[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
                textTickerClosingArrowCloneB.rectTransform.SetParent(tickerBoxClosing[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>());
            }

            // Called only inside the not-rising branch, so rising auctions never reset or position
            // closing tickers here.
            ClosingScrollingReset();
        }
    }
}
