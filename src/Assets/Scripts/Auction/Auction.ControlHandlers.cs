/*
 * Handles the operator's controls for a live auction scene. Button, toggle and input events become
 * animator parameters on the chosen graphics set, changes to the falling or rising price, and
 * saved preferences. Opening starts a repeating bidder routine chosen by
 * AuctionSetup.Instance.auctionIsRising; closing cancels it, freezes the price and disables the
 * controls. Price drops in falling mode share one pattern: check the target input, lock the plunge
 * buttons, wait in a coroutine, then call SetPrice, which applies the target and runs
 * CheckDropButtons. Every animator call indexes animsGraphics by
 * AuctionSetup.Instance.graphicsChoice, so that index must be valid for those arrays before any
 * handler runs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Adds functionality to button, input, and toggle events within the Auction scene once it has loaded
/// </summary>
public partial class Auction : MonoBehaviour
{
    /// <summary>
    /// Opens the auction process after the previous scene initiated default settings, and starts the fake bidding mechanic.
    /// </summary>
    public void OpenAuction()
    {
        // Both flags are raised together. phoneLinesOpen is lowered only later, by
        // ClosePhoneLines, after a delay that depends on the auction type.
        auctionOpen = true;
        phoneLinesOpen = true;

        // The PhonesOpen bool is sent only when the setup says the chosen graphics carry a
        // phone-locked graphic.
        if (AuctionSetup.Instance.hasPhoneLockedGraphic)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("PhonesOpen", true);
        }
        // The open button is disabled before anything else starts. Running the rest a second time
        // would append duplicate line indices below and start another repeating bidder.
        DisableAuctionButtonOpen();
        // Fills availablePhoneLines with one index per entry of callerOnLine, from 0 to Length-1.
        // With five lines the list gains 0, 1, 2, 3, 4.
        for (int i = 0; i < callerOnLine.Length; i++)
        {
            availablePhoneLines.Add(i);
        }

        // InvokeRepeating calls the named method on this component with no initial delay and then
        // every 0.25 seconds, four times a second. It keeps going until CancelInvoke is called
        // with the same name, as CloseAuction and Megadrop do.
        if (!AuctionSetup.Instance.auctionIsRising)
        {
            InvokeRepeating("FallingPriceBidder", 0f, 0.25f);
        } else
        {
            InvokeRepeating("RisingPriceBidder", 0f, 0.25f);
            // Only a rising auction without a timer gets a manual close button here. A falling
            // auction's close button is not enabled in this method.
            if (!AuctionSetup.Instance.auctionIsTimed)
            {
                EnableAuctionButtonClose();
            }
        }
    }

    /// <summary>
    /// Spawns the chosen graphics set, with or without the phone number tagline.
    /// </summary>
    public void SpawnGraphics()
    {
        DisableAuctionButtonSpawnGraphics();
        // CloseAuction sets this bool to true, so clearing it before the Spawn trigger lets the
        // graphics be spawned again after an earlier close.
        animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("CloseAuction", false);
        animsGraphics[AuctionSetup.Instance.graphicsChoice].SetTrigger("Spawn");
        graphicsAreSpawned = true;
        // GraphicsSpawned is set only when the setup includes the phone number tagline, while
        // graphicsAreSpawned is set either way.
        if (AuctionSetup.Instance.hasBidShoppingPhoneNumber)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("GraphicsSpawned", true);
        }
    }

    /// <summary>
    /// Freezes the price and ends phone bids in faking mode, regardless of time remaining.
    /// </summary>
    public void CloseAuction()
    {
        // Sets both the CloseAuction bool, which SpawnGraphics clears, and the one-shot Close
        // trigger.
        animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("CloseAuction", true);
        animsGraphics[AuctionSetup.Instance.graphicsChoice].SetTrigger("Close");
        // ExitAuction and MegadropRepeatWait check auctionOpen later. Once it is false, exit leads
        // to the report scene when time has elapsed, and a pending megadrop no longer re-enables
        // its button.
        auctionOpen = false;

        // Changes the exit button to display 'exit'
        auctionButtonExit.GetComponentInChildren<Text>().text = "exit";

        // The timeout clock controls are switched off and their input cleared in both auction
        // modes.
        DisableTimeoutButtonStartClock();
        DisableTimeoutButtonTimerAdd();
        DisableTimeoutButtonTimerMinus();
        DisableTimeoutToggleSpawnClock();
        timeoutInputTimer.text = "";

        // Rising auctions keep the phone lines open for three more seconds after the close, while
        // falling auctions close them with no delay.
        if (AuctionSetup.Instance.auctionIsRising)
        {
            // StartCoroutine runs the coroutine only up to its first yield straight away. The rest
            // of ClosePhoneLines runs on a later frame, after this method has returned.
            StartCoroutine(ClosePhoneLines(3f));
            CancelInvoke("RisingPriceBidder");
            if (!AuctionSetup.Instance.auctionIsTimed)
            {
                DisableAuctionButtonClose();
            }
        }
        else
        {
            // A zero wait still resumes on a later frame, so the closingPrice assignment further
            // down has already happened when ClosePhoneLines writes textClosingPrice.
            StartCoroutine(ClosePhoneLines(0f));
            CancelInvoke("FallingPriceBidder");
            // Setting isOn on a Toggle raises its value-changed event when the value changes. Any
            // handlers bound to these toggles therefore run before the toggles are disabled below.
            pulseTogglePrice.isOn = false;
            pulseToggleQuantity.isOn = false;
            pulseTogglePhone.isOn = false;
            effectsTogglePrice.isOn = false;
            effectsToggleQuantity.isOn = false;
            effectsToggleCoins.isOn = false;
            effectsToggleSnow.isOn = false;
            // Every falling-price control is disabled, so the frozen price cannot be changed
            // through them after the close.
            DisableAuctionButtonClose();
            DisablePulseTogglePrice();
            DisablePulseToggleQuantity();
            DisablePulseTogglePhone();
            DisablePulseToggleClock();
            DisableEffectsTogglePrice();
            DisableEffectsToggleQuantity();
            DisableEffectsToggleCoins();
            DisableEffectsToggleSnow();
            DisableFallButtonPlunge();
            DisableFallButtonAvalanchePlunge();
            DisableFallButtonBellsPlunge();
            DisableFallButtonRaceCarPlunge();
            DisableFallButtonRaceLightsPlunge();
            DisableFallButtonClearancePlunge();
            DisableFallButtonMegadrop();
            DisableFallButtonPenniesMinus();
            DisableFallButtonPenniesPlus();
            DisableFallButtonPoundsMinus();
            DisableFallButtonPoundsPlus();
            DisableFallButtonInstantDrop();
            DisableFallToggleFreefall();
            DisableFallInputTargetPrice();
            DisableFallButtonStopAutoDrop();
            DisableGraphicsToggleCollapse();
            DisableTickerToggleBidders();
            DisableTickerToggleCustom();
            // Swap colours is turned off 0.4 seconds later rather than now, in CloseGraphicsWait.
            StartCoroutine(CloseGraphicsWait());
            FallingPriceSpeed("Stop");

            if (AuctionSetup.Instance.hasClosingTicker)
            {
                ClosingScrollingReset();
            }
            
            // The falling price and the bid count at this moment are kept as the result. The
            // rising branch does not assign these here.
            closingPrice = fallingPrice;
            winningBids = bidsPlaced;
        }

        // Graphics set 7 lists up to the first five bidderName entries, one per line. With
        // bidsPlaced at 3 the text is three names joined by two newlines, and with zero bids the
        // text is left as it was.
        if (AuctionSetup.Instance.graphicsChoice == 7)
        {
            if (bidsPlaced >= 5)
            {
                textFirstFive.text = bidderName[0] + "\n" + bidderName[1] + "\n" + bidderName[2] + "\n" + bidderName[3] + "\n" + bidderName[4];
            }
            else if (bidsPlaced == 4)
            {
                textFirstFive.text = bidderName[0] + "\n" + bidderName[1] + "\n" + bidderName[2] + "\n" + bidderName[3];
            }
            else if (bidsPlaced == 3)
            {
                textFirstFive.text = bidderName[0] + "\n" + bidderName[1] + "\n" + bidderName[2];
            }
            else if (bidsPlaced == 2)
            {
                textFirstFive.text = bidderName[0] + "\n" + bidderName[1];
            }
            else if (bidsPlaced == 1)
            {
                textFirstFive.text = bidderName[0].ToString();
            }
        }
    }

    /// <summary>
    /// Waits 0.4 seconds and then clears the swap-colours toggle, which raises that toggle's
    /// value-changed event.
    /// </summary>
    private IEnumerator CloseGraphicsWait()
    {
        yield return new WaitForSeconds(0.4f);
        graphicsToggleSwapColours.isOn = false;
    }

    /// <summary>
    /// Lowers phoneLinesOpen after waitTime seconds. For graphics set 11 it writes the closing
    /// price with a pound sign in front, so 12.50M gives "£12.50". It also switches off and locks
    /// the price pulse, race lights, ticker and rising-board controls.
    /// </summary>
    private IEnumerator ClosePhoneLines(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        phoneLinesOpen = false;
        if (AuctionSetup.Instance.graphicsChoice == 11)
        {
            textClosingPrice.text = "£" + closingPrice;
            pulseTogglePrice.isOn = false;
            DisablePulseTogglePrice();
            DisablePulseTogglePhone();
            DisablePulseToggleClock();
            DisableGraphicsButtonRaceLights();
            DisableTickerToggleBidders();
            DisableTickerToggleCustom();
            DisableTickerToggleInfoStrap();
            DisableRisingToggleBidsIn();
            DisableRisingToggleTopBid();
            DisableRisingToggleLeaderboard();
            DisableRisingToggleOutbid();
        }
    }

    /// <summary>
    /// Returns to the main menu if the auction has not ended, otherwise loads the scene listing the results of the auction
    /// </summary>
    public void ExitAuction()
    {
        // An auction that is still open, or one where no time has elapsed, goes back to the main
        // menu; any other state loads the report. Both paths clear the static validity flags on
        // AuctionSetup before loading.
        if (auctionOpen || timeElapsed == 0f)
        {
            AuctionSetup.graphicsChoiceIsValid = false;
            AuctionSetup.auctionIsValid = false;
            SceneManager.LoadScene("MainMenu");
        }
        else
        {
            AuctionSetup.graphicsChoiceIsValid = false;
            AuctionSetup.auctionIsValid = false;
            SceneManager.LoadScene("AuctionReport");
            // A non-additive SceneManager.LoadScene completes on the next frame, so this
            // assignment to Instance runs while the current scene is still loaded.
            Instance = this;
        }
    }

    /// <summary>
    /// Turning on Leaderboard or OutbidBoard switches the bids-in toggle off, and turning on BidsIn
    /// switches both of them off. Bids-in is never left on together with either of the others,
    /// though the leaderboard and outbid toggles can both be on.
    /// </summary>
    public void Leaderboard()
    {
        if (risingToggleLeaderboard.isOn)
        {
            // Turning the other toggle off raises its value-changed event, so any handler bound to
            // it runs as well.
            risingToggleBidsIn.isOn = false;
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("Leaderboard", true);
        }
        else
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("Leaderboard", false);
        }
    }

    public void OutbidBoard()
    {
        if (risingToggleOutbid.isOn)
        {
            risingToggleBidsIn.isOn = false;
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("Outbid", true);
        }
        else
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("Outbid", false);
        }
    }

    public void BidsIn()
    {
        if (risingToggleBidsIn.isOn)
        {
            risingToggleLeaderboard.isOn = false;
            risingToggleOutbid.isOn = false;
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("BidsIn", true);
        }
        else
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("BidsIn", false);
        }
    }

    /// <summary>
    /// TopBid and TopBidBox drive the same TopBid animator bool from two different toggles, so
    /// whichever toggle changed last decides its value.
    /// </summary>
    public void TopBid()
    {
        if (risingToggleTopBid.isOn)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("TopBid", true);
        }
        else
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("TopBid", false);
        }
    }

    public void TopBidBox()
    {
        if (risingToggleTopBidBox.isOn)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("TopBid", true);
        }
        else
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("TopBid", false);
        }
    }

    /// <summary>
    /// Mirrors the split-boards toggle into the SplitBoards bool without touching any other toggle.
    /// </summary>
    public void SplitBoards()
    {
        if (risingToggleSplitBoards.isOn)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("SplitBoards", true);
        }
        else
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("SplitBoards", false);
        }
    }

    /// <summary>
    /// The toggle is tickerToggleInfoStrap but the animator parameter is InfoStrip. InfoStripUpdate
    /// reads the same toggle.
    /// </summary>
    public void InfoStrip()
    {
        if (tickerToggleInfoStrap.isOn)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("InfoStrip", true);
        }
        else
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("InfoStrip", false);
        }
    }

    /// <summary>
    /// When the strip is showing, the new text is not written straight away. The InfoStrip bool is
    /// cleared and the toggle locked, and InfoStripOffOnWait swaps the text and sets the bool again
    /// 0.4 seconds later. When the strip is off, the text is written at once.
    /// </summary>
    public void InfoStripUpdate()
    {
        if (tickerToggleInfoStrap.isOn)
        {
            // Locking the toggle stops the operator from changing the strip during the wait. Any
            // change made then would be overridden when the coroutine sets the bool back to true.
            tickerToggleInfoStrap.interactable = false;
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("InfoStrip", false);
            StartCoroutine(InfoStripOffOnWait());
        } else
        {
            textInfoStrip[AuctionSetup.Instance.graphicsChoice].text = tickerInputInfoStrap.text;
        }
    }

    /// <summary>
    /// Uses the input text as it stands when the wait ends, not when the call began, and then
    /// restores the bool and unlocks the toggle.
    /// </summary>
    private IEnumerator InfoStripOffOnWait()
    {
        yield return new WaitForSeconds(0.4f);
        textInfoStrip[AuctionSetup.Instance.graphicsChoice].text = tickerInputInfoStrap.text;
        animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("InfoStrip", true);
        tickerToggleInfoStrap.interactable = true;
    }

    /// <summary>
    /// Holds the falling price at the pound and penny floors and calls FallingPriceSpeed when one
    /// is reached. With pennies, a price of 1.00 or less calls PoundsOff while fallingPoundsOff is
    /// unset. Only once pounds are off can a price below 0.02 be pinned at 0.01 with PenniesOff.
    /// Without pennies, any price under 2.00 is pinned at 1.00 while fallingPoundsOff is unset, so
    /// 1.60 becomes 1.00.
    /// </summary>
    private void CheckDropButtons()
    {
        if (AuctionSetup.Instance.hasPennies)
        {
            if (fallingPrice <= 1.00M && !fallingPoundsOff)
            {
                FallingPriceSpeed("PoundsOff");
            } else if (fallingPrice < 0.02M && !fallingPenniesOff)
            {
                fallingPrice = 0.01M;
                FallingPriceSpeed("PenniesOff");
            }
        } else
        {
            if (fallingPrice < 2.00M && !fallingPoundsOff)
            {
                fallingPrice = 1.00M;
                FallingPriceSpeed("PoundsOff");
            }
        }
        // The megadrop button is disabled below one pound, and Megadrop itself will not start
        // under 1.00.
        if (fallingPrice < 1.00M)
        {
            DisableFallButtonMegadrop();
        }
    }

    /// <summary>
    /// Limits the target price input to two decimal places.
    /// </summary>
    public void SetPriceInputDecimalPlaces()
    {
        // Limits the text length by the position of the decimal point, so at most two digits
        // follow it. A point at index 2, as in "12.345", gives a limit of 5 and leaves "12.34".
        // With no point, IndexOf returns -1 and the limit is 7 characters.
        int maxLength;
        if (fallInputTargetPrice.text.IndexOf('.') == 0)
        {
            maxLength = 3;
        } else if (fallInputTargetPrice.text.IndexOf('.') == 1)
        {
            maxLength = 4;
        }
        else if (fallInputTargetPrice.text.IndexOf('.') == 2)
        {
            maxLength = 5;
        }
        else if (fallInputTargetPrice.text.IndexOf('.') == 3)
        {
            maxLength = 6;
        }
        else
        {
            maxLength = 7;
        }

        if (fallInputTargetPrice.text.Length > maxLength)
        {
            fallInputTargetPrice.text = fallInputTargetPrice.text.Remove(maxLength);
        }
    }

    /// <summary>
    /// In whole-pound mode the target is truncated first: "12.75" against a price of 20 becomes
    /// "12" and sets fallingPrice to 12. A target that truncates to 0 is ignored. In pennies mode
    /// the exact value is used, such as 0.35. Both modes need the target to be below the current
    /// price and above zero; otherwise the input stays in the field. CheckDropButtons runs either
    /// way, so the floors apply to the new price.
    /// </summary>
    public void SetPrice()
    {
        if (decimal.TryParse(fallInputTargetPrice.text, out _) && (decimal.Truncate(decimal.Parse(fallInputTargetPrice.text)) < fallingPrice) && 
            (decimal.Truncate(decimal.Parse(fallInputTargetPrice.text)) > 0M) && !AuctionSetup.Instance.hasPennies)
        {
            // The truncated value is written back to the field and then parsed from there, so
            // fallingPrice gets a whole number.
            fallInputTargetPrice.text = decimal.Truncate(decimal.Parse(fallInputTargetPrice.text)).ToString();
            fallingPrice = decimal.Parse(fallInputTargetPrice.text);
            fallInputTargetPrice.text = "";
        }
        else if (decimal.TryParse(fallInputTargetPrice.text, out _) && (decimal.Parse(fallInputTargetPrice.text) < fallingPrice) && 
       (decimal.Parse(fallInputTargetPrice.text) > 0.00M) && AuctionSetup.Instance.hasPennies)
        {
            fallingPrice = decimal.Parse(fallInputTargetPrice.text);
            fallInputTargetPrice.text = "";
        }

        CheckDropButtons();
    }

    /// <summary>
    /// ColorBlock is a struct, so the copy is edited and then assigned back to the input's colors.
    /// "plunge" tints the field green at alpha 180 of 255, "reset" restores colourInputFields, and
    /// any other action reassigns the colours unchanged.
    /// </summary>
    private void SetPriceColor(string action)
    {
        ColorBlock colourBlock = fallInputTargetPrice.colors;
        if (action == "reset")
        {
            colourBlock.normalColor = colourInputFields;
        }
        else if (action == "plunge")
        {
            colourBlock.normalColor = new Color32(15, 152, 44, 180);
        }
        fallInputTargetPrice.colors = colourBlock;
    }

    /// <summary>
    /// Each plunge handler acts only on a numeric target that is below the current price and above
    /// zero. Input that fails this is ignored, except in ClearancePlunge, which clears it.
    /// </summary>
    public void PricePlunge()
    {
        if (decimal.TryParse(fallInputTargetPrice.text, out _) && decimal.Parse(fallInputTargetPrice.text) < fallingPrice && decimal.Parse(fallInputTargetPrice.text) > 0.00M)
        {
            // The price speed is set to Stop and the plunge buttons are locked before the sound
            // starts. The target is applied only after the wait.
            FallingPriceSpeed("Stop");
            dropSoundPlayer.PlayOneShot(pricePlungeSound);
            DisablePlungeButtonsWhileWaiting();
            StartCoroutine(PricePlungeWait());
        }
    }

    /// <summary>
    /// Reads the target from the input when the six seconds end, so text typed during the wait is
    /// what SetPrice applies.
    /// </summary>
    private IEnumerator PricePlungeWait()
    {
        yield return new WaitForSeconds(6f);
        SetPrice();
        EnablePlungeButtonsAfterPlunge();
    }

    /// <summary>
    /// Avalanche1 wins over Avalanche2 when both are set, so only one sound plays. With neither
    /// flag set, no sound plays.
    /// </summary>
    public void AuctionAvalanche()
    {
        if (decimal.TryParse(fallInputTargetPrice.text, out _) && decimal.Parse(fallInputTargetPrice.text) < fallingPrice && decimal.Parse(fallInputTargetPrice.text) > 0.00M)
        {
            FallingPriceSpeed("Stop");
            if (AuctionSetup.Instance.hasAvalanche1)
            {
                dropSoundPlayer.PlayOneShot(auctionAvalanche1Sound);
            }
            else if (AuctionSetup.Instance.hasAvalanche2)
            {
                dropSoundPlayer.PlayOneShot(auctionAvalanche2Sound);
            }
            DisablePlungeButtonsWhileWaiting();
            // The wait follows the same flags: 4 seconds with Avalanche1, otherwise 15 seconds,
            // including when neither flag is set.
            if (AuctionSetup.Instance.hasAvalanche1)
            {
                StartCoroutine(AuctionAvalancheWait(4f));
            }
            else
            {
                StartCoroutine(AuctionAvalancheWait(15f));
            }
        }
    }

    private IEnumerator AuctionAvalancheWait(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        SetPrice();
        EnablePlungeButtonsAfterPlunge();
    }

    /// <summary>
    /// Follows the same flow as PricePlunge, with the bells sound and a six-second wait in
    /// BellsPlungeWait.
    /// </summary>
    public void BellsPlunge()
    {
        if (decimal.TryParse(fallInputTargetPrice.text, out _) && decimal.Parse(fallInputTargetPrice.text) < fallingPrice && decimal.Parse(fallInputTargetPrice.text) > 0.00M)
        {
            FallingPriceSpeed("Stop");
            dropSoundPlayer.PlayOneShot(bellsSound);
            DisablePlungeButtonsWhileWaiting();
            StartCoroutine(BellsPlungeWait());
        }
    }

    private IEnumerator BellsPlungeWait()
    {
        yield return new WaitForSeconds(6f);
        SetPrice();
        EnablePlungeButtonsAfterPlunge();
    }

    /// <summary>
    /// Unlike the other plunges, this one sets the price at once, with no Stop, no button lock and
    /// no wait. The sound plays while SetPrice applies the target.
    /// </summary>
    public void RaceCarPlunge()
    {
        if (decimal.TryParse(fallInputTargetPrice.text, out _) && decimal.Parse(fallInputTargetPrice.text) < fallingPrice && decimal.Parse(fallInputTargetPrice.text) > 0.00M)
        {
            dropSoundPlayer.PlayOneShot(raceCarPlungeSound);
            SetPrice();
        }
    }

    /// <summary>
    /// Plays no sound and does not call FallingPriceSpeed("Stop"). It fires RaceLightsLive, locks
    /// the plunge buttons and the bidder and custom ticker toggles, and applies the target 2.8
    /// seconds later in RaceLightsPlungeWait.
    /// </summary>
    public void RaceLightsPlunge()
    {

        if (decimal.TryParse(fallInputTargetPrice.text, out _) && decimal.Parse(fallInputTargetPrice.text) < fallingPrice && decimal.Parse(fallInputTargetPrice.text) > 0.00M)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetTrigger("RaceLightsLive");
            DisablePlungeButtonsWhileWaiting();
            tickerToggleBidders.isOn = false;
            tickerToggleCustom.isOn = false;
            DisableTickerToggleBidders();
            DisableTickerToggleCustom();
            StartCoroutine(RaceLightsPlungeWait());
        }
    }

    /// <summary>
    /// Unlocks the ticker toggles but leaves them off, since RaceLightsPlunge switched them off.
    /// </summary>
    private IEnumerator RaceLightsPlungeWait()
    {
        yield return new WaitForSeconds(2.8f);
        SetPrice();
        EnablePlungeButtonsAfterPlunge();
        EnableTickerToggleBidders();
        EnableTickerToggleCustom();
    }

    /// <summary>
    /// Unlike the other plunges, a target that is invalid or out of range is cleared from the field
    /// here.
    /// </summary>
    public void ClearancePlunge()
    {
        if (decimal.TryParse(fallInputTargetPrice.text, out _) && decimal.Parse(fallInputTargetPrice.text) < fallingPrice && decimal.Parse(fallInputTargetPrice.text) > 0.00M)
        {
            FallingPriceSpeed("Stop");
            dropSoundPlayer.PlayOneShot(clearanceSound);
            DisablePlungeButtonsWhileWaiting();
            StartCoroutine (ClearancePlungeWait());
        } else
        {
            fallInputTargetPrice.text = "";
        }
    }

    private IEnumerator ClearancePlungeWait()
    {
        yield return new WaitForSeconds(6f);
        SetPrice();
        EnablePlungeButtonsAfterPlunge();
    }

    /// <summary>
    /// A first press at 1.00 or above stops the drop and plays one sound, chosen in the order bid,
    /// drop 1, drop 2. The bidder then runs every 0.15 seconds instead of 0.25 with
    /// megadropMultiplier at 5, and MegadropWait pins the price at 1.00 two seconds later. Once
    /// isMegadrop is set, only the second branch can run, and only at exactly 1.00, replaying the
    /// effect without changing the price.
    /// </summary>
    public void Megadrop()
    {
        if (fallingPrice >= 1.00M && !isMegadrop)
        {
            FallingPriceSpeed("Stop");
            DisableFallButtonMegadrop();
            if (AuctionSetup.Instance.hasMegadropBid)
            {
                dropSoundPlayer.PlayOneShot(megadropBid);
            }
            else if (AuctionSetup.Instance.hasMegadropDrop1)
            {
                dropSoundPlayer.PlayOneShot(megadropDrop1);
            }
            else if (AuctionSetup.Instance.hasMegadropDrop2)
            {
                dropSoundPlayer.PlayOneShot(megadropDrop2);
            }
            if (AuctionSetup.Instance.hasMegadropExplosion)
            {
                // The explosion trigger is optional on the first press but fires unconditionally
                // on a repeat.
                animsGraphics[AuctionSetup.Instance.graphicsChoice].SetTrigger("Megadrop");
            }
            megadropMultiplier = 5f;
            isMegadrop = true;
            // The bidder is cancelled and started again at the new interval, because
            // InvokeRepeating cannot change the interval of a call that is already running.
            CancelInvoke("FallingPriceBidder");
            InvokeRepeating("FallingPriceBidder", 0f, 0.15f);
            StartCoroutine(MegadropWait());
        }

        else if (isMegadrop && fallingPrice == 1.00M)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetTrigger("Megadrop");
            DisableFallButtonMegadrop();
            if (AuctionSetup.Instance.hasMegadropBid)
            {
                dropSoundPlayer.PlayOneShot(megadropBid);
            }
            else if (AuctionSetup.Instance.hasMegadropDrop1)
            {
                dropSoundPlayer.PlayOneShot(megadropDrop1);
            }
            else if (AuctionSetup.Instance.hasMegadropDrop2)
            {
                dropSoundPlayer.PlayOneShot(megadropDrop2);
            }
            StartCoroutine(MegadropRepeatWait());
        }
    }

    /// <summary>
    /// After two seconds the price becomes 1.00 and CheckDropButtons runs. That calls PoundsOff in
    /// either mode if it is still unset. Since 1.00 is not below 1.00, the megadrop button is left
    /// alone and is then re-enabled for repeats.
    /// </summary>
    private IEnumerator MegadropWait()
    {
        yield return new WaitForSeconds(2f);
        fallingPrice = 1.00M;
        CheckDropButtons();
        EnableFallButtonMegadrop();
    }

    /// <summary>
    /// The button comes back only if the auction is still open after 2.6 seconds. Otherwise the
    /// disable done by CloseAuction stays in place.
    /// </summary>
    private IEnumerator MegadropRepeatWait()
    {
        yield return new WaitForSeconds(2.6f);
        if (auctionOpen)
        {
            EnableFallButtonMegadrop();
        }
    }

    /// <summary>
    /// Locks every plunge button and tints the target field while a drop is pending.
    /// EnablePlungeButtonsAfterPlunge reverses both.
    /// </summary>
    private void DisablePlungeButtonsWhileWaiting()
    {
        DisableFallButtonPlunge();
        DisableFallButtonAvalanchePlunge();
        DisableFallButtonBellsPlunge();
        DisableFallButtonRaceCarPlunge();
        DisableFallButtonRaceLightsPlunge();
        DisableFallButtonClearancePlunge();
        SetPriceColor("plunge");
    }

    /// <summary>
    /// Re-enables only the plunge buttons the setup includes, so a plunge type the setup leaves out
    /// stays disabled. The avalanche button returns for either avalanche flag.
    /// </summary>
    private void EnablePlungeButtonsAfterPlunge()
    {
        if (AuctionSetup.Instance.hasPlunge)
        {
            EnableFallButtonPlunge();
        }
        if (AuctionSetup.Instance.hasAvalanche1 || AuctionSetup.Instance.hasAvalanche2)
        {
            EnableFallButtonAvalanchePlunge();
        }
        if (AuctionSetup.Instance.hasBells)
        {
            EnableFallButtonBellsPlunge();
        }
        if (AuctionSetup.Instance.hasRaceCarPlunge)
        {
            EnableFallButtonRaceCarPlunge();
        }
        if (AuctionSetup.Instance.hasRaceLightsPlunge)
        {
            EnableFallButtonRaceLightsPlunge();
        }
        if (AuctionSetup.Instance.hasClearancePlunge)
        {
            EnableFallButtonClearancePlunge();
        }
        SetPriceColor("reset");
    }
    /// <summary>
    /// Mirrors the red-graphics toggle into the Clearance bool and saves it as 1 or 0 under
    /// PreviousRedGraphics. SnowGraphics and BidFromFont do the same for their own keys.
    /// </summary>
    public void ClearanceGraphics()
    {
        if (graphicsToggleRedGraphics.isOn)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("Clearance", true);
            PlayerPrefs.SetInt("PreviousRedGraphics", 1);
        }
        else
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("Clearance", false);
            PlayerPrefs.SetInt("PreviousRedGraphics", 0);
        }
    }

    /// <summary>
    /// Not saved to PlayerPrefs, unlike the red, snow and font settings. CloseGraphicsWait turns it
    /// off after a falling auction closes.
    /// </summary>
    public void SwapColours()
    {
        if (graphicsToggleSwapColours.isOn)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("SwapColours", true);
        }
        else
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("SwapColours", false);
        }
    }

    /// <summary>
    /// Unless the setup limits race lights to the side, every ticker and rising-board toggle is
    /// switched off and locked, and the race lights button is locked too. ResetRaceLights runs 4.2
    /// seconds later either way.
    /// </summary>
    public void RaceLightsLive()
    {
        animsGraphics[AuctionSetup.Instance.graphicsChoice].SetTrigger("RaceLightsLive");
        if (!AuctionSetup.Instance.raceLightsSideOnly)
        {
            tickerToggleBidders.isOn = false;
            tickerToggleCustom.isOn = false;
            tickerToggleInfoStrap.isOn = false;
            risingToggleLeaderboard.isOn = false;
            risingToggleOutbid.isOn = false;
            risingToggleBidsIn.isOn = false;
            risingToggleTopBid.isOn = false;
            DisableGraphicsButtonRaceLights();
            DisableTickerToggleBidders();
            DisableTickerToggleCustom();
            DisableTickerToggleInfoStrap();
            DisableRisingToggleLeaderboard();
            DisableRisingToggleOutbid();
            DisableRisingToggleBidsIn();
            DisableRisingToggleTopBid();
        }
        StartCoroutine(ResetRaceLights(4.2f));
    }

    /// <summary>
    /// A timed auction only resets the RaceLightsRecorded trigger here. An untimed one resets
    /// RaceLightsLive and unlocks the controls, unlocking the info strap and bids-in toggles only
    /// when the setup includes them. The toggles come back unlocked but still off.
    /// </summary>
    private IEnumerator ResetRaceLights(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        if (AuctionSetup.Instance.auctionIsTimed)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].ResetTrigger("RaceLightsRecorded");
        }
        else
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].ResetTrigger("RaceLightsLive");
            EnableGraphicsButtonRaceLights();
            EnableTickerToggleBidders();
            EnableTickerToggleCustom();
            if (AuctionSetup.Instance.hasInfoStrap)
            {
                EnableTickerToggleInfoStrap();
            }
            EnableRisingToggleLeaderboard();
            EnableRisingToggleOutbid();
            if (AuctionSetup.Instance.hasBidsIn)
            {
                EnableRisingToggleBidsIn();
            }
            EnableRisingToggleTopBid();
        }
    }

    public void SnowGraphics()
    {
        if (graphicsToggleXmas.isOn)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("Snow", true);
            PlayerPrefs.SetInt("PreviousXmas", 1);
        }
        else
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("Snow", false);
            PlayerPrefs.SetInt("PreviousXmas", 0);
        }
    }

    /// <summary>
    /// Changes the font of the fake bid graphic.
    /// </summary>
    public void BidFromFont()
    {
        if (graphicsToggleFont.isOn)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("AltBidFont", true);
            PlayerPrefs.SetInt("PreviousFont", 1);
        }
        else
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("AltBidFont", false);
            PlayerPrefs.SetInt("PreviousFont", 0);

        }
    }

    public void CollapseArrows()
    {
        if (graphicsToggleCollapse.isOn)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("Collapse", true);
        }
        else
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("Collapse", false);
        }
    }

    /// <summary>
    /// Sets the chosen set's CanvasGroup alpha to 0 or 1, which hides or shows it without changing
    /// any animator parameter.
    /// </summary>
    public void HideGraphics()
    {
        if (graphicsToggleHideGraphics.isOn)
        {
            graphicsSet[AuctionSetup.Instance.graphicsChoice].GetComponent<CanvasGroup>().alpha = 0;
        } else
        {
            graphicsSet[AuctionSetup.Instance.graphicsChoice].GetComponent<CanvasGroup>().alpha = 1;
        }
    }

    /// <summary>
    /// Shows the entry of availableChoices that follows displayedChoice, wrapping to the start.
    /// With [2, 5, 7] and 7 showing, the pointer goes from 2 to 3, wraps to 0, and choice 2 is
    /// shown. If displayedChoice is not in the list, IndexOf gives -1 and the first entry is
    /// chosen.
    /// </summary>
    public void CycleChoices()
    {
        if (availableChoices.Count > 0)
        {
            displayedChoicePointer = availableChoices.IndexOf(displayedChoice);
            displayedChoicePointer++;
            if (displayedChoicePointer > availableChoices.Count - 1)
            {
                displayedChoicePointer = 0;
            }
            displayedChoice = availableChoices[displayedChoicePointer];
            // The NextChoice trigger and the text updates happen only when the label actually
            // changes, so cycling onto the same label does not replay the animation.
            if (textChoiceVariant[AuctionSetup.Instance.graphicsChoice].text != AuctionSetup.Instance.choiceType + " " + AuctionSetup.Instance.choiceLabels[displayedChoice])
            {
                animsGraphics[AuctionSetup.Instance.graphicsChoice].SetTrigger("NextChoice");
                textChoiceVariant[AuctionSetup.Instance.graphicsChoice].text = AuctionSetup.Instance.choiceType + " " + AuctionSetup.Instance.choiceLabels[displayedChoice];
                // choiceLabels and choicesCurrentQuantity are indexed by the choice value, not by
                // its position in availableChoices.
                textChoiceVariantPlural[AuctionSetup.Instance.graphicsChoice].text = choicesCurrentQuantity[displayedChoice].ToString();
            }            
        }
        // With only one choice there is nothing to cycle to, so the next-choice button is
        // disabled.
        if (availableChoices.Count == 1 && graphicsButtonNextChoice.enabled)
        {
            DisableGraphicsButtonNextChoice();
        }
    }
    /// <summary>
    /// Mirrors the quantity-sold toggle into the QuantitySold bool.
    /// </summary>
    public void QuantitySold()
    {
        if (graphicsToggleQuantitySold.isOn)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("QuantitySold", true);
        } else
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("QuantitySold", false);
        }
    }

    /// <summary>
    /// Mirrors the hide-price toggle into the HidePrice bool; the price value itself is unchanged.
    /// </summary>
    public void HidePrice()
    {
        if (graphicsToggleHidePrice.isOn)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("HidePrice", true);
        } else
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("HidePrice", false);
        }
    }

    /// <summary>
    /// Mirrors the hide-quantity toggle into the HideQuantity bool.
    /// </summary>
    public void HideQuantity()
    {
        if (graphicsToggleHideQuantity.isOn)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("HideQuantity", true);
        }
        else
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("HideQuantity", false);
        }
    }

    /// <summary>
    /// Fires NextDOG before advancing the counter, which runs 0, 1, 2 and back to 0, then saves the
    /// counter as PreviousDOG.
    /// </summary>
    public void CycleDOGs()
    {
        animsGraphics[AuctionSetup.Instance.graphicsChoice].SetTrigger("NextDOG");
        currentDOG++;
        if (currentDOG >= 3)
        {
            currentDOG = 0;
        }
        PlayerPrefs.SetInt("PreviousDOG", currentDOG);
    }

    /// <summary>
    /// Writes the custom text into the same textInfoStrip element that InfoStripUpdate uses. Text
    /// equal to the default deletes the saved key instead of storing it.
    /// </summary>
    public void DOGInputCustom()
    {
        textInfoStrip[AuctionSetup.Instance.graphicsChoice].text = dogInputCustom.text;
        if (dogInputCustom.text != AuctionSetup.Instance.defaultCustomDOGText)
        {
            PlayerPrefs.SetString("PreviousCustomDOGText", dogInputCustom.text);
        } else
        {
            PlayerPrefs.DeleteKey("PreviousCustomDOGText");
        }
    }

    /// <summary>
    /// Advances and wraps the preset index, puts that preset in the input, and runs DOGInputCustom
    /// to show and save it. With an empty list the index would be out of range;
    /// CustomDOGPresetsInitialise disables this button when no presets are loaded.
    /// </summary>
    public void CustomDOGPresetsCycle()
    {
        currentCustomDOGPreset++;
        if (currentCustomDOGPreset > customDOGPresets.Count - 1)
        {
            currentCustomDOGPreset = 0;
        }
        dogInputCustom.text = customDOGPresets[currentCustomDOGPreset];
        DOGInputCustom();
    }

    /// <summary>
    /// Reads slots SavedCustomDOG0 to SavedCustomDOG4 and appends only those present, so gaps close
    /// up: saved slots 0 and 3 become list entries 0 and 1. Each call appends to customDOGPresets
    /// again.
    /// </summary>
    private void CustomDOGPresetsInitialise()
    {
        for (int i = 0; i < 5; i++)
        {
            if (PlayerPrefs.HasKey("SavedCustomDOG" + i))
            {
                customDOGPresets.Add(PlayerPrefs.GetString("SavedCustomDOG" + i));
            }
        }
        if (customDOGPresets.Count == 0)
        {
            DisableDOGButtonNextPreset();
        }
    }

    /// <summary>
    /// Turning a pulse on normally turns the other three off. With multi-pulse enabled, holding
    /// either Shift key while toggling leaves the others on. Turning a pulse off only clears its
    /// own bool.
    /// </summary>
    public void PulsePrice()
    {
        if (pulseTogglePrice.isOn)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("PulsePrice", true);
            if (AuctionSetup.Instance.hasMultiPulse)
            {
                // Input.GetKey reads the key state during the frame in which the toggle event
                // fires.
                if (!(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)))
                {
                    pulseToggleQuantity.isOn = false;
                    pulseTogglePhone.isOn = false;
                    pulseToggleClock.isOn = false;
                }
            }
            else
            {
                pulseToggleQuantity.isOn = false;
                pulseTogglePhone.isOn = false;
                pulseToggleClock.isOn = false;
            }
        }
        else
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("PulsePrice", false);
        }
    }

    /// <summary>
    /// Follows the same rule as PulsePrice, for the quantity pulse.
    /// </summary>
    public void PulseQuantity()
    {
        if (pulseToggleQuantity.isOn)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("PulseQuantity", true);
            if (AuctionSetup.Instance.hasMultiPulse)
            {
                if (!(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)))
                {
                    pulseTogglePrice.isOn = false;
                    pulseTogglePhone.isOn = false;
                    pulseToggleClock.isOn = false;
                }
            }
            else
            {
                pulseTogglePrice.isOn = false;
                pulseTogglePhone.isOn = false;
                pulseToggleClock.isOn = false;
            }
        }
        else
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("PulseQuantity", false);
        }
    }

    /// <summary>
    /// Follows the same rule as PulsePrice, for the phone pulse.
    /// </summary>
    public void PulsePhone()
    {
        if (pulseTogglePhone.isOn)
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("PulsePhone", true);
            if (AuctionSetup.Instance.hasMultiPulse)
            {
                if (!(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)))
                {
                    pulseToggleQuantity.isOn = false;
                    pulseTogglePrice.isOn = false;
                    pulseToggleClock.isOn = false;
                }
            } else
            {
                pulseToggleQuantity.isOn = false;
                pulseTogglePrice.isOn = false;
                pulseToggleClock.isOn = false;
            }
        }
        else
        {
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("PulsePhone", false);
        }
    }
}
