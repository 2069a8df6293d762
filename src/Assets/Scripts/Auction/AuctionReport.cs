/*
 * Builds the end-of-auction report: on Start it reads the finished auction's figures from
 * Auction.Instance and its settings from AuctionSetup.Instance, fills the breakdown texts, scores
 * the result and adds this auction's totals to running sums in PlayerPrefs. The score is a time
 * part clamped to 0–300 plus a price part clamped to 0–700, both from EvaluatePolynomial, less
 * five points per percent of stock left unsold, with the total floored at 0. The new-auction
 * button either returns to setup or, in campaign mode, advances the campaign index and fades in a
 * loading image before loading the auction scene.
 */
using System.Collections;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AuctionReport : MonoBehaviour {

	// Price breakdown text variables.
	public Text textSubtitle;
	public Text textLot, textGuide;
	public Text textUnitCost, textClosingPrice;
	public Text textTimeElapsed, textStartQuantity, textCallsPlaced, textWebBids, textPreBids, textWinningBids;
	public Text textPostageCharge, textPostageCost;
	public Text textCallCharge, textRevenuePerCall;
	public Text textLotProfit, textPostageProfit, textPhoneProfit, textTotalProfit;


	// New auction button.
	public Button buttonNewAuction;
	public Text buttonNewAuctionText;
	public Image loadingScreen;
	public Sprite[] loadingImage;


	// Unsold stock penalty.
	float percentageUnsold;
	decimal totalProfit;


	public Text textTotalScore;
	float[] timeScoreCoefficients = new float[]{ 3.5229913e+002f, -1.9070698e-001f, -4.9796510e-005f, -2.6482806e-007f };
	float[] moneyScoreCoefficients = new float[]{ -1.2168044e-013f, 1.2023809f, 2.5714286e-002f, -7.7380952e-005f };
	int scoreTime, scoreMoney, scoreTotal, scoreUnsoldPenalty;


	// Beginning of functions for the auction report page.

	void Start() {
		// SaveStatistics runs last because it adds both scoreTotal and totalProfit into
		// PlayerPrefs, so those values must be set before it is called. In totalProfit,
		// multiplication binds tighter than addition, so only the per-call revenue is multiplied
		// by callsPlaced.
		if (AuctionSetup.Instance.isCampaignMode) {
			buttonNewAuctionText.text = "next auction";
		} else {
			buttonNewAuctionText.text = "new auction";
		}


		CalculateScore ();


		// Update the subtitle to reflect the type of selected auction.
		if (AuctionSetup.Instance.auctionIsRising == true) {
			textSubtitle.text = "earnings for your rising price auction";
		} else {
			textSubtitle.text = "earnings for your falling price auction";
		}


		// Calculate the total auction profit.
		totalProfit = Auction.Instance.itemProfit + Auction.Instance.postageProfit + Auction.Instance.auctionPhoneRevenuePerCall * Auction.Instance.callsPlaced;


		// Update the text of the auction stats.
		textLot.text = Auction.Instance.auctionLotDescription;
		textGuide.text = "<size=16>£</size>" + Auction.Instance.auctionGuidePrice.ToString ("n2");
		textUnitCost.text = "<size=16>£</size>" + Auction.Instance.auctionUnitCost.ToString ("n2");


		// Don't parse the time elapsed in the causality of failure by timeout.
		if (AuctionSetup.Instance.auctionIsTimed) {
			// Timed auctions always show 4:00 whatever timeElapsed holds.
			textTimeElapsed.text = string.Format("{0}:{1:00}", 4, 0);
		} else {
			// The float is cast to int before dividing, so 125.7 seconds becomes 125, giving 2 and
			// 5 and the text "2:05"; {1:00} pads seconds to two digits.
			textTimeElapsed.text = string.Format("{0}:{1:00}", (int)Auction.Instance.timeElapsed / 60, (int)Auction.Instance.timeElapsed % 60);
		}


		// Parse in the rest.
		textClosingPrice.text = "<size=18>£</size>" + Auction.Instance.closingPrice.ToString ("n2");


		// Parse in the quantity for choice mode.
		if (AuctionSetup.Instance.auctionIsChoice){
			// In choice mode the starting quantity shown is the total across all choices.
			textStartQuantity.text = AuctionSetup.Instance.choiceTotalQuantity.ToString ();
		} else {
			textStartQuantity.text = Auction.Instance.auctionQuantity.ToString ();
		}


		// More non special case text parsing.
		textCallsPlaced.text = Auction.Instance.callsPlaced.ToString ();
		textWebBids.text = Auction.Instance.webBids.ToString ();
		textPreBids.text = Auction.Instance.preBidsHonoured.ToString ();
		textWinningBids.text = Auction.Instance.winningBids.ToString ();
		textPostageCharge.text = "<size=16>£</size>" + Auction.Instance.auctionPostageCharge.ToString ("n2");
		textPostageCost.text = "<size=16>£</size>" + Auction.Instance.auctionPostageCost.ToString ("n2");
		textCallCharge.text = "<size=16>£</size>" + Auction.Instance.auctionPhoneCharge.ToString ("n2");
		textRevenuePerCall.text = "<size=16>£</size>" + Auction.Instance.auctionPhoneRevenuePerCall.ToString ("n2");


		// Profit breakdown section.
		textLotProfit.text = "(<size=16>£</size>" + Auction.Instance.closingPrice.ToString ("n2") + " - <size=16>£</size>" + Auction.Instance.auctionUnitCost.ToString ("n2")
			+ ") * " + Auction.Instance.winningBids.ToString () + " = <size=16>£</size>" + Auction.Instance.itemProfit.ToString ("n2");
		// These formula strings are display only: the results shown are the stored itemProfit and
		// postageProfit, not recomputed here.
		textPostageProfit.text = "(<size=16>£</size>" + Auction.Instance.auctionPostageCharge.ToString ("n2") + " - <size=16>£</size>" + Auction.Instance.auctionPostageCost.ToString ("n2")
			+ ") * " + Auction.Instance.winningBids.ToString () + " = <size=16>£</size>" + Auction.Instance.postageProfit.ToString ("n2");
		textPhoneProfit.text = "<size=16>£</size>" + Auction.Instance.auctionPhoneRevenuePerCall.ToString ("n2") + " * " + Auction.Instance.callsPlaced.ToString ()
			+ " = <size=16>£</size>" + (Auction.Instance.auctionPhoneRevenuePerCall * Auction.Instance.callsPlaced).ToString ("n2");
		// The "C" format with the en-GB culture always gives the pound sign and British
		// separators, whereas the "n2" fields above follow the machine's current culture.
		textTotalProfit.text = totalProfit.ToString("C", CultureInfo.GetCultureInfo("en-GB"));


		// Save the statistics for the auction.
		SaveStatistics ();
	}

	// Calculate the score based on time taken and price.
	public void CalculateScore () {
		if (AuctionSetup.Instance.auctionIsChoice) {
			// Example: 40 winning bids out of 50 gives 100 − 80 = 20 percent unsold; the float
			// cast stops integer division from truncating 40/50 to 0.
			percentageUnsold = 100 - ((float)Auction.Instance.winningBids / AuctionSetup.Instance.choiceTotalQuantity * 100);
		} else {
			percentageUnsold = 100 - ((float)Auction.Instance.winningBids / Auction.Instance.auctionQuantity * 100);
		}

		scoreTime = (int)EvaluatePolynomial (timeScoreCoefficients, Auction.Instance.timeElapsed);
		// Example: closing £10 on a £8 unit cost gives x = 125, and the polynomial yields about
		// 150.3 + 401.8 − 151.1 ≈ 400.9, truncated to 400.
		scoreMoney = (int)EvaluatePolynomial (moneyScoreCoefficients, (float)(Auction.Instance.closingPrice / Auction.Instance.auctionUnitCost) * 100);

		// Results above 299 become 300, so the time and price parts together can reach at most
		// 1000.
		if (scoreTime > 299) {
			scoreTime = 300;
		} else if (scoreTime < 0) {
			scoreTime = 0;
		}
		if (scoreMoney > 699) {
			scoreMoney = 700;
		} else if (scoreMoney < 0) {
			scoreMoney = 0;
		}

		// Each percent unsold costs five points, so the 20 percent example above gives −100.
		scoreUnsoldPenalty = (int)-(percentageUnsold * 5);

		scoreTotal = scoreTime + scoreMoney + scoreUnsoldPenalty;

		if (scoreTotal < 0) {
			scoreTotal = 0;
		}

		textTotalScore.text = scoreTotal.ToString ();
	}

	void SaveStatistics() {
		if (AuctionSetup.Instance.auctionIsRising == true) {
			PlayerPrefs.SetInt ("RisingAuctionsHeld", PlayerPrefs.GetInt ("RisingAuctionsHeld") + 1);
		} else {
			PlayerPrefs.SetInt ("FallingAuctionsHeld", PlayerPrefs.GetInt ("FallingAuctionsHeld") + 1);
		}

		PlayerPrefs.SetFloat ("ItemRevenue", PlayerPrefs.GetFloat ("ItemRevenue") + (float)Auction.Instance.closingPrice * Auction.Instance.winningBids);
		PlayerPrefs.SetFloat ("PostageRevenue", PlayerPrefs.GetFloat ("PostageRevenue") + (float)Auction.Instance.auctionPostageCharge * Auction.Instance.winningBids);
		PlayerPrefs.SetFloat ("PhoneRevenue", PlayerPrefs.GetFloat ("PhoneRevenue") + (float)(Auction.Instance.auctionPhoneRevenuePerCall * Auction.Instance.callsPlaced));
		PlayerPrefs.SetFloat ("ItemCosts", PlayerPrefs.GetFloat ("ItemCosts") + (float)(Auction.Instance.auctionUnitCost * Auction.Instance.winningBids));
		PlayerPrefs.SetFloat ("PostageCosts", PlayerPrefs.GetFloat ("PostageCosts") + (float)(Auction.Instance.auctionPostageCost * Auction.Instance.winningBids));
		PlayerPrefs.SetFloat ("TotalProfit", PlayerPrefs.GetFloat ("TotalProfit") + (float)totalProfit);
		PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") + scoreTotal);
		// 1000 is the highest total a single auction can score: the 300 time cap plus the 700
		// price cap.
		PlayerPrefs.SetInt ("PossibleScore", PlayerPrefs.GetInt ("PossibleScore") + 1000);

		// The index is appended to the key, so graphics choice 2 counts under "Graphics2";
		// PlayerPrefs returns 0 for a missing key, so the first use stores 1.
		PlayerPrefs.SetInt ("Graphics" + AuctionSetup.Instance.graphicsChoice, PlayerPrefs.GetInt ("Graphics" + AuctionSetup.Instance.graphicsChoice) + 1);
		PlayerPrefs.SetInt ("Studio" + AuctionSetup.Instance.studioChoice, PlayerPrefs.GetInt ("Studio" + AuctionSetup.Instance.studioChoice) + 1);
	}

	// Evaluate a polynomial from its coefficients.
	public static float EvaluatePolynomial(float[] coeffs, float x) {
		// Coefficients run from the constant term upward; for {1, 2, 3} at x = 2 the loop sums 1 +
		// 4 + 12 = 17. An empty array returns 0.
		float result = 0;
		float xPower = 1;
		for (int i = 0; i < coeffs.Length; i ++) {
			result += xPower * coeffs [i];
			xPower *= x;
		}
		return result;
	}

	
	// Function for the new/next auction button.
	public void NewOrNexAuction() {
		// The campaign index is advanced before the fade starts, so the auction scene loaded
		// afterwards sees the next campaign auction.
		if (AuctionSetup.Instance.isCampaignMode) {
			AuctionSetup.Instance.currentCampaignAuction++;
			StartCoroutine (GoToAuctionScreen (0.5f));
		} else {
			SceneManager.LoadScene ("AuctionSetup");
		}
	}

	IEnumerator GoToAuctionScreen (float waitTime) {
		// Alpha is zeroed first so the cross-fade starts from fully transparent, and the sprite is
		// picked by graphicsChoice, so loadingImage needs an entry for every graphics choice. Both
		// the fade (ignoreTimeScale false) and WaitForSeconds follow scaled time.
		loadingScreen.canvasRenderer.SetAlpha (0f);
		loadingScreen.sprite = loadingImage [AuctionSetup.Instance.graphicsChoice];
		loadingScreen.enabled = true;
		loadingScreen.CrossFadeAlpha (1, waitTime, false);

		yield return new WaitForSeconds (waitTime);
		SceneManager.LoadScene ("AuctionScreen");
	}

}
