/// <summary>
/// How the camera looks at the match.
/// </summary>
public enum CameraVisual
{
    Normal
}
