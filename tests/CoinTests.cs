/*
 * Checks how DropManager splits a dropped value across pooled coins. The first test drops 13 at a
 * spot, waits a second, and expects five coins placed on a ring around that spot before recycling
 * them all. The second test expects one coin per point for any value up to five.
 */
using UnityEngine;
using Xunit;

public class CoinTests : GameTest
{
    [Fact]
    public void DroppedCoinsSplitTheValueOnARingAroundTheSpot()
    {
        Vector3 spot = new Vector3(2, 0, 3);
        DropManager.Instance.DropCoin(spot, 13);
        Run(1);
        // 13 over five coins is 2 with 3 left over, so the first three coins carry 3 and the last
        // two carry 2.
        Assert.Equal(new int[] { 3, 3, 3, 2, 2 }, DropManager.Instance.coinList.ConvertAll(coin => coin.coinVal).ToArray());
        for (int i = 0; i < 5; i++)
        {
            // Coin i is expected 8 units from the spot, at forward turned 72 × i degrees about up,
            // so the five coins sit evenly around a full circle; the height is then pinned to 1.5.
            Vector3 ringSpot = spot + Quaternion.AngleAxis(72 * i, Vector3.up) * Vector3.forward * 8;
            ringSpot.y = 1.5f;
            Assert.True(DropManager.Instance.coinList[i].transform.position == ringSpot);
        }
        Assert.Equal(5, DropManager.Instance.GetMissCoinCount());
        Coin first = DropManager.Instance.coinList[0];
        // Recycling is expected to clear the missed count and hand each coin back to the pool
        // inactive, so a coin kept from before reads as switched off.
        DropManager.Instance.RecycleAllCoin();
        Assert.Equal(0, DropManager.Instance.GetMissCoinCount());
        Assert.False(first.gameObject.activeSelf);
    }

    [Fact]
    public void AtOrBelowFiveEachCoinIsWorthOne()
    {
        DropManager.Instance.DropCoin(Vector3.zero, 3);
        // The coin list is cleared between the two drops, so each assertion sees only that drop's
        // coins.
        Assert.Equal(new int[] { 1, 1, 1 }, DropManager.Instance.coinList.ConvertAll(coin => coin.coinVal).ToArray());
        DropManager.Instance.RecycleAllCoin();
        DropManager.Instance.DropCoin(Vector3.zero, 5);
        Assert.Equal(new int[] { 1, 1, 1, 1, 1 }, DropManager.Instance.coinList.ConvertAll(coin => coin.coinVal).ToArray());
    }
}
