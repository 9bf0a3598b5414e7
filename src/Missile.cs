/*
 * An airstrike prop with two entry points. Setup places the range marker, points the missile down
 * and starts IEPlay, which drops the object from y = 30 onto its position, shows the range effect,
 * waits delayTime and explodes. Explode hits every Player-tagged dinosaur in radius 17 on layers 1
 * and 12, including the owner, notifies obstacles and recycles. SetMoveup instead flies the
 * missile up to y = 30 and recycles it.
 */
using DG.Tweening;
using UnityEngine;

public class Missile : PropBase
{
    public float delayTime = 3;
    private RaycastHit[] attackCheckRaycastHitArr = new RaycastHit[20];

    public float radius = 17;
    public float moveupTime = 0.2f;

    public GameObject rangeGO;

    public GameObject missileGO;

    public void SetMoveup(DinosaurControllerBase dinosaur)
    {
        selfDinosaur = dinosaur;
        rangeGO.SetActive(false);
        missileGO.transform.up = Vector3.up;
        // Moves to world height 30 over moveupTime, then hands the prop straight back to the
        // owner.
        transform.DOMoveY(30, moveupTime).OnComplete(() =>
        {
            selfDinosaur.dinosaurProp.RecycleProp(this);
        });
    }
    public override void Setup(DinosaurControllerBase dinosaur)
    {
        selfDinosaur = dinosaur;
        rangeGO.SetActive(false);
        // Marker height grows with level from 4 to 12. For example, level 0 gives 4, level 22.5
        // gives 0.5 * 8 + 4 = 8, and level 45 or above gives 12.
        float length = (Mathf.Clamp01(CharacterMgr.Instance.DinasourLevel / 45f) * 8f) + 4;
        Vector3 v = Vector3.zero;
        v.y = length;
        rangeGO.transform.localPosition = v;
        missileGO.transform.up = Vector3.down;
        StartCoroutine(IEPlay());
    }
    private System.Collections.IEnumerator IEPlay()
    {
        // The position at Setup time is the impact point; the object is lifted to y = 30 and falls
        // back onto it.
        Vector3 targetPos = transform.position;
        Vector3 startPos = targetPos;
        startPos.y = 30;
        transform.position = startPos;
        // Waits 0.1 s, then falls for 0.3 s before the warning marker appears.
        Tween tween = transform.DOMove(targetPos, 0.3f).SetDelay(0.1f);
        yield return tween.WaitForCompletion();
        rangeGO.SetActive(true);
        rangeGO.GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(delayTime);
        Explode();
    }

    private void Explode()
    {
        GamePSParam ps = new GamePSParam("MoGuYun", 2F, transform.position);
        GamePSPool.Instance.PlayPS(ps);
        // With a cast distance of only 0.1 the sweep barely moves, so it acts as a sphere of
        // radius 17 around the impact point.
        int count = Physics.SphereCastNonAlloc(transform.position, radius, transform.forward, attackCheckRaycastHitArr, 0.1f, (1 << 12) + (1 << 1));
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                RaycastHit hit = attackCheckRaycastHitArr[i];
                if (hit.collider.CompareTag("Player"))
                {
                    DinosaurControllerBase dinosaur = hit.transform.GetComponent<DinosaurControllerBase>();
                    // Unlike Bomb, the owner is not excluded here.
                    if (dinosaur == null)
                    {
                        continue;
                    }
                
                    dinosaur.dinosaurProp.BeMissileAttack(this);
                }
                else if (hit.collider.CompareTag("Obstacle"))
                {
                    hit.transform.GetComponent<PlanetObjBase>().BeHitByProp(this);
                }
            }
        }
        Recycle();
        if(!selfDinosaur.isNpc)
            AudioManager.Instance.PlaySound(SoundName.Missile);
    }
}
