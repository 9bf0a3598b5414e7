/*
 * A timed explosive prop. Setup records the owning dinosaur, shakes the object and has TimerMgr
 * call Explode after delayTime. Explode plays a pooled blast effect and sweeps a sphere over
 * layers 0 and 12. It calls BeBombAttack on every other dinosaur tagged Player and BeHitByProp on
 * obstacles. It then returns itself to the owner's prop pool, and plays a sound only when the
 * owner is not an NPC.
 */
using DG.Tweening;
using UnityEngine;

public class Bomb:PropBase
{
    /// <summary>
    /// Handle returned by StartSimpletTimer; Explode sets it back to 0 once the delay has fired.
    /// </summary>
    private long timer;
    private float delayTime = 1;
    /// <summary>
    /// Reused hit buffer: SphereCastNonAlloc writes at most 20 hits into it, and any further hits
    /// are not reported.
    /// </summary>
    private RaycastHit[] attackCheckRaycastHitArr = new RaycastHit[20];

    private float radius = 10f;
    public override void Setup(DinosaurControllerBase dinosaur)
    {
        selfDinosaur = dinosaur;
        timer = TimerMgr.StartSimpletTimer(delayTime, Explode);
        // Every bomb gets attack 50 here, whatever value the prefab carried.
        attack = 50;
        transform.DOShakeRotation(0.5f, 90f, 10, 90, true);
    }

    private void Explode()
    {
        timer = 0;
        GamePSParam ps = new GamePSParam("DaoJu_DaoDan_BZ", 2F, transform.position);
        GamePSPool.Instance.PlayPS(ps);
        // The sphere has radius 10 and travels 10 units forward, so the swept area reaches 10
        // units behind the bomb and 20 ahead. The mask (1 << 12) + (1 << 0) selects layers 12 and
        // 0.
        int count = Physics.SphereCastNonAlloc(transform.position, radius, transform.forward, attackCheckRaycastHitArr, radius, (1 << 12) + (1 << 0));
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                RaycastHit hit = attackCheckRaycastHitArr[i];
                if (hit.collider.CompareTag("Player"))
                {
                    DinosaurControllerBase dinosaur = hit.transform.GetComponent<DinosaurControllerBase>();
                    // Skips the owner so the bomb never hurts the dinosaur that dropped it.
                    if (dinosaur == null||dinosaur== selfDinosaur)
                    {
                        continue;
                    }
                
                    dinosaur.dinosaurProp.BeBombAttack(selfDinosaur);
                }
                else if (hit.collider.CompareTag("Obstacle"))
                {
                    // An Obstacle-tagged hit must carry a PlanetObjBase, since the component is
                    // used without a null check.
                    hit.transform.GetComponent<PlanetObjBase>().BeHitByProp(this);
                }
            }
        }
        // Recycling happens before the sound, but selfDinosaur is still read afterwards, so
        // Recycle must leave it set.
        Recycle();
        if(!selfDinosaur.isNpc)
            AudioManager.Instance.PlaySound(SoundName.Explosion);
    }
}
