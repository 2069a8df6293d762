/*
 * Scrolls a looping horizontal ticker of twelve text items, the textTickerLot entry picked by
 * graphicsChoice followed by clones A to K, to the left, and recycles any item that has passed the
 * left edge. Every call shifts all twelve items by the same amount, then checks them in chain
 * order and wraps at most one. A wrapped item is placed lotWidth plus tickerLoopSpacing to the
 * right of the item before it in the ring, and the selected original sits after clone K, so the
 * items form an endless loop. The original's slot changes with graphicsChoice, while the clones
 * are shared.
 */
using UnityEngine;

public partial class Auction : MonoBehaviour {

    #region Tickers

    /// <summary>
    /// Each call moves the ticker by one frame's worth of distance, then recycles at most one item
    /// that has left the view.
    /// </summary>
    void TopScrolling() {
        // The step is tickerLotScrollSpeed times Time.deltaTime, so speed is in units per second
        // and does not depend on frame rate. For example, a speed of 100 at 0.02 s per frame moves
        // every item 2 units left. All twelve items get the same step, so the gaps between them
        // stay fixed.
        textTickerLot[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>().anchoredPosition -= new Vector2 (AuctionSetup.Instance.tickerLotScrollSpeed * Time.deltaTime, 0);
        textTickerLotCloneA.GetComponent<RectTransform>().anchoredPosition -= new Vector2 (AuctionSetup.Instance.tickerLotScrollSpeed * Time.deltaTime, 0);
        textTickerLotCloneB.GetComponent<RectTransform>().anchoredPosition -= new Vector2 (AuctionSetup.Instance.tickerLotScrollSpeed * Time.deltaTime, 0);
        textTickerLotCloneC.GetComponent<RectTransform>().anchoredPosition -= new Vector2 (AuctionSetup.Instance.tickerLotScrollSpeed * Time.deltaTime, 0);
        textTickerLotCloneD.GetComponent<RectTransform>().anchoredPosition -= new Vector2 (AuctionSetup.Instance.tickerLotScrollSpeed * Time.deltaTime, 0);
        textTickerLotCloneE.GetComponent<RectTransform>().anchoredPosition -= new Vector2 (AuctionSetup.Instance.tickerLotScrollSpeed * Time.deltaTime, 0);
        textTickerLotCloneF.GetComponent<RectTransform>().anchoredPosition -= new Vector2 (AuctionSetup.Instance.tickerLotScrollSpeed * Time.deltaTime, 0);
        textTickerLotCloneG.GetComponent<RectTransform>().anchoredPosition -= new Vector2 (AuctionSetup.Instance.tickerLotScrollSpeed * Time.deltaTime, 0);
        textTickerLotCloneH.GetComponent<RectTransform>().anchoredPosition -= new Vector2 (AuctionSetup.Instance.tickerLotScrollSpeed * Time.deltaTime, 0);
        textTickerLotCloneI.GetComponent<RectTransform>().anchoredPosition -= new Vector2 (AuctionSetup.Instance.tickerLotScrollSpeed * Time.deltaTime, 0);
        textTickerLotCloneJ.GetComponent<RectTransform>().anchoredPosition -= new Vector2 (AuctionSetup.Instance.tickerLotScrollSpeed * Time.deltaTime, 0);
        textTickerLotCloneK.GetComponent<RectTransform>().anchoredPosition -= new Vector2 (AuctionSetup.Instance.tickerLotScrollSpeed * Time.deltaTime, 0);
        
        // An item counts as gone once its x plus lotWidth drops below zero, which treats lotWidth
        // as the item's width. For example, with lotWidth 300, x = -301 gives -1 and triggers a
        // wrap. Because each branch returns, two items leaving in the same frame are handled over
        // two calls.
        if (textTickerLot[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>().anchoredPosition.x + lotWidth < 0) {
            // The original goes behind clone K, closing the ring. With lotWidth 300, spacing 50
            // and K at x 2000, it lands at 2350. lotY resets its height.
            textTickerLot[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>().anchoredPosition = new Vector2 (textTickerLotCloneK.GetComponent<RectTransform>().anchoredPosition.x + lotWidth + AuctionSetup.Instance.tickerLoopSpacing, lotY);
            return;
        }
        else if (textTickerLotCloneA.GetComponent<RectTransform>().anchoredPosition.x + lotWidth < 0) {
            // Clone A follows the original in the ring, so it is placed after the original's
            // current x.
            textTickerLotCloneA.GetComponent<RectTransform>().anchoredPosition = new Vector2 (textTickerLot[AuctionSetup.Instance.graphicsChoice].GetComponent<RectTransform>().anchoredPosition.x + lotWidth + AuctionSetup.Instance.tickerLoopSpacing, lotY);
            return;
        }
        else if (textTickerLotCloneB.GetComponent<RectTransform>().anchoredPosition.x + lotWidth < 0) {
            // Each later clone is placed one slot, lotWidth plus tickerLoopSpacing, behind the
            // clone just before it in the alphabetical chain.
            textTickerLotCloneB.GetComponent<RectTransform>().anchoredPosition = new Vector2 (textTickerLotCloneA.GetComponent<RectTransform>().anchoredPosition.x + lotWidth + AuctionSetup.Instance.tickerLoopSpacing, lotY);
            return;
        }
        else if (textTickerLotCloneC.GetComponent<RectTransform>().anchoredPosition.x + lotWidth < 0) {
            textTickerLotCloneC.GetComponent<RectTransform>().anchoredPosition = new Vector2 (textTickerLotCloneB.GetComponent<RectTransform>().anchoredPosition.x + lotWidth + AuctionSetup.Instance.tickerLoopSpacing, lotY);
            return;
        }
        else if (textTickerLotCloneD.GetComponent<RectTransform>().anchoredPosition.x + lotWidth < 0) {
            textTickerLotCloneD.GetComponent<RectTransform>().anchoredPosition = new Vector2 (textTickerLotCloneC.GetComponent<RectTransform>().anchoredPosition.x + lotWidth + AuctionSetup.Instance.tickerLoopSpacing, lotY);
            return;
        }
        else if (textTickerLotCloneE.GetComponent<RectTransform>().anchoredPosition.x + lotWidth < 0) {
            textTickerLotCloneE.GetComponent<RectTransform>().anchoredPosition = new Vector2 (textTickerLotCloneD.GetComponent<RectTransform>().anchoredPosition.x + lotWidth + AuctionSetup.Instance.tickerLoopSpacing, lotY);
            return;
        }
        else if (textTickerLotCloneF.GetComponent<RectTransform>().anchoredPosition.x + lotWidth < 0) {
            textTickerLotCloneF.GetComponent<RectTransform>().anchoredPosition = new Vector2 (textTickerLotCloneE.GetComponent<RectTransform>().anchoredPosition.x + lotWidth + AuctionSetup.Instance.tickerLoopSpacing, lotY);
            return;
        }
        else if (textTickerLotCloneG.GetComponent<RectTransform>().anchoredPosition.x + lotWidth < 0) {
            textTickerLotCloneG.GetComponent<RectTransform>().anchoredPosition = new Vector2 (textTickerLotCloneF.GetComponent<RectTransform>().anchoredPosition.x + lotWidth + AuctionSetup.Instance.tickerLoopSpacing, lotY);
            return;
        }
        else if (textTickerLotCloneH.GetComponent<RectTransform>().anchoredPosition.x + lotWidth < 0) {
            textTickerLotCloneH.GetComponent<RectTransform>().anchoredPosition = new Vector2 (textTickerLotCloneG.GetComponent<RectTransform>().anchoredPosition.x + lotWidth + AuctionSetup.Instance.tickerLoopSpacing, lotY);
            return;
        }
        else if (textTickerLotCloneI.GetComponent<RectTransform>().anchoredPosition.x + lotWidth < 0) {
            textTickerLotCloneI.GetComponent<RectTransform>().anchoredPosition = new Vector2 (textTickerLotCloneH.GetComponent<RectTransform>().anchoredPosition.x + lotWidth + AuctionSetup.Instance.tickerLoopSpacing, lotY);
            return;
        }
        else if (textTickerLotCloneJ.GetComponent<RectTransform>().anchoredPosition.x + lotWidth < 0) {
            textTickerLotCloneJ.GetComponent<RectTransform>().anchoredPosition = new Vector2 (textTickerLotCloneI.GetComponent<RectTransform>().anchoredPosition.x + lotWidth + AuctionSetup.Instance.tickerLoopSpacing, lotY);
            return;
        }
        else if (textTickerLotCloneK.GetComponent<RectTransform>().anchoredPosition.x + lotWidth < 0) {
            // Clone K, the last link, follows clone J. The original in turn follows K, so the
            // chain repeats.
            textTickerLotCloneK.GetComponent<RectTransform>().anchoredPosition = new Vector2 (textTickerLotCloneJ.GetComponent<RectTransform>().anchoredPosition.x + lotWidth + AuctionSetup.Instance.tickerLoopSpacing, lotY);
            return;
        }
        
    }
    #endregion
}
