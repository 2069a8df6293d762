/*
 * Runs a live televised-style auction's timing, stock and money side: it loads lot details for a
 * single or campaign auction, seeds the price, stock and stats panel, and keeps them current.
 * StatsTimeUpdate counts elapsed, timed, target and timeout clocks down each frame and closes the
 * auction when a running clock passes zero. AuctionAutoClose and ChoiceAutoClose watch stock and
 * queued pre-bids. FallingPriceSpeed schedules AutoFallingPounds through InvokeRepeating, which
 * lowers fallingPrice until an optional freefall floor stops it. GetAuctionDetails must run before
 * StatsInitialise, since the stats read the derived costs and prices.
 */
using System.Collections;
using UnityEngine;

public partial class Auction : MonoBehaviour
{
    /// <summary>
    /// Coroutine that waits, then shows the clock on the active graphics animator. With a clock
    /// meter, the meter speed is the reciprocal of the seconds left, so 240 seconds gives about
    /// 0.0042 and a shorter time gives a faster meter.
    /// </summary>
    IEnumerator AuctionGraphicsShowClock (float waitTime) {
        yield return new WaitForSeconds (waitTime);
        animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("Clock", true);
        if (AuctionSetup.Instance.hasClockMeter)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetFloat("ClockMeterSpeed", (1 / timeRemaining) );
        }
    }

    /// <summary>
    /// Copies the lot's settings into local fields, either from the single-auction setup or from
    /// the campaign arrays indexed by currentCampaignAuction. It then derives the unit cost, the
    /// per-call phone revenue and the postage cost from the divider fields.
    /// </summary>
    void GetAuctionDetails ()
    {
        if (AuctionSetup.Instance.isCampaignMode == false)
        {
            auctionLotDescription = AuctionSetup.Instance.lotDescription;
            auctionGuidePrice = AuctionSetup.Instance.guidePrice;
            auctionQuantity = AuctionSetup.Instance.quantity;
            auctionPhonePart1 = AuctionSetup.Instance.phoneNumber1;
            auctionPhonePart2 = AuctionSetup.Instance.phoneNumber2;
            auctionPhonePart3 = AuctionSetup.Instance.phoneNumber3;
            auctionPhoneCharge = AuctionSetup.Instance.phoneCharge;
            auctionPostageCharge = AuctionSetup.Instance.postageCharge;
        }
        else
        {
            // Every campaign array is read at the same index, so all of them need an entry for
            // each campaign auction.
            auctionLotDescription = AuctionSetup.Instance.campaignLotDescriptions[AuctionSetup.Instance.currentCampaignAuction];
            auctionGuidePrice = AuctionSetup.Instance.campaignGuidePrices[AuctionSetup.Instance.currentCampaignAuction];
            auctionQuantity = AuctionSetup.Instance.campaignQuantities[AuctionSetup.Instance.currentCampaignAuction];
            auctionPhonePart1 = AuctionSetup.Instance.campaignPhoneParts1[AuctionSetup.Instance.currentCampaignAuction];
            auctionPhonePart2 = AuctionSetup.Instance.campaignPhoneParts2[AuctionSetup.Instance.currentCampaignAuction];
            auctionPhonePart3 = AuctionSetup.Instance.campaignPhoneParts3[AuctionSetup.Instance.currentCampaignAuction];
            auctionPhoneCharge = AuctionSetup.Instance.campaignPhoneCharges[AuctionSetup.Instance.currentCampaignAuction];
            auctionPostageCharge = AuctionSetup.Instance.campaignPostageCharges[AuctionSetup.Instance.currentCampaignAuction];
        }
        auctionUnitCost = decimal.Divide(auctionGuidePrice, unitCostDivider);
        auctionPhoneRevenuePerCall = decimal.Divide(auctionPhoneCharge, phoneRevenueDivider);
        auctionPostageCost = decimal.Divide(auctionPostageCharge, postageCostDivider);
        // Postage cost never goes below 2.99; for example, a charge of 4.00 with a divider of 2
        // gives 2.00, which is raised to 2.99.
        if (auctionPostageCost < 2.99m)
        {
            auctionPostageCost = 2.99m;
        }
        // The target price is a random 1.5 to 1.9 times the unit cost, so a unit cost of 40 gives
        // a target between 60 and 76. It changes each time this method runs.
        auctionTargetPrice = auctionUnitCost * ((decimal)UnityEngine.Random.Range(1.5f,1.9f));
    }

    /// <summary>
    /// Checked repeatedly while the auction runs. It closes the auction once stock drops below one,
    /// and honours queued pre-bids whose limit the falling price has reached.
    /// </summary>
    void AuctionAutoClose ()
    {
        if (currentQuantity < 1 && auctionOpen == true)
        {
            // When the setup forbids showing zero, the quantity refresh stops here so the display
            // keeps its last value.
            if ( AuctionSetup.Instance.quantityCanShowZero == false)
            {
                CancelInvoke("UpdateQuantity");
            }
            // With the collapse toggle on, the refresh is stopped and the text is written once
            // more, so the final count is still shown before closing.
            if (graphicsToggleCollapse.isOn == true)
            {
                CancelInvoke("UpdateQuantity");
                if (AuctionSetup.Instance.hasQuantityBox == true)
                {
                    textQuantity[AuctionSetup.Instance.graphicsChoice].text = "quantity left " + currentQuantity.ToString();
                }
                else
                {
                    textQuantity[AuctionSetup.Instance.graphicsChoice].text = currentQuantity.ToString();
                }                
            }
            CloseAuction();
        }
        // Pre-bids are limits; each one whose value is at or above the current falling price
        // becomes a confirmed bid.
        if (preBids.Count > 0 && auctionOpen == true)
        {
            // The list is walked from the end, so RemoveAt does not shift entries not yet visited.
            for (int x = preBids.Count -1; x >= 0; x--)
            {
                // currentQuantity is re-read for each entry, so once stock reaches zero the
                // remaining pre-bids stay queued.
                if (fallingPrice <= preBids[x] && currentQuantity > 0)
                {
                    // Random.Range with int arguments excludes the upper bound, so this returns 0
                    // or 1, giving an even split between web and phone.
                    if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        BidConfirmed("web");
                    }
                    else
                    {
                        BidConfirmed("phone");
                    }
                    preBids.RemoveAt(x);
                    preBidsHonoured++;
                }
            }
        }
    }

    /// <summary>
    /// Tracks stock per choice while the auction is open. It fires one-time "limited" and "sold"
    /// graphics for each choice, using the choicesLimited and choicesGone flags so that a choice
    /// triggers each state only once.
    /// </summary>
    void ChoiceAutoClose ()
    {
        // Bid-shopping layout: every choice, including index 0, is handled the same way, and
        // sold-out choices leave the pool that CycleChoices rotates through.
        if (AuctionSetup.Instance.hasBidShoppingPhoneNumber == true)
        {
            if (auctionOpen == true)
            {
                for (int x = 0; x < AuctionSetup.Instance.numberOfChoices; x++)
                {
                    // Under three units counts as limited stock; under one counts as gone.
                    if (choicesCurrentQuantity[x] < 3 && choicesLimited[x] == false)
                    {
                        choicesLimited[x] = true;
                        animsGraphics[AuctionSetup.Instance.graphicsChoice].SetTrigger(choiceLimitedTriggers[x]);
                    }
                    if (choicesCurrentQuantity[x] < 1 && choicesGone[x] == false)
                    {
                        choicesGone[x] = true;
                        howManyChoicesGone += 1;
                        animsGraphics[AuctionSetup.Instance.graphicsChoice].SetTrigger(choiceSoldTriggers[x]);
                        // Removes the value x, not the item at position x, so the pool keeps the
                        // remaining choice numbers.
                        availableChoices.Remove(x);
                        // When the sold choice is the one on screen, the display moves on;
                        // otherwise the next-choice button is disabled once only one choice is
                        // left.
                        if (displayedChoice == x)
                        {
                            CycleChoices();
                        }
                        else if (howManyChoicesGone == (AuctionSetup.Instance.numberOfChoices -1) && graphicsButtonNextChoice.enabled == true)
                        {
                            DisableGraphicsButtonNextChoice();
                        }
                    }
                }
            }
        }
        else
        {
            if (auctionOpen == true)
            {
                // In this layout the loop starts at 1; the main choice, index 0, is handled after
                // the loop because its sell-out ends the auction's stock display.
                for (int x = 1; x < AuctionSetup.Instance.numberOfChoices; x++)
                {
                    if (choicesCurrentQuantity[x] < 3 && choicesLimited[x] == false)
                    {
                        choicesLimitedGraphic[x].SetActive(true);
                        choicesLimited[x] = true;
                        dropSoundPlayer.PlayOneShot(limitedStockSound);
                    }
                    if (choicesCurrentQuantity[x] < 1 && choicesGone[x] == false)
                    {
                        howManyChoicesGone += 1;
                        choicesGone[x] = true;
                        // Once every secondary choice is gone, a single animator flag hides them
                        // together instead of removing them one by one. For example, with 5
                        // choices this happens when the count reaches 4.
                        if (howManyChoicesGone >= (AuctionSetup.Instance.numberOfChoices -1))
                        {
                            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("OtherChoicesGone", true);
                        }
                        else if (coroutineSpinRunning)
                        {
                            StartCoroutine(AuctionGraphicsChoiceRemoveWait("choice" + x.ToString()));
                        }
                        else
                        {
                            StartCoroutine(AuctionGraphicsChoiceRemove("choice" + x.ToString()));
                        }
                    }
                }
                // The MainChoiceGone animator flag doubles as the "already handled" marker, so
                // this block runs only once.
                if (choicesCurrentQuantity[0] < 1 && animsGraphics[AuctionSetup.Instance.graphicsChoice].GetBool("MainChoiceGone") == false)
                {
                    animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("MainChoiceGone", true);
                    CancelInvoke("UpdateQuantity");
                    EnableAuctionButtonClose();
                }
                // Layer 1 is turned off once choices 1 to 4 are all gone; the weight check means
                // it only runs while the layer is still fully on. This reads indices 1 to 4
                // whatever numberOfChoices is.
                if (choicesGone[1] == true && choicesGone[2] == true && choicesGone[3] == true && choicesGone[4] == true && animsGraphics[AuctionSetup.Instance.graphicsChoice].GetLayerWeight(1) == 1)
                {
                    animsGraphics[AuctionSetup.Instance.graphicsChoice].SetLayerWeight(1, 0);
                }
            }
        }
    }

    /// <summary>
    /// Operator button handler that steps the timeout length by 15 seconds. "add" works only below
    /// 300 and "minus" only above 15, and any other string changes nothing but still refreshes the
    /// text.
    /// </summary>
    public void SetTimeoutTimer (string addOrMinus)
    {
        if (addOrMinus == "add" && timeoutTimeRemaining < 300)
		{
            timeoutTimeRemaining += 15;
        }
		else if (addOrMinus == "minus" && timeoutTimeRemaining > 15)
		{
            timeoutTimeRemaining -= 15;
        }       
        // Shown as minutes and zero-padded seconds, so 75 seconds reads "1:15".
        timeoutInputTimer.text = string.Format("{0}:{1:00}", (int)timeoutTimeRemaining / 60, (int)timeoutTimeRemaining % 60);
    }

    /// <summary>
    /// Toggle handler. Showing the timeout clock locks the plus and minus buttons so the shown time
    /// cannot drift from the set time; hiding it unlocks them.
    /// </summary>
    public void SpawnTimeoutClock ()
    {
        if (timeoutToggleSpawnClock.isOn == true)
        {            
            DisableTimeoutButtonTimerAdd();
            DisableTimeoutButtonTimerMinus();
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("Clock", true);
            SetTimeoutTimerGraphics();
        }
        else
        {            
            EnableTimeoutButtonTimerAdd();
            EnableTimeoutButtonTimerMinus();
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("Clock", false);
        }
    }

    /// <summary>
    /// Starts the timeout countdown. It locks every timeout control, opens the auction through the
    /// open button's own onClick so the same handlers run as on a click, and shows the current time
    /// before the countdown starts.
    /// </summary>
    public void StartTimeoutTimer ()
    {        
        DisableTimeoutButtonTimerAdd();
        DisableTimeoutButtonTimerMinus();
        DisableTimeoutButtonStartClock();
        DisableTimeoutToggleSpawnClock();
        if (auctionOpen == false)
        {
            auctionButtonOpen.onClick.Invoke();
        }
        SetTimeoutTimerGraphics();
        if (AuctionSetup.Instance.hasRaceLights)
        {
            // The race lights run first, so the clock waits 3.68 seconds before it appears;
            // without them it appears at once.
            graphicsButtonRaceLights.onClick.Invoke();
            StartCoroutine (StartTimeoutTimerWait(3.68f));
        }
        else
        {
            StartCoroutine (StartTimeoutTimerWait(0));
        }  
    }

    /// <summary>
    /// Coroutine that reveals the clock after the given delay. It then waits one more second before
    /// setting timeoutActive, which is what lets StatsTimeUpdate start counting the timeout down.
    /// </summary>
    IEnumerator StartTimeoutTimerWait (float waitTime) {
        // Graphics set 2 always waits 2 seconds, whatever delay was passed in.
        if (AuctionSetup.Instance.graphicsChoice == 2)
        {
            waitTime = 2;
        }
        yield return new WaitForSeconds (waitTime);
        if (AuctionSetup.Instance.hasClockMeter)
        {
            // Meter speed is the reciprocal of the timeout seconds, so a 120-second timeout gives
            // about 0.0083.
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetFloat("ClockMeterSpeed", (1 / timeoutTimeRemaining) );
        }
        animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("Clock", true);
        if (AuctionSetup.Instance.hasBidShoppingPhoneNumber)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetTrigger("ClockStart");
        }
        if (AuctionSetup.Instance.hasTimeOutScrollingClock)
        {
            // The scrolling clock runs at normal speed from here; SetTimeoutTimerGraphics holds it
            // at 0 until the countdown is active.
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetFloat("ClockSpeed", 1);
        }
        yield return new WaitForSeconds (1);
        timeoutActive = true;
    }

    /// <summary>
    /// Draws the timeout time in whichever clock style the setup selects. The hundredths, text and
    /// scrolling styles are checked in that order, and the first match wins.
    /// </summary>
    void SetTimeoutTimerGraphics ()
    {
        if (AuctionSetup.Instance.hasTimeOutHundredths == true)
        {            
            // For example, 75.456 seconds gives 456 milliseconds, then 45 hundredths padded by D2,
            // so the text reads "01:15:45".
            textTimeLeft[AuctionSetup.Instance.graphicsChoice].text = string.Format("{0:00}:{1:00}:{2:##}",(int)timeoutTimeRemaining / 60, (int)timeoutTimeRemaining % 60, (System.TimeSpan.FromSeconds(timeoutTimeRemaining).Milliseconds / 10).ToString("D2"));
        }
        else if (AuctionSetup.Instance.hasTimeOutTextClock == true)
        {
            textTimeLeft[AuctionSetup.Instance.graphicsChoice].text = string.Format("{0}:{1:00}", (int)timeoutTimeRemaining / 60, (int)timeoutTimeRemaining % 60);
        }
        else if (AuctionSetup.Instance.hasTimeOutScrollingClock == true && timeoutActive == false)
        {
            // Before the countdown starts, the scrolling clock is frozen and placed on layer 9 at
            // normalised time 1 minus seconds/300. So 300 seconds places it at 0 and 75 seconds at
            // 0.75.
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetFloat("ClockSpeed", 0);
            animsGraphics[AuctionSetup.Instance.graphicsChoice].Play("ClockCountdown", 9, 1 - (timeoutTimeRemaining / 300));
        }        
    }

    /// <summary>
    /// Seeds the live counters and fills the stats panel with starting values, using the prices and
    /// costs set by GetAuctionDetails.
    /// </summary>
    void StatsInitialise ()
    {
        timeRemainingTarget = AuctionSetup.Instance.targetTime;        
        if (AuctionSetup.Instance.auctionIsRising == false)
        {
            // A falling auction starts at the guide price; a rising one starts at the setup's
            // bid-from value.
            fallingPrice = auctionGuidePrice;
        }
        else if (AuctionSetup.Instance.auctionIsRising == true)
        {
            risingPrice = AuctionSetup.Instance.bidFrom;
        }
        currentQuantity = auctionQuantity;
        statsTimeElapsed.text = "0:00";
        if (AuctionSetup.Instance.auctionIsTimed == true)
        {
            // Fixed starting text; StatsTimeUpdate replaces it from the first frame the auction is
            // open.
            statsTimeRemaining.text = "4:00";
        }
        else
        {
            headerStatsTimeRemaining.text = "target remaining time";
            statsTimeRemaining.text = "7:00";
        }
        statsBidsPlaced.text = bidsPlaced.ToString();
        statsPhoneCharge.text = "£" + auctionPhoneRevenuePerCall.ToString("n2");
        statsPhoneRevenue.text = "£0.00";
        if (AuctionSetup.Instance.auctionIsChoice == true)
        {
            statsBidsPlaced.gameObject.SetActive(false);
            statsBidsPlacedChoice.gameObject.SetActive(true);
        }
        statsPostageCharge.text = "£" + auctionPostageCharge.ToString("n2");
        statsPostageCost.text = "£" + auctionPostageCost.ToString("n2");
        statsRetailPrice.text = "£" + auctionGuidePrice.ToString("n2");
        statsUnitCost.text = "£" + auctionUnitCost.ToString("n2");
        statsTargetPrice.text = "£" + auctionTargetPrice.ToString("n2");   
        // The timeout input only shows a time for untimed auctions that use a timeout.
        if (AuctionSetup.Instance.hasTimeOut == true && AuctionSetup.Instance.auctionIsTimed == false)
        {
            timeoutInputTimer.text = string.Format("{0}:{1:00}", (int)timeoutTimeRemaining / 60, (int)timeoutTimeRemaining % 60);
        }
    }

    /// <summary>
    /// For choice auctions, fills the label texts for the active graphics set, loads each choice's
    /// stock and rebuilds the shared quantity and availability state. It reads all five label and
    /// quantity slots, so those setup arrays need five entries.
    /// </summary>
    void ChoiceInitialise ()
    {
        if (AuctionSetup.Instance.auctionIsChoice == true)
        {
            if (AuctionSetup.Instance.hasBidShoppingPhoneNumber == true)
            {
                textChoiceLabelMain[AuctionSetup.Instance.graphicsChoice].text = AuctionSetup.Instance.choiceLabels[0];
                textChoiceLabelB[AuctionSetup.Instance.graphicsChoice].text = AuctionSetup.Instance.choiceLabels[1];
                textChoiceLabelC[AuctionSetup.Instance.graphicsChoice].text = AuctionSetup.Instance.choiceLabels[2];
                textChoiceLabelD[AuctionSetup.Instance.graphicsChoice].text = AuctionSetup.Instance.choiceLabels[3];
                textChoiceLabelE[AuctionSetup.Instance.graphicsChoice].text = AuctionSetup.Instance.choiceLabels[4];
            }
            else
            {
                textChoiceLabelB[AuctionSetup.Instance.graphicsChoice].text = AuctionSetup.Instance.choiceLabels[1];
                textChoiceLabelC[AuctionSetup.Instance.graphicsChoice].text = AuctionSetup.Instance.choiceLabels[2];
                textChoiceLabelD[AuctionSetup.Instance.graphicsChoice].text = AuctionSetup.Instance.choiceLabels[3];
                textChoiceLabelE[AuctionSetup.Instance.graphicsChoice].text = AuctionSetup.Instance.choiceLabels[4];
                textChoiceVariant[AuctionSetup.Instance.graphicsChoice].text = AuctionSetup.Instance.choiceType;
                textChoiceVariantPlural[AuctionSetup.Instance.graphicsChoice].text = AuctionSetup.Instance.choiceTypePlural;
                textChoiceLabelMain[AuctionSetup.Instance.graphicsChoice].text = AuctionSetup.Instance.choiceLabels[0];
                // Only the height of the choice box changes; its width is kept.
                choicesBox[AuctionSetup.Instance.graphicsChoice].sizeDelta = new Vector2(choicesBox[AuctionSetup.Instance.graphicsChoice].sizeDelta.x, AuctionSetup.Instance.choiceBoxHeight);
                // The limited-stock graphics for choices 1 to 4 are taken from the active graphics
                // set, since ChoiceAutoClose turns them on by index.
                choicesLimitedGraphic[1] = choiceLimitedB[AuctionSetup.Instance.graphicsChoice];
                choicesLimitedGraphic[2] = choiceLimitedC[AuctionSetup.Instance.graphicsChoice];
                choicesLimitedGraphic[3] = choiceLimitedD[AuctionSetup.Instance.graphicsChoice];
                choicesLimitedGraphic[4] = choiceLimitedE[AuctionSetup.Instance.graphicsChoice];
            }
            // Choice 0's stock comes from the plain quantity setting; the others come from
            // choiceQuantities.
            choicesCurrentQuantity[0] = AuctionSetup.Instance.quantity;
            choicesCurrentQuantity[1] = AuctionSetup.Instance.choiceQuantities[1];
            choicesCurrentQuantity[2] = AuctionSetup.Instance.choiceQuantities[2];
            choicesCurrentQuantity[3] = AuctionSetup.Instance.choiceQuantities[3];
            choicesCurrentQuantity[4] = AuctionSetup.Instance.choiceQuantities[4];
            // currentQuantity is replaced by the sum over the first numberOfChoices choices; for
            // example, 20, 10 and 5 give 35.
            currentQuantity = 0;
            for (int x = 0; x < AuctionSetup.Instance.numberOfChoices; x++)
            {
                currentQuantity += choicesCurrentQuantity[x];
                choicesGone[x] = false;
                availableChoices.Add(x);
            }
        }        
    }

    /// <summary>
    /// Runs every frame through Time.deltaTime and does nothing while the auction is closed. It
    /// advances the elapsed time, counts down either the hard timed clock or the untimed target
    /// clock, and counts down the timeout once it is active.
    /// </summary>
    void StatsTimeUpdate ()
    {
        if (auctionOpen == true)
        {
            // timing stats
            timeElapsed += Time.deltaTime;
            statsTimeElapsed.text = string.Format("{0}:{1:00}", (int)timeElapsed / 60, (int)timeElapsed % 60);
            if (AuctionSetup.Instance.auctionIsTimed == true && timeRemaining > 0)
            {
                timeRemaining -= Time.deltaTime;
                textTimeLeft[AuctionSetup.Instance.graphicsChoice].text = string.Format("{0}:{1:00}", (int)timeRemaining / 60, (int)timeRemaining % 60);
                statsTimeRemaining.text = string.Format("{0}:{1:00}", (int)timeRemaining / 60, (int)timeRemaining % 60);
            }
            else if (AuctionSetup.Instance.auctionIsTimed == true && timeRemaining < 0)
            {
                CloseAuction();
            }
            else if (AuctionSetup.Instance.auctionIsTimed == false && timeRemainingTarget > 0)
            {                
                timeRemainingTarget -= Time.deltaTime;
                statsTimeRemaining.text = string.Format("{0}:{1:00}", (int)timeRemainingTarget / 60, (int)timeRemainingTarget % 60);
            }
            // Fires once, on the frame the remaining time crosses 123 seconds going down. For
            // example, 123.01 minus a 0.02 frame leaves 122.99, and 122.99 plus 0.02 is at least
            // 123, so the test passes only on that frame.
            if (AuctionSetup.Instance.auctionIsTimed == true && timeRemaining > 121 && timeRemaining < 123 && timeRemaining + Time.deltaTime >= 123)
            {
                if (AuctionSetup.Instance.hasRaceLights)
                {
                    animsGraphics[AuctionSetup.Instance.graphicsChoice].SetTrigger("RaceLightsRecorded");
                    StartCoroutine(ResetRaceLights(0));
                }
                StartCoroutine(AuctionGraphicsShowClock(2));                
            }
            if (timeoutActive == true && timeoutTimeRemaining > 0)
            {
                timeoutTimeRemaining -= Time.deltaTime;
                // The clock graphics are refreshed before the input text so both show the same
                // value for this frame.
                SetTimeoutTimerGraphics();                        
                timeoutInputTimer.text = string.Format("{0}:{1:00}", (int)timeoutTimeRemaining / 60, (int)timeoutTimeRemaining % 60);
            }
            else if (timeoutActive == true && timeoutTimeRemaining < 0)
            {
                CloseAuction();   
                // Closing on timeout also sets both choice-gone flags, so the choice graphics
                // clear in the non-bid-shopping layout.
                if (AuctionSetup.Instance.auctionIsChoice == true && AuctionSetup.Instance.hasBidShoppingPhoneNumber == false)
                {
                    animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("MainChoiceGone", true);
                    animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("OtherChoicesGone", true);
                }
            }            
        }
    }

    /// <summary>
    /// Recomputes the bid count and revenue figures and writes them to the stats panel.
    /// </summary>
    void StatsUpdate ()
    {        
        if (AuctionSetup.Instance.auctionIsRising == false)
        {
            if (AuctionSetup.Instance.auctionIsChoice == true)
            {
                // Choice auctions show one count per choice, separated by slashes, for 2 to 5
                // choices; other counts leave the text as it was.
                if (AuctionSetup.Instance.numberOfChoices == 5)
                {
                    statsBidsPlacedChoice.text = choicesBidsPlaced[0].ToString() + " / " + choicesBidsPlaced[1].ToString() + " / " + choicesBidsPlaced[2].ToString() + " / " + choicesBidsPlaced[3].ToString() + " / " + choicesBidsPlaced[4].ToString();
                }
                else if (AuctionSetup.Instance.numberOfChoices == 4)
                {
                    statsBidsPlacedChoice.text = choicesBidsPlaced[0].ToString() + " / " + choicesBidsPlaced[1].ToString() + " / " + choicesBidsPlaced[2].ToString() + " / " + choicesBidsPlaced[3].ToString();
                }
                else if (AuctionSetup.Instance.numberOfChoices == 3)
                {
                    statsBidsPlacedChoice.text = choicesBidsPlaced[0].ToString() + " / " + choicesBidsPlaced[1].ToString() + " / " + choicesBidsPlaced[2].ToString();
                }
                else if (AuctionSetup.Instance.numberOfChoices == 2)
                {
                    statsBidsPlacedChoice.text = choicesBidsPlaced[0].ToString() + " / " + choicesBidsPlaced[1].ToString();
                }                
            }
            else
            {
                statsBidsPlaced.text = bidsPlaced.ToString();
            }            
            // In a falling auction every bid is valued at the current falling price, so these
            // totals move as the price drops. For example, 10 bids with a postage charge of 4.99
            // and a cost of 2.99 give 20.00.
            postageProfit = bidsPlaced * (auctionPostageCharge - auctionPostageCost);
            itemProfit = bidsPlaced * (fallingPrice - auctionUnitCost);            
        }
        else
        {
            statsBidsPlaced.text = bidsPlaced.ToString() + " (" + winningBids.ToString() + " winning)";
            // In a rising auction only winning bids count, each valued at the closing price.
            itemProfit = winningBids * (closingPrice - auctionUnitCost);
            postageProfit = winningBids * (auctionPostageCharge - auctionPostageCost);            
        }
        // Phone revenue is calls times the per-call revenue, so 50 calls at 0.75 give 37.50.
        phoneRevenueTotal = callsPlaced * auctionPhoneRevenuePerCall;
        statsCallsPlaced.text = callsPlaced.ToString();
        statsPhoneRevenue.text = "£" + phoneRevenueTotal.ToString("n2");
        statsPostageRevenue.text = "£" + postageProfit.ToString("n2");
        statsItemRevenue.text ="£" + itemProfit.ToString("n2");
    }

    /// <summary>
    /// Writes the remaining stock to the quantity text for the current layout. Bid-shopping shows
    /// the displayed choice's stock in the plural text field, and other choice layouts show choice
    /// 0's stock.
    /// </summary>
    void UpdateQuantity ()
    {
        if (AuctionSetup.Instance.auctionIsChoice == true)
        {
            if (AuctionSetup.Instance.hasBidShoppingPhoneNumber == true)
            {
                textChoiceVariantPlural[AuctionSetup.Instance.graphicsChoice].text = choicesCurrentQuantity[displayedChoice].ToString();
            }
            else
            {
                textQuantity[AuctionSetup.Instance.graphicsChoice].text = choicesCurrentQuantity[0].ToString();
            }
        }
        else
        {
            if (AuctionSetup.Instance.hasQuantityBox == true)
            {
                textQuantity[AuctionSetup.Instance.graphicsChoice].text = "quantity left " + currentQuantity.ToString();
                // shrinkQuantity records which scale is due next, so the scale is only written
                // when the count crosses 100. At 100 or more the text is narrowed to 0.9 width;
                // below 100 it returns to full width.
                if (shrinkQuantity == true && currentQuantity >= 100)
                {
                    textQuantity[AuctionSetup.Instance.graphicsChoice].transform.localScale = new Vector3(0.9f,1,1);
                    shrinkQuantity = false;
                }
                else if (currentQuantity < 100 && shrinkQuantity == false){
                    textQuantity[AuctionSetup.Instance.graphicsChoice].transform.localScale = new Vector3(1,1,1);
                    shrinkQuantity = true;
                }
            }
            else
            {
                textQuantity[AuctionSetup.Instance.graphicsChoice].text = currentQuantity.ToString();
                if (AuctionSetup.Instance.hasQuantitySold == true)
                {
                    textQuantitySold[AuctionSetup.Instance.graphicsChoice].text = bidsPlaced.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Cross-fades between two quantity texts on animator layer 6. The new number is written into
    /// whichever text is hidden, and FadeQuantity is flipped to swap them, so the visible digit
    /// never changes in place.
    /// </summary>
    void FadeQuantity ()
    {
        if (textQuantity[AuctionSetup.Instance.graphicsChoice].text != currentQuantity.ToString())
        {
            // The state check waits until the previous fade has finished before another swap
            // starts.
            if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(6).IsName("QuantityOn") == true)
            {
                textQuantityClone[AuctionSetup.Instance.graphicsChoice].text = currentQuantity.ToString();
                animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeQuantity", true);
            }
        }
        if (textQuantityClone[AuctionSetup.Instance.graphicsChoice].text != currentQuantity.ToString())
        {
            if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(6).IsName("QuantityCloneOn") == true)
            {
                textQuantity[AuctionSetup.Instance.graphicsChoice].text = currentQuantity.ToString();
                animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("FadeQuantity", false);
            }
        }        
    }

    /// <summary>
    /// Refreshes the rising-price display: price, closing price, leaderboards, top bid, bids-in
    /// count and, for graphics set 11, the bidders ticker.
    /// </summary>
    void UpdateRisingGraphics ()
    {
        textPrice[AuctionSetup.Instance.graphicsChoice].text = "£" + risingPrice.ToString();
        // closingPrice is one below the displayed price but never below 1; for example, 25 gives
        // 24 and 1 gives 1.
        if (risingPrice == 1)
        {
            closingPrice = 1;
        }
        else
        {
            closingPrice = risingPrice - 1;
        }
        if (AuctionSetup.Instance.hasReversedLeaderboard == true)
        {
            AuctionGraphicsLeaderboardReversedUpdate();
        }
        else
        {
            AuctionGraphicsLeaderboardUpdate();
        }
        AuctionGraphicsOutbidBoardUpdate();
        // sortedBids is only read once a bid exists, so index 0 is not read while the list may be
        // empty.
        if (bidsPlaced > 0)
        {
            if (AuctionSetup.Instance.hasSplitBoards == true)
            {
                textTopBid[AuctionSetup.Instance.graphicsChoice].text = "top bid £" + sortedBids[0];
            }
            else
            {
                textTopBid[AuctionSetup.Instance.graphicsChoice].text = "£" + sortedBids[0];
            }
        }
        if (AuctionSetup.Instance.hasBidsIn == true)
        {
            textBidsIn.text = bidsPlaced.ToString();
        }
        // Graphics set 11 uses the same two-text cross-fade as FadeQuantity, here on layer 3 with
        // the UpdateBidders flag.
        if (AuctionSetup.Instance.graphicsChoice == 11)
        {
            if (textTickerBidders[AuctionSetup.Instance.graphicsChoice].text != biddersTickerText)
            {
                if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(3).IsName("BiddersOn") == true)
                {
                    textRecentBiddersClone.text = biddersTickerText;
                    animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("UpdateBidders", true);
                }
            }
            if (textRecentBiddersClone.text != biddersTickerText)
            {
                if (animsGraphics[AuctionSetup.Instance.graphicsChoice].GetCurrentAnimatorStateInfo(3).IsName("BiddersCloneOn") == true)
                {
                    textTickerBidders[AuctionSetup.Instance.graphicsChoice].text = biddersTickerText;
                    animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("UpdateBidders", false);
                }
            }
        }
    }

    /// <summary>
    /// Operator handler for the falling-price controls. It cancels both repeating drops first, so
    /// each press leaves at most one of each scheduled, then applies the action and re-schedules
    /// from the new speeds. Unknown action strings just re-schedule at the current speeds.
    /// </summary>
    public void FallingPriceSpeed (string autoDropAction)
    {
        CancelInvoke("AutoFallingPounds");
        CancelInvoke("AutoFallingPennies");
        if (autoDropAction == "Stop")
        {
            fallingPoundsSpeed = 0;
            fallingPenniesSpeed = 0;
        }
        else if (autoDropAction == "PoundsOff")
        {
            // Turning pounds or pennies off zeroes that speed and disables its plus and minus
            // buttons.
            fallingPoundsSpeed = 0;
            fallingPoundsOff = true;
            DisableFallButtonPoundsMinus();
            DisableFallButtonPoundsPlus();
        }
        else if (autoDropAction == "PenniesOff")
        {
            fallingPenniesSpeed = 0;
            fallingPenniesOff = true;
            DisableFallButtonPenniesMinus();
            DisableFallButtonPenniesPlus();
        }
        else if (autoDropAction == "PoundsMinus")
        {

            fallingPoundsSpeed--;
        }
        else if (autoDropAction == "PoundsPlus")
        {
            fallingPoundsSpeed++;
        }
        else if (autoDropAction == "PenniesMinus")
        {
            fallingPenniesSpeed--;
        }
        else if (autoDropAction == "PenniesPlus")
        {
            fallingPenniesSpeed++;
        }
        // Speeds are kept in the range 0 to 7.
        if (fallingPoundsSpeed < 0)
        {
            fallingPoundsSpeed = 0;
        }
        else if (fallingPoundsSpeed > 7)
        {
            fallingPoundsSpeed = 7;
        }
        else if (fallingPenniesSpeed < 0)
        {
            fallingPenniesSpeed = 0;
        }
        else if (fallingPenniesSpeed > 7)
        {
            fallingPenniesSpeed = 7;
        }
        // Meter width is linear in speed, so speed 7 gives about 265 and speed 0 gives no bar.
        fallMeterPoundSpeed.sizeDelta = new Vector2(fallingPoundsSpeed * 37.857143f, 34);
        fallMeterPenniesSpeed.sizeDelta = new Vector2(fallingPenniesSpeed * 37.857143f, 23); 
        // Speeds 4 to 7 drop every second and speeds 1 to 3 every 2, 3 or 4 seconds, each starting
        // after a one-second delay. Speed 0 schedules nothing.
        if (fallingPoundsSpeed == 7)
        {
            fallingPoundsSpeedIndicator = "£~ per second";
            InvokeRepeating("AutoFallingPounds", 1, 1f);
        }
        else if (fallingPoundsSpeed == 6)
        {
            fallingPoundsSpeedIndicator = "£3 per second";
            InvokeRepeating("AutoFallingPounds", 1, 1f);
        }
        else if (fallingPoundsSpeed == 5)
        {
            fallingPoundsSpeedIndicator = "£2 per second";
            InvokeRepeating("AutoFallingPounds", 1, 1f);
        }
        else if (fallingPoundsSpeed == 4)
        {
            fallingPoundsSpeedIndicator = "£1 per second";
            InvokeRepeating("AutoFallingPounds", 1, 1f);
        }
        else if (fallingPoundsSpeed == 3)
        {
            fallingPoundsSpeedIndicator = "£1 every 2 seconds";
            InvokeRepeating("AutoFallingPounds", 1, 2f);
        }
        else if (fallingPoundsSpeed == 2)
        {
            fallingPoundsSpeedIndicator = "£1 every 3 seconds";
            InvokeRepeating("AutoFallingPounds", 1, 3f);
        }
        else if (fallingPoundsSpeed == 1)
        {
            fallingPoundsSpeedIndicator = "£1 every 4 seconds";
            InvokeRepeating("AutoFallingPounds", 1, 4f);
        }
        else
        {
            fallingPoundsSpeedIndicator = "£0 per second";
        }
        // Every penny speed from 1 to 7 repeats every second; the text describes how much each
        // tick takes off.
        if (fallingPenniesSpeed == 7)
        {
            fallingPenniesSpeedIndicator = "£0.~~ per second";
            InvokeRepeating("AutoFallingPennies", 1, 1);
        }
        else if (fallingPenniesSpeed == 6)
        {
            fallingPenniesSpeedIndicator = "50p to 80p per second";
            InvokeRepeating("AutoFallingPennies", 1, 1);
        }
        else if (fallingPenniesSpeed == 5)
        {
            fallingPenniesSpeedIndicator = "35p to 50p per second";
            InvokeRepeating("AutoFallingPennies", 1, 1);
        }
        else if (fallingPenniesSpeed == 4)
        {
            fallingPenniesSpeedIndicator = "15p to 35p per second";
            InvokeRepeating("AutoFallingPennies", 1, 1);
        }
        else if (fallingPenniesSpeed == 3)
        {
            fallingPenniesSpeedIndicator = "5p to 15p per second";
            InvokeRepeating("AutoFallingPennies", 1, 1);
        }
        else if (fallingPenniesSpeed == 2)
        {
            fallingPenniesSpeedIndicator = "2p to 5p per second";
            InvokeRepeating("AutoFallingPennies", 1, 1);
        }
        else if (fallingPenniesSpeed == 1)
        {
            fallingPenniesSpeedIndicator = "1p per second";
            InvokeRepeating("AutoFallingPennies", 1, 1);
        }
        else
        {
            fallingPenniesSpeedIndicator = "0p per second";
        }
        statsFallingPenniesSpeed.text = fallingPenniesSpeedIndicator;
        statsFallingPoundsSpeed.text = fallingPoundsSpeedIndicator;
        FreeFallIndicator();
    }

    /// <summary>
    /// Repeating drop scheduled by FallingPriceSpeed; the amount taken off depends on the pounds
    /// speed when it runs.
    /// </summary>
    void AutoFallingPounds()
    {
        if (fallingPoundsSpeed == 7)
        {            
            // The int overload excludes 10, so each tick takes off between 1 and 9.
            fallingPrice = fallingPrice - UnityEngine.Random.Range(1, 10);
        }
        else if (fallingPoundsSpeed == 6)
        {
            fallingPrice = fallingPrice - 3;
        }
        else if (fallingPoundsSpeed == 5)
        {
            fallingPrice = fallingPrice - 2;
        }
        else if (fallingPoundsSpeed == 4)
        {
            fallingPrice = fallingPrice - 1;
        }
        else if (fallingPoundsSpeed == 3)
        {
            fallingPrice = fallingPrice - 1;
        }
        else if (fallingPoundsSpeed == 2)
        {
            fallingPrice = fallingPrice - 1;
        }
        else if (fallingPoundsSpeed == 1)
        {
            fallingPrice = fallingPrice - 1;
        }
        // During freefall the price is clamped to the freefall target. The target input is
        // cleared, the toggle is unticked and both drops are stopped through
        // FallingPriceSpeed("Stop").
        if (isFreeFalling == true)
        {
            if (fallingPrice <= freefallTo)
            {
                fallingPrice = freefallTo;
                fallInputTargetPrice.text = "";
                fallToggleFreefall.isOn = false;
                FallingPriceSpeed("Stop");
            }
        }
        // Runs after every drop, including one stopped by freefall, so the drop buttons follow the
        // new price.
        CheckDropButtons();
    }
}
