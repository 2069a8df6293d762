/*
 * Holds the shared state of the partial Auction class (colours, phone-line slots, caller and
 * pricing parameters, per-choice arrays for choice mode, timers, bidder lists and ticker presets)
 * and routes keyboard shortcuts onto the UI. KeyboardInputs maps named input-manager buttons onto
 * existing controls, either flipping a Toggle through KeyboardToggles or firing a Button through
 * KeyboardButtons. A key press therefore runs the same listeners a mouse click would. The pulse
 * and effects handlers copy each toggle's state into an Animator bool on the currently selected
 * graphics set. GetButtonDown is only true on the frame the button went down, so KeyboardInputs
 * has to be polled every frame to catch presses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Auction : MonoBehaviour {
	
	#region Variables.

	// Colour variables to solve the turning-green issue.
	Color32 colourBackgroundBid = new Color32 (235, 115, 19, 255); // PrimaryOrange
	Color32 colourBackgroundDrop = new Color32 (83, 14, 107, 255); // PrimaryPurple
	Color32 colourBackgroundSpeed = new Color32 (180, 0, 0, 255); // PrimaryRed
	Color32 colourInputBid = new Color32 (255, 119, 0, 192); // PrimaryOrange with alpha 75%
	Color32 colourInputDrop = new Color32(167, 26, 255, 192); // PrimaryPurple with alpha 75%
	Color32 colourInputSpeed = new Color32(255, 0, 0, 192);	// SpeedRed with alpha 75%
	Color32 colourInputFields = new Color32 (255, 255, 255, 26); // White with alpha 10%
	Color colourLineAvailable = new Color(0, 0, 0, 0); // Transparent
	Color32 colourLineBusy = new Color32(255, 128, 0, 255); // Orange
	Color32 colourBidPlaced = new Color32(0, 200, 0, 255); // Bright Green
	Color32 colourNoBidPlaced = new Color32(255, 0, 0, 255); // Bright Red


	// Phone lines related variables.
	bool[] callerOnLine = new bool[25];
	/// <summary>
	/// callerOnLine above has a fixed 25 entries, so any line number taken from this list and used
	/// to index it must fall between 0 and 24.
	/// </summary>
	List<int> availablePhoneLines = new List<int>();


	// Variables used to simulate caller behaviour.
	float bidProbability = 0.9f;
	float targetTime = 480f;


	// Quantity related variables.
	float[] savingInterestCoefficients = new float[] {1.00853555e-002f, 1.18996814e-001f, -6.745704e-001f, 4.867874f, -6.4723163f, 1.7203997f, 1.4297385f};
	/// <summary>
	/// If evaluated with AuctionReport.EvaluatePolynomial, entry 0 is the constant term and entry i
	/// multiplies x to the power i. The two six-entry arrays then give degree-five curves and
	/// savingInterestCoefficients a degree-six one, so reordering or dropping entries changes the
	/// curve.
	/// </summary>
	float[] startingQuantityFallingCoefficients = new float[]{ 3.24842240e-001f, 7.20826630e-003f, 3.43321020e-006f, -3.52539220e-008f, 4.54855100e-011f, -1.80967900e-014f };
	float[] startingQuantityRisingCoefficients = new float[]{ -3.9916620e-001f, 3.56593340e-001f, -3.4481492e-002f, 1.55851870e-003f, -2.9752440e-005f, 2.03875620e-007f };


	// Multiplier for the rising mode.
	float risingPriceMultiplier = 0.2f;


	// Quantity multiplier for the megadrop.
	float megadropMultiplier = 1f;
	

	// The economics of the sale must be in decimals to prevent rounding errors.
	decimal unitCostDivider = 5.4m;
	/// <summary>
	/// The m suffix makes these exact decimal literals, whereas 5.4 as a float or double has no
	/// exact binary value.
	/// </summary>
	decimal postageCostDivider = 1.8m;
	decimal phoneRevenueDivider = 1.58m;


	// Choice mode related variables.
	int[] choicesCurrentQuantity = new int[5];
	/// <summary>
	/// Choice-mode arrays hold five entries, indexed 0 to 4 in the same order as the trigger names
	/// A to E below, so a choice's index must mean the same slot in every array.
	/// </summary>
	bool[] choicesLimited = new bool[5];
	/// <summary>
	/// Every slot starts out marked as gone, so a choice counts as unavailable until something sets
	/// its entry to false.
	/// </summary>
	bool[] choicesGone = new bool[]{ true, true, true, true, true };
	List<int> choicesToChooseFrom = new List<int>();
	List<int> availableChoices = new List<int>();
	List<bool> choicesShown = new List<bool>();
	/// <summary>
	/// Starts as five null references until each graphic is assigned.
	/// </summary>
	GameObject[] choicesLimitedGraphic = new GameObject[5];
	int[] choicesBidsPlaced = new int[5];
	string[] choiceLimitedTriggers = new string[] {"ChoiceALimited", "ChoiceBLimited", "ChoiceCLimited", "ChoiceDLimited", "ChoiceELimited"};
	string[] choiceSoldTriggers = new string[]{ "ChoiceASold", "ChoiceBSold", "ChoiceCSold", "ChoiceDSold", "ChoiceESold" };


	// Timeout related variables.
	float timeRemaining = 241f;
	float timeoutTimeRemaining = 120f;


	#endregion


	// Functions for interactive elements.
	#region Button & Toggle Functions.

	public void PulseClock() {
		// Turning the clock pulse on clears the other three pulse toggles so only one pulse runs.
		// When multi-pulse is enabled, holding either Shift key skips the clearing and lets pulses
		// combine. Setting isOn on a Toggle raises its onValueChanged, so clearing them also runs
		// their own handlers.
		if (pulseToggleClock.isOn) {
			// graphicsChoice indexes animsGraphics, so it must be a valid index into that array.
			animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool ("PulseClock", true);
			if (AuctionSetup.Instance.hasMultiPulse) {
				if (!Input.GetKey (KeyCode.LeftShift) && !Input.GetKey (KeyCode.RightShift)) {
					pulseTogglePrice.isOn = false;
					pulseTogglePhone.isOn = false;
					pulseToggleQuantity.isOn = false;
				}
			} else {
				pulseTogglePrice.isOn = false;
				pulseTogglePhone.isOn = false;
				pulseToggleQuantity.isOn = false;
			}
		} else {
			animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool ("PulseClock", false);
		}
	}

	IEnumerator StartPulse(string pulseType, float waitTime) {
		yield return new WaitForSeconds (waitTime);
	}

	/// <summary>
	/// Copies the toggle state into the matching Animator bool of the selected graphics set; the
	/// three methods below follow the same pattern for their own parameters.
	/// </summary>
	public void EffectsPrice() {if (effectsTogglePrice.isOn) {
			animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool ("EffectsPrice", true); 
		} else {
			animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool ("EffectsPrice", false); 
		}
	}
	public void EffectsQuantity() {
		if (effectsToggleQuantity.isOn) {
			animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool ("EffectsQuantity", true);
		} else {
			animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool ("EffectsQuantity", false);
		}
	}
	public void EffectsCoins() {
		if (effectsToggleCoins.isOn) {
			animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool ("EffectsCoins", true);
		} else {
			animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool ("EffectsCoins", false);
		}
	}
	public void EffectsSnow() {
		if (effectsToggleSnow.isOn) {
			animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool ("EffectsSnow", true);
		} else {
			animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool ("EffectsSnow", false);
		}
	}

	/// <summary>
	/// Matching is exact and case-sensitive; any argument other than "music" or "sfx" saves
	/// nothing.
	/// </summary>
	public void SaveVolumeLevels(string musicOrSFX) {
		if (musicOrSFX == "music") {
			PlayerPrefs.SetFloat ("MusicVolume", sliderMusic.value);
		} else if (musicOrSFX == "sfx") {
			PlayerPrefs.SetFloat ("SFXVolume", sliderSFX.value);
		}
	}

	void KeyboardInputs() {
		// Shortcuts are ignored while any of these four input fields has focus, so letters typed
		// into them are not also read as commands.
		if (!tickerInputCustom.isFocused && !tickerInputInfoStrap.isFocused && !fallInputTargetPrice.isFocused && !dogInputCustom.isFocused) {
			// Each check is a separate if rather than else-if, so several shortcuts whose buttons
			// go down in the same frame all fire.
			if (Input.GetButtonDown("LeadingBids")) {
				KeyboardToggles (risingToggleLeaderboard);
			} if (Input.GetButtonDown("Outbid")) {
				KeyboardToggles (risingToggleOutbid);
			} if (Input.GetButtonDown("TopBid")) {
				// With split boards on, the same key drives the box toggle instead of the plain
				// top-bid toggle.
				if (AuctionSetup.Instance.hasSplitBoards) {
					KeyboardToggles (risingToggleTopBidBox);
				} else {
					KeyboardToggles (risingToggleTopBid);
				}
			} if (Input.GetButtonDown("BidsIn")) {
				KeyboardToggles (risingToggleBidsIn);
			} if (Input.GetButtonDown("CustomTicker")) {
				// The two Shift tests are exact opposites, so exactly one branch runs: a plain
				// press flips the custom ticker, while Shift plus the key invokes its update
				// button.
				if (!Input.GetKey (KeyCode.LeftShift) && !Input.GetKey (KeyCode.RightShift)) {
					KeyboardToggles (tickerToggleCustom);
				}
				if (Input.GetKey (KeyCode.LeftShift) || Input.GetKey (KeyCode.RightShift)) {
					KeyboardButtons (tickerButtonCustomUpdate);
				}
			} if (Input.GetButtonDown("BiddersTicker")) {
				KeyboardToggles (tickerToggleBidders);
			} if (Input.GetButtonDown("ChristmasGraphics")) {
				KeyboardToggles (graphicsToggleXmas);
			} if (Input.GetButtonDown("SwapColours")) {
				KeyboardToggles (graphicsToggleSwapColours);
			} if (Input.GetButtonDown("RedGraphics")) {
				KeyboardToggles (graphicsToggleRedGraphics);
			} if (Input.GetButtonDown("StudioViewL1")) {
				// The L1 to L4 keys map to entries 4 to 7, C1 to C4 to 0 to 3 and R1 to R4 to 8 to
				// 11, so studioToggleView needs at least twelve entries.
				KeyboardToggles (studioToggleView [4]);
			} if (Input.GetButtonDown("StudioViewL2")) {
				KeyboardToggles (studioToggleView [5]);
			} if (Input.GetButtonDown("StudioViewL3")) {
				KeyboardToggles (studioToggleView [6]);
			} if (Input.GetButtonDown("StudioViewL4")) {
				KeyboardToggles (studioToggleView [7]);
			} if (Input.GetButtonDown("StudioViewC1")) {
				KeyboardToggles (studioToggleView [0]);
			} if (Input.GetButtonDown("StudioViewC2")) {
				KeyboardToggles (studioToggleView [1]);
			} if (Input.GetButtonDown("StudioViewC3")) {
				KeyboardToggles (studioToggleView [2]);
			} if (Input.GetButtonDown("StudioViewC4")) {
				KeyboardToggles (studioToggleView [3]);
			} if (Input.GetButtonDown("StudioViewR1")) {
				KeyboardToggles (studioToggleView [8]);
			} if (Input.GetButtonDown("StudioViewR2")) {
				KeyboardToggles (studioToggleView [9]);
			} if (Input.GetButtonDown("StudioViewR3")) {
				KeyboardToggles (studioToggleView [10]);
			} if (Input.GetButtonDown("StudioViewR4")) {
				KeyboardToggles (studioToggleView [11]);
			} if (Input.GetButtonDown("OpenAuction")) {
				KeyboardButtons (auctionButtonOpen);
			} if (Input.GetButtonDown("SpawnGraphics")) {
				KeyboardButtons (auctionButtonSpawnGraphics);
			} if (Input.GetButtonDown("CloseAuction")) {
				KeyboardButtons (auctionButtonClose);
			} if (Input.GetButtonDown("ExitAuction")) {
				KeyboardButtons (auctionButtonExit);
			} if (Input.GetButtonDown("IncreasePoundSpeed")) {
				KeyboardButtons (fallButtonPoundsPlus);
			} if (Input.GetButtonDown("DecreasePoundSpeed")) {
				KeyboardButtons (fallButtonPoundsMinus);
			} if (Input.GetButtonDown("IncreasePenceSpeed")) {
				KeyboardButtons (fallButtonPenniesPlus);
			} if (Input.GetButtonDown("DecreasePenceSpeed")) {
				KeyboardButtons (fallButtonPenniesMinus);
			} if (Input.GetButtonDown("PulsePrice")) {
				KeyboardToggles (pulseTogglePrice);
			} if (Input.GetButtonDown("PulseQuantity")) {
				KeyboardToggles (pulseToggleQuantity);
			} if (Input.GetButtonDown("PulsePhone")) {
				KeyboardToggles (pulseTogglePhone);
			} if (Input.GetButtonDown("PulseClock")) {
				KeyboardToggles (pulseToggleClock);
			} if (Input.GetButtonDown("EffectsPrice")) {
				KeyboardToggles (effectsTogglePrice);
			} if (Input.GetButtonDown("EffectsQuantity")) {
				KeyboardToggles (effectsToggleQuantity);
			} if (Input.GetButtonDown("EffectsCoins")) {
				KeyboardToggles (effectsToggleCoins);
			} if (Input.GetButtonDown("Freefall")) {
				KeyboardToggles (fallToggleFreefall);
			} if (Input.GetButtonDown("StopAutoDrop")) {
				KeyboardButtons (fallButtonStopAutoDrop);
			} if (Input.GetButtonDown("HeartbeatSound")) {
				KeyboardToggles (soundToggleHeartbeat);
			} if (Input.GetButtonDown("SirenSound")) {
				KeyboardButtons (soundButtonSiren);
			} if (Input.GetButtonDown("RaceCarSound")) {
				KeyboardButtons (soundButtonRaceCar);
			} if (Input.GetButtonDown("StopMusic")) {
				KeyboardButtons (musicButtonStop);
			} if (Input.GetButtonDown("RestartMusic")) {
				KeyboardButtons (musicButtonRestart);
			} if (Input.GetButtonDown("RaceLights")) {
				KeyboardButtons (graphicsButtonRaceLights);
			} if (Input.GetButtonDown("SetPrice")) {
				KeyboardButtons (fallButtonInstantDrop);
			} if (Input.GetButtonDown("Megadrop")) {
				KeyboardButtons (fallButtonMegadrop);
			} if (Input.GetButtonDown("CollapseGraphics")) {
				KeyboardToggles (graphicsToggleCollapse);
			} if (Input.GetButtonDown("InfoStrip")) {
				KeyboardToggles (tickerToggleInfoStrap);
			} if (Input.GetButtonDown("SplitBoards")) {
				KeyboardToggles (risingToggleSplitBoards);
			} if (Input.GetButtonDown("HidePrice")) {
				KeyboardToggles (graphicsToggleHidePrice);
			} if (Input.GetButtonDown("HideQuantity")) {
				KeyboardToggles (graphicsToggleHideQuantity);
			}
		}
	}

	/// <summary>
	/// A toggle the UI has made non-interactable is left alone, so the keyboard cannot change a
	/// control the mouse cannot.
	/// </summary>
	void KeyboardToggles(Toggle toggleName) {
		if (toggleName.interactable == true) {
			if (toggleName.isOn  == true) {
				toggleName.isOn = false;
			} else {
				toggleName.isOn = true;
			}
		}
	}

	/// <summary>
	/// onClick.Invoke runs the same listeners as a click, and non-interactable buttons are skipped
	/// for the same reason as toggles.
	/// </summary>
	void KeyboardButtons(Button buttonName) {
		if (buttonName.interactable == true) {
			buttonName.onClick.Invoke ();
		}
	}

	#endregion


	// Create a bidder for each caller.
	#region Bidder Functions.

	List<Bidder> bidders = new List<Bidder>();
	List<int> sortedBids = new List<int>();
	List<string> sortedNames = new List<string>();

	List<Bidder> biddersAltLeaderboardDisplay = new List<Bidder>();
	List<int> sortedBidsAltLeaderboardDisplay = new List<int>();
	List<string> sortedNamesAltLeaderboardDisplay = new List<string>();
	
	#endregion


	#region Bidder Name Tickers.

	/// <summary>
	/// These are non-generic ArrayLists, so their elements come back as object and must be cast
	/// when read.
	/// </summary>
	public System.Collections.ArrayList bidderName = new System.Collections.ArrayList();
	public System.Collections.ArrayList bidderPlace = new System.Collections.ArrayList();
	public System.Collections.ArrayList bidderNameAndPlace = new System.Collections.ArrayList();
	string biddersTickerText = "bidders";

	#endregion


	#region Pre-Bids.

	List<int> preBids = new List<int> ();

	#endregion


	#region Ticker Presets.

	List<string> tickerPresets = new List<string> ();
	int currentTickerPreset = 10;

	List<string> customDOGPresets = new List<string> ();
	int currentCustomDOGPreset = 10;

	Color32 disabledButtonTextColour = new Color32(255, 255, 255, 24); // White with alpha 10%.
	Color32 enabledButtonTextColour = new Color32(255, 255, 255, 128); // White with alpha 50%.

	#endregion


	/// <summary>
	/// Being static, this single generator is shared by every Auction instance rather than reseeded
	/// when a new one is created.
	/// </summary>
	static System.Random random = new System.Random ();

}
