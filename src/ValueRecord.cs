internal sealed class ValueRecord
{
    private int number;
    private string text;

    public ValueRecord(int number, string text)
    {
        SetNumber(number);
        SetText(text);
    }

    public int GetNumber()
    {
        return number;
    }

    public void SetNumber(int value)
    {
        number = value;
    }

    public string GetText()
    {
        return text;
    }

    public void SetText(string value)
    {
        text = value;
    }
}
