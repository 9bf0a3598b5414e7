/// <summary>
/// Language of the game's text.
/// </summary>
public enum LanguageType
{
    Chinese
}
