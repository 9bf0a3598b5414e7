/*
 * Spawns and returns TankBullet instances through the PoolManager pool named GamePSPool. Init must
 * fetch that pool before Fire or Recycle is called.
 */
using PathologicalGames;
using UnityEngine;

public class BulletMgr : MonoSingletonBase<BulletMgr>
{
    private SpawnPool pool;
    public override void Init()
    {
        pool = PoolManager.Pools["GamePSPool"];
    }

    public void Fire(Vector3 startPos, Vector3 dir, int attack)
    {
        var bullet = pool.Spawn("TankBullet").GetComponent<TankBullet>();
        bullet.Fire(startPos,dir,attack);
    }

    public void Recycle(TankBullet bullet)
    {
        // Moves the bullet back under the pool and hides it before handing it to Despawn.
        bullet.transform.SetParent(pool.transform);
        bullet.gameObject.SetActive(false);
        pool.Despawn(bullet.transform);
    }
}
