/*
 * Drives the player through the pointer handlers on DirectionInput and through raw axis input,
 * advances the game with Run, then checks world positions. Each test expects one second of
 * steering to move the player 5 units from the origin.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class SteeringTests : GameTest
{
    /// <summary>
    /// Only the screen position is set, so the handlers can steer from nothing but where the finger
    /// is.
    /// </summary>
    private static PointerEventData Finger(float x, float y)
    {
        PointerEventData data = new PointerEventData();
        data.position = new Vector2(x, y);
        return data;
    }

    [Fact]
    public void JoystickAndKeysMoveThePlayerAndTheCameraFollows()
    {
        Vector3 offset = CameraFollow.Instance.transform.position - player.transform.position;
        // A 100-pixel drag to the right, then release; the player still travels 5 along x, so the
        // direction outlives the pointer-up.
        DirectionInput.Instance.OnPointerDown(Finger(500, 500));
        DirectionInput.Instance.OnDrag(Finger(600, 500));
        DirectionInput.Instance.OnPointerUp(Finger(600, 500));
        Run(1);
        Assert.Equal(5, player.transform.position.x, 1);
        Assert.Equal(0, player.transform.position.z, 1);
        // With the axis set, x stays near 5 while z reaches 5, so key input replaces the drag
        // direction rather than adding to it.
        Input.SetAxisRaw("Vertical", 1);
        Run(1);
        Assert.Equal(5, player.transform.position.x, 0);
        Assert.Equal(5, player.transform.position.z, 0);
        Assert.True(player.transform.forward == Vector3.forward);
        // The offset taken before any movement must stay exactly the same.
        Assert.True(CameraFollow.Instance.transform.position - player.transform.position == offset);
        Assert.Equal(-5, Npc(1).transform.position.x, 3);
    }

    [Fact]
    public void EachTapSteersTowardTheTappedPoint()
    {
        Vector3 onScreen = CameraFollow.Instance.GetComponent<Camera>().WorldToScreenPoint(player.transform.position);
        DirectionInput.Instance.OnPointerDown(Finger(onScreen.x + 300, onScreen.y));
        DirectionInput.Instance.OnPointerUp(Finger(onScreen.x + 300, onScreen.y));
        Run(1);
        Assert.Equal(5, player.transform.position.x, 1);
        Assert.Equal(0, player.transform.position.z, 1);
        // The player has moved, so its screen point is projected again before the next tap.
        onScreen = CameraFollow.Instance.GetComponent<Camera>().WorldToScreenPoint(player.transform.position);
        DirectionInput.Instance.OnPointerDown(Finger(onScreen.x, onScreen.y + 300));
        DirectionInput.Instance.OnPointerUp(Finger(onScreen.x, onScreen.y + 300));
        Run(1);
        Assert.Equal(5, player.transform.position.x, 1);
        Assert.Equal(5, player.transform.position.z, 1);
    }

    [Fact]
    public void FrozenPlayerDoesNotMove()
    {
        Input.SetAxisRaw("Horizontal", 1);
        player.dinosaurMove.SetFreeze(true);
        Run(1);
        // Exact equality holds only because the player starts at the origin.
        Assert.True(player.transform.position == Vector3.zero);
        player.dinosaurMove.SetFreeze(false);
        Run(1);
        // The horizontal axis is still set from before the freeze, so movement resumes once it is
        // lifted.
        Assert.Equal(5, player.transform.position.x, 1);
    }
}
