/*
 * Runs a three-page setup wizard that collects an auction's lot details, a graphics set and a
 * studio, then hands them to the "AuctionScreen" scene. The Animator's current state name tells
 * ButtonNext which page to validate. Page 1 (GetLotDetails) checks the input fields and copies
 * them into public fields. It also fills the graphics and studio lists by showing only the toggles
 * that suit the auction type and laying them out in a row. Page 2's GetGraphicsChoice turns the
 * chosen graphics index into a bundle of feature flags and ticker settings, then runs
 * GetStudioChoice, which turns the studio index into screen and camera-angle flags. On success the
 * static Instance is set to this object and a coroutine fades in a loading image before the scene
 * loads. Campaign mode skips the pages and reads the graphics, studio and lot list from
 * pipe-separated text assets.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// One MonoBehaviour holds the whole setup state: the input field and toggle references, the
/// validated lot values and the feature flags. After the handoff the next scene reads them through
/// the static Instance. Most result fields are public but hidden in the Inspector, because only
/// code writes them.
/// </summary>
public class AuctionSetup : MonoBehaviour
{
    /// <summary>
    /// Five slots, matching the five choice rows and the upper bound AddChoice allows.
    /// GetLotDetails fills only the first numberOfChoices entries.
    /// </summary>
    [HideInInspector] public string[] choiceLabels = new string[5];
    /// <summary>
    /// GetLotDetails reallocates this array on every successful page-1 pass. Slots past
    /// numberOfChoices are therefore zero, and the five-slot sum in choiceTotalQuantity equals the
    /// sum of the active choices.
    /// </summary>
    [HideInInspector] public int[] choiceQuantities = new int[5];

    /// <summary>
    /// Number of active choice rows. AddChoice keeps it between 2 and 5, and it is the loop bound
    /// when labels and quantities are copied out.
    /// </summary>
    [HideInInspector] public int numberOfChoices = 2;

    /// <summary>
    /// Upper quantity bound used when the rising toggle is on. The falling limit on the next line
    /// covers every other case. FallingRisingSwitch copies one of the two into quantityLimit.
    /// </summary>
    private int quantityLimitRising = 100;
    private int quantityLimitFalling = 1000;

    /// <summary>
    /// Static handle assigned only when setup finishes (GetStudioChoice or StartCampaign), just
    /// before the coroutine loads the auction scene, so the next scene can read every field set
    /// here.
    /// </summary>
    public static AuctionSetup Instance;

    //\/\/\/PAGE 1\/\/\/\\

    private string[][] fullRows = new string[8][];
    /// <summary>
    /// One lazy-load flag per random-lot category, paired with fullRows. RandomLot splits a
    /// category's text asset only the first time that category is asked for. Category numbers must
    /// be 0 to 7, and randomAuctions needs an asset at each index used.
    /// </summary>
    private bool[] randomAuctionsAreLoaded = new bool[8];

    public float targetTime = 421f;

    /// <summary>
    /// The state names "SetupPage1", "SetupPage2" and "SetupPage3" on layer 0 are the only record
    /// of which wizard page is showing. The triggers "GoToPage2" and "Previous" move between them.
    /// </summary>
    public Animator animsSetup;
    public Button backButton;
    public Button nextButton;
    /// <summary>
    /// Shows "next )" on page 1 and "start )" once page 2 is reached. GetLotDetails and ButtonBack
    /// swap the text.
    /// </summary>
    public Text nextButtonText;

    /// <summary>
    /// Starts invisible. GoToAuctionScreen gives it the chosen graphics set's loading sprite and
    /// cross-fades it in before the scene change.
    /// </summary>
    public Image loadingScreen;

    /// <summary>
    /// Mirrors the PlayerPrefs key "RememberPreviousConfig": Start reads the key into the toggle
    /// and TogglePreviousConfig writes it back.
    /// </summary>
    public Toggle toggleRememberPreviousConfig;



    //DETAILS//
    [HideInInspector] public bool isCampaignMode;

    /// <summary>
    /// Set from the rising toggle when page 1 is submitted. auctionIsTimed can be true only while
    /// auctionIsRising is true, because the non-rising branch forces it false.
    /// </summary>
    [HideInInspector] public bool auctionIsRising;
    [HideInInspector] public bool auctionIsTimed;

    [HideInInspector] public string lotDescription;
    /// <summary>
    /// Stored as a decimal, but page-1 validation parses the same text with int.Parse first. A
    /// value that reaches this field has therefore already parsed as a whole number.
    /// </summary>
    [HideInInspector] public decimal guidePrice;
    [HideInInspector] public int quantity;
    /// <summary>
    /// Written only for rising auctions. In other modes it keeps whatever an earlier pass left.
    /// </summary>
    [HideInInspector] public int bidFrom;

    [HideInInspector] public string choiceType;
    /// <summary>
    /// Sum of all five choiceQuantities slots, which equals the active choices' total because
    /// unused slots are zeroed first.
    /// </summary>
    [HideInInspector] public int choiceTotalQuantity;

    /// <summary>
    /// The three phone parts are kept as text, so leading zeros such as those RandomPhone produces
    /// with the "0000" format survive.
    /// </summary>
    [HideInInspector] public string phoneNumber1;
    [HideInInspector] public string phoneNumber2;
    [HideInInspector] public string phoneNumber3;
    /// <summary>
    /// Validated to lie between 0.50 and 2, and postage between 0 and 35.99, before either is
    /// stored.
    /// </summary>
    [HideInInspector] public decimal phoneCharge;
    [HideInInspector] public decimal postageCharge;

    //DETAILS//
    //BOOLS//

    [HideInInspector] public bool auctionIsChoice;

    /// <summary>
    /// Extra height for the choice box: 30 for each choice beyond the first. Two choices give 30,
    /// five give 120.
    /// </summary>
    [HideInInspector] public int choiceBoxHeight;
    /// <summary>
    /// "size" becomes "sizes" and "colour" becomes "colours". Any other choice type is copied
    /// unchanged.
    /// </summary>
    [HideInInspector] public string choiceTypePlural;

    /// <summary>
    /// Copied from the prefix toggles on each page-1 submission; these two values are not
    /// validated.
    /// </summary>
    [HideInInspector] public bool hasPrefixSpeed;
    [HideInInspector] public bool hasPrefixClearance;

    //LOT DETAILS INPUT FIELDS//
    [Header("Lot Details")] public InputField inputLotDescription;
    public InputField inputGuidePrice;
    public InputField inputQuantity;
    public InputField inputBidFrom;

    /// <summary>
    /// Variant-type name for choice auctions, such as "size" or "colour", which also drives
    /// choiceTypePlural.
    /// </summary>
    public InputField inputChoiceVariantType;
    /// <summary>
    /// Parallel arrays of five name and quantity fields. A row's interactable state is what marks
    /// it active: AddChoice toggles it, and the validation in GetLotDetails checks only
    /// interactable rows.
    /// </summary>
    public InputField[] inputChoice;
    public InputField[] inputChoiceQuantity;

    public InputField inputPhoneNumber1;
    public InputField inputPhoneNumber2;
    public InputField inputPhoneNumber3;

    public InputField inputPhoneCharge;
    public InputField inputPostageCharge;


    //AUCTION TYPE BUTTONS//
    public Toggle risingButton;
    public Toggle choiceButton;
    public Toggle timedButton;

    //RISING AUCTION BUTTONS//
    public GameObject risingPriceOptions;

    /// <summary>
    /// Shown only while the choice toggle is on. The rising options panel is shown only while the
    /// rising toggle is on.
    /// </summary>
    public GameObject choiceOptions;

    public Toggle prefixSpeedButton;
    public Toggle prefixClearanceButton;

    /// <summary>
    /// Static, so other scenes can read it. GetLotDetails sets it true once every check passes, and
    /// WarningBox sets it false again.
    /// </summary>
    public static bool auctionIsValid = false;
    /// <summary>
    /// Made non-interactable while the warning box is up so the user must acknowledge the message
    /// first.
    /// </summary>
    public CanvasGroup auctionDetailsPanel;
    /// <summary>
    /// Current quantity ceiling used by both the total and per-choice quantity checks. Start sets
    /// it to the falling limit; FallingRisingSwitch switches it to 100 for rising auctions or 1000
    /// otherwise.
    /// </summary>
    int quantityLimit;

    //random auction stuff
    public TextAsset[] randomAuctions;
    /// <summary>
    /// Scratch state for RandomLot: the row index picked and that row split on '|'.
    /// </summary>
    private string[] splitRow;
    private int randomLot;

    //\/\/\/PAGE 2\/\/\/\\

    [HideInInspector] public int graphicsChoice;

    /// <summary>
    /// Phone-number display variants. Each is set only by the GraphicsDetails branch for a
    /// particular graphics index, after GraphicsDetailsReset has cleared it.
    /// </summary>
    [HideInInspector] public bool hasOldPhoneNumber;
    [HideInInspector] public bool hasPencePhoneNumber;
    [HideInInspector] public bool hasBidShoppingPhoneNumber;

    [HideInInspector] public bool hasGuide;
    [HideInInspector] public bool hasStart;
    [HideInInspector] public bool hasPennies;
    [HideInInspector] public bool hasSquashingPrice;
    /// <summary>
    /// Price threshold handed to the auction scene with hasSquashingPrice. GraphicsDetailsReset
    /// restores it to 1000 rather than zero, and only graphics index 12 lowers it to 100.
    /// </summary>
    [HideInInspector] public int squashPriceAt;

    [HideInInspector] public bool hasQuantityBox;
    [HideInInspector] public bool hasFadingQuantity;
    [HideInInspector] public bool quantityCanShowZero;

    [HideInInspector] public bool hasRedGraphics;
    [HideInInspector] public bool canSwapColours;

    [HideInInspector] public bool canCollapse;
    [HideInInspector] public bool hasTimeOut;
    [HideInInspector] public bool hasTimeOutHundredths;
    [HideInInspector] public bool hasTimeOutScrollingClock;
    [HideInInspector] public bool hasClockMeter;
    [HideInInspector] public bool hasTimeOutTextClock;
    [HideInInspector] public bool hasSpawnableClock;
    [HideInInspector] public bool hasXmas;
    [HideInInspector] public bool canCycleChoices;

    [HideInInspector] public bool hasQuantitySold;
    [HideInInspector] public bool canHidePrice;
    [HideInInspector] public bool canHideQuantity;

    [HideInInspector] public bool hasPhoneLockedGraphic;

    [HideInInspector] public bool hasPulsingPrice;
    [HideInInspector] public bool hasPulsingQuantity;
    [HideInInspector] public bool hasPulsingPhone;
    [HideInInspector] public bool hasPulsingClock;
    [HideInInspector] public bool hasMultiPulse;

    [HideInInspector] public bool hasEffectsPrice;
    [HideInInspector] public bool hasEffectsQuantity;
    [HideInInspector] public bool hasEffectsCoins;
    [HideInInspector] public bool hasEffectsSnow;

    [HideInInspector] public bool hasPlunge;
    [HideInInspector] public bool hasAvalanche1;
    [HideInInspector] public bool hasAvalanche2;
    [HideInInspector] public bool hasBells;
    [HideInInspector] public bool hasRaceCarPlunge;
    [HideInInspector] public bool hasRaceLightsPlunge;
    [HideInInspector] public bool hasClearancePlunge;
    [HideInInspector] public bool hasMegadropBid;
    [HideInInspector] public bool hasMegadropDrop1;
    [HideInInspector] public bool hasMegadropDrop2;
    [HideInInspector] public bool hasMegadropExplosion;


    [HideInInspector] public bool hasRaceLights;
    [HideInInspector] public bool raceLightsSideOnly;

    [HideInInspector] public bool hasBidsIn;
    [HideInInspector] public bool hasAltFont;
    [HideInInspector] public bool hasReversedLeaderboard;
    [HideInInspector] public bool hasSplitBoards;

    [HideInInspector] public bool hasLotTicker;
    [HideInInspector] public bool hasBiddersTicker;
    [HideInInspector] public bool hasCustomTicker;
    [HideInInspector] public bool hasClosingTicker;
    [HideInInspector] public bool hasInfoStrap;

    /// <summary>
    /// Ticker scroll speeds set per graphics set. A ticker the chosen set does not use keeps the
    /// zero from GraphicsDetailsReset.
    /// </summary>
    [HideInInspector] public float tickerLotScrollSpeed;
    [HideInInspector] public float tickerCustomScrollSpeed;
    [HideInInspector] public float tickerBiddersScrollSpeed;
    [HideInInspector] public float tickerCloseScrollSpeed;

    /// <summary>
    /// Gap between repeats of the looping tickers, set per graphics set alongside the speeds.
    /// </summary>
    [HideInInspector] public float tickerLoopSpacing;
    [HideInInspector] public float tickerClosingLoopSpacing;

    /// <summary>
    /// Literal text pieces used to build the bidders ticker: the gap between entries, the separator
    /// after a place, and an optional intro that can hold a rich-text colour tag.
    /// </summary>
    [HideInInspector] public string biddersElementSpacing;
    [HideInInspector] public string biddersPlaceSpacing;
    [HideInInspector] public string tickerBiddersIntro;

    [HideInInspector] public bool hasCustomTickerArrow;
    [HideInInspector] public bool hasClosingTickerArrow;

    [HideInInspector] public string webText;
    [HideInInspector] public string newText;

    /// <summary>
    /// Starting positions for the lot and custom tickers. Most sets use 1772; index 11 and indices
    /// 23 to 25 use other values.
    /// </summary>
    [HideInInspector] public int tickerLotStartPosition;
    [HideInInspector] public int tickerCustomStartPosition;
    [HideInInspector] public string defaultCustomTickerText;
    /// <summary>
    /// Per-set count that accompanies the bidders ticker; 3 for most sets, 1 for index 11, and left
    /// at the reset value of 0 for index 26.
    /// </summary>
    [HideInInspector] public int tickerBiddersMinimum;

    [HideInInspector] public bool hasAlternateDOGs;
    [HideInInspector] public bool hasCustomDOGText;
    [HideInInspector] public string defaultCustomDOGText;


    /// <summary>
    /// Name string set by GraphicsDetails, such as "Bid" or "Speed". Both Populate…SelectionList
    /// methods take a parameter with this same name, so inside them channelName means the
    /// parameter, not this field.
    /// </summary>
    [HideInInspector] public string channelName;

    /// <summary>
    /// Set true by graphics indices 14 to 25 and cleared by GraphicsDetailsReset.
    /// </summary>
    [HideInInspector] public bool sharedGraphicsSet;

    [Header("Graphics Selection")] public ToggleGroup graphicsChoiceToggleGroup;
    /// <summary>
    /// A toggle's position in this array is its graphics index. That same number is stored in
    /// graphicsChoice and drives GraphicsDetails and the loading sprite, so reordering the array
    /// changes which settings each button selects.
    /// </summary>
    public Toggle[] graphicsChoiceButton;
    public CanvasGroup graphicsPanel;
    /// <summary>
    /// Channel tab buttons. WarningBox dims them and WarningBoxAcknowledge restores them, each
    /// through the second Image found under the button.
    /// </summary>
    public Button[] graphicsSetChannels;
    public Button[] studioSetChannels;

    /// <summary>
    /// Static validity flag. GetGraphicsChoice sets it, and WarningBox clears it.
    /// </summary>
    public static bool graphicsChoiceIsValid;

    /// <summary>
    /// Channel whose graphics buttons are currently laid out. PopulateGraphicsSelectionList updates
    /// it, so a later rebuild can reuse the same tab.
    /// </summary>
    private string currentGraphicsChannel = "bid";

    /// <summary>
    /// Channel used when StudioChoiceStart rebuilds the studio list. It starts as "bid".
    /// </summary>
    private string currentStudioChannel = "bid";

    /// <summary>
    /// Raised when the auction type changes, because the visible graphics sets depend on rising,
    /// falling or choice. GraphicsSelectionStart rebuilds the list only while it is true, which
    /// keeps the user's open tab when page 1 is resubmitted unchanged.
    /// </summary>
    private bool graphicsOptionsNeedReloaded = true;
    /// <summary>
    /// Running slot counters used while laying out buttons. Each populate method resets its counter
    /// to zero first, and a button placed at slot k sits at x = 24 + 334·k.
    /// </summary>
    private int graphicsButtonsPlaced = 0;
    private int studioButtonsPlaced = 0;

    /// <summary>
    /// Left edge and vertical position of the first button in a selection row. The offset on the
    /// next line is the horizontal spacing for each later slot, so the third button (k = 2) sits at
    /// x = 692.
    /// </summary>
    private Vector2 buttonPositionInitial = new Vector2(24f, -20f);
    private int buttonOffset = 334;
    /// <summary>
    /// Scroll content for the graphics row. ResizeGraphicsScroll sets its width from
    /// numberOfGraphicsAvailable.
    /// </summary>
    public RectTransform graphicsScrollContent;
    /// <summary>
    /// How many graphics buttons the current channel and auction type show. ResizeGraphicsScroll
    /// reads it to size the scroll area.
    /// </summary>
    int numberOfGraphicsAvailable;


    //\/\/\/PAGE 3\/\/\/\\

    [Header("Studio Selection")] public int studioChoice;

    /// <summary>
    /// Set by GetStudioChoice and cleared by WarningBox. Only a true value lets the handoff start.
    /// </summary>
    bool studioChoiceIsValid;

    public ToggleGroup studioChoiceToggleGroup;

    /// <summary>
    /// Indexed by graphicsChoice, not by studio, so it needs a sprite at every graphics index that
    /// can be chosen.
    /// </summary>
    public Sprite[] loadingImage;

    /// <summary>
    /// A toggle's position here is its studio index, which StudioDetails switches on and
    /// availableStudios is indexed by.
    /// </summary>
    public Toggle[] studioChoiceButton;

    /// <summary>
    /// Studio screen flags. StudioDetailsReset clears them, and StudioDetails sets them per studio
    /// index.
    /// </summary>
    [HideInInspector] public bool hasScreenLot;
    [HideInInspector] public bool hasScreenMegadrop;
    [HideInInspector] public bool hasScreenClearance;
    [HideInInspector] public bool hasScreenBidHigh;
    [HideInInspector] public bool has3D;

    /// <summary>
    /// Camera-angle flags. Most studios set all three; index 0 leaves the right angle off and index
    /// 15 leaves the left angle off.
    /// </summary>
    [HideInInspector] public bool hasAnglesLeft;
    [HideInInspector] public bool hasAnglesCentre;
    [HideInInspector] public bool hasAnglesRight;

    //CAMPAIGN SETUP//

    [Header("Campaign")] public GameObject panelCampaignSelection;

    public Toggle[] campaignChoiceButton;

    /// <summary>
    /// One text asset per campaign. The first line is a header of the form info|graphics
    /// index|studio index, and each later line is one lot.
    /// </summary>
    public TextAsset[] campaignLots;

    /// <summary>
    /// Nine campaign slots, so campaign numbers must be 0 to 8. LoadCampaignDetails fills a slot
    /// each time it is called.
    /// </summary>
    private string[][] campaignRows = new string[9][];
    private string[] campaignSplit;
    /// <summary>
    /// Scratch array reused for each split line, header and lots alike.
    /// </summary>
    private string[] campaignDetails;

    public Image campaignGraphics;
    public Image campaignStudio;

    /// <summary>
    /// Preview sprites indexed by the header's graphics and studio numbers. They need an entry at
    /// every index a campaign file names.
    /// </summary>
    public Sprite[] availableGraphics;
    public Sprite[] availableStudios;

    public Text textCampaignInfo;

    public int currentCampaign;

    /// <summary>
    /// Number of lots in the loaded campaign: the split line count minus the header. A file that
    /// splits into 6 lines gives 5.
    /// </summary>
    public int campaignLength;

    /// <summary>
    /// Reset to 0 by LoadCampaignDetails; this file reads it nowhere else.
    /// </summary>
    public int currentCampaignAuction;
    /// <summary>
    /// Parallel lists with one entry per lot line, in file order. StartCampaign appends to them, so
    /// index i in each list describes the same lot.
    /// </summary>
    public List<bool> campaignAuctionIsRising = new List<bool>();
    public List<string> campaignLotDescriptions = new List<string>();
    public List<decimal> campaignGuidePrices = new List<decimal>();
    public List<int> campaignQuantities = new List<int>();
    public List<decimal> campaignPostageCharges = new List<decimal>();
    public List<string> campaignPhoneParts1 = new List<string>();
    public List<string> campaignPhoneParts2 = new List<string>();
    public List<string> campaignPhoneParts3 = new List<string>();
    public List<decimal> campaignPhoneCharges = new List<decimal>();

    //WARNING MESSAGE STUFF///
    [Header("Warning Box")] public GameObject messageBox;

    public Text displayErrorMessage;
    /// <summary>
    /// Fixed warning texts for the other checks; "\n" splits each message over two lines in the
    /// warning box.
    /// </summary>
    string errorLot = "you must enter an item description";
    string errorGuide = "you must enter a guide price between\n£10 and £9999";
    string errorBidFrom = "you must enter a rising price of at least \n£1, and no higher than the guide price";
    string errorBidFromHigherThanGuide = "the rising price must be at least £1 and\nno higher than the guide price";
    /// <summary>
    /// Built at run time because the quantity ceiling depends on the auction type: Start creates it
    /// with 1000, and FallingRisingSwitch rebuilds it after each type change.
    /// </summary>
    string errorQuantity;
    string errorChoiceType = "you must enter a choice type";
    string errorChoiceNames = "you must enter a choice name for all\nactive choices";
    /// <summary>
    /// Built once in Start with the falling limit 1000 and never rebuilt.
    /// </summary>
    string errorChoiceQuantity;
    string errorPhoneNumber = "you must enter all three sections of\nthe phone number";
    string errorCallCost = "you must enter a call charge between\n£0.50 and £2.00";
    string errorPostage = "you must enter a postage charge between\n£0.00 and £35.99";
    string errorGraphics = "you must choose a graphics set";
    string errorStudio = "you must choose a studio";

    // Start is called before the first frame update
    void Start()
    {
        // The type toggles have not been read yet, so setup starts with the falling limit of 1000
        // and builds the two quantity messages from it.
        quantityLimit = quantityLimitFalling;
        errorQuantity = "you must enter a quantity between\n3 and " + quantityLimit;
        errorChoiceQuantity = "you must enter a quantity between\n3 and " + quantityLimitFalling +
                              " for all active choices";
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run shows the toggle off.
        if (PlayerPrefs.GetInt("RememberPreviousConfig") == 1)
        {
            toggleRememberPreviousConfig.isOn = true;
        }
        else
        {
            toggleRememberPreviousConfig.isOn = false;
        }
    }

    /// <summary>
    /// Routes the shared Next button to the check for the page the Animator is showing. Each check
    /// moves on or shows a warning itself, so this method never changes the page directly.
    /// </summary>
    public void ButtonNext()
    {
        if (animsSetup.GetCurrentAnimatorStateInfo(0).IsName("SetupPage1"))
        {
            GetLotDetails();
            return;
        }

        if (animsSetup.GetCurrentAnimatorStateInfo(0).IsName("SetupPage2"))
        {
            GetGraphicsChoice();
            return;
        }

        if (animsSetup.GetCurrentAnimatorStateInfo(0).IsName("SetupPage3"))
        {
            GetStudioChoice();
            return;
        }
    }

    /// <summary>
    /// On page 1 this leaves for the main menu. On later pages it fires the "Previous" trigger.
    /// </summary>
    public void ButtonBack()
    {
        if (animsSetup.GetCurrentAnimatorStateInfo(0).IsName("SetupPage1"))
        {
            SceneManager.LoadScene("MainMenu");
            return;
        }

        // The Animator acts on a trigger only at its next update, so the state read straight after
        // SetTrigger is still the page being left. Leaving page 2 therefore puts the "next" label
        // back.
        animsSetup.SetTrigger("Previous");
        if (animsSetup.GetCurrentAnimatorStateInfo(0).IsName("SetupPage2"))
        {
            nextButtonText.text = "next )";
        }
    }

    /// <summary>
    /// Stores the toggle as 1 or 0 under the key that Start reads.
    /// </summary>
    public void TogglePreviousConfig()
    {
        if (toggleRememberPreviousConfig.isOn)
        {
            PlayerPrefs.SetInt("RememberPreviousConfig", 1);
        }
        else
        {
            PlayerPrefs.SetInt("RememberPreviousConfig", 0);
        }
    }



    /// <summary>
    /// Reacts to a change of auction type. It shows the matching options panel and picks the
    /// quantity ceiling, and it forgets the graphics choice because the graphics sets offered
    /// depend on the type.
    /// </summary>
    public void FallingRisingSwitch()
    {
        if (risingButton.isOn)
        {
            risingPriceOptions.SetActive(true);
            choiceOptions.SetActive(false);
            quantityLimit = quantityLimitRising;
            // A rising auction has a ceiling of 100, so an existing large quantity is cut down at
            // once. Only values above 30 are changed; see LowerRisingQuantity.
            LowerRisingQuantity();
        }
        else if (choiceButton.isOn)
        {
            risingPriceOptions.SetActive(false);
            choiceOptions.SetActive(true);
            quantityLimit = quantityLimitFalling;
        }
        else
        {
            risingPriceOptions.SetActive(false);
            choiceOptions.SetActive(false);
            quantityLimit = quantityLimitFalling;
        }

        // Rebuilt here so the quantity warning quotes the limit now in force, for example "3 and
        // 100" for a rising auction.
        errorQuantity = "you must enter a quantity between\n3 and " + quantityLimit;
        // Passing true sends toggle notifications while turning the toggles off. The flag on the
        // next line then makes the next page-1 submission rebuild the list for the new type.
        graphicsChoiceToggleGroup.SetAllTogglesOff(true);
        graphicsOptionsNeedReloaded = true;
    }

    /// <summary>
    /// Fills the description, guide price and quantity fields from a random row of the chosen
    /// category's text asset. Each row is split on '|' into description, guide price and quantity.
    /// </summary>
    public void RandomLot(int category)
    {
        if (!randomAuctionsAreLoaded[category])
        {
            // The asset is split on '\n' once per category and cached in fullRows. Later calls
            // reuse the cached rows.
            fullRows[category] = randomAuctions[category].text.Split('\n');
            randomAuctionsAreLoaded[category] = true;
        }

        // The int overload of Random.Range excludes its upper bound, so the index runs from 0 to
        // Length − 2 and the last split entry is never picked. With 5 entries, rows 0 to 3 can
        // come up.
        randomLot = Random.Range(0, fullRows[category].Length - 1);
        splitRow = fullRows[category][randomLot].Split('|');
        inputLotDescription.text = splitRow[0];
        inputGuidePrice.text = splitRow[1];
        inputQuantity.text = splitRow[2];
        // A random row may carry a quantity above what a rising auction allows, so it is reduced
        // here too.
        LowerRisingQuantity();
    }

    /// <summary>
    /// For rising auctions, replaces any quantity above 30 with a random value from 6 to 25,
    /// because Random.Range excludes 26. The field must hold an integer when the rising toggle is
    /// on, since int.Parse is called on it.
    /// </summary>
    void LowerRisingQuantity()
    {
        if (risingButton.isOn && !string.IsNullOrEmpty(inputQuantity.text) && int.Parse(inputQuantity.text) > 30)
        {
            inputQuantity.text = Random.Range(6, 26).ToString();
        }
    }

    /// <summary>
    /// Fills the three phone fields, the call charge and the postage from one of eight presets
    /// chosen by number. A number outside 0 to 7 changes nothing.
    /// </summary>
    public void RandomPhone(int number)
    {
        if (number == 0)
        {
            inputPhoneNumber1.text = "0906";
            inputPhoneNumber2.text = "954";
            // Random.Range excludes its upper bound, so this gives 3000 to 3198. The "0000" format
            // pads to four digits, which matters for preset 4, where 42 becomes "0042".
            inputPhoneNumber3.text = Random.Range(3000, 3199).ToString("0000");
            inputPhoneCharge.text = "0.75";
            inputPostageCharge.text = "6.95";
        }

        if (number == 1)
        {
            inputPhoneNumber1.text = "0901";
            inputPhoneNumber2.text = "290";
            inputPhoneNumber3.text = Random.Range(2000, 2199).ToString("0000");
            inputPhoneCharge.text = "1";
            inputPostageCharge.text = "6.99";
        }

        if (number == 2)
        {
            inputPhoneNumber1.text = "0904";
            inputPhoneNumber2.text = "251";
            inputPhoneNumber3.text = "2000";
            inputPhoneCharge.text = "1.50";
            inputPostageCharge.text = "7.99";
        }

        if (number == 3)
        {
            inputPhoneNumber1.text = "0905";
            inputPhoneNumber2.text = "081";
            inputPhoneNumber3.text = Random.Range(1000, 1199).ToString("0000");
            inputPhoneCharge.text = "1";
            inputPostageCharge.text = "6.95";
        }

        if (number == 4)
        {
            inputPhoneNumber1.text = "0901";
            inputPhoneNumber2.text = "290";
            inputPhoneNumber3.text = Random.Range(0, 199).ToString("0000");
            inputPhoneCharge.text = "1";
            inputPostageCharge.text = "6.99";
        }

        if (number == 5)
        {
            inputPhoneNumber1.text = "0904";
            inputPhoneNumber2.text = "251";
            inputPhoneNumber3.text = "0100";
            inputPhoneCharge.text = "1.50";
            inputPostageCharge.text = "7.99";
        }

        if (number == 6)
        {
            inputPhoneNumber1.text = "0901";
            inputPhoneNumber2.text = "290";
            inputPhoneNumber3.text = "3210";
            inputPhoneCharge.text = "1";
            inputPostageCharge.text = "7.99";
        }

        if (number == 7)
        {
            inputPhoneNumber1.text = "0904";
            inputPhoneNumber2.text = "251";
            // Preset 7 toggles between two endings when one of them is already shown, so repeated
            // presses alternate. From any other value it picks "3210" with probability 0.6 and
            // "3100" otherwise.
            if (inputPhoneNumber3.text == "3210")
            {
                inputPhoneNumber3.text = "3100";
            }
            else if (inputPhoneNumber3.text == "3100")
            {
                inputPhoneNumber3.text = "3210";
            }
            else
            {
                if (Random.value < 0.6f)
                {
                    inputPhoneNumber3.text = "3210";
                }
                else
                {
                    inputPhoneNumber3.text = "3100";
                }
            }

            inputPhoneCharge.text = "1.50";
            inputPostageCharge.text = "7.99";
        }
    }

    /// <summary>
    /// Adds or removes one choice row, keeping numberOfChoices between 2 and 5. Any other argument,
    /// or a request past either bound, does nothing.
    /// </summary>
    public void AddChoice(string addOrRemove)
    {
        if (addOrRemove == "add" && numberOfChoices < 5)
        {
            numberOfChoices++;
            // After the increment, the new last row is at index numberOfChoices − 1. Going from 2
            // to 3 enables row 2.
            inputChoice[numberOfChoices - 1].interactable = true;
            inputChoiceQuantity[numberOfChoices - 1].interactable = true;
        }
        else if (addOrRemove == "remove" && numberOfChoices > 2)
        {
            // The last active row is disabled before the count drops. Going from 3 to 2 disables
            // row 2, so validation stops checking it.
            inputChoice[numberOfChoices - 1].interactable = false;
            inputChoiceQuantity[numberOfChoices - 1].interactable = false;
            numberOfChoices--;
        }
    }

    /// <summary>
    /// Copies the total quantity into the first choice's quantity. AutoFillChoices leaves row 0's
    /// quantity alone, so this is where that value comes from.
    /// </summary>
    public void MatchChoiceQuantityWithQuantity()
    {
        inputChoiceQuantity[0].text = inputQuantity.text;
    }

    /// <summary>
    /// Page-1 submission. It first copies the toggle states into the mode flags, then runs the
    /// field checks in a fixed order. The first failure shows its warning and returns, leaving the
    /// stored values untouched. Only when every check passes are the fields parsed into the public
    /// values, both selection lists built and the Animator moved to page 2.
    /// </summary>
    void GetLotDetails()
    {
        // A non-rising auction cannot be timed, so both flags are cleared together in the else
        // branch.
        if (risingButton.isOn)
        {
            auctionIsRising = true;
        }
        else
        {
            auctionIsRising = false;
            auctionIsTimed = false;
        }

        if (auctionIsRising)
        {
            if (timedButton.isOn)
            {
                auctionIsTimed = true;
            }
            else
            {
                auctionIsTimed = false;
            }
        }

        if (choiceButton.isOn)
        {
            auctionIsChoice = true;
        }
        else
        {
            auctionIsChoice = false;
        }

        if (prefixSpeedButton.isOn)
        {
            hasPrefixSpeed = true;
        }
        else
        {
            hasPrefixSpeed = false;
        }

        if (prefixClearanceButton.isOn)
        {
            hasPrefixClearance = true;
        }
        else
        {
            hasPrefixClearance = false;
        }


        // Each int.Parse and decimal.Parse below runs only after its IsNullOrEmpty test, because
        // || stops at the first true operand. Non-numeric text, however, reaches the parse.
        if (string.IsNullOrEmpty(inputLotDescription.text))
        {
            WarningBox(errorLot);
            return;
        }

        // Only the lower bound of 10 is tested here.
        if (string.IsNullOrEmpty(inputGuidePrice.text) || int.Parse(inputGuidePrice.text) < 10)
        {
            WarningBox(errorGuide);
            return;
        }

        // The quantity must lie from 3 to quantityLimit inclusive. In a rising auction 100 passes
        // and 101 fails; otherwise the ceiling is 1000.
        if (string.IsNullOrEmpty(inputQuantity.text) || int.Parse(inputQuantity.text) < 3 ||
            int.Parse(inputQuantity.text) > quantityLimit)
        {
            WarningBox(errorQuantity);
            return;
        }

        if (auctionIsRising && string.IsNullOrEmpty(inputBidFrom.text))
        {
            WarningBox(errorBidFrom);
            return;
        }

        if (auctionIsRising)
        {
            // The bid-from value must be from 1 to the guide price. Guide 50 with bid-from 50
            // passes; 51 fails.
            if (int.Parse(inputBidFrom.text) > int.Parse(inputGuidePrice.text) || int.Parse(inputBidFrom.text) < 1)
            {
                WarningBox(errorBidFromHigherThanGuide);
                return;
            }
        }

        if (auctionIsChoice && string.IsNullOrEmpty(inputChoiceVariantType.text))
        {
            WarningBox(errorChoiceType);
            return;
        }

        if (auctionIsChoice)
        {
            // && binds tighter than ||, so each line reads as "row is active and its name is
            // empty". Inactive rows are never checked.
            if (inputChoice[0].interactable && string.IsNullOrEmpty(inputChoice[0].text) ||
                inputChoice[1].interactable && string.IsNullOrEmpty(inputChoice[1].text) ||
                inputChoice[2].interactable && string.IsNullOrEmpty(inputChoice[2].text) ||
                inputChoice[3].interactable && string.IsNullOrEmpty(inputChoice[3].text) ||
                inputChoice[4].interactable && string.IsNullOrEmpty(inputChoice[4].text))
            {
                WarningBox(errorChoiceNames);
                return;
            }
        }

        if (auctionIsChoice)
        {
            // Each active row's quantity must be non-empty and from 3 to quantityLimit inclusive.
            // An inactive row is skipped even if it holds text.
            if (inputChoiceQuantity[0].interactable &&
                (string.IsNullOrEmpty(inputChoiceQuantity[0].text) || int.Parse(inputChoiceQuantity[0].text) < 3 ||
                 int.Parse(inputChoiceQuantity[0].text) > quantityLimit) ||
                inputChoiceQuantity[1].interactable &&
                (string.IsNullOrEmpty(inputChoiceQuantity[1].text) || int.Parse(inputChoiceQuantity[1].text) < 3 ||
                 int.Parse(inputChoiceQuantity[1].text) > quantityLimit) ||
                inputChoiceQuantity[2].interactable &&
                (string.IsNullOrEmpty(inputChoiceQuantity[2].text) || int.Parse(inputChoiceQuantity[2].text) < 3 ||
                 int.Parse(inputChoiceQuantity[2].text) > quantityLimit) ||
                inputChoiceQuantity[3].interactable &&
                (string.IsNullOrEmpty(inputChoiceQuantity[3].text) || int.Parse(inputChoiceQuantity[3].text) < 3 ||
                 int.Parse(inputChoiceQuantity[3].text) > quantityLimit) ||
                inputChoiceQuantity[4].interactable &&
                (string.IsNullOrEmpty(inputChoiceQuantity[4].text) || int.Parse(inputChoiceQuantity[4].text) < 3 ||
                 int.Parse(inputChoiceQuantity[4].text) > quantityLimit))
            {
                WarningBox(errorChoiceQuantity);
                return;
            }
        }

        if (string.IsNullOrEmpty(inputPhoneNumber1.text) || string.IsNullOrEmpty(inputPhoneNumber2.text) ||
            string.IsNullOrEmpty(inputPhoneNumber3.text))
        {
            WarningBox(errorPhoneNumber);
            return;
        }

        // The call charge must be from 0.50 to 2 inclusive. "0.50" passes and "0.49" fails.
        if (string.IsNullOrEmpty(inputPhoneCharge.text) || decimal.Parse(inputPhoneCharge.text) < 0.50m ||
            decimal.Parse(inputPhoneCharge.text) > 2)
        {
            WarningBox(errorCallCost);
            return;
        }

        // Postage must be from 0 to 35.99 inclusive.
        if (string.IsNullOrEmpty(inputPostageCharge.text) || decimal.Parse(inputPostageCharge.text) < 0 ||
            decimal.Parse(inputPostageCharge.text) > 35.99m)
        {
            WarningBox(errorPostage);
            return;
        }

        // Reached only when no check returned early, so the block below always runs. WarningBox is
        // the only other writer of this static flag.
        auctionIsValid = true;

        if (auctionIsValid)
        {
            lotDescription = inputLotDescription.text;
            guidePrice = decimal.Parse(inputGuidePrice.text);
            quantity = int.Parse(inputQuantity.text);
            if (auctionIsRising)
            {
                bidFrom = int.Parse(inputBidFrom.text);
            }

            if (auctionIsChoice)
            {
                choiceType = inputChoiceVariantType.text;
                // Only these two choice types get an "s". Something like "fit" is used as it
                // stands for both singular and plural.
                if (choiceType == "size" || choiceType == "colour")
                {
                    choiceTypePlural = choiceType + "s";
                }
                else
                {
                    choiceTypePlural = choiceType;
                }

                // Reallocating zeroes every slot, so quantities left over from an earlier
                // submission with more choices cannot reach the total below.
                choiceQuantities = new int[5];
                for (int i = 0; i < numberOfChoices; i++)
                {
                    choiceLabels[i] = inputChoice[i].text;
                    choiceQuantities[i] = int.Parse(inputChoiceQuantity[i].text);
                }

                // With three choices of 10, 25 and 25, slots 3 and 4 are zero and the total is 60.
                // The box height is (3 − 1) × 30 = 60.
                choiceTotalQuantity = choiceQuantities[0] + choiceQuantities[1] + choiceQuantities[2] +
                                      choiceQuantities[3] + choiceQuantities[4];
                choiceBoxHeight = (numberOfChoices - 1) * 30;
            }

            phoneNumber1 = inputPhoneNumber1.text;
            phoneNumber2 = inputPhoneNumber2.text;
            phoneNumber3 = inputPhoneNumber3.text;

            phoneCharge = decimal.Parse(inputPhoneCharge.text);
            postageCharge = decimal.Parse(inputPostageCharge.text);

            // The graphics list is rebuilt only when the auction type changed. The studio list is
            // rebuilt every time, which also turns its toggles off.
            GraphicsSelectionStart();
            StudioChoiceStart();

            // The label changes to "start )" because a successful page 2 can finish setup
            // directly; see GetGraphicsChoice.
            animsSetup.SetTrigger("GoToPage2");
            nextButtonText.text = "start )";
        }
    }

    /// <summary>
    /// Keeps at most two digits after the decimal point in the postage field by removing the last
    /// character. It trims one character per call, so each edit is corrected as it happens.
    /// </summary>
    public void InputFieldDecimalPlaces()
    {
        // With the point at index 1 or later, the text may be at most point index + 3 characters
        // long. "6.999" (point at 1, length 5 > 4) becomes "6.99".
        if (inputPostageCharge.text.IndexOf('.') >= 1 && inputPostageCharge.text.Length > inputPostageCharge.text.IndexOf('.') + 3)
        {
            inputPostageCharge.text = inputPostageCharge.text.Remove(inputPostageCharge.text.Length - 1);
            return;
        }

        // A leading point gets the same two-digit limit: ".995" (length 4 > 3) becomes ".99".
        if (inputPostageCharge.text.IndexOf('.') == 0 && inputPostageCharge.text.Length > 3)
        {
            inputPostageCharge.text = inputPostageCharge.text.Remove(inputPostageCharge.text.Length - 1);
        }
    }

    /// <summary>
    /// Fills the variant type, choice names and quantities for rows 1 onward from a preset. For
    /// "size" and "colour", a random 0 to 9 picks one of three variants: 0–3, 4–6 or 7–9. It does
    /// not change numberOfChoices or which rows are active, so validation still checks only the
    /// rows the user enabled.
    /// </summary>
    public void AutoFillChoices(string type)
    {
        // Random.Range with ints excludes 10, so each of the ten values is equally likely and the
        // 4/3/3 split gives 40/30/30 odds.
        int rand = Random.Range(0, 10);
        if (type == "size")
        {
            if (rand < 4)
            {
                inputChoiceVariantType.text = "size";
                inputChoice[0].text = "small";
                inputChoice[1].text = "medium";
                inputChoice[2].text = "large";
                inputChoice[3].text = "";
                inputChoice[4].text = "";

                // Row 0's quantity is never written here; MatchChoiceQuantityWithQuantity supplies
                // it. Rows left without a name also get an empty quantity.
                inputChoiceQuantity[1].text = "25";
                inputChoiceQuantity[2].text = "25";
                inputChoiceQuantity[3].text = "";
                inputChoiceQuantity[4].text = "";
            }
            else if (rand >= 4 && rand < 7)
            {
                inputChoiceVariantType.text = "size";
                inputChoice[0].text = "M";
                inputChoice[1].text = "S";
                inputChoice[2].text = "L";
                inputChoice[3].text = "XL";
                inputChoice[4].text = "";

                inputChoiceQuantity[1].text = "25";
                inputChoiceQuantity[2].text = "25";
                inputChoiceQuantity[3].text = "25";
                inputChoiceQuantity[4].text = "";
            }
            else if (rand >= 7)
            {
                inputChoiceVariantType.text = "size";
                inputChoice[0].text = "10";
                inputChoice[1].text = "8";
                inputChoice[2].text = "12";
                inputChoice[3].text = "14";
                inputChoice[4].text = "";

                inputChoiceQuantity[1].text = "25";
                inputChoiceQuantity[2].text = "25";
                inputChoiceQuantity[3].text = "25";
                inputChoiceQuantity[4].text = "";
            }
        }
        else if (type == "bedding")
        {
            inputChoiceVariantType.text = "size";
            inputChoice[0].text = "double";
            inputChoice[1].text = "single";
            inputChoice[2].text = "king";
            inputChoice[3].text = "";
            inputChoice[4].text = "";

            inputChoiceQuantity[1].text = "25";
            inputChoiceQuantity[2].text = "25";
            inputChoiceQuantity[3].text = "";
            inputChoiceQuantity[4].text = "";
        }
        else if (type == "colour")
        {
            if (rand < 4)
            {
                inputChoiceVariantType.text = "colour";
                inputChoice[0].text = "green";
                inputChoice[1].text = "blue";
                inputChoice[2].text = "red";
                inputChoice[3].text = "";
                inputChoice[4].text = "";

                inputChoiceQuantity[1].text = "30";
                inputChoiceQuantity[2].text = "30";
                inputChoiceQuantity[3].text = "";
                inputChoiceQuantity[4].text = "";
            }
            else if (rand >= 4 && rand < 7)
            {
                inputChoiceVariantType.text = "colour";
                inputChoice[0].text = "white";
                inputChoice[1].text = "pink";
                inputChoice[2].text = "black";
                inputChoice[3].text = "";
                inputChoice[4].text = "";

                inputChoiceQuantity[1].text = "30";
                inputChoiceQuantity[2].text = "30";
                inputChoiceQuantity[3].text = "";
                inputChoiceQuantity[4].text = "";
            }
            else if (rand >= 7)
            {
                inputChoiceVariantType.text = "colour";
                inputChoice[0].text = "brown";
                inputChoice[1].text = "terracotta";
                inputChoice[2].text = "cream";
                inputChoice[3].text = "";
                inputChoice[4].text = "";

                inputChoiceQuantity[1].text = "30";
                inputChoiceQuantity[2].text = "30";
                inputChoiceQuantity[3].text = "";
                inputChoiceQuantity[4].text = "";
            }
        }
    }

    /// <summary>
    /// Capitalises the lot description in place: "first" upper-cases only its first character, and
    /// "each" title-cases every word. Empty text and any other argument leave the field as it is.
    /// </summary>
    public void CapitaliseLotDescription(string whatToCapitalise)
    {
        if (string.IsNullOrEmpty(inputLotDescription.text))
        {
            return;
        }

        if (whatToCapitalise == "first")
        {
            inputLotDescription.text = CapitaliseFirstLetter(inputLotDescription.text);
            return;
        }

        if (whatToCapitalise == "each")
        {
            // TextInfo.ToTitleCase upper-cases each word's first letter and lower-cases the rest,
            // but leaves words that are entirely upper case alone. "red WOOL jumper" becomes "Red
            // WOOL Jumper".
            inputLotDescription.text = CultureInfo.GetCultureInfo("en-GB").TextInfo.ToTitleCase(inputLotDescription.text);
            return;
        }
    }

    /// <summary>
    /// Upper-cases only the first character and keeps the rest as typed. The string must not be
    /// empty, which the caller checks before calling.
    /// </summary>
    string CapitaliseFirstLetter(string descriptionFirstCapitalised)
    {
        char[] letters = descriptionFirstCapitalised.ToCharArray();
        letters[0] = char.ToUpper(letters[0]);
        return new string(letters);
    }

    /// <summary>
    /// Rebuilds the graphics list only after the auction type has changed, then clears the flag.
    /// Resubmitting page 1 with the same type keeps the user's open channel tab and layout.
    /// </summary>
    void GraphicsSelectionStart()
    {
        if (graphicsOptionsNeedReloaded)
        {
            PopulateGraphicsSelectionList(currentGraphicsChannel);
            graphicsOptionsNeedReloaded = false;
        }
    }

    /// <summary>
    /// Shows the graphics-set toggles that suit one channel tab and the current auction type, and
    /// lays them out left to right. Each branch also sets the count used to size the scroll area.
    /// The toggle indices listed in each branch are the graphics indices GraphicsDetails
    /// understands. A channel name matching no branch leaves every button hidden.
    /// </summary>
    public void PopulateGraphicsSelectionList(string channelName)
    {
        graphicsButtonsPlaced = 0;
        // Selection is cleared and every toggle hidden before the subset is shown, so a set from
        // another channel or type cannot stay selected.
        graphicsChoiceToggleGroup.SetAllTogglesOff(true);

        foreach (Toggle t in graphicsChoiceButton)
        {
            t.gameObject.SetActive(false);
        }

        // For "bid": rising shows 26, 0, 1 and 2; falling shows 3, 4, 5, 6, 17 and 23; choice
        // shows 14, 20 and 23. The rising test comes first, then falling (neither rising nor
        // choice), then choice.
        if (channelName == "bid")
        {
            if (auctionIsRising)
            {
                numberOfGraphicsAvailable = 4;
                ResizeGraphicsScroll();

                graphicsChoiceButton[26].gameObject.SetActive(true);
                graphicsChoiceButton[0].gameObject.SetActive(true);
                graphicsChoiceButton[1].gameObject.SetActive(true);
                graphicsChoiceButton[2].gameObject.SetActive(true);

                // Slot 0 sits at the start position. Each later button goes at x = 24 + 334 ×
                // slots placed so far, so the four rising buttons land at x = 24, 358, 692 and
                // 1026.
                graphicsChoiceButton[26].GetComponent<RectTransform>().localPosition = buttonPositionInitial;
                graphicsButtonsPlaced++;
                graphicsChoiceButton[0].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
                graphicsChoiceButton[1].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
                graphicsChoiceButton[2].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
            }
            else if (!auctionIsRising && !auctionIsChoice)
            {
                numberOfGraphicsAvailable = 6;
                ResizeGraphicsScroll();

                graphicsChoiceButton[3].gameObject.SetActive(true);
                graphicsChoiceButton[4].gameObject.SetActive(true);
                graphicsChoiceButton[5].gameObject.SetActive(true);
                graphicsChoiceButton[6].gameObject.SetActive(true);
                graphicsChoiceButton[17].gameObject.SetActive(true);
                graphicsChoiceButton[23].gameObject.SetActive(true);

                graphicsChoiceButton[3].GetComponent<RectTransform>().localPosition = buttonPositionInitial;
                graphicsButtonsPlaced++;
                graphicsChoiceButton[4].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
                graphicsChoiceButton[5].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
                graphicsChoiceButton[6].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
                graphicsChoiceButton[17].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
                graphicsChoiceButton[23].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
            }
            else if (auctionIsChoice)
            {
                numberOfGraphicsAvailable = 3;
                ResizeGraphicsScroll();

                graphicsChoiceButton[14].gameObject.SetActive(true);
                graphicsChoiceButton[20].gameObject.SetActive(true);
                graphicsChoiceButton[23].gameObject.SetActive(true);

                graphicsChoiceButton[14].GetComponent<RectTransform>().localPosition = buttonPositionInitial;
                graphicsButtonsPlaced++;
                graphicsChoiceButton[20].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
                graphicsChoiceButton[23].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
            }

            // Remembered so a later rebuild reopens this tab. It is stored only for the three
            // known names.
            currentGraphicsChannel = "bid";
            return;
        }

        // For "drop": falling shows 7, 8, 9, 10, 18 and 24, and choice shows 15, 21 and 24. A
        // rising auction matches no branch here, so nothing is shown and the scroll width is not
        // changed.
        if (channelName == "drop")
        {
            if (!auctionIsRising && !auctionIsChoice)
            {
                numberOfGraphicsAvailable = 6;
                ResizeGraphicsScroll();

                graphicsChoiceButton[7].gameObject.SetActive(true);
                graphicsChoiceButton[8].gameObject.SetActive(true);
                graphicsChoiceButton[9].gameObject.SetActive(true);
                graphicsChoiceButton[10].gameObject.SetActive(true);
                graphicsChoiceButton[18].gameObject.SetActive(true);
                graphicsChoiceButton[24].gameObject.SetActive(true);

                graphicsChoiceButton[7].GetComponent<RectTransform>().localPosition = buttonPositionInitial;
                graphicsButtonsPlaced++;
                graphicsChoiceButton[8].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
                graphicsChoiceButton[9].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
                graphicsChoiceButton[10].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
                graphicsChoiceButton[18].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
                graphicsChoiceButton[24].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
            }
            else if (auctionIsChoice)
            {
                numberOfGraphicsAvailable = 3;
                ResizeGraphicsScroll();

                graphicsChoiceButton[15].gameObject.SetActive(true);
                graphicsChoiceButton[21].gameObject.SetActive(true);
                graphicsChoiceButton[24].gameObject.SetActive(true);

                graphicsChoiceButton[15].GetComponent<RectTransform>().localPosition = buttonPositionInitial;
                graphicsButtonsPlaced++;
                graphicsChoiceButton[21].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
                graphicsChoiceButton[24].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
            }

            currentGraphicsChannel = "drop";
            return;
        }

        // For "speed": rising shows only 11; falling shows 12, 13, 19 and 25; choice shows 16, 22
        // and 25.
        if (channelName == "speed")
        {
            if (auctionIsRising)
            {
                numberOfGraphicsAvailable = 1;
                ResizeGraphicsScroll();

                graphicsChoiceButton[11].gameObject.SetActive(true);

                graphicsChoiceButton[11].GetComponent<RectTransform>().localPosition = buttonPositionInitial;
                graphicsButtonsPlaced++;
            }
            else if (!auctionIsRising && !auctionIsChoice)
            {
                numberOfGraphicsAvailable = 4;
                ResizeGraphicsScroll();

                graphicsChoiceButton[12].gameObject.SetActive(true);
                graphicsChoiceButton[13].gameObject.SetActive(true);
                graphicsChoiceButton[19].gameObject.SetActive(true);
                graphicsChoiceButton[25].gameObject.SetActive(true);

                graphicsChoiceButton[12].GetComponent<RectTransform>().localPosition = buttonPositionInitial;
                graphicsButtonsPlaced++;
                graphicsChoiceButton[13].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
                graphicsChoiceButton[19].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
                graphicsChoiceButton[25].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
            }
            else if (auctionIsChoice)
            {
                numberOfGraphicsAvailable = 3;
                ResizeGraphicsScroll();

                graphicsChoiceButton[16].gameObject.SetActive(true);
                graphicsChoiceButton[22].gameObject.SetActive(true);
                graphicsChoiceButton[25].gameObject.SetActive(true);

                graphicsChoiceButton[16].GetComponent<RectTransform>().localPosition = buttonPositionInitial;
                graphicsButtonsPlaced++;
                graphicsChoiceButton[22].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
                graphicsChoiceButton[25].GetComponent<RectTransform>().localPosition =
                    new Vector2(buttonPositionInitial.x + buttonOffset * graphicsButtonsPlaced,
                        buttonPositionInitial.y);
                graphicsButtonsPlaced++;
            }

            currentGraphicsChannel = "speed";
            return;
        }
    }

    /// <summary>
    /// Width = 24 + 334 × buttons, so the content spans every slot: 6 buttons give 2028, 4 give
    /// 1360 and 1 gives 358. The height is kept.
    /// </summary>
    private void ResizeGraphicsScroll()
    {
        graphicsScrollContent.sizeDelta = new Vector2(
            buttonPositionInitial.x + buttonOffset * numberOfGraphicsAvailable,
            graphicsScrollContent.sizeDelta.y);
    }

    /// <summary>
    /// Page-2 submission. It finds the selected graphics toggle, applies that set's settings, and
    /// then runs the studio check straight away. Passing page 2 therefore needs both a graphics set
    /// and a studio already selected.
    /// </summary>
    private void GetGraphicsChoice()
    {
        if (!graphicsChoiceToggleGroup.AnyTogglesOn())
        {
            WarningBox(errorGraphics);
            graphicsChoiceIsValid = false;
        }
        else
        {
            // The first toggle that is on, in array order, wins, and its array index becomes
            // graphicsChoice.
            for (int i = 0; i < graphicsChoiceButton.Length; i++)
            {
                if (graphicsChoiceButton[i].isOn)
                {
                    graphicsChoice = i;
                    graphicsChoiceIsValid = true;
                    break;
                }
            }
        }

        if (graphicsChoiceIsValid)
        {
            // The reset must come before GraphicsDetails. Each branch there only sets flags to
            // true, so values left from an earlier set would otherwise stay on.
            GraphicsDetailsReset();
            GraphicsDetails();
            // A studio must also be selected here. If none is, GetStudioChoice shows the studio
            // warning, and WarningBox clears graphicsChoiceIsValid again.
            GetStudioChoice();
        }
    }

    /// <summary>
    /// Maps a graphics index to its feature flags, ticker speeds, spacings, start positions and
    /// default ticker text. It only ever sets values, so GraphicsDetailsReset must run first. An
    /// index with no branch leaves everything at the reset values.
    /// </summary>
    void GraphicsDetails()
    {
        if (graphicsChoice == 0)
        {
            // Index 0: a rising set with guide price, quantity box, clock meter and text clock,
            // plus the lot, custom and bidders tickers.
            channelName = "BidUp";

            hasOldPhoneNumber = true;
            hasGuide = true;
            hasQuantityBox = true;
            hasRedGraphics = true;
            hasXmas = true;
            hasTimeOut = true;
            hasClockMeter = true;
            hasTimeOutTextClock = true;
            hasAlternateDOGs = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasCustomTickerArrow = true;
            tickerLotScrollSpeed = 204.44444f;
            tickerCustomScrollSpeed = 255.55554f;
            tickerBiddersScrollSpeed = 255.55554f;
            tickerLoopSpacing = 96;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web bidder";
            newText = "new bidder";
            // The "<" inside the colour tag is literal intro text for the bidders ticker. The
            // falling sets from index 3 to 5 use ">" in the same place.
            tickerBiddersIntro = "BIDDERS<color=#EB7313FF><</color>     ";
            biddersElementSpacing = "     ";
            biddersPlaceSpacing = ", ";
            defaultCustomTickerText = "no-one pays more than the closing arrow price";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 1)
        {
            // Index 1: like index 0, but with no guide price and with the alternative font.
            channelName = "Bid";

            hasOldPhoneNumber = true;
            hasQuantityBox = true;
            hasRedGraphics = true;
            hasXmas = true;
            hasAltFont = true;
            hasTimeOut = true;
            hasClockMeter = true;
            hasTimeOutTextClock = true;
            hasAlternateDOGs = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasCustomTickerArrow = true;
            tickerLotScrollSpeed = 204.44444f;
            tickerCustomScrollSpeed = 255.55554f;
            tickerBiddersScrollSpeed = 255.55554f;
            tickerLoopSpacing = 96;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web bidder";
            newText = "new bidder";
            tickerBiddersIntro = "BIDDERS<color=#EB7313FF><</color>     ";
            biddersElementSpacing = "     ";
            biddersPlaceSpacing = ", ";
            defaultCustomTickerText = "no-one pays more than the closing arrow price";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 2)
        {
            // Index 2: rising with race lights shown at the side only, and without the old phone
            // number or clock meter.
            channelName = "Bid";

            hasQuantityBox = true;
            hasRaceLights = true;
            raceLightsSideOnly = true;
            hasRedGraphics = true;
            hasXmas = true;
            hasTimeOut = true;
            hasTimeOutTextClock = true;
            hasAlternateDOGs = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasCustomTickerArrow = true;
            tickerLotScrollSpeed = 204.44444f;
            tickerCustomScrollSpeed = 255.55554f;
            tickerBiddersScrollSpeed = 255.55554f;
            tickerLoopSpacing = 96;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web bidder";
            newText = "new bidder";
            tickerBiddersIntro = "BIDDERS<color=#EB7313FF><</color>     ";
            biddersElementSpacing = "     ";
            biddersPlaceSpacing = ", ";
            defaultCustomTickerText = "no-one pays more than the closing arrow price";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 3)
        {
            // Index 3: falling with guide price, price squashing from 1000, pulsing, collapse,
            // avalanche and megadrop effects, and all four tickers including the closing one with
            // its arrow.
            channelName = "BidUp";

            hasOldPhoneNumber = true;
            hasGuide = true;
            hasSquashingPrice = true;
            squashPriceAt = 1000;
            hasQuantityBox = true;
            canSwapColours = true;
            hasRedGraphics = true;
            hasXmas = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            canCollapse = true;
            hasAvalanche1 = true;
            hasClearancePlunge = true;
            hasMegadropBid = true;
            hasAlternateDOGs = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasClosingTicker = true;
            hasCustomTickerArrow = true;
            hasClosingTickerArrow = true;
            tickerLotScrollSpeed = 204.44444f;
            tickerCustomScrollSpeed = 255.55554f;
            tickerBiddersScrollSpeed = 255.55554f;
            tickerCloseScrollSpeed = 255.55554f;
            tickerLoopSpacing = 96;
            tickerClosingLoopSpacing = 96;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web bidder";
            newText = "new bidder";
            tickerBiddersIntro = "BIDDERS<color=#EB7313FF>></color>     ";
            biddersElementSpacing = "     ";
            biddersPlaceSpacing = ", ";
            defaultCustomTickerText = "the most you'll pay is the closing arrow price";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 4)
        {
            // Index 4: as index 3 but with no guide, the second avalanche effect and a different
            // default custom ticker text.
            channelName = "Bid";

            hasOldPhoneNumber = true;
            hasSquashingPrice = true;
            squashPriceAt = 1000;
            hasQuantityBox = true;
            canSwapColours = true;
            hasRedGraphics = true;
            hasXmas = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            canCollapse = true;
            hasAvalanche2 = true;
            hasClearancePlunge = true;
            hasMegadropBid = true;
            hasAlternateDOGs = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasClosingTicker = true;
            hasCustomTickerArrow = true;
            hasClosingTickerArrow = true;
            tickerLotScrollSpeed = 204.44444f;
            tickerCustomScrollSpeed = 255.55554f;
            tickerBiddersScrollSpeed = 255.55554f;
            tickerCloseScrollSpeed = 255.55554f;
            tickerLoopSpacing = 96;
            tickerClosingLoopSpacing = 96;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web bidder";
            newText = "new bidder";
            tickerBiddersIntro = "BIDDERS<color=#EB7313FF>></color>     ";
            biddersElementSpacing = "     ";
            biddersPlaceSpacing = ", ";
            defaultCustomTickerText = "bid tv - where every bidder pays the lowest price";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 5)
        {
            // Index 5: as index 4 but with a start price and a fading quantity in place of the old
            // phone number and quantity box.
            channelName = "Bid";

            hasStart = true;
            hasSquashingPrice = true;
            squashPriceAt = 1000;
            hasFadingQuantity = true;
            canSwapColours = true;
            hasRedGraphics = true;
            hasXmas = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            canCollapse = true;
            hasAvalanche2 = true;
            hasClearancePlunge = true;
            hasMegadropBid = true;
            hasAlternateDOGs = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasClosingTicker = true;
            hasCustomTickerArrow = true;
            hasClosingTickerArrow = true;
            tickerLotScrollSpeed = 204.44444f;
            tickerCustomScrollSpeed = 255.55554f;
            tickerBiddersScrollSpeed = 255.55554f;
            tickerCloseScrollSpeed = 255.55554f;
            tickerLoopSpacing = 96;
            tickerClosingLoopSpacing = 96;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web bidder";
            newText = "new bidder";
            tickerBiddersIntro = "BIDDERS<color=#EB7313FF>></color>     ";
            biddersElementSpacing = "     ";
            biddersPlaceSpacing = ", ";
            defaultCustomTickerText = "bid tv - where every bidder pays the lowest price";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 6)
        {
            // Index 6: a pennies display with multi-pulse, effects, a scrolling time-out clock and
            // bells. The bidders and closing tickers are faster (306.67) and loop with 108
            // spacing.
            channelName = "Bid";

            hasStart = true;
            hasPennies = true;
            hasRedGraphics = true;
            hasXmas = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            hasMultiPulse = true;
            hasEffectsPrice = true;
            hasEffectsQuantity = true;
            canCollapse = true;
            hasTimeOut = true;
            hasTimeOutScrollingClock = true;
            hasSpawnableClock = true;
            hasBells = true;
            hasClearancePlunge = true;
            hasMegadropDrop2 = true;
            hasMegadropExplosion = true;
            hasAlternateDOGs = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasClosingTicker = true;
            hasClosingTickerArrow = true;
            tickerLotScrollSpeed = 204.44444f;
            tickerCustomScrollSpeed = 255.55554f;
            tickerBiddersScrollSpeed = 306.66666f;
            tickerCloseScrollSpeed = 306.66666f;
            tickerLoopSpacing = 108;
            tickerClosingLoopSpacing = 108;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web buyer";
            newText = "new buyer";
            tickerBiddersIntro = "";
            biddersElementSpacing = "   ";
            biddersPlaceSpacing = "   ";
            defaultCustomTickerText = "everyone pays the lowest price";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 7)
        {
            // Index 7: the only set that lets the quantity show zero. It has a guide price, plunge
            // and the first drop-style megadrop.
            channelName = "DropDot";

            hasOldPhoneNumber = true;
            hasGuide = true;
            quantityCanShowZero = true;
            hasRedGraphics = true;
            hasXmas = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            canCollapse = true;
            hasPlunge = true;
            hasClearancePlunge = true;
            hasMegadropDrop1 = true;
            hasAlternateDOGs = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasClosingTicker = true;
            hasCustomTickerArrow = true;
            tickerLotScrollSpeed = 204.44444f;
            tickerCustomScrollSpeed = 255.55554f;
            tickerBiddersScrollSpeed = 306.66666f;
            tickerCloseScrollSpeed = 306.66666f;
            tickerLoopSpacing = 108;
            tickerClosingLoopSpacing = 108;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web buyer";
            newText = "new buyer";
            tickerBiddersIntro = "";
            biddersElementSpacing = "   ";
            biddersPlaceSpacing = "   ";
            defaultCustomTickerText = "everyone pays the lowest price";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 8)
        {
            // Index 8: like index 7 without the guide price or zero quantity.
            channelName = "Drop";

            hasOldPhoneNumber = true;
            hasRedGraphics = true;
            hasXmas = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            canCollapse = true;
            hasPlunge = true;
            hasClearancePlunge = true;
            hasMegadropDrop1 = true;
            hasAlternateDOGs = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasClosingTicker = true;
            hasCustomTickerArrow = true;
            tickerLotScrollSpeed = 204.44444f;
            tickerCustomScrollSpeed = 255.55554f;
            tickerBiddersScrollSpeed = 306.66666f;
            tickerCloseScrollSpeed = 306.66666f;
            tickerLoopSpacing = 108;
            tickerClosingLoopSpacing = 108;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web buyer";
            newText = "new buyer";
            tickerBiddersIntro = "";
            biddersElementSpacing = "   ";
            biddersPlaceSpacing = "   ";
            defaultCustomTickerText = "everyone pays the lowest price";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 9)
        {
            // Index 9: like index 8 but with a start price instead of the old phone number.
            channelName = "Drop";

            hasStart = true;
            hasRedGraphics = true;
            hasXmas = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            canCollapse = true;
            hasPlunge = true;
            hasClearancePlunge = true;
            hasMegadropDrop1 = true;
            hasAlternateDOGs = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasClosingTicker = true;
            hasCustomTickerArrow = true;
            tickerLotScrollSpeed = 204.44444f;
            tickerCustomScrollSpeed = 255.55554f;
            tickerBiddersScrollSpeed = 306.66666f;
            tickerCloseScrollSpeed = 306.66666f;
            tickerLoopSpacing = 108;
            tickerClosingLoopSpacing = 108;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web buyer";
            newText = "new buyer";
            tickerBiddersIntro = "";
            biddersElementSpacing = "   ";
            biddersPlaceSpacing = "   ";
            defaultCustomTickerText = "everyone pays the lowest price";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 10)
        {
            // Index 10: like index 6 on this channel, adding coin effects and plunge, with no
            // custom ticker arrow.
            channelName = "Drop";

            hasStart = true;
            hasPennies = true;
            hasRedGraphics = true;
            hasXmas = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            hasMultiPulse = true;
            hasEffectsPrice = true;
            hasEffectsCoins = true;
            canCollapse = true;
            hasTimeOut = true;
            hasTimeOutScrollingClock = true;
            hasSpawnableClock = true;
            hasPlunge = true;
            hasClearancePlunge = true;
            hasMegadropDrop2 = true;
            hasMegadropExplosion = true;
            hasAlternateDOGs = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasClosingTicker = true;
            tickerLotScrollSpeed = 204.44444f;
            tickerCustomScrollSpeed = 255.55554f;
            tickerBiddersScrollSpeed = 306.66666f;
            tickerCloseScrollSpeed = 306.66666f;
            tickerLoopSpacing = 108;
            tickerClosingLoopSpacing = 108;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web buyer";
            newText = "new buyer";
            tickerBiddersIntro = "";
            biddersElementSpacing = "   ";
            biddersPlaceSpacing = "   ";
            defaultCustomTickerText = "everyone pays the lowest price";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 11)
        {
            // Index 11: the one rising speed set, with bids-in, a reversed leaderboard, race
            // lights and an info strap. The bidders and close speeds are 0, the start positions
            // are 1055 and 1255, and the bidders minimum is 1.
            channelName = "Speed";

            hasQuantityBox = true;
            canSwapColours = true;
            hasXmas = true;
            hasBidsIn = true;
            hasReversedLeaderboard = true;
            hasRaceLights = true;
            hasPulsingClock = true;
            hasInfoStrap = true;
            hasAltFont = true;
            hasPulsingPrice = true;
            hasMultiPulse = true;
            hasTimeOut = true;
            hasTimeOutTextClock = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            tickerLotScrollSpeed = 212.71677f;
            tickerCustomScrollSpeed = 264.7482f;
            tickerBiddersScrollSpeed = 0;
            tickerCloseScrollSpeed = 0;
            tickerLoopSpacing = 112f;
            tickerClosingLoopSpacing = 112f;
            tickerLotStartPosition = 1055;
            tickerCustomStartPosition = 1255;
            webText = "web bidder";
            newText = "new bidder";
            tickerBiddersIntro = "";
            biddersElementSpacing = "     ";
            biddersPlaceSpacing = ", ";
            defaultCustomTickerText = "key in your bid - then # - press 1 to confirm";
            tickerBiddersMinimum = 1;
        }
        else if (graphicsChoice == 12)
        {
            // Index 12: a falling speed set that squashes the price from 100 rather than 1000,
            // with race-car and race-light plunges.
            channelName = "Speed";
            hasStart = true;
            hasSquashingPrice = true;
            squashPriceAt = 100;
            hasFadingQuantity = true;
            canSwapColours = true;
            hasRedGraphics = true;
            hasXmas = true;
            hasRaceLights = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            canCollapse = true;
            hasRaceCarPlunge = true;
            hasRaceLightsPlunge = true;
            hasClearancePlunge = true;
            hasMegadropBid = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasClosingTicker = true;
            hasCustomTickerArrow = true;
            hasClosingTickerArrow = true;
            tickerLotScrollSpeed = 204.44444f;
            tickerCustomScrollSpeed = 255.55554f;
            tickerBiddersScrollSpeed = 255.55554f;
            tickerCloseScrollSpeed = 255.55554f;
            tickerLoopSpacing = 96;
            tickerClosingLoopSpacing = 96;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web bidder";
            newText = "new bidder";
            tickerBiddersIntro = "";
            biddersElementSpacing = "    ";
            biddersPlaceSpacing = ", ";
            defaultCustomTickerText = "speed auction tv - where every bidder pays the lowest price";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 13)
        {
            // Index 13: pennies with scrolling clock. Its closing ticker runs at 471.79 with a
            // tight 40.5 loop spacing.
            channelName = "Speed";

            hasStart = true;
            hasPennies = true;
            hasXmas = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            hasMultiPulse = true;
            hasEffectsPrice = true;
            canCollapse = true;
            hasTimeOut = true;
            hasTimeOutScrollingClock = true;
            hasSpawnableClock = true;
            hasPlunge = true;
            hasClearancePlunge = true;
            hasMegadropDrop1 = true;
            hasMegadropExplosion = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasClosingTicker = true;
            hasClosingTickerArrow = true;
            tickerLotScrollSpeed = 260.07068f;
            tickerCustomScrollSpeed = 255.55554f;
            tickerBiddersScrollSpeed = 292.06350f;
            tickerCloseScrollSpeed = 471.7949f;
            tickerLoopSpacing = 110f;
            tickerClosingLoopSpacing = 40.5f;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web buyer";
            newText = "new buyer";
            tickerBiddersIntro = "";
            biddersElementSpacing = "   ";
            biddersPlaceSpacing = " ";
            defaultCustomTickerText = "it's easy to buy – dial the number – listen to the message – press 1 to buy – everyone pays the closing price";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 14)
        {
            // Indices 14 to 16 are the shared choice-auction sets, one for each channel. They
            // share the same speeds and spacings, apart from the closing loop spacing of 20.5 here
            // and 40.5 in the other two.
            channelName = "Bid";
            sharedGraphicsSet = true;
            hasStart = true;
            hasXmas = true;
            hasPennies = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            hasMultiPulse = true;
            hasEffectsPrice = true;
            hasTimeOut = true;
            hasTimeOutScrollingClock = true;
            hasSpawnableClock = true;
            hasAlternateDOGs = true;
            hasPlunge = true;
            hasBells = true;
            hasClearancePlunge = true;
            hasMegadropDrop2 = true;
            hasMegadropExplosion = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasClosingTicker = true;
            hasClosingTickerArrow = true;
            tickerLotScrollSpeed = 147.2f;
            tickerCustomScrollSpeed = 292.0635f;
            tickerBiddersScrollSpeed = 292.0635f;
            tickerCloseScrollSpeed = 471.7949f;
            tickerLoopSpacing = 110f;
            tickerClosingLoopSpacing = 20.5f;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web buyer";
            newText = "new buyer";
            tickerBiddersIntro = "";
            biddersElementSpacing = "   ";
            biddersPlaceSpacing = " ";
            defaultCustomTickerText = "it's easy to buy – dial the number – listen to the options – make your choice";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 15)
        {
            // Index 15: the choice set for the drop channel, without the bells that index 14 has.
            channelName = "Drop";
            sharedGraphicsSet = true;

            hasStart = true;
            hasPennies = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            hasXmas = true;
            hasMultiPulse = true;
            hasEffectsPrice = true;
            hasTimeOut = true;
            hasTimeOutScrollingClock = true;
            hasSpawnableClock = true;
            hasAlternateDOGs = true;
            hasPlunge = true;
            hasClearancePlunge = true;
            hasMegadropDrop2 = true;
            hasMegadropExplosion = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasClosingTicker = true;
            hasClosingTickerArrow = true;
            tickerLotScrollSpeed = 147.2f;
            tickerCustomScrollSpeed = 292.0635f;
            tickerBiddersScrollSpeed = 292.0635f;
            tickerCloseScrollSpeed = 471.7949f;
            tickerLoopSpacing = 110f;
            tickerClosingLoopSpacing = 40.5f;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web buyer";
            newText = "new buyer";
            tickerBiddersIntro = "";
            biddersElementSpacing = "   ";
            biddersPlaceSpacing = " ";
            defaultCustomTickerText = "it's easy to buy – dial the number – listen to the options – make your choice";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 16)
        {
            // Index 16: the choice set for the speed channel, matching index 15 apart from its
            // channel name.
            channelName = "Speed";
            sharedGraphicsSet = true;
            hasStart = true;
            hasPennies = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            hasXmas = true;
            hasMultiPulse = true;
            hasEffectsPrice = true;
            hasTimeOut = true;
            hasTimeOutScrollingClock = true;
            hasSpawnableClock = true;
            hasPlunge = true;
            hasClearancePlunge = true;
            hasMegadropDrop2 = true;
            hasMegadropExplosion = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasClosingTicker = true;
            hasClosingTickerArrow = true;
            tickerLotScrollSpeed = 147.2f;
            tickerCustomScrollSpeed = 292.0635f;
            tickerBiddersScrollSpeed = 292.0635f;
            tickerCloseScrollSpeed = 471.7949f;
            tickerLoopSpacing = 110f;
            tickerClosingLoopSpacing = 40.5f;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web buyer";
            newText = "new buyer";
            tickerBiddersIntro = "";
            biddersElementSpacing = "   ";
            biddersPlaceSpacing = " ";
            defaultCustomTickerText = "it's easy to buy – dial the number – listen to the options – make your choice";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 17)
        {
            // Indices 17 to 19 are falling sets with the phone-locked graphic, sold quantity,
            // price and quantity hiding, and the custom DOG text "SMASHING PRICES".
            channelName = "Bid";

            hasPhoneLockedGraphic = true;
            sharedGraphicsSet = true;
            hasPennies = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            hasRedGraphics = true;
            hasXmas = true;
            hasMultiPulse = true;
            hasEffectsPrice = true;
            canCollapse = true;
            hasTimeOut = true;
            hasTimeOutScrollingClock = true;
            hasSpawnableClock = true;
            hasQuantitySold = true;
            canHidePrice = true;
            canHideQuantity = true;
            hasPlunge = true;
            hasBells = true;
            hasClearancePlunge = true;
            hasMegadropDrop2 = true;
            hasMegadropExplosion = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasClosingTicker = true;
            hasCustomDOGText = true;
            defaultCustomDOGText = "SMASHING PRICES";
            hasClosingTickerArrow = true;
            tickerLotScrollSpeed = 147.2f;
            tickerCustomScrollSpeed = 292.0635f;
            tickerBiddersScrollSpeed = 292.0635f;
            tickerCloseScrollSpeed = 471.7949f;
            tickerLoopSpacing = 110f;
            tickerClosingLoopSpacing = 20.5f;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web buyer";
            newText = "new buyer";
            tickerBiddersIntro = "";
            biddersElementSpacing = "   ";
            biddersPlaceSpacing = " ";
            defaultCustomTickerText = "it's easy to buy – dial the number – listen to the message – press 1 to buy – everyone pays the closing price";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 18)
        {
            // Index 18: as index 17 for the drop channel, with a closing loop spacing of 40.5 in
            // place of 20.5.
            channelName = "Drop";

            hasPhoneLockedGraphic = true;
            sharedGraphicsSet = true;
            hasPennies = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            hasXmas = true;
            hasRedGraphics = true;
            hasMultiPulse = true;
            hasEffectsPrice = true;
            canCollapse = true;
            hasTimeOut = true;
            hasTimeOutScrollingClock = true;
            hasSpawnableClock = true;
            hasQuantitySold = true;
            canHidePrice = true;
            canHideQuantity = true;
            hasPlunge = true;
            hasBells = true;
            hasClearancePlunge = true;
            hasMegadropDrop2 = true;
            hasMegadropExplosion = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasClosingTicker = true;
            hasCustomDOGText = true;
            defaultCustomDOGText = "SMASHING PRICES";
            hasClosingTickerArrow = true;
            tickerLotScrollSpeed = 147.2f;
            tickerCustomScrollSpeed = 292.0635f;
            tickerBiddersScrollSpeed = 292.0635f;
            tickerCloseScrollSpeed = 471.7949f;
            tickerLoopSpacing = 110f;
            tickerClosingLoopSpacing = 40.5f;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web buyer";
            newText = "new buyer";
            tickerBiddersIntro = "";
            biddersElementSpacing = "   ";
            biddersPlaceSpacing = " ";
            defaultCustomTickerText = "it's easy to buy – dial the number – listen to the message – press 1 to buy – everyone pays the closing price";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 19)
        {
            // Index 19: as index 18 for the speed channel.
            channelName = "Speed";

            hasPhoneLockedGraphic = true;
            sharedGraphicsSet = true;
            hasPennies = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            hasMultiPulse = true;
            hasXmas = true;
            hasEffectsPrice = true;
            canCollapse = true;
            hasTimeOut = true;
            hasTimeOutScrollingClock = true;
            hasSpawnableClock = true;
            hasQuantitySold = true;
            canHidePrice = true;
            canHideQuantity = true;
            hasPlunge = true;
            hasBells = true;
            hasClearancePlunge = true;
            hasMegadropDrop2 = true;
            hasMegadropExplosion = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasClosingTicker = true;
            hasCustomDOGText = true;
            defaultCustomDOGText = "SMASHING PRICES";
            hasClosingTickerArrow = true;
            tickerLotScrollSpeed = 147.2f;
            tickerCustomScrollSpeed = 292.0635f;
            tickerBiddersScrollSpeed = 292.0635f;
            tickerCloseScrollSpeed = 471.7949f;
            tickerLoopSpacing = 110f;
            tickerClosingLoopSpacing = 40.5f;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web buyer";
            newText = "new buyer";
            tickerBiddersIntro = "";
            biddersElementSpacing = "   ";
            biddersPlaceSpacing = " ";
            defaultCustomTickerText = "it's easy to buy – dial the number – listen to the message – press 1 to buy – everyone pays the closing price";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 20)
        {
            // Indices 20 to 22 are choice sets with the phone-locked graphic and custom DOG text
            // but without collapse, sold quantity or hiding.
            channelName = "Bid";

            hasPhoneLockedGraphic = true;
            sharedGraphicsSet = true;
            hasPennies = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            hasMultiPulse = true;
            hasXmas = true;
            hasEffectsPrice = true;
            hasTimeOut = true;
            hasTimeOutScrollingClock = true;
            hasSpawnableClock = true;
            hasPlunge = true;
            hasBells = true;
            hasClearancePlunge = true;
            hasMegadropDrop2 = true;
            hasMegadropExplosion = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasClosingTicker = true;
            hasCustomDOGText = true;
            defaultCustomDOGText = "SMASHING PRICES";
            hasClosingTickerArrow = true;
            tickerLotScrollSpeed = 147.2f;
            tickerCustomScrollSpeed = 292.0635f;
            tickerBiddersScrollSpeed = 292.0635f;
            tickerCloseScrollSpeed = 471.7949f;
            tickerLoopSpacing = 110f;
            tickerClosingLoopSpacing = 20.5f;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web buyer";
            newText = "new buyer";
            tickerBiddersIntro = "";
            biddersElementSpacing = "   ";
            biddersPlaceSpacing = " ";
            defaultCustomTickerText = "it's easy to buy – dial the number – listen to the options – make your choice";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 21)
        {
            // Index 21: as index 20 for the drop channel, without bells and with a closing loop
            // spacing of 40.5.
            channelName = "Drop";

            hasPhoneLockedGraphic = true;
            sharedGraphicsSet = true;
            hasPennies = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            hasMultiPulse = true;
            hasXmas = true;
            hasEffectsPrice = true;
            hasTimeOut = true;
            hasTimeOutScrollingClock = true;
            hasSpawnableClock = true;
            hasPlunge = true;
            hasClearancePlunge = true;
            hasMegadropDrop2 = true;
            hasMegadropExplosion = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasClosingTicker = true;
            hasCustomDOGText = true;
            defaultCustomDOGText = "SMASHING PRICES";
            hasClosingTickerArrow = true;
            tickerLotScrollSpeed = 147.2f;
            tickerCustomScrollSpeed = 292.0635f;
            tickerBiddersScrollSpeed = 292.0635f;
            tickerCloseScrollSpeed = 471.7949f;
            tickerLoopSpacing = 110f;
            tickerClosingLoopSpacing = 40.5f;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web buyer";
            newText = "new buyer";
            tickerBiddersIntro = "";
            biddersElementSpacing = "   ";
            biddersPlaceSpacing = " ";
            defaultCustomTickerText = "it's easy to buy – dial the number – listen to the options – make your choice";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 22)
        {
            // Index 22: as index 21 for the speed channel.
            channelName = "Speed";

            hasPhoneLockedGraphic = true;
            sharedGraphicsSet = true;
            hasPennies = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            hasMultiPulse = true;
            hasXmas = true;
            hasEffectsPrice = true;
            hasTimeOut = true;
            hasTimeOutScrollingClock = true;
            hasSpawnableClock = true;
            hasPlunge = true;
            hasClearancePlunge = true;
            hasMegadropDrop2 = true;
            hasMegadropExplosion = true;
            hasLotTicker = true;
            hasCustomTicker = true;
            hasBiddersTicker = true;
            hasClosingTicker = true;
            hasCustomDOGText = true;
            defaultCustomDOGText = "SMASHING PRICES";
            hasClosingTickerArrow = true;
            tickerLotScrollSpeed = 147.2f;
            tickerCustomScrollSpeed = 292.0635f;
            tickerBiddersScrollSpeed = 292.0635f;
            tickerCloseScrollSpeed = 471.7949f;
            tickerLoopSpacing = 110f;
            tickerClosingLoopSpacing = 40.5f;
            tickerLotStartPosition = 1772;
            tickerCustomStartPosition = 1772;
            webText = "web buyer";
            newText = "new buyer";
            tickerBiddersIntro = "";
            biddersElementSpacing = "   ";
            biddersPlaceSpacing = " ";
            defaultCustomTickerText = "it's easy to buy – dial the number – listen to the options – make your choice";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 23)
        {
            // Indices 23 to 25 use their own phone-number style and cycling choices. They have
            // only the custom and bidders tickers, at 143.87, starting at 1343. The lot and close
            // speeds stay at the reset value of 0.
            channelName = "Bid";
            sharedGraphicsSet = true;

            hasBidShoppingPhoneNumber = true;
            hasPhoneLockedGraphic = true;
            hasPennies = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            hasMultiPulse = true;
            hasTimeOut = true;
            hasTimeOutTextClock = true;
            hasSpawnableClock = true;
            canCollapse = true;
            canCycleChoices = true;
            hasQuantitySold = true;
            canHidePrice = true;
            canHideQuantity = true;
            hasEffectsPrice = true;
            hasEffectsQuantity = true;
            hasPlunge = true;
            hasBells = true;
            hasClearancePlunge = true;
            hasMegadropDrop2 = true;
            hasInfoStrap = true;
            hasBiddersTicker = true;
            hasCustomTicker = true;
            tickerCustomScrollSpeed = 143.865740f;
            tickerBiddersScrollSpeed = 143.865740f;
            tickerLoopSpacing = 110f;
            tickerCustomStartPosition = 1343;
            webText = "web buyer";
            newText = "new buyer";
            tickerBiddersIntro = "";
            biddersElementSpacing = "   ";
            biddersPlaceSpacing = " ";
            defaultCustomTickerText = "buying is easy with bid – dial the number – listen to the message – press 1 to confirm your purchase – there's no need to register and everyone pays the lowest price";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 24)
        {
            // Index 24: as index 23 for the drop channel, differing only in the default custom
            // ticker text.
            channelName = "Drop";
            sharedGraphicsSet = true;

            hasBidShoppingPhoneNumber = true;
            hasPhoneLockedGraphic = true;
            hasPennies = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            hasMultiPulse = true;
            hasTimeOut = true;
            hasTimeOutTextClock = true;
            hasSpawnableClock = true;
            canCollapse = true;
            canCycleChoices = true;
            hasQuantitySold = true;
            canHidePrice = true;
            canHideQuantity = true;
            hasEffectsPrice = true;
            hasEffectsQuantity = true;
            hasPlunge = true;
            hasBells = true;
            hasClearancePlunge = true;
            hasMegadropDrop2 = true;
            hasInfoStrap = true;
            hasBiddersTicker = true;
            hasCustomTicker = true;
            tickerCustomScrollSpeed = 143.865740f;
            tickerBiddersScrollSpeed = 143.865740f;
            tickerLoopSpacing = 110f;
            tickerCustomStartPosition = 1343;
            webText = "web buyer";
            newText = "new buyer";
            tickerBiddersIntro = "";
            biddersElementSpacing = "   ";
            biddersPlaceSpacing = " ";
            defaultCustomTickerText = "buying is easy with price drop – dial the number – listen to the message – press 1 to confirm your purchase – there's no need to register and everyone pays the lowest price";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 25)
        {
            // Index 25: as index 23 for the speed channel, again differing only in its ticker
            // text.
            channelName = "Speed";
            sharedGraphicsSet = true;

            hasBidShoppingPhoneNumber = true;
            hasPhoneLockedGraphic = true;
            hasPennies = true;
            hasPulsingPrice = true;
            hasPulsingQuantity = true;
            hasMultiPulse = true;
            hasTimeOut = true;
            hasTimeOutTextClock = true;
            hasSpawnableClock = true;
            canCollapse = true;
            canCycleChoices = true;
            hasQuantitySold = true;
            canHidePrice = true;
            canHideQuantity = true;
            hasEffectsPrice = true;
            hasEffectsQuantity = true;
            hasPlunge = true;
            hasBells = true;
            hasClearancePlunge = true;
            hasMegadropDrop2 = true;
            hasInfoStrap = true;
            hasBiddersTicker = true;
            hasCustomTicker = true;
            tickerCustomScrollSpeed = 143.865740f;
            tickerBiddersScrollSpeed = 143.865740f;
            tickerLoopSpacing = 110f;
            tickerCustomStartPosition = 1343;
            webText = "web buyer";
            newText = "new buyer";
            tickerBiddersIntro = "";
            biddersElementSpacing = "   ";
            biddersPlaceSpacing = " ";
            defaultCustomTickerText = "buying is easy with speed auction – dial the number – listen to the message – press 1 to confirm your purchase – there's no need to register and everyone pays the lowest price";
            tickerBiddersMinimum = 3;
        }
        else if (graphicsChoice == 26)
        {
            // Index 26: the rising set with the pence phone number and split boards. It has only
            // the lot ticker, so the bidders minimum and default custom text keep their reset
            // values.
            channelName = "BidUp";

            hasPencePhoneNumber = true;
            hasGuide = true;
            hasQuantityBox = true;
            hasRedGraphics = true;
            hasXmas = true;
            hasTimeOut = true;
            hasClockMeter = true;
            hasTimeOutTextClock = true;
            hasSplitBoards = true;
            hasAlternateDOGs = true;
            hasLotTicker = true;
            tickerLotScrollSpeed = 204.44444f;
            tickerLoopSpacing = 96;
            tickerLotStartPosition = 1772;
            webText = "web bid";
            newText = "new bid";
        }
    }

    /// <summary>
    /// Returns the graphics flags listed here to false and the ticker values to zero or empty
    /// before GraphicsDetails applies a new set. squashPriceAt goes back to 1000, not zero.
    /// </summary>
    void GraphicsDetailsReset()
    {
        sharedGraphicsSet = false;
        hasOldPhoneNumber = false;
        hasPencePhoneNumber = false;
        hasBidShoppingPhoneNumber = false;
        hasPhoneLockedGraphic = false;
        hasGuide = false;
        hasStart = false;
        hasPennies = false;
        hasSquashingPrice = false;
        squashPriceAt = 1000;
        hasQuantityBox = false;
        hasFadingQuantity = false;
        quantityCanShowZero = false;
        hasRedGraphics = false;
        hasXmas = false;
        canSwapColours = false;
        canCycleChoices = false;
        hasQuantitySold = false;
        canHidePrice = false;
        canHideQuantity = false;
        hasTimeOut = false;
        hasTimeOutHundredths = false;
        hasTimeOutScrollingClock = false;
        hasClockMeter = false;
        hasTimeOutTextClock = false;
        hasSpawnableClock = false;
        hasAlternateDOGs = false;
        hasCustomDOGText = false;
        hasPulsingPrice = false;
        hasPulsingQuantity = false;
        hasPulsingPhone = false;
        hasPulsingClock = false;
        hasMultiPulse = false;
        hasEffectsPrice = false;
        hasEffectsQuantity = false;
        hasEffectsCoins = false;
        hasEffectsSnow = false;
        hasPlunge = false;
        hasAvalanche1 = false;
        hasAvalanche2 = false;
        hasBells = false;
        hasRaceCarPlunge = false;
        hasRaceLightsPlunge = false;
        hasClearancePlunge = false;
        hasMegadropBid = false;
        hasMegadropDrop1 = false;
        hasMegadropDrop2 = false;
        hasRaceLights = false;
        hasBidsIn = false;
        hasAltFont = false;
        hasReversedLeaderboard = false;
        hasSplitBoards = false;
        hasLotTicker = false;
        hasCustomTicker = false;
        hasBiddersTicker = false;
        hasClosingTicker = false;
        hasInfoStrap = false;
        tickerLotScrollSpeed = 0;
        tickerCustomScrollSpeed = 0;
        tickerBiddersScrollSpeed = 0;
        tickerCloseScrollSpeed = 0;
        tickerLoopSpacing = 0;
        tickerClosingLoopSpacing = 0;
        biddersElementSpacing = "";
        biddersPlaceSpacing = "";
        tickerBiddersIntro = "";
        hasCustomTickerArrow = false;
        hasClosingTickerArrow = false;
        webText = "";
        newText = "";
        tickerLotStartPosition = 0;
        tickerCustomStartPosition = 0;
        defaultCustomTickerText = "";
        tickerBiddersMinimum = 0;
    }

    void AssignGraphicsOnClick(string graphicsID)
    {
    }

    /// <summary>
    /// Always rebuilds the studio list from currentStudioChannel. The rebuild turns the studio
    /// toggles off, so a studio must be picked again after each page-1 submission.
    /// </summary>
    void StudioChoiceStart()
    {
        PopulateStudioSelectionList(currentStudioChannel);
    }

    /// <summary>
    /// Shows the studio toggles for one channel tab and lays them out with the same start position
    /// and spacing as the graphics row. Unlike the graphics list, it neither resizes a scroll area
    /// nor records the channel.
    /// </summary>
    public void PopulateStudioSelectionList(string channelName)
    {
        studioButtonsPlaced = 0;
        studioChoiceToggleGroup.SetAllTogglesOff(true);
        foreach (Toggle t in studioChoiceButton)
        {
            t.gameObject.SetActive(false);
        }

        // "bid" shows 10, 0, 1, 2, 9 and 11; "drop" shows 3, 4, 5, 16, 12 and 13; "speed" shows
        // 15, 6, 7, 8, 14 and 17. Any other name leaves every studio hidden.
        if (channelName == "bid")
        {
            studioChoiceButton[10].gameObject.SetActive(true);
            studioChoiceButton[0].gameObject.SetActive(true);
            studioChoiceButton[1].gameObject.SetActive(true);
            studioChoiceButton[2].gameObject.SetActive(true);
            studioChoiceButton[9].gameObject.SetActive(true);
            studioChoiceButton[11].gameObject.SetActive(true);

            studioChoiceButton[10].GetComponent<RectTransform>().localPosition = buttonPositionInitial;
            studioButtonsPlaced++;
            studioChoiceButton[0].GetComponent<RectTransform>().localPosition =
                new Vector2(buttonPositionInitial.x + buttonOffset * studioButtonsPlaced, buttonPositionInitial.y);
            studioButtonsPlaced++;
            studioChoiceButton[1].GetComponent<RectTransform>().localPosition =
                new Vector2(buttonPositionInitial.x + buttonOffset * studioButtonsPlaced, buttonPositionInitial.y);
            studioButtonsPlaced++;
            studioChoiceButton[2].GetComponent<RectTransform>().localPosition =
                new Vector2(buttonPositionInitial.x + buttonOffset * studioButtonsPlaced, buttonPositionInitial.y);
            studioButtonsPlaced++;
            studioChoiceButton[9].GetComponent<RectTransform>().localPosition =
                new Vector2(buttonPositionInitial.x + buttonOffset * studioButtonsPlaced, buttonPositionInitial.y);
            studioButtonsPlaced++;
            studioChoiceButton[11].GetComponent<RectTransform>().localPosition =
                new Vector2(buttonPositionInitial.x + buttonOffset * studioButtonsPlaced, buttonPositionInitial.y);
            studioButtonsPlaced++;
            return;
        }

        if (channelName == "drop")
        {
            studioChoiceButton[3].gameObject.SetActive(true);
            studioChoiceButton[4].gameObject.SetActive(true);
            studioChoiceButton[5].gameObject.SetActive(true);
            studioChoiceButton[16].gameObject.SetActive(true);
            studioChoiceButton[12].gameObject.SetActive(true);
            studioChoiceButton[13].gameObject.SetActive(true);

            studioChoiceButton[3].GetComponent<RectTransform>().localPosition = buttonPositionInitial;
            studioButtonsPlaced++;
            studioChoiceButton[4].GetComponent<RectTransform>().localPosition =
                new Vector2(buttonPositionInitial.x + buttonOffset * studioButtonsPlaced, buttonPositionInitial.y);
            studioButtonsPlaced++;
            studioChoiceButton[5].GetComponent<RectTransform>().localPosition =
                new Vector2(buttonPositionInitial.x + buttonOffset * studioButtonsPlaced, buttonPositionInitial.y);
            studioButtonsPlaced++;
            studioChoiceButton[16].GetComponent<RectTransform>().localPosition =
                new Vector2(buttonPositionInitial.x + buttonOffset * studioButtonsPlaced, buttonPositionInitial.y);
            studioButtonsPlaced++;
            studioChoiceButton[12].GetComponent<RectTransform>().localPosition =
                new Vector2(buttonPositionInitial.x + buttonOffset * studioButtonsPlaced, buttonPositionInitial.y);
            studioButtonsPlaced++;
            studioChoiceButton[13].GetComponent<RectTransform>().localPosition =
                new Vector2(buttonPositionInitial.x + buttonOffset * studioButtonsPlaced, buttonPositionInitial.y);
            studioButtonsPlaced++;
            return;
        }

        if (channelName == "speed")
        {
            studioChoiceButton[15].gameObject.SetActive(true);
            studioChoiceButton[6].gameObject.SetActive(true);
            studioChoiceButton[7].gameObject.SetActive(true);
            studioChoiceButton[8].gameObject.SetActive(true);
            studioChoiceButton[14].gameObject.SetActive(true);
            studioChoiceButton[17].gameObject.SetActive(true);

            studioChoiceButton[15].GetComponent<RectTransform>().localPosition = buttonPositionInitial;
            studioButtonsPlaced++;
            studioChoiceButton[6].GetComponent<RectTransform>().localPosition =
                new Vector2(buttonPositionInitial.x + buttonOffset * studioButtonsPlaced, buttonPositionInitial.y);
            studioButtonsPlaced++;
            studioChoiceButton[7].GetComponent<RectTransform>().localPosition =
                new Vector2(buttonPositionInitial.x + buttonOffset * studioButtonsPlaced, buttonPositionInitial.y);
            studioButtonsPlaced++;
            studioChoiceButton[8].GetComponent<RectTransform>().localPosition =
                new Vector2(buttonPositionInitial.x + buttonOffset * studioButtonsPlaced, buttonPositionInitial.y);
            studioButtonsPlaced++;
            studioChoiceButton[14].GetComponent<RectTransform>().localPosition =
                new Vector2(buttonPositionInitial.x + buttonOffset * studioButtonsPlaced, buttonPositionInitial.y);
            studioButtonsPlaced++;
            studioChoiceButton[17].GetComponent<RectTransform>().localPosition =
                new Vector2(buttonPositionInitial.x + buttonOffset * studioButtonsPlaced, buttonPositionInitial.y);
            studioButtonsPlaced++;
        }
    }

    /// <summary>
    /// Finds the selected studio toggle and, if one is on, applies its flags and starts the
    /// handoff. Page 3's Next button and GetGraphicsChoice both call it.
    /// </summary>
    public void GetStudioChoice()
    {
        if (!studioChoiceToggleGroup.AnyTogglesOn())
        {
            WarningBox(errorStudio);
            studioChoiceIsValid = false;
        }
        else
        {
            // The first toggle that is on, in array order, wins, and its array index becomes
            // studioChoice.
            for (int i = 0; i < studioChoiceButton.Length; i++)
            {
                if (studioChoiceButton[i].isOn)
                {
                    studioChoice = i;
                    studioChoiceIsValid = true;
                    break;
                }
            }
        }

        if (studioChoiceIsValid)
        {
            StudioDetailsReset();
            StudioDetails();
            // Instance is set just before the scene load so the auction scene can read all the
            // values collected here.
            Instance = this;
            StartCoroutine(GoToAuctionScreen(0.5f));
        }
    }

    /// <summary>
    /// Maps a studio index to screen and angle flags. It only sets values, so StudioDetailsReset
    /// must run first, and an index with no block keeps every flag false. has3D is false for every
    /// studio index.
    /// </summary>
    void StudioDetails()
    {
        // Index 0 has no screens and no right angle. Index 1 and index 10 are the only studios
        // with the bid-high screen.
        if (studioChoice == 0)
        {
            hasScreenLot = false;
            hasScreenMegadrop = false;
            hasScreenClearance = false;
            hasScreenBidHigh = false;
            hasAnglesLeft = true;
            hasAnglesCentre = true;
            has3D = false;
        }

        if (studioChoice == 1)
        {
            hasScreenLot = true;
            hasScreenMegadrop = true;
            hasScreenClearance = true;
            hasScreenBidHigh = true;
            hasAnglesLeft = true;
            hasAnglesCentre = true;
            hasAnglesRight = true;
            has3D = false;
        }

        if (studioChoice == 2)
        {
            hasScreenLot = true;
            hasScreenMegadrop = true;
            hasScreenClearance = true;
            hasAnglesLeft = true;
            hasAnglesCentre = true;
            hasAnglesRight = true;
        }

        if (studioChoice == 4)
        {
            hasScreenLot = true;
            hasScreenMegadrop = true;
            hasScreenClearance = true;
            hasAnglesLeft = true;
            hasAnglesCentre = true;
            hasAnglesRight = true;
        }

        if (studioChoice == 5)
        {
            hasScreenLot = true;
            hasScreenMegadrop = true;
            hasScreenClearance = true;
            hasAnglesLeft = true;
            hasAnglesCentre = true;
            hasAnglesRight = true;
        }

        if (studioChoice == 6)
        {
            hasScreenLot = true;
            hasScreenClearance = true;
            hasAnglesLeft = true;
            hasAnglesCentre = true;
            hasAnglesRight = true;
        }

        if (studioChoice == 7)
        {
            hasScreenLot = true;
            hasAnglesLeft = true;
            hasAnglesCentre = true;
            hasAnglesRight = true;
        }

        if (studioChoice == 8)
        {
            hasScreenLot = true;
            hasScreenMegadrop = true;
            hasAnglesLeft = true;
            hasAnglesCentre = true;
            hasAnglesRight = true;
        }

        if (studioChoice == 9)
        {
            hasScreenLot = true;
            hasScreenMegadrop = true;
            hasScreenClearance = true;
            hasAnglesLeft = true;
            hasAnglesCentre = true;
            hasAnglesRight = true;
        }

        if (studioChoice == 10)
        {
            hasScreenLot = true;
            hasScreenMegadrop = true;
            hasScreenClearance = true;
            hasScreenBidHigh = true;
            hasAnglesLeft = true;
            hasAnglesCentre = true;
            hasAnglesRight = true;
        }

        if (studioChoice == 12)
        {
            hasScreenLot = true;
            hasAnglesLeft = true;
            hasAnglesCentre = true;
            hasAnglesRight = true;
        }

        if (studioChoice == 14)
        {
            hasScreenLot = true;
            hasAnglesLeft = true;
            hasAnglesCentre = true;
            hasAnglesRight = true;
        }

        // Index 15 is the only studio without the left angle.
        if (studioChoice == 15)
        {
            hasScreenLot = true;
            hasScreenClearance = true;
            hasAnglesCentre = true;
            hasAnglesRight = true;
        }

        if (studioChoice == 16)
        {
            hasScreenLot = true;
            hasScreenMegadrop = true;
            hasScreenClearance = true;
            hasAnglesLeft = true;
            hasAnglesCentre = true;
            hasAnglesRight = true;
        }
    }

    /// <summary>
    /// Clears every screen and angle flag, including has3D, so the next StudioDetails starts from
    /// all false.
    /// </summary>
    void StudioDetailsReset()
    {
        hasScreenLot = false;
        hasScreenMegadrop = false;
        hasScreenClearance = false;
        hasScreenBidHigh = false;
        hasAnglesLeft = false;
        hasAnglesCentre = false;
        hasAnglesRight = false;
        has3D = false;
    }

    /// <summary>
    /// Makes the loading image fully transparent, swaps in the sprite for the chosen graphics set
    /// and enables it. It then fades to opaque over waitTime seconds and loads the auction scene
    /// once the fade has run its length.
    /// </summary>
    IEnumerator GoToAuctionScreen(float waitTime)
    {
        // Alpha is zeroed before the image is enabled so it cannot flash at full opacity for a
        // frame before CrossFadeAlpha starts.
        loadingScreen.canvasRenderer.SetAlpha(0.0f);
        loadingScreen.sprite = loadingImage[graphicsChoice];
        loadingScreen.enabled = true;
        loadingScreen.CrossFadeAlpha(1.0f, waitTime, false);

        yield return new WaitForSeconds(waitTime);
        SceneManager.LoadScene("AuctionScreen");
    }

    /// <summary>
    /// Reads a campaign's header line: the info text, the graphics index and the studio index,
    /// split on '|'. It shows the matching preview sprites, records the campaign number and the lot
    /// count, and leaves the lot lines for StartCampaign. The file is split again on every call.
    /// </summary>
    public void LoadCampaignDetails(int campaignNumber)
    {
        campaignRows[campaignNumber] = campaignLots[campaignNumber].text.Split('\n');
        campaignDetails = campaignRows[campaignNumber][0].Split('|');
        textCampaignInfo.text = campaignDetails[0];
        graphicsChoice = int.Parse(campaignDetails[1]);
        studioChoice = int.Parse(campaignDetails[2]);
        campaignGraphics.sprite = availableGraphics[graphicsChoice];
        campaignStudio.sprite = availableStudios[studioChoice];
        currentCampaign = campaignNumber;
        // Every split line except the header counts as a lot.
        campaignLength = campaignRows[campaignNumber].Length - 1;
        currentCampaignAuction = 0;
    }

    /// <summary>
    /// Starts the campaign loaded by LoadCampaignDetails, which must run first because it supplies
    /// the rows, graphicsChoice and studioChoice used here. Every lot line is parsed into the
    /// parallel lists, the graphics and studio flags are applied, and the handoff starts the same
    /// way as in GetStudioChoice.
    /// </summary>
    public void StartCampaign()
    {
        for (int i = 1; i < campaignRows[currentCampaign].Length; i++)
        {
            campaignDetails = campaignRows[currentCampaign][i].Split('|');
            campaignLotDescriptions.Add(campaignDetails[1]);
            campaignGuidePrices.Add(decimal.Parse(campaignDetails[2]));
            campaignQuantities.Add(int.Parse(campaignDetails[3]));
            // bool.Parse accepts "True" or "False" in any letter case, with surrounding white
            // space.
            campaignAuctionIsRising.Add(bool.Parse(campaignDetails[4]));
            campaignPostageCharges.Add(decimal.Parse(campaignDetails[5]));
            campaignPhoneParts1.Add(campaignDetails[6]);
            campaignPhoneParts2.Add(campaignDetails[7]);
            campaignPhoneParts3.Add(campaignDetails[8]);
            campaignPhoneCharges.Add(decimal.Parse(campaignDetails[9]));
        }

        // The same reset-then-apply order as the normal path, so stale flags from earlier choices
        // are cleared.
        GraphicsDetailsReset();
        GraphicsDetails();
        StudioDetailsReset();
        StudioDetails();

        // Campaign lots are handed over as plain falling auctions: the choice, rising and timed
        // flags are cleared whatever the page-1 toggles last said.
        isCampaignMode = true;
        auctionIsChoice = false;
        auctionIsRising = false;
        auctionIsTimed = false;
        Instance = this;
        StartCoroutine(GoToAuctionScreen(0.5f));
    }

    /// <summary>
    /// Shows a message and locks the setup until the user acknowledges it. It disables the panels
    /// and the Back and Next buttons and dims each channel tab to alpha 24 of 255. It also clears
    /// all three validity flags, so a later step cannot proceed on an earlier success.
    /// </summary>
    void WarningBox(string errorMessage)
    {
        displayErrorMessage.text = errorMessage;
        messageBox.SetActive(true);
        auctionDetailsPanel.interactable = false;
        graphicsPanel.interactable = false;
        foreach (Button channelButton in graphicsSetChannels)
        {
            // GetComponentsInChildren includes the button's own Image if it has one, so index 1 is
            // the second Image found. Each channel button must have at least two.
            channelButton.GetComponentsInChildren<Image>()[1].color = new Color32(255, 255, 255, 24);
        }

        foreach (Button channelButton in studioSetChannels)
        {
            channelButton.GetComponentsInChildren<Image>()[1].color = new Color32(255, 255, 255, 24);
        }

        backButton.interactable = false;
        nextButton.interactable = false;
        auctionIsValid = false;
        graphicsChoiceIsValid = false;
        studioChoiceIsValid = false;
    }

    /// <summary>
    /// Undoes WarningBox's locking and dimming, with the tabs back to full alpha. It leaves the
    /// validity flags false, so the user must submit the page again.
    /// </summary>
    public void WarningBoxAcknowledge()
    {
        messageBox.SetActive(false);
        auctionDetailsPanel.interactable = true;
        graphicsPanel.interactable = true;
        foreach (Button channelButton in graphicsSetChannels)
        {
            channelButton.GetComponentsInChildren<Image>()[1].color = new Color32(255, 255, 255, 255);
        }

        foreach (Button channelButton in studioSetChannels)
        {
            channelButton.GetComponentsInChildren<Image>()[1].color = new Color32(255, 255, 255, 255);
        }

        backButton.interactable = true;
        nextButton.interactable = true;
    }
}
