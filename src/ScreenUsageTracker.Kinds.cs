internal sealed partial class ScreenUsageTracker
{
    public enum ScreenKind
    {
        AllCharactersManual = 1,
        AllCharactersNoCharacters = 2,
        AllCharactersSomethingElse = 3,
        Diacritics = 4,
        KeyPrompt = 5
    }
}
