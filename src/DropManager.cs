/*
 * Scatters a coin value as up to five pooled coins in a ring around a point and tracks those not
 * yet collected. Collecting or recycling a coin goes through RecycleCoin, which removes it from
 * coinList and despawns it.
 */
using PathologicalGames;
using System.Collections.Generic;
using UnityEngine;

public class DropManager : MonoSingletonBase<DropManager>
{
    public List<Coin> coinList = new List<Coin>();

    private SpawnPool pool;

    /// <summary>
    /// Added to the live list count in GetMissCoinCount.
    /// </summary>
    public int autoRecycleCoinCount;

    public override void Init()
    {
        pool = PoolManager.Pools["GamePSPool"];
    }

    /// <summary>
    /// 扔金币
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="coinVal"></param>
    public void DropCoin(Vector3 pos, int coinVal)
    {
        int maxCoinCount = 5;
        // Values up to five give one coin of 1 each; larger ones are split over five coins.
        int coinCount = coinVal <= maxCoinCount ? coinVal : maxCoinCount;
        int[] coinArr = new int[coinCount];
        int remain = coinVal % maxCoinCount;
        for (int i = 0; i < coinCount; i++)
        {
            int val = coinVal / maxCoinCount;
            val = val <= 0 ? 1 : val;
            coinArr[i] = val;
        }
        // E.g. 12 gives a base of 2 and a remainder of 2, so 3,3,2,2,2, which sums to 12; 3 gives
        // 1,1,1 and 0 spawns nothing.
        if (coinVal > maxCoinCount)
        {
            for (int i = 0; i < remain; i++)
            {
                coinArr[i]++;
            }
        }

        var forward = CharacterMgr.Instance.transform.forward.normalized;

        for (int i = 0; i < coinCount; i++)
        {
            Transform coinTransform = pool.Spawn("Coin");
            coinTransform.gameObject.SetActive(true);
            Coin coin = coinTransform.GetComponent<Coin>();
            coin.SetData(coinArr[i]);
            // Steps of 72 degrees space five coins evenly on a circle of radius 8, starting in the
            // player's facing direction.
            var rot = Quaternion.AngleAxis(72 * i, Vector3.up);
            var dir = rot * forward;
            var radius = 8f;
            var spawnPos = pos + radius * dir;
            spawnPos.y = 1.5f;
            // Each coin starts at the drop point and is handed pos and spawnPos as its movement
            // endpoints.
            coinTransform.position = pos;
            coin.PlayerBezierMove(pos, spawnPos);
            coinList.Add(coin);
        }
    }

    /// <summary>
    /// 回收金币
    /// </summary>
    /// <param name="coin"></param>
    public void RecycleCoin(Coin coin)
    {
        coinList.Remove(coin);
        pool.Despawn(coin.transform);
    }

    public void RecycleAllCoin()
    {
        // The loop relies on each Recycle call taking its coin out of coinList; null entries are
        // removed here directly.
        while (coinList.Count > 0)
        {
            if (coinList[0] != null)
            {
                coinList[0].Recycle();
            }
            else
            {
                coinList.RemoveAt(0);
            }
        }
        coinList.Clear();
    }

    /// <summary>
    /// 获取没有被获取的金币数
    /// </summary>
    /// <returns></returns>
    public int GetMissCoinCount()
    {
        // An empty list returns 0 even when autoRecycleCoinCount is above zero.
        if (coinList == null || coinList.Count < 1)
        {
            return 0;
        }
        return coinList.Count + autoRecycleCoinCount;
    }
}
