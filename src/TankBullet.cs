/*
 * A pooled bullet: Fire places and aims it and restarts its lifetime. Update moves it straight at
 * speed and recycles it after lifeTime, both only while not paused. Touching a Player-tagged
 * dinosaur subtracts its attack from that dinosaur's score and recycles it.
 */
using UnityEngine;

/// <summary>
/// A helicopter's bullet: it flies straight and takes its attack from the first dinosaur it touches.
/// </summary>
public class TankBullet : MonoBehaviour
{
    public float speed = 30;
    /// <summary>
    /// At speed 30 a bullet flies 60 units before recycling.
    /// </summary>
    public float lifeTime = 2;

    private Vector3 direction;
    private int attack;
    private float lifeCounter;

    public void Fire(Vector3 startPos, Vector3 dir, int attack)
    {
        transform.position = startPos;
        // Normalized so speed alone sets how fast it flies, whatever the length of dir.
        direction = dir.normalized;
        transform.forward = direction;
        this.attack = attack;
        // Reset so a recycled bullet gets its full lifetime again.
        lifeCounter = 0;
    }

    private void Update()
    {
        // While paused it neither moves nor ages.
        if (GameMgr.Instance.gameState == GameState.Pause)
        {
            return;
        }
        transform.position += direction * speed * Time.deltaTime;
        lifeCounter += Time.deltaTime;
        if (lifeCounter >= lifeTime)
        {
            BulletMgr.Instance.Recycle(this);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        DinosaurControllerBase dinosaur = other.GetComponent<DinosaurControllerBase>();
        if (other.CompareTag("Player") && dinosaur != null)
        {
            // The score is floored at 0: 300 minus an attack of 50 gives 250, while an attack of
            // 400 gives 0.
            dinosaur.SubAttackByProp(attack);
            BulletMgr.Instance.Recycle(this);
        }
    }
}
