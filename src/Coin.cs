using System.Collections;
using UnityEngine;

/// <summary>
/// A dropped coin worth coinVal.
/// </summary>
public class Coin : MonoBehaviour
{
    public int coinVal;
    public float moveTime = 0.5f;
    public float arcHeight = 4;

    public void SetData(int val)
    {
        coinVal = val;
    }

    /// <summary>
    /// Arcs from one point to the other along a curve that rises arcHeight over their middle.
    /// </summary>
    public void PlayerBezierMove(Vector3 from, Vector3 to)
    {
        StartCoroutine(BezierMove(from, to));
    }

    private IEnumerator BezierMove(Vector3 from, Vector3 to)
    {
        Vector3 control = (from + to) / 2 + Vector3.up * arcHeight;
        float t = 0;
        while (t < 1)
        {
            t = Mathf.Clamp01(t + Time.deltaTime / moveTime);
            transform.position = (1 - t) * (1 - t) * from + 2 * (1 - t) * t * control + t * t * to;
            yield return null;
        }
    }

    public void Recycle()
    {
        DropManager.Instance.RecycleCoin(this);
    }
}
