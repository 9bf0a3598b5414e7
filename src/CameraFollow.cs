using UnityEngine;

/// <summary>
/// On the camera: keeps the offset it starts with from the player.
/// </summary>
public class CameraFollow : MonoSingletonBase<CameraFollow>
{
    private Transform target;
    private Vector3 offset;

    private void Start()
    {
        target = CharacterMgr.Instance.transform;
        offset = transform.position - target.position;
    }

    private void LateUpdate()
    {
        transform.position = target.position + offset;
    }
}
