using UnityEngine;

/// <summary>
/// Goes round its path points at speed; it stands still while stopped or while the game is paused.
/// </summary>
public class MoveObject : MonoBehaviour
{
    public Vector3[] pathPoints;
    public float speed = 5;

    private int targetIndex;
    private bool isPause;

    public void SetPuase(bool isPause)
    {
        this.isPause = isPause;
    }

    private void Update()
    {
        if (isPause || GameMgr.Instance.gameState == GameState.Pause || pathPoints == null || pathPoints.Length == 0)
        {
            return;
        }
        Vector3 offset = pathPoints[targetIndex] - transform.position;
        float step = speed * Time.deltaTime;
        if (offset.magnitude <= step)
        {
            transform.position = pathPoints[targetIndex];
            targetIndex = (targetIndex + 1) % pathPoints.Length;
        }
        else
        {
            transform.position += offset.normalized * step;
        }
    }
}
