/// <summary>
/// Holds player settings with defaults: full volumes and sensitivity, unknown detected quality,
/// High forced quality and Chinese language.
/// </summary>
public class SettingDataParam
{
    public CameraVisual cameraVisual;
    public float musicVol = 1f;
    public float soundVol = 1f;
    public float sensitivity = 1f;
    public DevicesQualityLevel detectQualityLevel = DevicesQualityLevel.UnKnow;
    public DevicesQualityLevel forceSetQualityLevel = DevicesQualityLevel.High;
    public LanguageType language = LanguageType.Chinese;
}
