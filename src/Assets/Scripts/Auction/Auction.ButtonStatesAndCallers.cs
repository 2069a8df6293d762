/*
 * Turns individual operator-panel controls on or off, and simulates viewers calling in bids. Each
 * Enable or Disable helper sets the control's `interactable` flag and recolours one child `Text`
 * or `Image` with the shared enabled or disabled colour. `BiddingSimulationMultipliersInitialise`
 * fixes a random popularity and a quantity-based multiplier once. `RisingPriceBidder` and
 * `FallingPriceBidder` then turn price saving and elapsed time into a call chance. A call becomes
 * either an immediate web bid or a phone call. `DialTheNumber` takes a free line from
 * `availablePhoneLines`, `PressOne` waits and decides the bid, and `ClearLine` hands the line
 * back.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class Auction : MonoBehaviour
{
	void EnableFallButtonRaceCarPlunge()
	{
		fallButtonRaceCarPlunge.interactable = true;
		// Only the first `Text` found under the button is recoloured; any further labels keep
		// their colour.
		fallButtonRaceCarPlunge.GetComponentInChildren<Text>().color = enabledButtonTextColour;
	}

	void EnableFallButtonRaceLightsPlunge()
	{
		fallButtonRaceLightsPlunge.interactable = true;
		// `GetComponentsInChildren` also returns components on the button's own GameObject,
		// searched first, so index 1 skips the first `Image` found; it throws if fewer than two
		// Images exist.
		fallButtonRaceLightsPlunge.GetComponentsInChildren<Image>()[1].color = enabledButtonTextColour;
	}

	void EnableFallButtonClearancePlunge()
	{
		fallButtonClearancePlunge.interactable = true;
		fallButtonClearancePlunge.GetComponentsInChildren<Image>()[1].color = enabledButtonTextColour;
	}

	void EnableFallButtonMegadrop()
	{
		fallButtonMegadrop.interactable = true;
		// Both labels are recoloured, so the button needs at least two `Text` components beneath
		// it or the second index throws.
		Text[] textFallMegadrop = fallButtonMegadrop.GetComponentsInChildren<Text>();
		textFallMegadrop[0].color = enabledButtonTextColour; textFallMegadrop[1].color = enabledButtonTextColour;
	}

	void DisableRisingToggleLeaderboard()
	{
		risingToggleLeaderboard.interactable = false;
		risingToggleLeaderboard.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableRisingToggleOutbid()
	{
		risingToggleOutbid.interactable = false;
		risingToggleOutbid.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableRisingToggleTopBid()
	{
		risingToggleTopBid.interactable = false;
		// The companion box toggle is disabled together with the top-bid toggle, and both labels
		// are greyed.
		risingToggleTopBidBox.interactable = false;
		risingToggleTopBid.GetComponentInChildren<Text>().color = disabledButtonTextColour;
		risingToggleTopBidBox.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableRisingToggleBidsIn()
	{
		risingToggleBidsIn.interactable = false;
		risingToggleBidsIn.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableRisingToggleSplitBoards()
	{
		risingToggleSplitBoards.interactable = false;
		risingToggleSplitBoards.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void EnableRisingToggleLeaderboard()
	{
		risingToggleLeaderboard.interactable = true;
		risingToggleLeaderboard.GetComponentInChildren<Text>().color = enabledButtonTextColour;
	}

	void EnableRisingToggleOutbid()
	{
		risingToggleOutbid.interactable = true;
		risingToggleOutbid.GetComponentInChildren<Text>().color = enabledButtonTextColour;
	}

	void EnableRisingToggleTopBid()
	{
		risingToggleTopBid.interactable = true;
		risingToggleTopBid.GetComponentInChildren<Text>().color = enabledButtonTextColour;
	}

	void EnableRisingToggleBidsIn()
	{
		risingToggleBidsIn.interactable = true;
		risingToggleBidsIn.GetComponentInChildren<Text>().color = enabledButtonTextColour;
	}

	void DisableGraphicsToggleRedGraphics()
	{
		graphicsToggleRedGraphics.interactable = false;
		graphicsToggleRedGraphics.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableGraphicsToggleSwapColours()
	{
		graphicsToggleSwapColours.interactable = false;
		graphicsToggleSwapColours.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableGraphicsButtonRaceLights()
	{
		graphicsButtonRaceLights.interactable = false;
		// Uses index 1 like the fall plunge buttons, so the button's `Image` hierarchy must keep
		// the recoloured graphic in second place.
		graphicsButtonRaceLights.GetComponentsInChildren<Image>()[1].color = disabledButtonTextColour;
	}

	void DisableGraphicsToggleFont()
	{
		graphicsToggleFont.interactable = false;
		graphicsToggleFont.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableGraphicsToggleCollapse()
	{
		graphicsToggleCollapse.interactable = false;
		graphicsToggleCollapse.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableGraphicsToggleXmas()
	{
		graphicsToggleXmas.interactable = false;
		// Index 2 picks the third `Image` in the hierarchy, which must exist; the pulse toggles
		// below rely on the same layout.
		graphicsToggleXmas.GetComponentsInChildren<Image>()[2].color = disabledButtonTextColour;
	}

	void DisableGraphicsButtonNextChoice()
	{
		graphicsButtonNextChoice.interactable = false;
		graphicsButtonNextChoice.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableGraphicsToggleQuantitySold()
	{
		graphicsToggleQuantitySold.interactable = false;
		graphicsToggleQuantitySold.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableGraphicsToggleHidePrice()
	{
		graphicsToggleHidePrice.interactable = false;
		graphicsToggleHidePrice.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}
	void DisableGraphicsToggleHideQuantity()
	{
		graphicsToggleHideQuantity.interactable = false;
		graphicsToggleHideQuantity.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableGraphicsToggleHideGraphics()
	{
		graphicsToggleHideGraphics.interactable = false;
		graphicsToggleHideGraphics.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void EnableGraphicsButtonRaceLights()
	{
		graphicsButtonRaceLights.interactable = true;
		graphicsButtonRaceLights.GetComponentsInChildren<Image>()[1].color = enabledButtonTextColour;
	}

	void EnableGraphicsToggleCollapse()
	{
		graphicsToggleCollapse.interactable = true;
		graphicsToggleCollapse.GetComponentInChildren<Text>().color = enabledButtonTextColour;
	}

	void DisableDOGButtonNextDOG()
	{
		dogButtonNextDOG.interactable = false;
		dogButtonNextDOG.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableDOGInputCustomDOG()
	{
		dogInputCustom.interactable = false;
		// For an `InputField`, `GetComponentInChildren<Text>` returns whichever `Text` comes first
		// in the hierarchy, so placeholder and typed text may not both be greyed.
		dogInputCustom.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableDOGButtonNextPreset()
	{
		dogButtonNextPreset.interactable = false;
		dogButtonNextPreset.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisablePulseTogglePrice()
	{
		pulseTogglePrice.interactable = false;
		pulseTogglePrice.GetComponentsInChildren<Image>()[2].color = disabledButtonTextColour;
	}

	void DisablePulseToggleQuantity()
	{
		pulseToggleQuantity.interactable = false;
		pulseToggleQuantity.GetComponentsInChildren<Image>()[2].color = disabledButtonTextColour;
	}

	void DisablePulseTogglePhone()
	{
		pulseTogglePhone.interactable = false;
		pulseTogglePhone.GetComponentsInChildren<Image>()[2].color = disabledButtonTextColour;
	}

	void DisablePulseToggleClock()
	{
		pulseToggleClock.interactable = false;
		pulseToggleClock.GetComponentsInChildren<Image>()[2].color = disabledButtonTextColour;
	}

	void DisableEffectsTogglePrice()
	{
		effectsTogglePrice.interactable = false;
		effectsTogglePrice.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableEffectsToggleQuantity()
	{
		effectsToggleQuantity.interactable = false;
		effectsToggleQuantity.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableEffectsToggleCoins()
	{
		effectsToggleCoins.interactable = false;
		effectsToggleCoins.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableEffectsToggleSnow()
	{
		effectsToggleSnow.interactable = false;
		effectsToggleSnow.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableTickerToggleBidders()
	{
		tickerToggleBidders.interactable = false;
		tickerToggleBidders.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableTickerToggleCustom()
	{
		tickerToggleCustom.interactable = false;
		tickerToggleCustom.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableTickerToggleInfoStrap()
	{
		tickerToggleInfoStrap.interactable = false;
		tickerToggleInfoStrap.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableTickerInputInfoStrap()
	{
		tickerInputInfoStrap.interactable = false;
		tickerInputInfoStrap.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableTickerInputCustom()
	{
		tickerInputCustom.interactable = false;
		tickerInputCustom.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableTickerButtonInfoStrapUpdate()
	{
		tickerButtonInfoStrapUpdate.interactable = false;
		tickerButtonInfoStrapUpdate.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableTickerButtonCustomNext()
	{
		tickerButtonCustomNext.interactable = false;
		tickerButtonCustomNext.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableTickerButtonCustomUpdate()
	{
		tickerButtonCustomUpdate.interactable = false;
		tickerButtonCustomUpdate.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableTickerButtonCustomReset()
	{
		tickerButtonCustomTextReset.interactable = false;
		tickerButtonCustomTextReset.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}
	void EnableTickerToggleBidders()
	{
		tickerToggleBidders.interactable = true;
		tickerToggleBidders.GetComponentInChildren<Text>().color = enabledButtonTextColour;
	}

	void EnableTickerToggleCustom()
	{
		tickerToggleCustom.interactable = true;
		tickerToggleCustom.GetComponentInChildren<Text>().color = enabledButtonTextColour;
	}

	void EnableTickerToggleInfoStrap()
	{
		tickerToggleInfoStrap.interactable = true;
		tickerToggleInfoStrap.GetComponentInChildren<Text>().color = enabledButtonTextColour;
	}

	void DisableStudioToggleLeft()
	{
		// `studioToggleView` is grouped in fours: indices 4–7 here, 0–3 for the centre helper and
		// 8–11 for the right helper, so the array needs at least 12 entries.
		studioToggleView[4].interactable = false;
		studioToggleView[5].interactable = false;
		studioToggleView[6].interactable = false;
		studioToggleView[7].interactable = false;
		studioToggleView[4].GetComponentInChildren<Text>().color = disabledButtonTextColour;
		studioToggleView[5].GetComponentInChildren<Text>().color = disabledButtonTextColour;
		studioToggleView[6].GetComponentInChildren<Text>().color = disabledButtonTextColour;
		studioToggleView[7].GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableStudioToggleCentre()
	{
		studioToggleView[0].interactable = false;
		studioToggleView[1].interactable = false;
		studioToggleView[2].interactable = false;
		studioToggleView[3].interactable = false;
		studioToggleView[0].GetComponentInChildren<Text>().color = disabledButtonTextColour;
		studioToggleView[1].GetComponentInChildren<Text>().color = disabledButtonTextColour;
		studioToggleView[2].GetComponentInChildren<Text>().color = disabledButtonTextColour;
		studioToggleView[3].GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableStudioToggleRight()
	{
		studioToggleView[8].interactable = false;
		studioToggleView[9].interactable = false;
		studioToggleView[10].interactable = false;
		studioToggleView[11].interactable = false;
		studioToggleView[8].GetComponentInChildren<Text>().color = disabledButtonTextColour;
		studioToggleView[9].GetComponentInChildren<Text>().color = disabledButtonTextColour;
		studioToggleView[10].GetComponentInChildren<Text>().color = disabledButtonTextColour;
		studioToggleView[11].GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableStudioToggleWebcam()
	{
		toggleWebcam.interactable = false;
		toggleWebcam.GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableStudioToggleScreensLot()
	{
		// Indices 1 to 4 of `toggleStudioScreens` each get their own helper; index 0 is never
		// touched here.
		toggleStudioScreens[1].interactable = false;
		toggleStudioScreens[1].GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	void DisableStudioToggleScreensMegadrop()
	{
		toggleStudioScreens[2].interactable = false;
		// Only the first `Text` under this toggle is greyed, even when it holds more than one.
		toggleStudioScreens[2].GetComponentsInChildren<Text>()[0].color = disabledButtonTextColour;
	}

	void DisableStudioToggleScreensClearance()
	{
		toggleStudioScreens[3].interactable = false;
		toggleStudioScreens[3].GetComponentsInChildren<Text>()[0].color = disabledButtonTextColour;
	}

	void DisableStudioToggleScreensBidHigh()
	{
		toggleStudioScreens[4].interactable = false;
		toggleStudioScreens[4].GetComponentInChildren<Text>().color = disabledButtonTextColour;
	}

	/// <summary>
	/// `basePopularity` is drawn once per auction from 0.8 to 1.2 and scales every later call
	/// chance, so some auctions are steadily busier than others.
	/// </summary>
	void BiddingSimulationMultipliersInitialise()
	{
		basePopularity = Random.Range(0.8f, 1.2f);

		if (AuctionSetup.Instance.auctionIsChoice == true)
		{
			// Choice auctions reuse the falling coefficients but evaluate them at the total
			// quantity across all choices. The result is capped at 4.5.
			startingQuantityInterestMultiplier = EvaluatePolynomial(startingQuantityFallingCoefficients, AuctionSetup.Instance.choiceTotalQuantity);
			if (startingQuantityInterestMultiplier > 4.5f)
			{
				startingQuantityInterestMultiplier = 4.5f;
			}
			// Above 1000 total units the polynomial result is ignored and the multiplier is pinned
			// at the 4.5 cap.
			if (AuctionSetup.Instance.choiceTotalQuantity > 1000)
			{
				startingQuantityInterestMultiplier = 4.5f;
			}
		}
		else
		{
			//falling quantity interest is based on the auction quantity
			if (AuctionSetup.Instance.auctionIsRising == false)
			{
				// Unlike the other two branches, this result has no cap, so large quantities can
				// push the multiplier above 4.5.
				startingQuantityInterestMultiplier = EvaluatePolynomial(startingQuantityFallingCoefficients, auctionQuantity);
			}
			//rising quantity interest uses its own coefficients and is capped
			else
			{
				startingQuantityInterestMultiplier = EvaluatePolynomial(startingQuantityRisingCoefficients, auctionQuantity);
				if (startingQuantityInterestMultiplier > 4.5f)
				{
					startingQuantityInterestMultiplier = 4.5f;
				}
			}
		}
	}

	void RisingPriceBidder()
	{
		// Saving is the fraction below the guide price, e.g. a closing price of 60 against a guide
		// of 100 gives 0.4. A zero guide price makes the decimal division throw.
		percentageSaving = (float)(1 - closingPrice / auctionGuidePrice);
		bidderInterest = EvaluatePolynomial(savingInterestCoefficients, percentageSaving);

		// Interest decays linearly over four target times, e.g. with `targetTime` 60 it falls from
		// 1 at 0 s to 0.5 at 120 s and reaches the 0.1 floor after 216 s.
		percentageTargetTime = 1 - timeElapsed / (targetTime * 4f);
		viewerInterest = percentageTargetTime;

		if (viewerInterest < 0.1f)
		{
			viewerInterest = 0.1f;
		}

		// `risingPriceMultiplier` appears only in this rising formula; the falling formula uses
		// `megadropMultiplier` instead.
		callProbability = risingPriceMultiplier * basePopularity * bidderInterest * viewerInterest * startingQuantityInterestMultiplier;

		// Comparing against a uniform draw from 0 to 3 makes the chance of a call per run equal to
		// `callProbability`/3, e.g. 1.5 gives 50%, and any value of 3 or more always calls.
		if (Random.Range(0f, 3f) < callProbability)
		{
			// About one call in ten skips the phone lines and becomes a web bid at once, so it is
			// never lost for lack of a free line.
			if (Random.Range(0f, 1f) < 0.1f)
			{
				BidConfirmed("web");
			}
			else
			{
				DialTheNumber();
			}
		}

	}

	void FallingPriceBidder()
	{
		percentageSaving = (float)(1 - fallingPrice / auctionGuidePrice);
		bidderInterest = EvaluatePolynomial(savingInterestCoefficients, percentageSaving);

		// The falling decay spans five target times and floors at 0.4, so late in a falling
		// auction interest stays higher than in a rising one.
		percentageTargetTime = 1 - timeElapsed / (targetTime * 5f);
		viewerInterest = percentageTargetTime;
		if (viewerInterest < 0.4f)
		{
			viewerInterest = 0.4f;
		}

		callProbability = (basePopularity * bidderInterest * viewerInterest * startingQuantityInterestMultiplier * megadropMultiplier);

		// Same 0-to-3 draw as the rising bidder: a `callProbability` of 0.9 gives a 30% chance of
		// a call on this run.
		if (Random.Range(0f, 3f) < callProbability)
		{
			if (Random.Range(0f, 1f) < 0.1f)
			{
				BidConfirmed("web");
			}
			else
			{
				DialTheNumber();
			}
		}
	}

	void DialTheNumber()
	{
		// When every line is busy the call is simply dropped and not counted.
		if (availablePhoneLines.Count > 0)
		{
			// `random.Next(Count)` returns an index from 0 to Count-1, and the line number stored
			// there is taken, so a free line is picked uniformly.
			int currentPhoneLine = availablePhoneLines[random.Next(availablePhoneLines.Count)];

			callerOnLine[currentPhoneLine] = true;
			// `Remove` deletes by value, which works because each line number is listed at most
			// once while free.
			availablePhoneLines.Remove(currentPhoneLine);
			indicatorPhoneLine[currentPhoneLine].color = colourLineBusy;
			// The call is counted as soon as the line is taken, before `PressOne` decides whether
			// it turns into a bid.
			callsPlaced++;
			StartCoroutine(PressOne(currentPhoneLine));
		}
	}

	/// <summary>
	/// Megadrop calls resolve within 0.8–1.4 s, other calls after 5–15 s. Each call runs as its own
	/// coroutine, so several lines can be pending at once.
	/// </summary>
	IEnumerator PressOne(int currentPhoneLine)
	{
		if (isMegadrop == true)
		{
			yield return new WaitForSeconds(Random.Range(0.8f, 1.4f));
		}
		else
		{
			yield return new WaitForSeconds(Random.Range(5f, 15f));
		}

		// The conditions are checked after the wait, so a call still fails if the lines were
		// closed or stock ran out while the caller was holding.
		if (Random.Range(0f, 1f) < bidProbability && phoneLinesOpen == true && currentQuantity > 0)
		{
			BidConfirmed("phone");
			indicatorPhoneLine[currentPhoneLine].color = colourBidPlaced;
			// Either outcome colour stays on the indicator for 1.5 s before `ClearLine` frees the
			// line for the next call.
			yield return new WaitForSeconds(1.5f);
			ClearLine(currentPhoneLine);
		}
		else
		{
			indicatorPhoneLine[currentPhoneLine].color = colourNoBidPlaced;
			yield return new WaitForSeconds(1.5f);
			ClearLine(currentPhoneLine);
		}
	}

	void BidConfirmed(string phoneOrWeb)
	{
		// Once `currentQuantity` reaches zero every bid is ignored, whatever its source.
		if (currentQuantity > 0)
		{
			if (AuctionSetup.Instance.auctionIsChoice == true)
			{
				if (phoneOrWeb == "phone")
				{
					// Choice and falling auctions use up one unit per bid, while rising auctions
					// never change `currentQuantity`.
					currentQuantity--;
					ChooseAChoice();
					bidsPlaced++;
					// Integer `Random.Range` excludes its maximum, so phone bids pass a value from
					// 1 to 9, and web bids pass 0.
					GetBidderAndLocationFalling(Random.Range(1, 10));
				}
				else if (phoneOrWeb == "web")
				{
					currentQuantity--;
					ChooseAChoice();
					bidsPlaced++;
					// `webBids` counts only web bids, while `bidsPlaced` counts both sources.
					webBids++;
					GetBidderAndLocationFalling(0);
				}
			}

			else if (AuctionSetup.Instance.auctionIsRising == true)
			{
				if (phoneOrWeb == "phone")
				{
					bidsPlaced++;
					GetBidderAndLocationRising(Random.Range(1, 10));
				}
				else if (phoneOrWeb == "web")
				{
					bidsPlaced++;
					webBids++;
					GetBidderAndLocationRising(0);
				}
			}
			else
			{
					// Any `phoneOrWeb` value other than "phone" or "web" leaves every counter
					// unchanged.
					if (phoneOrWeb == "phone")
					{
						currentQuantity--;
						bidsPlaced++;
						GetBidderAndLocationFalling(Random.Range(1, 10));
					}
					else if (phoneOrWeb == "web")
					{
						currentQuantity--;
						bidsPlaced++;
						webBids++;
						GetBidderAndLocationFalling(0);
					}
			}

		}
	}

	/// <summary>
	/// Resets the indicator to the available colour and appends the line to the end of the free
	/// list; order does not matter because `DialTheNumber` picks at random.
	/// </summary>
	void ClearLine(int currentPhoneLine)
	{
		callerOnLine[currentPhoneLine] = false;
		indicatorPhoneLine[currentPhoneLine].color = colourLineAvailable;
		availablePhoneLines.Add(currentPhoneLine);
	}

	void LoadNamesLocations()
	{
		// the files are assigned in the Editor and their text is read through 'TextAsset'

		bidderLocations = fileBidderLocations.text.Split('\n');
		// Splitting on '\n' gives one entry per line. Entries keep any trailing '\r' from Windows
		// line endings, and a final newline leaves an empty last entry.
		bidderNamesMale = fileBidderNamesMale.text.Split('\n');
		bidderNamesFemale = fileBidderNamesFemale.text.Split('\n');
	}
}
