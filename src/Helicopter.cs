/*
 * Drives an armed helicopter whose rotors spin forever through incremental DOTween loops. While
 * the game is Playing, AttackCheck runs every attackInterval seconds and fires one TankBullet at
 * the first dinosaur found on layer 12. The result toggles the MoveObject pause so the helicopter
 * halts while firing, and each frame it turns toward the current target. The same dinosaur is shot
 * at most 11 times in a row, then skipped until a different one is targeted.
 */
using DG.Tweening;
using UnityEngine;

public class Helicopter:MonoBehaviour
{
    public Transform rotorTail;
    public Transform rotorMain;
    public Transform firePointTransform;
    private Transform selfTransform;

    public int attack = 10;

    public float attackInterval = 0.3f;

    public float radius = 12;

    private RaycastHit[] attackCheckRaycastHitArr = new RaycastHit[7];

    public float angleSpeed = 20;

    private float intervalCounter = 0;

    private bool isFiring = false;

    public MoveObject moveObject;

    private DinosaurControllerBase targetDinosaur;
    private DinosaurControllerBase curDinosaur;

    private int attackTimes = 0;
    /// <summary>
    /// Shots are allowed while attackTimes is 0 through 10, which gives 11 consecutive shots at one
    /// dinosaur.
    /// </summary>
    private const int MaxAttackTimes = 10;
    private void Start()
    {
        StartMove();
        selfTransform = transform;
        // Replaces any MoveObject assigned in the inspector with the one on this object.
        moveObject = GetComponent<MoveObject>();
    }

    private void StartMove()
    {
        // Tail rotor turns 180 degrees every 0.1 s and main rotor every 0.2 s. Incremental loops
        // with -1 never end.
        rotorTail.DOBlendableLocalRotateBy(new Vector3(180, 0, 0), 0.1f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);
        rotorMain.DOBlendableLocalRotateBy(new Vector3(0, 180, 0), 0.2f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);
    }
    private void Update()
    {
        if (GameMgr.Instance.gameState == GameState.Playing)
        {
            intervalCounter += Time.deltaTime;
            if (intervalCounter > attackInterval)
            {
                // Resets to 0 rather than subtracting the interval, so any leftover time is
                // dropped.
                intervalCounter = 0;
                var firing = AttackCheck();
                // SetPuase is called only when the firing state changes, not on every check.
                if (isFiring != firing)
                {
                    isFiring = firing;
                    moveObject.SetPuase(isFiring);
                }
            }

            if (targetDinosaur != null)
            {
                // Aims 0.6 units above the dinosaur's pivot, matching the bullet direction in
                // Attack.
                Vector3 targetForward = targetDinosaur.selfTransform.position+Vector3.up*0.6f - selfTransform.position;
                // The Lerp factor is angleSpeed * deltaTime. For example, 20 * 0.016 = 0.32 moves
                // about a third of the way per frame, and factors above 1 clamp to an instant
                // turn.
                targetForward = (Vector3.Lerp(selfTransform.forward, targetForward, angleSpeed * Time.deltaTime)).normalized;
                // Limits the pitch; the vector is not renormalised after clamping, but assigning
                // to forward normalises it.
                targetForward.y = Mathf.Clamp(targetForward.y, -0.2f, 0.5f);
                selfTransform.forward = targetForward;
            }
        }
    }

    private void Attack(DinosaurControllerBase dinosaur)
    {
        Vector3 dir= dinosaur.selfTransform.position+Vector3.up*0.6f - selfTransform.position;
        BulletMgr.Instance.Fire(firePointTransform.position, dir, attack);
    }

    private bool AttackCheck()
    {
        int count = Physics.SphereCastNonAlloc(selfTransform.position, radius, selfTransform.forward, attackCheckRaycastHitArr, radius, 1 << 12);
        bool isTriggerDinosaur = false;
        // Cleared on every check so the helicopter stops turning once nobody is in range.
        targetDinosaur = null;
        if (count > 0)
        {
            for (int i = 0;i<count;i++)
            {
                RaycastHit hit = attackCheckRaycastHitArr[i];
                DinosaurControllerBase dinosaur = hit.transform.GetComponent<DinosaurControllerBase>();
                if (dinosaur == null)
                {
                    continue;
                }

                if (curDinosaur != dinosaur)
                {
                    curDinosaur = dinosaur;
                    attackTimes = 0;
                }
                else if(curDinosaur == dinosaur&&attackTimes > MaxAttackTimes )
                {
                    continue;
                }
                Attack(dinosaur);
                attackTimes++;
                targetDinosaur = dinosaur;
                isTriggerDinosaur = true;
                // Only one bullet is fired per check.
                break;
            }
        }

        return isTriggerDinosaur;
    }
}
