/*
 * Drives the studio backdrop and on-set screen sprites, the webcam preview and the screen
 * animation triggers, and decides which operator controls are usable for the configured auction.
 * StudiosInitialise2D seeds the studio images from element 0 of the active studio's sprite arrays.
 * ShowStudio2D later swaps them to the element matching whichever studio view toggle is on, so
 * both methods depend on activeStudio and on AuctionSetup.Instance.graphicsChoice choosing the
 * same array family. DisableUnneededButtons reads the AuctionSetup.Instance feature flags and
 * calls small Disable helpers, each of which makes one control non-interactable and tints its
 * label with disabledButtonTextColour; a few Enable helpers reverse that.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class Auction : MonoBehaviour
{

    #region Studios and Screens


    /// <summary>
    /// Sets the starting look for activeStudio by taking index 0 of that studio's arrays. A screen
    /// image that a studio has no array for keeps its previous sprite: studio 3, for example, sets
    /// only studioImage and leaves the Lot, Megadrop, Clearance and BidHigh images untouched.
    /// Values with no branch, such as 11 or 13, change nothing. The checks are separate ifs, but
    /// activeStudio holds one value, so at most one branch runs.
    /// </summary>
    void StudiosInitialise2D()
    {
        if (activeStudio == 0)
        {
            studioImage.sprite = studioSet0[0];
        }

        if (activeStudio == 1)
        {
            // graphicsChoice values 0, 3 and 26 select the alternate studioSet1b backdrop, while
            // the screens come from the studioSet1 screen arrays in both cases. ShowStudio2D
            // repeats this exact test, so changing the list in only one place would make the
            // starting backdrop and the toggled backdrop come from different arrays.
            if (AuctionSetup.Instance.graphicsChoice == 0 || AuctionSetup.Instance.graphicsChoice == 3 || AuctionSetup.Instance.graphicsChoice == 26)
            {
                studioImage.sprite = studioSet1b[0];
            } else
            {
                studioImage.sprite = studioSet1[0];
            }
            // Studio 1 and studio 10 are the only branches here that set
            // imageStudioScreensBidHigh.
            imageStudioScreensLot.sprite = studioSet1ScreenLot[0];
            imageStudioScreensMegadrop.sprite = studioSet1ScreenMegadrop[0];
            imageStudioScreensClearance.sprite = studioSet1ScreenClearance[0];
            imageStudioScreensBidHigh.sprite = studioSet1ScreenBidHigh[0];
        }

        if (activeStudio == 2)
        {
            studioImage.sprite = studioSet2[0];
            imageStudioScreensLot.sprite = studioSet2ScreenLot[0];
            imageStudioScreensMegadrop.sprite = studioSet2ScreenMegadrop[0];
            imageStudioScreensClearance.sprite = studioSet2ScreenClearance[0];
        }

        if (activeStudio == 3)
        {
            studioImage.sprite = studioSet3[0];
        }

        if (activeStudio == 4)
        {          
            // Only graphicsChoice 7 picks studioSet4b. As with studio 1, ShowStudio2D uses the
            // same condition to stay consistent.
            if (AuctionSetup.Instance.graphicsChoice == 7)
            {
                studioImage.sprite = studioSet4b[0];
            } else
            {
                studioImage.sprite = studioSet4[0];
            }
            imageStudioScreensLot.sprite = studioSet4ScreenLot[0];
            imageStudioScreensMegadrop.sprite = studioSet4ScreenMegadrop[0];
            imageStudioScreensClearance.sprite = studioSet4ScreenClearance[0];
        }

        if (activeStudio == 5)
        {
            studioImage.sprite = studioSet5[0];
            imageStudioScreensLot.sprite = studioSet5ScreenLot[0];
            imageStudioScreensMegadrop.sprite = studioSet5ScreenMegadrop[0];
            imageStudioScreensClearance.sprite = studioSet5ScreenClearance[0];
        }

        if (activeStudio == 6)
        {
            studioImage.sprite = studioSet6[0];
            imageStudioScreensLot.sprite = studioSet6ScreenLot[0];
            imageStudioScreensClearance.sprite = studioSet6ScreenClearance[0];
        }

        if (activeStudio == 7)
        {
            studioImage.sprite = studioSet7[0];
            imageStudioScreensLot.sprite = studioSet7ScreenLot[0];
        }

        if (activeStudio == 8)
        {
            studioImage.sprite = studioSet8[0];
            imageStudioScreensLot.sprite = studioSet8ScreenLot[0];
            imageStudioScreensMegadrop.sprite = studioSet8ScreenMegadrop[0];
        }

        if (activeStudio == 9)
        {
            studioImage.sprite = studioSet9[0];
            imageStudioScreensLot.sprite = studioSet9ScreenLot[0];
            imageStudioScreensMegadrop.sprite = studioSet9ScreenMegadrop[0];
            imageStudioScreensClearance.sprite = studioSet9ScreenClearance[0];
        }

        if (activeStudio == 10)
        {
            studioImage.sprite = studioSet10[0];
            imageStudioScreensLot.sprite = studioSet10ScreenLot[0];
            imageStudioScreensMegadrop.sprite = studioSet10ScreenMegadrop[0];
            imageStudioScreensClearance.sprite = studioSet10ScreenClearance[0];
            imageStudioScreensBidHigh.sprite = studioSet10ScreenBidHigh[0];
            // Studio 10 relabels the third to fifth screen toggles. ShowScreens2D still maps those
            // indices to the Megadrop, Clearance and BidHigh triggers. This method sets the labels
            // only for studio 10 and does not put them back for other studios.
            toggleStudioScreens[2].GetComponentInChildren<Text>().text = "logo\nolder";
            toggleStudioScreens[3].GetComponentInChildren<Text>().text = "speed";
            toggleStudioScreens[4].GetComponentInChildren<Text>().text = "speed\nolder";
        }

        if (activeStudio == 12)
        {
            studioImage.sprite = studioSet12[0];
            imageStudioScreensLot.sprite = studioSet12ScreenLot[0];
        }

        if (activeStudio == 14)
        {
            studioImage.sprite = studioSet14[0];
            imageStudioScreensLot.sprite = studioSet14ScreenLot[0];
        }

        if (activeStudio == 15)
        {
            studioImage.sprite = studioSet15[0];
            imageStudioScreensLot.sprite = studioSet15ScreenLot[0];
            imageStudioScreensClearance.sprite = studioSet15ScreenClearance[0];
        }

        if (activeStudio == 16)
        {
            // Studio 16 has its own backdrop but reads the studio 5 screen arrays for Lot,
            // Megadrop and Clearance, so any edit to those arrays changes studio 16 as well.
            studioImage.sprite = studioSet16[0];
            imageStudioScreensLot.sprite = studioSet5ScreenLot[0];
            imageStudioScreensMegadrop.sprite = studioSet5ScreenMegadrop[0];
            imageStudioScreensClearance.sprite = studioSet5ScreenClearance[0];
        }
    }

    /// <summary>
    /// Public wrapper that forwards to ShowStudio2D, which does all of the work.
    /// </summary>
    public void ShowStudio()
    {
        ShowStudio2D();
    }
    /// <summary>
    /// Toggle i being on selects element i of every array the active studio uses. The loop does not
    /// stop at the first match, so if several toggles are on the highest index wins, and if none is
    /// on the images stay as they were. Each array read in a branch needs an element for every
    /// index whose toggle can be on; for example, with toggle 2 on, studio 9 reads element 2 of
    /// four arrays.
    /// </summary>
    void ShowStudio2D()
    {
        if (activeStudio == 0)
        {
            // Studio 0 scans only the first Length - 4 toggles. With 7 toggles, only indices 0 to
            // 2 can change its backdrop and the last four are ignored for this studio.
            for (int i = 0; i < studioToggleView.Length - 4; i++)
            {
                if (studioToggleView[i].isOn)
                {
                    studioImage.sprite = studioSet0[i];
                }
            }
        }
      
        if (activeStudio == 1)
        {
           
            // Same graphicsChoice test as StudiosInitialise2D. Both branches set the same four
            // screen images and differ only in which backdrop array they read.
            if (AuctionSetup.Instance.graphicsChoice == 0 || AuctionSetup.Instance.graphicsChoice == 3 || AuctionSetup.Instance.graphicsChoice == 26)
            {
                for (int i = 0; i < studioToggleView.Length; i++)
                {
                    if (studioToggleView[i].isOn)
                    {
                        studioImage.sprite = studioSet1b[i];
                        imageStudioScreensLot.sprite = studioSet1ScreenLot[i];
                        imageStudioScreensMegadrop.sprite = studioSet1ScreenMegadrop[i];
                        imageStudioScreensClearance.sprite = studioSet1ScreenClearance[i];
                        imageStudioScreensBidHigh.sprite = studioSet1ScreenBidHigh[i];
                    }
                }
            } else
            {
                for (int i = 0; i < studioToggleView.Length; i++)
                {
                    if (studioToggleView[i].isOn)
                    {
                        studioImage.sprite = studioSet1[i];
                        imageStudioScreensLot.sprite = studioSet1ScreenLot[i];
                        imageStudioScreensMegadrop.sprite = studioSet1ScreenMegadrop[i];
                        imageStudioScreensClearance.sprite = studioSet1ScreenClearance[i];
                        imageStudioScreensBidHigh.sprite = studioSet1ScreenBidHigh[i];
                    }
                }
            }
        }
        if (activeStudio == 2)
        {
           
            for (int i = 0; i < studioToggleView.Length; i++)
            {
                if (studioToggleView[i].isOn)
                {
                    studioImage.sprite = studioSet2[i];
                    imageStudioScreensLot.sprite = studioSet2ScreenLot[i];
                    imageStudioScreensMegadrop.sprite = studioSet2ScreenMegadrop[i];
                    imageStudioScreensClearance.sprite = studioSet2ScreenClearance[i];
                }
            }
        }
        if (activeStudio == 3)
        {
            
            for (int i = 0; i < studioToggleView.Length; i++)
            {
                if (studioToggleView[i].isOn)
                {
                    studioImage.sprite = studioSet3[i];
                }
            }
        }
        if (activeStudio == 4)
        {
            
            if (AuctionSetup.Instance.graphicsChoice == 7)
            {
                for (int i = 0; i < studioToggleView.Length; i++)
                {
                    if (studioToggleView[i].isOn)
                    {
                        studioImage.sprite = studioSet4b[i];
                        imageStudioScreensLot.sprite = studioSet4ScreenLot[i];
                        imageStudioScreensMegadrop.sprite = studioSet4ScreenMegadrop[i];
                        imageStudioScreensClearance.sprite = studioSet4ScreenClearance[i];
                    }
                }
            } else
            {

                for (int i = 0; i < studioToggleView.Length; i++)
                {
                    if (studioToggleView[i].isOn)
                    {
                        studioImage.sprite = studioSet4[i];
                        imageStudioScreensLot.sprite = studioSet4ScreenLot[i];
                        imageStudioScreensMegadrop.sprite = studioSet4ScreenMegadrop[i];
                        imageStudioScreensClearance.sprite = studioSet4ScreenClearance[i];
                    }
                }
            }
        }
        if (activeStudio == 5)
        {
            for (int i = 0; i < studioToggleView.Length; i++)
            {
                if (studioToggleView[i].isOn)
                {
                    studioImage.sprite = studioSet5[i];
                    imageStudioScreensLot.sprite = studioSet5ScreenLot[i];
                    imageStudioScreensMegadrop.sprite = studioSet5ScreenMegadrop[i];
                    imageStudioScreensClearance.sprite = studioSet5ScreenClearance[i];
                }
            }
        }
        if (activeStudio == 6)
        {
           
            for (int i = 0; i < studioToggleView.Length; i++)
            {
                if (studioToggleView[i].isOn)
                {
                    studioImage.sprite = studioSet6[i];
                    imageStudioScreensLot.sprite = studioSet6ScreenLot[i];
                    imageStudioScreensClearance.sprite = studioSet6ScreenClearance[i];
                }
            }
        }
        if (activeStudio == 7)
        {
           
            for (int i = 0; i < studioToggleView.Length; i++)
            {
                if (studioToggleView[i].isOn)
                {
                    studioImage.sprite = studioSet7[i];
                    imageStudioScreensLot.sprite = studioSet7ScreenLot[i];
                }
            }
        }
        if (activeStudio == 8)
        {
            
            for (int i = 0; i < studioToggleView.Length; i++)
            {
                if (studioToggleView[i].isOn)
                {
                    studioImage.sprite = studioSet8[i];
                    imageStudioScreensLot.sprite = studioSet8ScreenLot[i];
                    imageStudioScreensMegadrop.sprite = studioSet8ScreenMegadrop[i];
                }
            }
        }
        if (activeStudio == 9)
        {
            
            for (int i = 0; i < studioToggleView.Length; i++)
            {
                if (studioToggleView[i].isOn)
                {
                    studioImage.sprite = studioSet9[i];
                    imageStudioScreensLot.sprite = studioSet9ScreenLot[i];
                    imageStudioScreensMegadrop.sprite = studioSet9ScreenMegadrop[i];
                    imageStudioScreensClearance.sprite = studioSet9ScreenClearance[i];
                }
            }
        }
        if (activeStudio == 10)
        {
            
            for (int i = 0; i < studioToggleView.Length; i++)
            {
                if (studioToggleView[i].isOn)
                {
                    studioImage.sprite = studioSet10[i];
                    imageStudioScreensLot.sprite = studioSet10ScreenLot[i];
                    imageStudioScreensMegadrop.sprite = studioSet10ScreenMegadrop[i];
                    imageStudioScreensClearance.sprite = studioSet10ScreenClearance[i];
                    imageStudioScreensBidHigh.sprite = studioSet10ScreenBidHigh[i];
                }
            }
        }
        if (activeStudio == 12)
        {
            
            for (int i = 0; i < studioToggleView.Length; i++)
            {
                if (studioToggleView[i].isOn)
                {
                    studioImage.sprite = studioSet12[i];
                    imageStudioScreensLot.sprite = studioSet12ScreenLot[i];
                }
            }
        }

        if (activeStudio == 14)
        {
            
            for (int i = 0; i < studioToggleView.Length; i++)
            {
                if (studioToggleView[i].isOn)
                {
                    studioImage.sprite = studioSet14[i];
                    imageStudioScreensLot.sprite = studioSet14ScreenLot[i];
                }
            }
        }

        if (activeStudio == 15)
        {
            for (int i = 0; i < studioToggleView.Length; i++)
            {
                if (studioToggleView[i].isOn)
                {
                    studioImage.sprite = studioSet15[i];
                    imageStudioScreensLot.sprite = studioSet15ScreenLot[i];
                    imageStudioScreensClearance.sprite = studioSet15ScreenClearance[i];
                }
            }
        }

        if (activeStudio == 16)
        {
            for (int i = 0; i < studioToggleView.Length; i++)
            {
                if (studioToggleView[i].isOn)
                {
                    studioImage.sprite = studioSet16[i];
                    // As at start-up, studio 16 reads the studio 5 screen arrays, here at the
                    // toggle's index, so those arrays need an entry for every index that studio 16
                    // can reach.
                    imageStudioScreensLot.sprite = studioSet5ScreenLot[i];
                    imageStudioScreensMegadrop.sprite = studioSet5ScreenMegadrop[i];
                    imageStudioScreensClearance.sprite = studioSet5ScreenClearance[i];
                }
            }
        }
    }

    /// <summary>
    /// Starts or stops the live camera preview according to toggleWebcam, always using the first
    /// entry in devices. With no devices the else branch runs even if the toggle is on, which hides
    /// the view and stops the texture.
    /// </summary>
    public void ShowWebcam()
    {
        if (toggleWebcam.isOn && devices.Length != 0)
        {
            webcamView.SetActive(true);
            webcamTexture.deviceName = devices[0].name;
            imageWebcamView.texture = webcamTexture;
            webcamTexture.Play();
            // The aspect ratio is not read here. The coroutine reads it after a delay, once
            // playback has had time to start.
            StartCoroutine(GetWebcamAspectRatio());

        }
        else
        {
            webcamView.SetActive(false);
            webcamTexture.Stop();
        }
    }

    /// <summary>
    /// Waits one second after Play so the texture reports the camera's real size, then fits the
    /// view to it. A 1280 by 720 feed gives 1280 / 720 ≈ 1.78.
    /// </summary>
    IEnumerator GetWebcamAspectRatio()
    {
        yield return new WaitForSeconds(1f);
        // The float cast makes the division fractional; with integer division, 1280 / 720 would
        // truncate to 1.
        webcamAspectRatio = (float)webcamTexture.width / webcamTexture.height;
        // Requires an AspectRatioFitter component on the webcamView object itself.
        webcamView.GetComponent<AspectRatioFitter>().aspectRatio = webcamAspectRatio;
    }

    /// <summary>
    /// Public wrapper that forwards to ShowScreens2D.
    /// </summary>
    public void ShowScreens()
    {
        ShowScreens2D();
    }
    /// <summary>
    /// Fires one animator trigger for the first screen toggle that is on, checking indices 0 to 4
    /// in order and returning as soon as one matches. If toggles 1 and 3 are both on, only Lot
    /// fires, and with none on no trigger is set. The trigger names must match parameters in the
    /// animsStudios controller.
    /// </summary>
    void ShowScreens2D()
    {
        if (toggleStudioScreens[0].isOn)
        {
            animsStudios.SetTrigger("Logo");
            return;
        }
        if (toggleStudioScreens[1].isOn)
        {
            animsStudios.SetTrigger("Lot");
            return;
        }
        if (toggleStudioScreens[2].isOn)
        {
            animsStudios.SetTrigger("Megadrop");
            return;
        }
        if (toggleStudioScreens[3].isOn)
        {
            animsStudios.SetTrigger("Clearance");
            return;
        }
        if (toggleStudioScreens[4].isOn)
        {
            animsStudios.SetTrigger("BidHigh");
        }
    }

    #endregion

    //Disabling all the buttons I don't need for this auction type
    void DisableUnneededButtons()
    {
        // Close is disabled at setup in every configuration. This method only ever disables, so it
        // assumes the controls start enabled, and repeating a call is harmless. Several controls
        // are hit by more than one rule: the pennies buttons, for example, go both for rising
        // auctions and when hasPennies is false.
        DisableAuctionButtonClose();

        // Clock controls are removed when the auction is timed or has no time-out. They therefore
        // stay usable only for an untimed auction with hasTimeOut set.
        if (AuctionSetup.Instance.auctionIsTimed || !AuctionSetup.Instance.hasTimeOut)
        {
            DisableTimeoutButtonTimerAdd();
            DisableTimeoutButtonTimerMinus();
            DisableTimeoutButtonStartClock();
            DisableTimeoutToggleSpawnClock();
        }

        // A rising auction loses every falling-price control, and a falling one loses the rising
        // toggles. The else-if condition is just the negation of the first, so exactly one of the
        // two blocks runs.
        if (AuctionSetup.Instance.auctionIsRising)
        {
            DisableFallInputTargetPrice();
            DisableFallButtonInstantDrop();
            DisableFallButtonPlunge();
            DisableFallButtonAvalanchePlunge();
            DisableFallButtonBellsPlunge();
            DisableFallButtonRaceCarPlunge();
            DisableFallButtonRaceLightsPlunge();
            DisableFallButtonClearancePlunge();
            DisableFallButtonMegadrop();
            DisableFallToggleFreefall();
            DisableFallButtonStopAutoDrop();
            DisableFallButtonPoundsMinus();
            DisableFallButtonPoundsPlus();
            DisableFallButtonPenniesMinus();
            DisableFallButtonPenniesPlus();
        } else if (!AuctionSetup.Instance.auctionIsRising)
        {
            DisableRisingToggleLeaderboard();
            DisableRisingToggleOutbid();
            DisableRisingToggleTopBid();
            DisableRisingToggleBidsIn();
        }

        // Without pennies, the target price input switches to integer-only entry. This also runs
        // for rising auctions, where the input was already disabled above.
        if (!AuctionSetup.Instance.hasPennies)
        {
            DisableFallButtonPenniesMinus();
            DisableFallButtonPenniesPlus();
            statsFallingPenniesSpeed.enabled = false;
            fallInputTargetPrice.contentType = InputField.ContentType.IntegerNumber;
        }
       
        // This only matters for rising auctions, because falling ones already lost the bids-in
        // toggle in the block above.
        if (AuctionSetup.Instance.auctionIsRising && !AuctionSetup.Instance.hasBidsIn)
        {
            DisableRisingToggleBidsIn();
        }

        if (!AuctionSetup.Instance.hasRedGraphics)
        {
            DisableGraphicsToggleRedGraphics();
        }

        if (!AuctionSetup.Instance.hasXmas)
        {
            DisableGraphicsToggleXmas();
        }

        if (!AuctionSetup.Instance.canSwapColours)
        {
            DisableGraphicsToggleSwapColours();
        }

        if (!AuctionSetup.Instance.hasRaceLights)
        {
            DisableGraphicsButtonRaceLights();
        }

        if (!AuctionSetup.Instance.hasPulsingPrice)
        {
            DisablePulseTogglePrice();
        }

        if (!AuctionSetup.Instance.hasPulsingQuantity)
        {
            DisablePulseToggleQuantity();
        }

        if (!AuctionSetup.Instance.hasPulsingClock)
        {
            DisablePulseToggleClock();
        }

        if (!AuctionSetup.Instance.hasEffectsPrice)
        {
            DisableEffectsTogglePrice();
        }

        if (!AuctionSetup.Instance.hasEffectsQuantity)
        {
            DisableEffectsToggleQuantity();
        }

        if (!AuctionSetup.Instance.hasEffectsCoins)
        {
            DisableEffectsToggleCoins();
        }

        if (!AuctionSetup.Instance.hasEffectsSnow)
        {
            DisableEffectsToggleSnow();
        }

        // The info strap, custom ticker and custom DOG groups disable their input and buttons
        // together, so none of those groups is left partly usable.
        if (!AuctionSetup.Instance.hasInfoStrap)
        {
            DisableTickerToggleInfoStrap();
            DisableTickerInputInfoStrap();
            DisableTickerButtonInfoStrapUpdate();
        }

        if (!AuctionSetup.Instance.hasCustomDOGText)
        {
            DisableDOGInputCustomDOG();
            DisableDOGButtonNextPreset();
           
        }

        if (!AuctionSetup.Instance.hasPlunge)
        {
            DisableFallButtonPlunge();
        }

        // The avalanche plunge stays usable if either avalanche flag is set.
        if (!AuctionSetup.Instance.hasAvalanche1 && !AuctionSetup.Instance.hasAvalanche2)
        {
            DisableFallButtonAvalanchePlunge();
        }

        if (!AuctionSetup.Instance.hasBells)
        {
            DisableFallButtonBellsPlunge();
        }

        if (!AuctionSetup.Instance.hasRaceCarPlunge)
        {
            DisableFallButtonRaceCarPlunge();
        }

        if (!AuctionSetup.Instance.hasRaceLightsPlunge)
        {
            DisableFallButtonRaceLightsPlunge();
        }

        if (!AuctionSetup.Instance.hasClearancePlunge)
        {
            DisableFallButtonClearancePlunge();
        }

        // Race lights are removed for timed auctions even when hasRaceLights is true. Together
        // with the earlier check, the button stays usable only for untimed auctions that have the
        // feature.
        if (AuctionSetup.Instance.auctionIsTimed && AuctionSetup.Instance.hasRaceLights)
        {
            DisableGraphicsButtonRaceLights();
        }

        if (!AuctionSetup.Instance.hasAltFont)
        {
            DisableGraphicsToggleFont();
        }

        if (!AuctionSetup.Instance.hasAlternateDOGs)
        {
            DisableDOGButtonNextDOG();
        }

        if (!AuctionSetup.Instance.canCollapse)
        {
            DisableGraphicsToggleCollapse();
        }

        // Disabling a screen toggle leaves its isOn value unchanged, and ShowScreens2D checks isOn
        // only. A toggle that was already on would therefore still fire its trigger there.
        if (!AuctionSetup.Instance.hasScreenLot)
        {
            DisableStudioToggleScreensLot();
        }

        if (!AuctionSetup.Instance.hasScreenMegadrop)
        {
            DisableStudioToggleScreensMegadrop();
        }

        if (!AuctionSetup.Instance.hasScreenClearance)
        {
            DisableStudioToggleScreensClearance();
        }

        if (!AuctionSetup.Instance.hasScreenBidHigh)
        {
            DisableStudioToggleScreensBidHigh();
        }

        if (!AuctionSetup.Instance.hasAnglesLeft)
        {
            DisableStudioToggleLeft();
        }

        if (!AuctionSetup.Instance.hasAnglesCentre)
        {
            DisableStudioToggleCentre();
        }

        if (!AuctionSetup.Instance.hasAnglesRight)
        {
            DisableStudioToggleRight();
        }

        // With split boards, the top-bid toggle is hidden and its box variant is shown in its
        // place. Without them, the split-boards toggle is disabled instead.
        if (AuctionSetup.Instance.hasSplitBoards)
        {
            risingToggleTopBid.gameObject.SetActive(false);
            risingToggleTopBidBox.gameObject.SetActive(true);
        }

        if (!AuctionSetup.Instance.hasSplitBoards)
        {
            DisableRisingToggleSplitBoards();
        }

        if (!AuctionSetup.Instance.hasCustomTicker)
        {
            DisableTickerToggleCustom();
            DisableTickerInputCustom();
            DisableTickerButtonCustomUpdate();
            DisableTickerButtonCustomNext();
            DisableTickerButtonCustomReset();
        }

        if (!AuctionSetup.Instance.hasBiddersTicker)
        {
            DisableTickerToggleBidders();
        }

        // Next choice needs both a choice auction and cycling permission. The quantity-sold rule
        // below disables that toggle for every choice auction, whatever hasQuantitySold says.
        if (!AuctionSetup.Instance.canCycleChoices || !AuctionSetup.Instance.auctionIsChoice)
        {
            DisableGraphicsButtonNextChoice();
        }

        if (!AuctionSetup.Instance.hasQuantitySold || AuctionSetup.Instance.auctionIsChoice)
        {
            DisableGraphicsToggleQuantitySold();
        }

        if (!AuctionSetup.Instance.canHidePrice)
        {
            DisableGraphicsToggleHidePrice();
        }

        if (!AuctionSetup.Instance.canHideQuantity)
        {
            DisableGraphicsToggleHideQuantity();
        }

        if (!AuctionSetup.Instance.hasSpawnableClock)
        {
            DisableTimeoutToggleSpawnClock();
        }

    }

    /// <summary>
    /// Each Disable helper follows the same pattern. It clears interactable so clicks are ignored,
    /// then tints the first Text that GetComponentInChildren finds, searching the control's own
    /// object before its children.
    /// </summary>
    void DisableAuctionButtonOpen()
    {
        auctionButtonOpen.interactable = false;
        auctionButtonOpen.GetComponentInChildren<Text>().color = disabledButtonTextColour;
    }

    void DisableAuctionButtonSpawnGraphics()
    {
        auctionButtonSpawnGraphics.interactable = false;
        auctionButtonSpawnGraphics.GetComponentInChildren<Text>().color = disabledButtonTextColour;
    }

    void DisableAuctionButtonClose()
    {
        auctionButtonClose.interactable = false;
        auctionButtonClose.GetComponentInChildren<Text>().color = disabledButtonTextColour;
    }
    /// <summary>
    /// Counterpart of DisableAuctionButtonClose. It restores both interactability and
    /// enabledButtonTextColour, because both were changed when the button was disabled.
    /// </summary>
    void EnableAuctionButtonClose()
    {
        auctionButtonClose.interactable = true;
        auctionButtonClose.GetComponentInChildren<Text>().color = enabledButtonTextColour;
    }

    void DisableTimeoutButtonTimerAdd()
    {
        timeoutButtonTimerAdd.interactable = false;
        timeoutButtonTimerAdd.GetComponentInChildren<Text>().color = disabledButtonTextColour;
    }

    void DisableTimeoutButtonTimerMinus()
    {
        timeoutButtonTimerMinus.interactable = false;
        timeoutButtonTimerMinus.GetComponentInChildren<Text>().color = disabledButtonTextColour;
    }

    void DisableTimeoutButtonStartClock()
    {
        timeoutButtonStartClock.interactable = false;
        timeoutButtonStartClock.GetComponentInChildren<Text>().color = disabledButtonTextColour;
    }
    void DisableTimeoutToggleSpawnClock()
    {
        timeoutToggleSpawnClock.interactable = false;
        timeoutToggleSpawnClock.GetComponentInChildren<Text>().color = disabledButtonTextColour;
    }
    /// <summary>
    /// These Enable helpers undo the matching clock Disable helpers. They check no AuctionSetup
    /// flags, so deciding when the clock buttons apply is left to the caller.
    /// </summary>
    void EnableTimeoutButtonTimerAdd()
    {
        timeoutButtonTimerAdd.interactable = true;
        timeoutButtonTimerAdd.GetComponentInChildren<Text>().color = enabledButtonTextColour;
    }
    void EnableTimeoutButtonTimerMinus()
    {
        timeoutButtonTimerMinus.interactable = true;
        timeoutButtonTimerMinus.GetComponentInChildren<Text>().color = enabledButtonTextColour;
    }
    void EnableTimeoutButtonStartClock()
    {
        timeoutButtonStartClock.interactable = true;
        timeoutButtonStartClock.GetComponentInChildren<Text>().color = enabledButtonTextColour;
    }
    void DisableFallInputTargetPrice()
    {
        fallInputTargetPrice.interactable = false;
        fallInputTargetPrice.GetComponentInChildren<Text>().color = disabledButtonTextColour;
    }

    void DisableFallButtonInstantDrop()
    {
        fallButtonInstantDrop.interactable = false;
        fallButtonInstantDrop.GetComponentInChildren<Text>().color = disabledButtonTextColour;
    }
    void DisableFallButtonPlunge()
    {
        fallButtonPlunge.interactable = false;
        fallButtonPlunge.GetComponentInChildren<Text>().color = disabledButtonTextColour;
    }

    void DisableFallButtonAvalanchePlunge()
    {
        fallButtonAvalanchePlunge.interactable = false;
        fallButtonAvalanchePlunge.GetComponentInChildren<Text>().color = disabledButtonTextColour;
    }

    void DisableFallButtonBellsPlunge()
    {
        fallButtonBellsPlunge.interactable = false;
        fallButtonBellsPlunge.GetComponentInChildren<Text>().color = disabledButtonTextColour;
    }

    void DisableFallButtonRaceCarPlunge()
    {
        fallButtonRaceCarPlunge.interactable = false;
        fallButtonRaceCarPlunge.GetComponentInChildren<Text>().color = disabledButtonTextColour;
    }

    void DisableFallButtonRaceLightsPlunge()
    {
        fallButtonRaceLightsPlunge.interactable = false;
        // This button is tinted through its Image components rather than a Text.
        // GetComponentsInChildren lists the button's own Image first if it has one, so index 1 is
        // the next Image down. The hierarchy must hold at least two Images, or the index throws.
        fallButtonRaceLightsPlunge.GetComponentsInChildren<Image>()[1].color = disabledButtonTextColour;
    }
    void DisableFallButtonClearancePlunge()
    {
        fallButtonClearancePlunge.interactable = false;
        // Same two-Image requirement as the race-lights plunge button.
        fallButtonClearancePlunge.GetComponentsInChildren<Image>()[1].color = disabledButtonTextColour;
    }

    void DisableFallButtonMegadrop()
    {
        fallButtonMegadrop.interactable = false;
        // The Megadrop button carries two Text labels, and both are tinted; with fewer than two,
        // t[1] throws.
        Text[] t = fallButtonMegadrop.GetComponentsInChildren<Text>();
        t[0].color = disabledButtonTextColour;
        t[1].color = disabledButtonTextColour;
    }

    void DisableFallToggleFreefall()
    {
        fallToggleFreefall.interactable = false;
        fallToggleFreefall.GetComponentInChildren<Text>().color = disabledButtonTextColour;
    }

    void DisableFallButtonStopAutoDrop()
    {
        fallButtonStopAutoDrop.interactable = false;
        fallButtonStopAutoDrop.GetComponentInChildren<Text>().color = disabledButtonTextColour;
    }

    void DisableFallButtonPoundsMinus()
    {
        fallButtonPoundsMinus.interactable = false;
        fallButtonPoundsMinus.GetComponentInChildren<Text>().color = disabledButtonTextColour;
    }

    void DisableFallButtonPoundsPlus()
    {
        fallButtonPoundsPlus.interactable = false;
        // Like Megadrop, the pounds-plus and pennies-plus buttons hold two Text labels, while
        // their minus counterparts tint only their first Text.
        Text[] t = fallButtonPoundsPlus.GetComponentsInChildren<Text>();
        t[0].color = disabledButtonTextColour;
        t[1].color = disabledButtonTextColour;
    }

    void DisableFallButtonPenniesMinus()
    {
        fallButtonPenniesMinus.interactable = false;
        fallButtonPenniesMinus.GetComponentInChildren<Text>().color = disabledButtonTextColour;
    }
    void DisableFallButtonPenniesPlus()
    {
        fallButtonPenniesPlus.interactable = false;
        Text[] t = fallButtonPenniesPlus.GetComponentsInChildren<Text>();
        t[0].color = disabledButtonTextColour;
        t[1].color = disabledButtonTextColour;
    }

    /// <summary>
    /// Re-enables the plunge button without checking hasPlunge, so the caller decides whether the
    /// feature applies to this auction.
    /// </summary>
    void EnableFallButtonPlunge()
    {
        fallButtonPlunge.interactable = true;
        fallButtonPlunge.GetComponentInChildren<Text>().color = enabledButtonTextColour;
    }

    void EnableFallButtonAvalanchePlunge()
    {
        fallButtonAvalanchePlunge.interactable = true;
        fallButtonAvalanchePlunge.GetComponentInChildren<Text>().color = enabledButtonTextColour;
    }

    void EnableFallButtonBellsPlunge()
    {
        fallButtonBellsPlunge.interactable = true;
        fallButtonBellsPlunge.GetComponentInChildren<Text>().color = enabledButtonTextColour;
    }

   
}
