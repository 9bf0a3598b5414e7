/*
 * Moves one dinosaur and deals its contact hits. Each frame while the match plays and the dinosaur
 * is not frozen, it takes its direction (from DirectionInput for the player, set from outside for
 * an NPC), moves at speed or at speed times speedupRate, and every attackInterval seconds calls
 * BeHit on each obstacle in its list. Trigger enter and exit keep that list to the Obstacle-tagged
 * PlanetObjBase objects it touches.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves a dinosaur along its direction (the joystick's for the player) and hits the obstacles it
/// touches every attack interval.
/// </summary>
public class DinosaurMove : MonoBehaviour
{
    /// <summary>
    /// Set by the controller's Awake.
    /// </summary>
    public DinosaurControllerBase dinosourController;
    public int attack = 10;
    public float bodyScale = 1;
    public float speed = 5;
    public float speedupRate = 1.5f;
    public float attackInterval = 0.5f;
    public float pushDistance = 3;
    /// <summary>
    /// Zero means stand still.
    /// </summary>
    public Vector3 direction = Vector3.zero;
    public bool isSpeedup;
    public bool isFreeze;

    private float attackCounter;
    private List<PlanetObjBase> attackObjectList = new List<PlanetObjBase>();

    public void SetSpeedup(bool isSpeedup)
    {
        this.isSpeedup = isSpeedup;
    }

    public void SetFreeze(bool isFreeze)
    {
        this.isFreeze = isFreeze;
    }

    /// <summary>
    /// Pushed a short way along the flat direction.
    /// </summary>
    public void BeHitByOtherDinosour(Vector3 dir)
    {
        // Flattened before normalizing, so a direction of (3, 4, 0) pushes the full 3 units along
        // x; a zero or straight vertical direction gives no push.
        dir.y = 0;
        transform.position += dir.normalized * pushDistance;
    }

    public void RemoveAttackObject(PlanetObjBase obj)
    {
        attackObjectList.Remove(obj);
    }

    private void Update()
    {
        // While paused or frozen it neither moves nor advances the attack counter.
        if (GameMgr.Instance.gameState != GameState.Playing || isFreeze)
        {
            return;
        }
        if (!dinosourController.isNpc)
        {
            direction = DirectionInput.Instance.direction;
        }
        if (direction != Vector3.zero)
        {
            // Speedup makes 5 × 1.5 = 7.5 units per second, 0.15 units per 0.02 s frame.
            float curSpeed = isSpeedup ? speed * speedupRate : speed;
            transform.position += direction * curSpeed * Time.deltaTime;
            // Facing changes only while moving, so a stopped dinosaur keeps its last heading.
            transform.forward = direction;
        }
        attackCounter += Time.deltaTime;
        if (attackCounter >= attackInterval)
        {
            // Reset to zero rather than reduced by the interval, so time past the interval is
            // dropped.
            attackCounter = 0;
            // Iterates a copy so the list can change, for example through RemoveAttackObject,
            // while hits are being dealt.
            foreach (PlanetObjBase obj in attackObjectList.ToArray())
            {
                obj.BeHit(direction, this);
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        PlanetObjBase obj = other.GetComponent<PlanetObjBase>();
        // The Contains check keeps an obstacle from being listed twice and hit twice per interval.
        if (other.CompareTag("Obstacle") && obj != null && !attackObjectList.Contains(obj))
        {
            attackObjectList.Add(obj);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // A collider without PlanetObjBase gives null, which Remove simply does not find.
        attackObjectList.Remove(other.GetComponent<PlanetObjBase>());
    }
}
