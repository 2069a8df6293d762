/*
 * Declares the Inspector-wired UI, audio, studio and control references plus the auction figures
 * and runtime state that every part of this partial class shares. `Start` runs one-time setup in a
 * fixed sequence: auction details, colours, studios, button states, bidding multipliers,
 * statistics and choices, then the name lists, graphics, tickers, presets and clock. Tickers,
 * pre-bids and the saved configuration are added only when `AuctionSetup` or `PlayerPrefs` call
 * for them. `Update` then refreshes timing statistics and the price display each frame. It also
 * scrolls the enabled tickers, checks auto-close and reads keyboard input.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class Auction : MonoBehaviour
{
    public static Auction Instance;

    public Image background;

    [Header("Stats")]
    public UnityEngine.UI.Text statsTimeElapsed;
    public UnityEngine.UI.Text headerStatsTimeRemaining;
    public UnityEngine.UI.Text statsTimeRemaining;
    public UnityEngine.UI.Text statsCallsPlaced;
    public UnityEngine.UI.Text statsBidsPlaced;
    public UnityEngine.UI.Text statsPhoneCharge;
    public UnityEngine.UI.Text statsPhoneRevenue;
    public UnityEngine.UI.Text statsPostageCharge;
    public UnityEngine.UI.Text statsPostageCost;
    public UnityEngine.UI.Text statsPostageRevenue;
    public UnityEngine.UI.Text statsRetailPrice;
    public UnityEngine.UI.Text statsUnitCost;
    public UnityEngine.UI.Text statsTargetPrice;
    public UnityEngine.UI.Text statsItemRevenue;
    public UnityEngine.UI.Text statsFallingPoundsSpeed;
    public UnityEngine.UI.Text statsFallingPenniesSpeed;
    public UnityEngine.UI.Text statsBidsPlacedChoice;
    /// <summary>
    /// Indexed by phone line number; `DialTheNumber`, `PressOne` and `ClearLine` recolour these to
    /// show busy, bid, no-bid and free states.
    /// </summary>
    public Image[] indicatorPhoneLine;

    //Auction variables display
    public int callsPlaced;
    /// <summary>
    /// Working values rewritten on every run of `RisingPriceBidder` or `FallingPriceBidder`, except
    /// `basePopularity`, which is set once at start.
    /// </summary>
    private float callProbability, viewerInterest, bidderInterest, basePopularity, percentageSaving, percentageTargetTime;
    private bool isMegadrop;
    /// <summary>
    /// Set once in `BiddingSimulationMultipliersInitialise` from the quantity on sale, and capped
    /// at 4.5 except for plain falling auctions.
    /// </summary>
    private float startingQuantityInterestMultiplier;

    public string auctionLotDescription;
    /// <summary>
    /// Decimal divisor of both saving calculations, so it must be non-zero before either bidder
    /// method runs.
    /// </summary>
    public decimal auctionGuidePrice;
    public int auctionQuantity;
    public string auctionPhonePart1, auctionPhonePart2, auctionPhonePart3;
    public decimal auctionPhoneCharge, auctionPostageCharge, auctionPostageCost, auctionUnitCost, auctionPhoneRevenuePerCall, auctionTargetPrice, phoneRevenueTotal, postageProfit, itemProfit;
    public decimal fallingPrice, closingPrice;
    /// <summary>
    /// `currentQuantity` drops by one per choice or falling bid and blocks further bids at zero;
    /// rising bids leave it unchanged.
    /// </summary>
    public int risingPrice, currentQuantity;

    //Auction bidding variables display
    private bool coroutineSpinRunning;
    private int howManyChoicesGone, currentChoice, displayedChoice, displayedChoicePointer;
    public int winningBids;
    private int fallingPoundsSpeed, fallingPenniesSpeed;
    private bool fallingPoundsOff, fallingPenniesOff;
    /// <summary>
    /// Compared with multiples of `targetTime` to decay viewer interest as the auction runs on.
    /// </summary>
    public float timeElapsed;
    private float timeRemainingTarget;
    private decimal freefallTo;
    private string freefallTargetIndicator;
    private string fallingPoundsSpeedIndicator, fallingPenniesSpeedIndicator;
    /// <summary>
    /// `phoneLinesOpen` is read by `PressOne` after each caller's wait, so closing the lines
    /// cancels bids from calls already in progress.
    /// </summary>
    private bool isFreeFalling, timeoutActive, auctionOpen, phoneLinesOpen;

    //Text files to load
    [Header("External Text Files")]
    public TextAsset fileBidderLocations;
    public TextAsset fileBidderNamesMale;
    public TextAsset fileBidderNamesFemale;
    /// <summary>
    /// Filled by `LoadNamesLocations` with one entry per line of the matching `TextAsset`.
    /// </summary>
    private string[] bidderLocations, bidderNamesMale, bidderNamesFemale;

    //Bidding details
    private int bidsPlaced;
    public int webBids, preBidsHonoured;
    private int numberOfPreBids;

    [Header("Graphics Display")]
    public Text[] textPhoneNumber, textPhoneCharge, textPostageCharge, textGuidePrice, textPrice, textQuantity, textQuantitySold;
    public Text[] textPennies, textSmallPoundSign, textQuantityClone;
    public Text[] textTimeLeft;
    public Text textClosingPrice;
    private string[] poundsAndPence;
    public UnityEngine.UI.Text textBidsIn;
    public Text[] textTopBid;
    public Text textFirstFive;
    public RectTransform[] choicesBox;
    public Text[] textChoiceVariant, textChoiceVariantPlural, textChoiceLabelMain, textChoiceLabelB, textChoiceLabelC, textChoiceLabelD, textChoiceLabelE;
    public GameObject[] choiceLimitedB, choiceLimitedC, choiceLimitedD, choiceLimitedE;

    private float poundSignY, penniesY;
    private bool shrinkPrice, shrinkQuantity;

    public GameObject[] graphicsSet;
    public Text[] textPhoneColourRed, textPhoneColourAmber, textPhoneColourGreen;

    [Header("Leaderboards")]
    public Text[] textLeadingName1;
    public Text[] textLeadingName2, textLeadingName3, textLeadingName4, textLeadingName5, textLeadingName6;
    public Text[] textLeadingBid1, textLeadingBid2, textLeadingBid3, textLeadingBid4, textLeadingBid5, textLeadingBid6;
    public Text[] textLeadingNameClone1, textLeadingNameClone2, textLeadingNameClone3, textLeadingNameClone4, textLeadingNameClone5, textLeadingNameClone6;
    public Text[] textLeadingBidClone1, textLeadingBidClone2, textLeadingBidClone3, textLeadingBidClone4, textLeadingBidClone5, textLeadingBidClone6;
    public Text[] textOutbidName1, textOutbidName2, textOutbidName3, textOutbidName4, textOutbidName5, textOutbidName6;
    public Text[] textOutbidBid1, textOutbidBid2, textOutbidBid3, textOutbidBid4, textOutbidBid5, textOutbidBid6;
    public Text[] textOutbidNameClone1, textOutbidNameClone2, textOutbidNameClone3, textOutbidNameClone4, textOutbidNameClone5, textOutbidNameClone6;
    public Text[] textOutbidBidClone1, textOutbidBidClone2, textOutbidBidClone3, textOutbidBidClone4, textOutbidBidClone5, textOutbidBidClone6;

    [Header("Animations")]
    public Animator[] animsGraphics;
    private bool graphicsAreSpawned;

    [Header("Tickers")]
    public Text[] textTickerLot;
    private Text textTickerLotCloneA, textTickerLotCloneB, textTickerLotCloneC, textTickerLotCloneD, textTickerLotCloneE, textTickerLotCloneF, textTickerLotCloneG, textTickerLotCloneH, textTickerLotCloneI, textTickerLotCloneJ, textTickerLotCloneK;

    public Text[] textTickerCustom;
    private Text textTickerCustomCloneA, textTickerCustomCloneB, textTickerCustomCloneC, textTickerCustomCloneD, textTickerCustomCloneE, textTickerCustomCloneF, textTickerCustomCloneG, textTickerCustomCloneH, textTickerCustomCloneI, textTickerCustomCloneJ, textTickerCustomCloneK;
    public Text[] textTickerCustomArrow;
    private Text textTickerCustomArrowCloneA, textTickerCustomArrowCloneB, textTickerCustomArrowCloneC, textTickerCustomArrowCloneD, textTickerCustomArrowCloneE, textTickerCustomArrowCloneF, textTickerCustomArrowCloneG, textTickerCustomArrowCloneH, textTickerCustomArrowCloneI, textTickerCustomArrowCloneJ, textTickerCustomArrowCloneK;

    public Text[] textTickerBidders;
    private Text textTickerBiddersCloneA, textTickerBiddersCloneB;

    public Text[] textTickerClosing;
    private Text textTickerClosingCloneA, textTickerClosingCloneB;
    public Text[] textTickerClosingArrow;
    private Text textTickerClosingArrowCloneA, textTickerClosingArrowCloneB;
    public GameObject[] tickerBoxLot, tickerBoxCustom, tickerBoxBidders, tickerBoxClosing;

    public Text[] textInfoStrip;
    public Text textRecentBiddersClone;

    private float lotWidth, lotY;
    private float customWidth, customArrowWidth, customY;
    private float closingWidth, closingArrowWidth, closingY, closingArrowY;

    [Header("Sound Effects")]
    public AudioSource dropSoundPlayer;
    public AudioClip pricePlungeSound, auctionAvalanche1Sound, auctionAvalanche2Sound, clearanceSound, bellsSound, megadropBid, megadropDrop1, megadropDrop2, raceCarPlungeSound, limitedStockSound;

    [Header("Control Buttons")]
    public Button auctionButtonOpen, auctionButtonClose, auctionButtonSpawnGraphics, auctionButtonExit;
    public InputField timeoutInputTimer;
    public Button timeoutButtonTimerAdd, timeoutButtonTimerMinus, timeoutButtonStartClock;
    public Toggle timeoutToggleSpawnClock;
    public InputField fallInputTargetPrice;
    /// <summary>
    /// `fallButtonRaceCarPlunge`, `fallButtonRaceLightsPlunge`, `fallButtonClearancePlunge` and
    /// `fallButtonMegadrop` are re-enabled by dedicated helpers that restore their label or icon
    /// colour.
    /// </summary>
    public Button fallButtonInstantDrop, fallButtonPlunge, fallButtonAvalanchePlunge, fallButtonBellsPlunge, fallButtonRaceCarPlunge, fallButtonRaceLightsPlunge, fallButtonClearancePlunge, fallButtonMegadrop;
    public Toggle fallToggleFreefall;
    public Button fallButtonStopAutoDrop, fallButtonPoundsMinus, fallButtonPoundsPlus, fallButtonPenniesMinus, fallButtonPenniesPlus;
    public RectTransform fallMeterPoundSpeed, fallMeterPenniesSpeed;
    public Toggle risingToggleLeaderboard, risingToggleOutbid, risingToggleTopBid, risingToggleBidsIn, risingToggleSplitBoards, risingToggleTopBidBox;
    public Toggle graphicsToggleRedGraphics, graphicsToggleSwapColours;
    public Button graphicsButtonRaceLights;
    public Toggle graphicsToggleXmas, graphicsToggleFont, graphicsToggleCollapse;
    public Button graphicsButtonNextChoice;
    public Toggle graphicsToggleQuantitySold, graphicsToggleHidePrice, graphicsToggleHideQuantity, graphicsToggleHideGraphics;
    private int currentDOG;
    public Button dogButtonNextDOG;
    public InputField dogInputCustom;
    public Button dogButtonNextPreset;
    public Toggle pulseTogglePrice, pulseToggleQuantity, pulseTogglePhone, pulseToggleClock;
    public ToggleGroup pulseToggleGroup;
    public Toggle effectsTogglePrice, effectsToggleQuantity, effectsToggleCoins, effectsToggleSnow;
    public Toggle tickerToggleBidders, tickerToggleCustom;
    public InputField tickerInputCustom;
    public Button tickerButtonCustomUpdate, tickerButtonCustomTextReset;
    public Toggle tickerToggleInfoStrap;
    public InputField tickerInputInfoStrap;
    public Button tickerButtonInfoStrapUpdate, tickerButtonCustomNext;
    /// <summary>
    /// Treated as three groups of four by the studio disable helpers, so this array needs at least
    /// 12 toggles.
    /// </summary>
    public Toggle[] studioToggleView;
    public Toggle soundToggleHeartbeat;
    public Button soundButtonSiren, soundButtonRaceCar;
    public Button musicButtonStop, musicButtonRestart;
    public Slider sliderMusic, sliderSFX;


    //Studios
    [Header("Studios")]
    public Image studioImage;
    private int activeStudio;
    public Sprite[] studioSet0, studioSet1, studioSet2, studioSet3, studioSet4, studioSet5, studioSet6, studioSet7, studioSet8, studioSet9, studioSet10;
    public Sprite[] studioSet12, studioSet14, studioSet15, studioSet16, studioSet1b, studioSet4b;
    public Sprite[] loadingImage;
    public GameObject loadingScreen;
    public Toggle toggleWebcam;
    public RawImage imageWebcamView;
    public GameObject webcamView;
    private WebCamDevice[] devices;
    private WebCamTexture webcamTexture;
    private float webcamAspectRatio;

    /// <summary>
    /// Entries 1 to 4 are disabled individually by the studio screen helpers.
    /// </summary>
    public Toggle[] toggleStudioScreens;
    public Sprite[] studioSet1ScreenLot, studioSet1ScreenMegadrop, studioSet1ScreenClearance, studioSet1ScreenBidHigh;
    public Sprite[] studioSet2ScreenLot, studioSet2ScreenMegadrop, studioSet2ScreenClearance;
    public Sprite[] studioSet4ScreenLot, studioSet4ScreenMegadrop, studioSet4ScreenClearance;
    public Sprite[] studioSet5ScreenLot, studioSet5ScreenMegadrop, studioSet5ScreenClearance;
    public Sprite[] studioSet6ScreenLot, studioSet6ScreenClearance;
    public Sprite[] studioSet7ScreenLot;
    public Sprite[] studioSet8ScreenLot, studioSet8ScreenMegadrop;
    public Sprite[] studioSet9ScreenLot, studioSet9ScreenMegadrop, studioSet9ScreenClearance;
    public Sprite[] studioSet10ScreenLot, studioSet10ScreenMegadrop, studioSet10ScreenClearance, studioSet10ScreenBidHigh;
    public Sprite[] studioSet12ScreenLot;
    public Sprite[] studioSet14ScreenLot;
    public Sprite[] studioSet15ScreenLot, studioSet15ScreenClearance;
    public Image imageStudioScreensLot, imageStudioScreensMegadrop, imageStudioScreensClearance, imageStudioScreensBidHigh;

    public Animator animsStudios;

    void Start()
    {
        // Later steps read values prepared earlier, e.g. `BiddingSimulationMultipliersInitialise`
        // uses `auctionQuantity` and the `AuctionSetup` flags to pick its coefficients.
        GetAuctionDetails();
        SetBackgroundColour();
        StudiosInitialise();
        DisableUnneededButtons();
        BiddingSimulationMultipliersInitialise();
        StatsInitialise();
        ChoiceInitialise();

        // The bidder name and location arrays are filled here, ahead of the graphics and ticker
        // setup.
        LoadNamesLocations();
        AuctionGraphicsInitialiseGraphicsSet();
        AuctionGraphicsInitialisePhoneNumber();
        AuctionGraphicsInitialiseGuidePrice();
        AuctionGraphicsInitialisePriceAndQuantity();
        AuctionGraphicsShrinkPriceCheck();
        AuctionGraphicsShrinkQuantityCheck();
        AuctionGraphicsInitialiseLeaderboards();
        AuctionGraphicsInitialiseChoice();
        AuctionGraphicsInitialiseUpdates();

        TickersInitialiseLot();
        // Each optional ticker is initialised only if `AuctionSetup` enables it, matching the same
        // checks `Update` makes before scrolling it.
        if (AuctionSetup.Instance.hasCustomTicker)
        {
            TickersInitialiseCustom();
        }
        if (AuctionSetup.Instance.hasBiddersTicker)
        {
            TickersInitialiseBidders();
        }
        if (AuctionSetup.Instance.hasClosingTicker)
        {
            TickersInitialiseClosing();
        }

        CustomTickerPresetsInitialise();
        CustomDOGPresetsInitialise();

        AuctionGraphicsInitialiseClock();

        // Pre-bids are set up for falling and choice auctions alone; rising auctions skip them.
        if (AuctionSetup.Instance.auctionIsRising == false)
        {
            PreBidsInitialise();
        }

        // `PlayerPrefs.GetInt` returns 0 for a missing key, so saved settings are restored only
        // when this flag was stored as exactly 1.
        if (PlayerPrefs.GetInt("RememberPreviousConfig") == 1)
        {
            RememberPreviousConfigInitialise();
        }

    }

    // Update is called once per frame
    void Update()
    {
        // The elapsed-time statistics update first, so the price display, tickers and auto-close
        // checks later in the frame see the current time.
        StatsTimeUpdate();

        AuctionGraphicsPriceUpdate();
        AuctionGraphicsShrinkPrice();

        // The lot ticker scrolls only after graphics have been spawned, while the custom ticker
        // scrolls whenever it is enabled.
        if (graphicsAreSpawned && AuctionSetup.Instance.hasLotTicker)
        {
            TopScrolling();
        }
        if (AuctionSetup.Instance.hasCustomTicker)
        {
            CustomScrolling();
        }
        // With `graphicsChoice` 11 the bidders ticker never scrolls, even when enabled.
        if (AuctionSetup.Instance.graphicsChoice != 11 && AuctionSetup.Instance.hasBiddersTicker)
        {
            BiddersScrolling();
        }
        // The closing ticker scrolls on every frame while `auctionOpen` is false.
        if (auctionOpen == false && AuctionSetup.Instance.hasClosingTicker)
        {
            ClosingScrolling();
        }

        StatsUpdate();

        if (AuctionSetup.Instance.auctionIsChoice)
        {
            // Choice auctions get their own close check before the general auto-close runs.
            ChoiceAutoClose();
        }

        AuctionAutoClose();


        KeyboardInputs();
    }

    private void SetBackgroundColour()
    {
        // Two channel names share each palette; any other channel name leaves the background and
        // selection colours unchanged.
        if (AuctionSetup.Instance.channelName == "BidUp" || AuctionSetup.Instance.channelName == "Bid")
        {
            background.color = colourBackgroundBid;

            tickerInputCustom.selectionColor = colourInputBid;
            fallInputTargetPrice.selectionColor = colourInputBid;
            dogInputCustom.selectionColor = colourInputBid;
        }
        else if (AuctionSetup.Instance.channelName == "DropDot" || AuctionSetup.Instance.channelName == "Drop")
        {
            background.color = colourBackgroundDrop;

            tickerInputCustom.selectionColor = colourInputDrop;
            fallInputTargetPrice.selectionColor = colourInputDrop;
            dogInputCustom.selectionColor = colourInputDrop;
        }
        else if (AuctionSetup.Instance.channelName == "Speed")
        {
            background.color = colourBackgroundSpeed;

            tickerInputCustom.selectionColor = colourInputSpeed;
            fallInputTargetPrice.selectionColor = colourInputSpeed;
            // Only the Speed branch also recolours the info-strap input's selection.
            tickerInputInfoStrap.selectionColor = colourInputSpeed;
            dogInputCustom.selectionColor = colourInputSpeed;
        }
    }

    IEnumerator FadeOutLoadingScreen(float waitTime)
    {
        // The loading sprite is picked by `graphicsChoice`, so `loadingImage` needs an entry at
        // that index.
        loadingScreen.GetComponent<Image>().sprite = loadingImage[AuctionSetup.Instance.graphicsChoice];
        loadingScreen.SetActive(true);

        yield return new WaitForSeconds(1);

        // Both the `WaitForSeconds` delays and this fade (`ignoreTimeScale` false) follow
        // `Time.timeScale`. The screen shows for 1 s, then fades over `waitTime` before it is
        // deactivated.
        loadingScreen.GetComponent<Image>().CrossFadeAlpha(0, waitTime, false);

        yield return new WaitForSeconds(waitTime);

        loadingScreen.SetActive(false);
    }

    private void RememberPreviousConfigInitialise()
    {
        if (AuctionSetup.Instance.hasCustomTicker)
        {
            if (PlayerPrefs.HasKey("PreviousTicker"))
            {
                // The saved ticker text is applied by invoking the update button's `onClick`, so
                // it goes through the same handlers as a manual update.
                tickerInputCustom.text = PlayerPrefs.GetString("PreviousTicker");
                tickerButtonCustomUpdate.onClick.Invoke();

                // Matches the restored text against the presets so the next-preset button
                // continues from it; if several match, the last one wins, and with no match the
                // index is left as it was.
                for (int t = 0; t < tickerPresets.Count; t++)
                {
                    if (tickerInputCustom.text == tickerPresets[t])
                    {
                        currentTickerPreset = t;
                    }
                }
            }
        }
        if (AuctionSetup.Instance.hasCustomDOGText)
        {
            if (PlayerPrefs.HasKey("PreviousCustomDOGText"))
            {
                dogInputCustom.text = PlayerPrefs.GetString("PreviousCustomDOGText");
                // The saved DOG text is passed through `DOGInputCustom`, the same handler used for
                // typed input.
                DOGInputCustom();

                for (int c = 0; c < customDOGPresets.Count; c++)
                {
                    if (dogInputCustom.text == customDOGPresets[c])
                    {
                        currentCustomDOGPreset = c;
                    }
                }
            }
            else
            {
                // Without a saved value the field falls back to the default text from
                // `AuctionSetup`, and `DOGInputCustom` is not run.
                dogInputCustom.text = AuctionSetup.Instance.defaultCustomDOGText;
            }
        }
        if (AuctionSetup.Instance.hasAltFont)
        {
            if (PlayerPrefs.GetInt("PreviousFont") == 1)
            {
                // Setting `isOn` on a Unity `Toggle` fires its `onValueChanged` listeners when the
                // value changes, so restoring the toggle also applies the alternate font.
                graphicsToggleFont.isOn = true;
            }
        }
        if (AuctionSetup.Instance.hasRedGraphics)
        {
            if ((PlayerPrefs.GetInt("PreviousRedGraphics") == 1))
            {
                graphicsToggleRedGraphics.isOn = true;
            }
        }
        if (PlayerPrefs.GetInt("PreviousXmas") == 1)
        {
            graphicsToggleXmas.isOn = true;
        }
        // A stored value of 1 replays one press of the next-DOG button. A value of 2 replays one
        // press now and a second press 0.1 s later through `RememberDOGWait`.
        if (PlayerPrefs.GetInt("PreviousDOG") == 1)
        {
            dogButtonNextDOG.onClick.Invoke();
        }
        else if (PlayerPrefs.GetInt("PreviousDOG") == 2)
        {
            dogButtonNextDOG.onClick.Invoke();
            StartCoroutine(RememberDOGWait(0.1f));
        }
        // Assigning a slider value raises its `onValueChanged`, so restoring the saved volumes
        // also applies them.
        if (PlayerPrefs.HasKey("MusicVolume"))
        {
            sliderMusic.value = PlayerPrefs.GetFloat("MusicVolume");
        }
        if (PlayerPrefs.HasKey("SFXVolume"))
        {
            sliderSFX.value = PlayerPrefs.GetFloat("SFXVolume");
        }
    }
    IEnumerator RememberDOGWait(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        dogButtonNextDOG.onClick.Invoke();
    }

    /// <summary>
    /// Starts the half-second loading fade and checks for cameras. When no camera device is
    /// reported, the webcam toggle is disabled.
    /// </summary>
    void StudiosInitialise()
    {
        activeStudio = AuctionSetup.Instance.studioChoice;
        StudiosInitialise2D();

        StartCoroutine(FadeOutLoadingScreen(0.5f));

        devices = WebCamTexture.devices;
        // A `WebCamTexture` is created whether or not any camera exists; it is not started here.
        webcamTexture = new WebCamTexture();
        if (devices == null || devices.Length == 0)
        {
            DisableStudioToggleWebcam();
        }
    }
}
