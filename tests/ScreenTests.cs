/*
 * Exercises the auction screen's on-air controls: the custom, bidders, info-strip, lot and closing
 * tickers, the studio view and screens, every keyboard input and the restoring of saved settings
 * at start. Tests seed PlayerPrefs before Start when the screen must read them. They then drive
 * controls through Run steps and check both the visible text or sprite and the Graphics flags or
 * prefs the controls set. Timed waits are part of several checks, because some updates hide a
 * ticker first and show the new text only after a short delay.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : Game
{
    [Fact]
    public void CustomTickerIsUpdatedResetAndCycledThroughItsPresets()
    {
        // Presets are saved under numbered keys before Start so the Next button has two to cycle
        // through.
        PlayerPrefs.SetString("SavedCustomTicker0", "preset one");
        PlayerPrefs.SetString("SavedCustomTicker1", "preset two");
        Start(FallingLot, 17);
        // The default custom text is kept so later steps can check a return to it.
        string standard = AuctionSetup.Instance.defaultCustomTickerText;
        Assert.Equal(standard, Auction.textTickerCustom[17].text);
        Run("toggle tickerToggleCustom on|type tickerInputCustom half price|click tickerButtonCustomUpdate");
        // Right after Update the toggle is locked and the ticker hidden with the old text still
        // showing; after 0.6 seconds both come back, and the new text is shown and saved as
        // PreviousTicker.
        Assert.False(Auction.tickerToggleCustom.interactable || Graphics.GetBool("CustomTicker"));
        Assert.Equal(standard, Auction.textTickerCustom[17].text);
        Run("wait 0.6");
        Assert.True(Auction.tickerToggleCustom.interactable && Graphics.GetBool("CustomTicker"));
        Assert.Equal(("half price", "half price"), (Auction.textTickerCustom[17].text, PlayerPrefs.GetString("PreviousTicker")));

        // With the toggle off, Next loads the first preset into the input and Update shows it
        // straight away.
        Run("toggle tickerToggleCustom off|click tickerButtonCustomNext|click tickerButtonCustomUpdate");
        Assert.Equal("preset one", Auction.textTickerCustom[17].text);
        // Two more Next clicks go to preset two and then wrap round to preset one.
        Run("click tickerButtonCustomNext|click tickerButtonCustomNext");
        Assert.Equal("preset one", Auction.tickerInputCustom.text);
        // Reset restores the default text and deletes the saved PreviousTicker.
        Run("click tickerButtonCustomTextReset");
        Assert.Equal(standard, Auction.textTickerCustom[17].text);
        Assert.False(PlayerPrefs.HasKey("PreviousTicker"));
    }

    [Fact]
    public void NextPresetIsDisabledWithoutSavedPresets()
    {
        Start(FallingLot, 17);
        // Without any SavedCustomTicker keys, both next-preset buttons start disabled.
        Assert.False(Auction.tickerButtonCustomNext.interactable || Auction.dogButtonNextPreset.interactable);
    }

    [Fact]
    public void BiddersTickerWaitsForItsMinimumAndInfoStripIsUpdated()
    {
        Start(FallingLot, 23);
        // The bidders ticker is switched on and the auction opened, yet the ticker stays hidden at
        // first.
        Run("toggle tickerToggleBidders on|click auctionButtonOpen|wait 0.1");
        Assert.False(Graphics.GetBool("BiddersTicker"));
        // Five pound-speed raises are made before polling; the loop waits half a second at a time
        // until bidsPlaced, read by name, reaches 3, and one more wait lets the ticker appear.
        Run("click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus|click fallButtonPoundsPlus");
        while (Get<int>(Auction, "bidsPlaced") < 3)
        {
            Run("wait 0.5");
        }
        Run("wait 0.5");
        Assert.True(Graphics.GetBool("BiddersTicker"));
        Assert.Contains(" ", Auction.textTickerBidders[23].text);

        // With its toggle off the info strip text changes at once; with it on, Update hides the
        // strip and shows the new text after 0.4 seconds.
        Run("type tickerInputInfoStrap free delivery|click tickerButtonInfoStrapUpdate");
        Assert.Equal("free delivery", Auction.textInfoStrip[23].text);
        Run("toggle tickerToggleInfoStrap on|type tickerInputInfoStrap next day delivery|click tickerButtonInfoStrapUpdate");
        Assert.False(Graphics.GetBool("InfoStrip") || Auction.tickerToggleInfoStrap.interactable);
        Run("wait 0.4");
        Assert.True(Graphics.GetBool("InfoStrip"));
        Assert.Equal("next day delivery", Auction.textInfoStrip[23].text);
    }

    [Fact]
    public void LotTickerScrollsOnceSpawnedAndClosingTickerWhileTheAuctionIsClosed()
    {
        Start(FallingLot, 17);
        // Starting positions of both tickers are kept; before spawning, the lot ticker holds still
        // while the closing ticker scrolls left.
        float lot = Auction.textTickerLot[17].rectTransform.anchoredPosition.x, closing = Auction.textTickerClosing[17].rectTransform.anchoredPosition.x;
        Run("wait 1");
        Assert.Equal(lot, Auction.textTickerLot[17].rectTransform.anchoredPosition.x);
        Assert.True(Auction.textTickerClosing[17].rectTransform.anchoredPosition.x < closing);
        // After spawning graphics and opening, the roles swap: the lot ticker moves 32 * speed /
        // 30 in a second, so a speed of 30 gives 32 units, and the closing ticker stops.
        Run("click auctionButtonSpawnGraphics|click auctionButtonOpen");
        closing = Auction.textTickerClosing[17].rectTransform.anchoredPosition.x;
        Run("wait 1");
        Assert.Equal(lot - 32 * AuctionSetup.Instance.tickerLotScrollSpeed / 30, Auction.textTickerLot[17].rectTransform.anchoredPosition.x, 1);
        Assert.Equal(closing, Auction.textTickerClosing[17].rectTransform.anchoredPosition.x);
    }

    [Fact]
    public void StudioShowsTheChosenViewAndScreens()
    {
        Start(FallingLot, 3);
        // View 5 swaps in the matching studio sprite and the high-bid screen sprite for that view.
        Run("toggle studioToggleView[5] on");
        Assert.Same(Auction.studioSet1b[5], Auction.studioImage.sprite);
        Assert.Same(Auction.studioSet1ScreenBidHigh[5], Auction.imageStudioScreensBidHigh.sprite);
        // Screens option 2 shows up in the animator's name, and the webcam toggle is locked, so
        // player.Run refuses it with a message instead of toggling.
        Run("toggle toggleStudioScreens[2] on");
        Assert.Contains("Megadrop!", Auction.animsStudios.ToString());
        Assert.False(Auction.toggleWebcam.interactable);
        Assert.Equal("toggleWebcam is not interactable", player.Run("toggle toggleWebcam on"));

        // A new player starts again with the extra Start arguments; there view 8 and screens
        // option 1 are unavailable, and view 3 uses the first sprite set.
        player = new Player();
        Start(FallingLot, 3, "bid", 0);
        Assert.False(Auction.studioToggleView[8].interactable || Auction.toggleStudioScreens[1].interactable);
        Run("toggle studioToggleView[3] on");
        Assert.Same(Auction.studioSet0[3], Auction.studioImage.sprite);
    }

    // input button -> the control it reaches, as KeyboardInputs joins them
    static readonly string[] Keys = ("LeadingBids risingToggleLeaderboard Outbid risingToggleOutbid TopBid risingToggleTopBid BidsIn risingToggleBidsIn CustomTicker tickerToggleCustom "
        + "BiddersTicker tickerToggleBidders ChristmasGraphics graphicsToggleXmas SwapColours graphicsToggleSwapColours RedGraphics graphicsToggleRedGraphics "
        + "StudioViewL1 studioToggleView[4] StudioViewL2 studioToggleView[5] StudioViewL3 studioToggleView[6] StudioViewL4 studioToggleView[7] StudioViewC1 studioToggleView[0] "
        + "StudioViewC2 studioToggleView[1] StudioViewC3 studioToggleView[2] StudioViewC4 studioToggleView[3] StudioViewR1 studioToggleView[8] StudioViewR2 studioToggleView[9] "
        + "StudioViewR3 studioToggleView[10] StudioViewR4 studioToggleView[11] OpenAuction auctionButtonOpen SpawnGraphics auctionButtonSpawnGraphics "
        + "IncreasePoundSpeed fallButtonPoundsPlus DecreasePoundSpeed fallButtonPoundsMinus IncreasePenceSpeed fallButtonPenniesPlus DecreasePenceSpeed fallButtonPenniesMinus "
        + "PulsePrice pulseTogglePrice PulseQuantity pulseToggleQuantity PulsePhone pulseTogglePhone PulseClock pulseToggleClock EffectsPrice effectsTogglePrice "
        + "EffectsQuantity effectsToggleQuantity EffectsCoins effectsToggleCoins Freefall fallToggleFreefall StopAutoDrop fallButtonStopAutoDrop HeartbeatSound soundToggleHeartbeat "
        + "SirenSound soundButtonSiren RaceCarSound soundButtonRaceCar StopMusic musicButtonStop RestartMusic musicButtonRestart RaceLights graphicsButtonRaceLights "
        + "SetPrice fallButtonInstantDrop Megadrop fallButtonMegadrop CollapseGraphics graphicsToggleCollapse InfoStrip tickerToggleInfoStrap SplitBoards risingToggleSplitBoards "
        + "HidePrice graphicsToggleHidePrice HideQuantity graphicsToggleHideQuantity LeftShift|CustomTicker tickerButtonCustomUpdate CloseAuction auctionButtonClose "
        + "ExitAuction auctionButtonExit").Split(' ');

    [Fact]
    public void EachInputButtonReachesItsControl()
    {
        Start(FallingLot, 6);
        // Keys holds an input name and a control name in turn, so the loop steps by two.
        for (int i = 0; i < Keys.Length; i += 2)
        {
            // Splitting on brackets turns studioToggleView[4] into the field name and its index; a
            // plain name gives only the name.
            string[] name = Keys[i + 1].Split('[', ']');
            // The field is read by reflection, and an array field is then indexed down to the one
            // control.
            object value = typeof(Auction).GetField(name[0]).GetValue(Auction);
            Selectable control = (Selectable)(value is Selectable[] array ? array[int.Parse(name[1])] : value);
            // Forcing the control interactable lets a disabled control still respond, so only the
            // input mapping decides whether it is reached.
            control.interactable = true;
            // Listeners count clicks on buttons and value changes on toggles; either one raises
            // reached above zero.
            int reached = 0;
            (control as Button)?.onClick.AddListener(() => reached++);
            (control as Toggle)?.onValueChanged.AddListener(on => reached++);
            // A '|' splits keys into separate key steps run in order, so LeftShift then
            // CustomTicker reaches the custom update button.
            Run(Keys[i].Split('|').Select(key => "key " + key).ToArray());
            Assert.True(reached > 0, Keys[i]);
        }
        // The last pair is ExitAuction, so after a short wait the falling-price report is showing.
        Run("wait 0.1");
        Assert.Equal("earnings for your falling price auction", Report.textSubtitle.text);
    }

    /// <summary>
    /// With remembering on, set 17 shows the saved info-strip text and set 1 the alternate font;
    /// with it off, defaults return, including zero volumes.
    /// </summary>
    [Theory]
    [InlineData(1, FallingLot, 17, "bid", true, false)]
    [InlineData(1, RisingLot, 1, "bid", false, true)]
    [InlineData(0, FallingLot, 17, "bid", false, false)]
    public void PreviousSettingsAreRestoredWhenRemembered(int remember, string lot, int set, string channel, bool customDOG, bool font)
    {
        // Only the remember flag follows the row; the font, red and Christmas settings are all
        // saved as on.
        foreach (string pref in "RememberPreviousConfig PreviousFont PreviousRedGraphics PreviousXmas".Split(' '))
        {
            PlayerPrefs.SetInt(pref, pref == "RememberPreviousConfig" ? remember : 1);
        }
        PlayerPrefs.SetInt("PreviousDOG", 2);
        PlayerPrefs.SetString("PreviousTicker", "hello there");
        PlayerPrefs.SetString("PreviousCustomDOGText", "BIG DEALS");
        PlayerPrefs.SetFloat("MusicVolume", 0.25f);
        PlayerPrefs.SetFloat("SFXVolume", 0.5f);
        Start(lot, set, channel);
        Run("wait 0.2");
        bool on = remember == 1;
        Assert.Equal(on ? "hello there" : AuctionSetup.Instance.defaultCustomTickerText, Auction.textTickerCustom[set].text);
        Assert.Equal(customDOG ? "BIG DEALS" : "", Auction.textInfoStrip[set].text);
        Assert.Equal((font, on, on), (Auction.graphicsToggleFont.isOn, Auction.graphicsToggleRedGraphics.isOn, Auction.graphicsToggleXmas.isOn));
        Assert.Equal((font, on, on), (Graphics.GetBool("AltBidFont"), Graphics.GetBool("Clearance"), Graphics.GetBool("Snow")));
        // currentDOG is read by name and is 2 only when remembered.
        Assert.Equal(on ? 2 : 0, Get<int>(Auction, "currentDOG"));
        Assert.Equal((on ? 0.25f : 0, on ? 0.5f : 0), (Auction.sliderMusic.value, Auction.sliderSFX.value));

        // Moving the sliders writes the volume prefs whatever the remember flag is.
        Run("slide sliderMusic 0.75|slide sliderSFX 0.1");
        Assert.Equal((0.75f, 0.1f), (PlayerPrefs.GetFloat("MusicVolume"), PlayerPrefs.GetFloat("SFXVolume")));
    }
}
