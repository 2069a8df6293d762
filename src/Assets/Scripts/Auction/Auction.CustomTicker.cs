/*
 * Scrolls a custom ticker message leftward as a looping strip made of the main text and eleven
 * clone texts, with arrow texts placed between them when arrows are enabled. CustomScrolling
 * shifts every element by the same amount on each call, then moves at most one element that has
 * fully passed x = 0 to sit just behind its predecessor in a fixed chain, so the strip repeats
 * without gaps. CustomTickerUpdate copies the input field text into every element, stores its
 * measured width in customWidth and resets the layout. It does this at once when the ticker is
 * hidden, or when it is shown, hides it, waits in CustomTickerOffOnWait and shows it again.
 * CustomTicker drives the animator's "CustomTicker" bool from the toggle, and
 * CustomTickerTextReset restores the default text through CustomTickerUpdate. All methods read
 * graphicsChoice and ticker settings from the AuctionSetup singleton and share customWidth,
 * customArrowWidth and customY.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class Auction : MonoBehaviour
{

    #region Custom Ticker

    // Scrolling Texts

    void CustomScrolling()
    {

        // Each call moves an element left by tickerCustomScrollSpeed * Time.deltaTime, so the
        // speed is in anchored units per second whatever the frame rate; for example, a speed of
        // 100 at a 0.02 s frame moves everything 2 units. The main text comes from the array by
        // graphicsChoice, while the clones are single fields used for every graphics choice.
        textTickerCustom[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>().anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
        // All clones take the same step as the main text, which keeps the spacing between
        // neighbours constant between wraps.
        textTickerCustomCloneA.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
        textTickerCustomCloneB.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
        textTickerCustomCloneC.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
        textTickerCustomCloneD.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
        textTickerCustomCloneE.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
        textTickerCustomCloneF.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
        textTickerCustomCloneG.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
        textTickerCustomCloneH.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
        textTickerCustomCloneI.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
        textTickerCustomCloneJ.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
        textTickerCustomCloneK.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);

        // Arrow elements move only in this branch, and when arrows are off they stay where they
        // are. With arrows the chain order is main, main arrow, A, arrow A, B, arrow B, and so on
        // through K and arrow K, then back to main.
        if (AuctionSetup.Instance.hasCustomTickerArrow)
        {

            textTickerCustomArrow[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>().anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
            textTickerCustomArrowCloneA.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
            textTickerCustomArrowCloneB.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
            textTickerCustomArrowCloneC.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
            textTickerCustomArrowCloneD.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
            textTickerCustomArrowCloneE.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
            textTickerCustomArrowCloneF.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
            textTickerCustomArrowCloneG.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
            textTickerCustomArrowCloneH.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
            textTickerCustomArrowCloneI.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
            textTickerCustomArrowCloneJ.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);
            textTickerCustomArrowCloneK.rectTransform.anchoredPosition -= new Vector2(AuctionSetup.Instance.tickerCustomScrollSpeed * Time.deltaTime, 0);

            // An element counts as gone once its x plus its width is below zero. Only the first
            // match in this else-if chain is moved per call, so if two elements cross zero in the
            // same frame, the second one moves on a later call and is placed from its
            // predecessor's position at that time.
            if (textTickerCustom[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + customWidth < 0)
            {

                // The main text wraps to follow the last element in the chain, arrow clone K. For
                // example, with arrow K at x 900, customArrowWidth 40 and tickerLoopSpacing 20,
                // the main text lands at 960. Every wrap also forces y back to customY.
                textTickerCustom[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition = new Vector2(textTickerCustomArrowCloneK.rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomArrow[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + customArrowWidth < 0)
            {

                // The main arrow follows the main text, so the offset uses customWidth, the text
                // width, rather than the arrow width.
                textTickerCustomArrow[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition = new Vector2(textTickerCustom[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomCloneA.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                // From here on the pattern alternates. A text clone is placed after the arrow
                // before it, using customArrowWidth, and an arrow is placed after the text before
                // it, using customWidth. Any change to the chain order must keep each predecessor
                // and width pairing consistent or the elements will overlap.
                textTickerCustomCloneA.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrow[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomArrowCloneA.rectTransform.anchoredPosition.x + customArrowWidth < 0)
            {

                // Arrow A follows clone A, using the text width.
                textTickerCustomArrowCloneA.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneA.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomCloneB.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                textTickerCustomCloneB.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrowCloneA.rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomArrowCloneB.rectTransform.anchoredPosition.x + customArrowWidth < 0)
            {

                textTickerCustomArrowCloneB.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneB.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomCloneC.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                textTickerCustomCloneC.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrowCloneB.rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomArrowCloneC.rectTransform.anchoredPosition.x + customArrowWidth < 0)
            {

                textTickerCustomArrowCloneC.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneC.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomCloneD.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                textTickerCustomCloneD.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrowCloneC.rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomArrowCloneD.rectTransform.anchoredPosition.x + customArrowWidth < 0)
            {

                textTickerCustomArrowCloneD.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneD.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomCloneE.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                textTickerCustomCloneE.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrowCloneD.rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomArrowCloneE.rectTransform.anchoredPosition.x + customArrowWidth < 0)
            {

                textTickerCustomArrowCloneE.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneE.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomCloneF.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                textTickerCustomCloneF.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrowCloneE.rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomArrowCloneF.rectTransform.anchoredPosition.x + customArrowWidth < 0)
            {

                textTickerCustomArrowCloneF.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneF.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomCloneG.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                textTickerCustomCloneG.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrowCloneF.rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomArrowCloneG.rectTransform.anchoredPosition.x + customArrowWidth < 0)
            {

                textTickerCustomArrowCloneG.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneG.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomCloneH.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                textTickerCustomCloneH.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrowCloneG.rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomArrowCloneH.rectTransform.anchoredPosition.x + customArrowWidth < 0)
            {

                textTickerCustomArrowCloneH.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneH.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomCloneI.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                textTickerCustomCloneI.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrowCloneH.rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomArrowCloneI.rectTransform.anchoredPosition.x + customArrowWidth < 0)
            {

                textTickerCustomArrowCloneI.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneI.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);


            }
            else if (textTickerCustomCloneJ.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                textTickerCustomCloneJ.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrowCloneI.rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomArrowCloneJ.rectTransform.anchoredPosition.x + customArrowWidth < 0)
            {

                textTickerCustomArrowCloneJ.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneJ.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomCloneK.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                // Clone K follows arrow J. Arrow K, the next element, is the one the main text
                // wraps behind.
                textTickerCustomCloneK.rectTransform.anchoredPosition = new Vector2(textTickerCustomArrowCloneJ.rectTransform.anchoredPosition.x + customArrowWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomArrowCloneK.rectTransform.anchoredPosition.x + customArrowWidth < 0)
            {

                // Arrow K is the last element and follows clone K. It is tested last, so it is
                // moved only on a call where no earlier element has crossed zero.
                textTickerCustomArrowCloneK.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneK.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }

        }
        else
        {

            // Without arrows the chain is main, then A to K, then back to main. Both the test and
            // the offset use customWidth, because every element holds the same text. For example,
            // with clone K at 1500, customWidth 300 and spacing 50, the main text moves to 1850.
            if (textTickerCustom[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + customWidth < 0)
            {

                textTickerCustom[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneK.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomCloneA.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                // Clone A follows the main text of the current graphics choice.
                textTickerCustomCloneA.rectTransform.anchoredPosition = new Vector2(textTickerCustom[AuctionSetup.Instance.graphicsChoice].rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomCloneB.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                textTickerCustomCloneB.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneA.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomCloneC.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                // Each clone is placed one text width plus spacing behind the clone before it.
                textTickerCustomCloneC.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneB.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomCloneD.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                textTickerCustomCloneD.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneC.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomCloneE.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                textTickerCustomCloneE.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneD.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomCloneF.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                textTickerCustomCloneF.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneE.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomCloneG.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                textTickerCustomCloneG.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneF.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomCloneH.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                textTickerCustomCloneH.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneG.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomCloneI.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                textTickerCustomCloneI.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneH.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomCloneJ.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                textTickerCustomCloneJ.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneI.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
            else if (textTickerCustomCloneK.rectTransform.anchoredPosition.x + customWidth < 0)
            {

                // Clone K follows clone J, and after it the loop returns to the main text in the
                // first check.
                textTickerCustomCloneK.rectTransform.anchoredPosition = new Vector2(textTickerCustomCloneJ.rectTransform.anchoredPosition.x + customWidth + AuctionSetup.Instance.tickerLoopSpacing, customY);

            }
        }

    }

    /// <summary>
    /// When the toggle is on, the layout is reset before the animator bool is set, so the strip
    /// appears from its reset positions. Turning the toggle off only clears the bool and leaves the
    /// positions as they are.
    /// </summary>
    public void CustomTicker()
    {

        // The action depends on the toggle's current isOn state, not on a value passed in.
        if (tickerToggleCustom.isOn)
        {

            CustomScrollingReset();
            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("CustomTicker", true);

        }
        else
        {

            animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("CustomTicker", false);

        }

    }

    /// <summary>
    /// Does nothing, including the PlayerPrefs step, when hasCustomTicker is false.
    /// </summary>
    public void CustomTickerUpdate()
    {

        if (AuctionSetup.Instance.hasCustomTicker)
        {

            if (tickerToggleCustom.isOn)
            {

                // While the ticker is shown, the toggle is made non-interactable and the ticker is
                // hidden through the animator. The new text is applied later by
                // CustomTickerOffOnWait, which also turns the toggle back on, so the toggle cannot
                // be flipped during the wait.
                tickerToggleCustom.interactable = false;
                animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("CustomTicker", false);
                StartCoroutine(CustomTickerOffOnWait());

            }
            else
            {

                // While the ticker is hidden, the new text goes into every element at once. The
                // animator is not touched, so the ticker stays hidden until the toggle turns it
                // on.
                textTickerCustom[AuctionSetup.Instance.graphicsChoice].text = tickerInputCustom.text;
                textTickerCustomCloneA.text = tickerInputCustom.text;
                textTickerCustomCloneB.text = tickerInputCustom.text;
                textTickerCustomCloneC.text = tickerInputCustom.text;
                textTickerCustomCloneD.text = tickerInputCustom.text;
                textTickerCustomCloneE.text = tickerInputCustom.text;
                textTickerCustomCloneF.text = tickerInputCustom.text;
                textTickerCustomCloneG.text = tickerInputCustom.text;
                textTickerCustomCloneH.text = tickerInputCustom.text;
                textTickerCustomCloneI.text = tickerInputCustom.text;
                textTickerCustomCloneJ.text = tickerInputCustom.text;
                textTickerCustomCloneK.text = tickerInputCustom.text;

                // The main text's preferredWidth stands for every clone's width, which holds
                // because they all carry identical text. It has to be read after the text is
                // assigned, so the wrap checks in CustomScrolling use the new width.
                customWidth = textTickerCustom[AuctionSetup.Instance.graphicsChoice].preferredWidth;
                CustomScrollingReset();

            }

            // The text is stored under "PreviousTicker" only when it differs from the default, and
            // the default text clears the key. This runs straight away in both branches, even
            // though a shown ticker changes its visible text only after the wait.
            if (tickerInputCustom.text != AuctionSetup.Instance.defaultCustomTickerText)
            {

                PlayerPrefs.SetString("PreviousTicker", tickerInputCustom.text);

            }
            else
            {

                PlayerPrefs.DeleteKey("PreviousTicker");

            }

        }

    }

    IEnumerator CustomTickerOffOnWait()
    {

        // WaitForSeconds counts scaled time, so a Time.timeScale of zero holds the ticker hidden
        // and the toggle disabled. The input text is read after the wait, so edits made during the
        // wait are picked up.
        yield return new WaitForSeconds(0.6f);
        textTickerCustom[AuctionSetup.Instance.graphicsChoice].text = tickerInputCustom.text;
        textTickerCustomCloneA.text = tickerInputCustom.text;
        textTickerCustomCloneB.text = tickerInputCustom.text;
        textTickerCustomCloneC.text = tickerInputCustom.text;
        textTickerCustomCloneD.text = tickerInputCustom.text;
        textTickerCustomCloneE.text = tickerInputCustom.text;
        textTickerCustomCloneF.text = tickerInputCustom.text;
        textTickerCustomCloneG.text = tickerInputCustom.text;
        textTickerCustomCloneH.text = tickerInputCustom.text;
        textTickerCustomCloneI.text = tickerInputCustom.text;
        textTickerCustomCloneJ.text = tickerInputCustom.text;
        textTickerCustomCloneK.text = tickerInputCustom.text;

        // The width is measured again from the text set just above, for the same reason as in the
        // immediate branch.
        customWidth = textTickerCustom[AuctionSetup.Instance.graphicsChoice].preferredWidth;
        CustomScrollingReset();
        // The bool is set back to true without checking tickerToggleCustom.isOn. The toggle is
        // enabled only after the ticker is shown again.
        animsGraphics[AuctionSetup.Instance.graphicsChoice].SetBool("CustomTicker", true);
        tickerToggleCustom.interactable = true;

    }

    /// <summary>
    /// Puts the default text into the input field, then runs the normal update path. When
    /// hasCustomTicker is true, that path applies the text and deletes the "PreviousTicker" key,
    /// because the text now equals the default.
    /// </summary>
    public void CustomTickerTextReset()
    {

        tickerInputCustom.text = AuctionSetup.Instance.defaultCustomTickerText;
        CustomTickerUpdate();
        // Assigned after the update and whatever the value of hasCustomTicker.
        currentTickerPreset = 10;

    }

    #endregion
}
