using UnityEngine;
using UnityEngine.EventSystems;

//摇杆信息
public class DirectionInput : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public static DirectionInput Instance;

    private Camera mainCamera;

    public bool enableTouch = true;

    public Vector3 direction = Vector3.zero;

    public bool isTouching;

    private bool isDrag;

    private Vector2 touchBeginPos;
    private Vector2 touchEndPos;

    //最小判定为相同方向的距离
    private const float MIN_MOVE_DISTANCE = 30f;

    private void Awake()
    {
        Instance = this;
        Init();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        mainCamera = CameraFollow.Instance.GetComponent<Camera>();
        // Only one finger is tracked, so the begin and end positions always come from the same
        // pointer.
        Input.multiTouchEnabled = false;
    }

    /// <summary>
    /// 是否可以触摸
    /// </summary>
    /// <returns></returns>
    private bool IsCanTouch()
    {
        return enableTouch;
    }

    private void Update()
    {
        KeyBoardInput();
    }

    /// <summary>
    /// While an arrow key is held, steers by the axes, flat and normalized as OnDrag does.
    /// </summary>
    private void KeyBoardInput()
    {
        Vector2 dir = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical")).normalized;
        if (dir.x == 0 && dir.y == 0)
        {
            return;
        }
        direction.x = dir.x;
        direction.y = 0;
        direction.z = dir.y;
    }

    /// <summary>
    /// 按下
    /// </summary>
    /// <param name="data"></param>
    public void OnPointerDown(PointerEventData data)
    {
        isTouching = true;
        isDrag = false;
        touchBeginPos = data.position;
    }

    /// <summary>
    /// 拖动
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDrag(PointerEventData eventData)
    {
        if (isTouching == false)
        {
            return;
        }
        isDrag = true;
        touchEndPos = eventData.position;
        // The direction is the normalized drag from the press point. Screen x and y map to world x
        // and z, and y is kept at 0 so the movement stays flat.
        var dir = (touchEndPos - touchBeginPos).normalized;
        direction.x = dir.x;
        direction.y = 0;
        direction.z = dir.y;
    }

    /// <summary>
    /// 按键松开
    /// </summary>
    /// <param name="data"></param>
    public void OnPointerUp(PointerEventData data)
    {
        isTouching = false;
        // If there was no drag since the press, a tap steers the player toward the touched point
        // relative to the player's on-screen position.
        if (!isDrag)
        {
            Vector2 touch = data.position;
            // WorldToScreenPoint is used so the tap and the player are compared in the same pixel
            // space.
            Vector3 playerScreenPos = mainCamera.WorldToScreenPoint(CharacterMgr.Instance.transform.position);
            Vector2 player = new Vector2(playerScreenPos.x, playerScreenPos.y);

            var dir = (touch - player).normalized;
            direction.x = dir.x;
            direction.y = 0;
            direction.z = dir.y;
        }
    }

}
