/// <summary>
/// Pairs one object payload with a string tag; the constructor and setters store values as given,
/// including null, and either field can be replaced later.
/// </summary>
internal sealed class TaggedValue
{
    private object payload;
    private string tag;
    public TaggedValue(object payload, string tag)
    {
        SetPayload(payload);
        SetTag(tag);
    }
    public object GetPayload()
    {
        return payload;
    }
    public void SetPayload(object value)
    {
        payload = value;
    }
    public string GetTag()
    {
        return tag;
    }
    public void SetTag(string value)
    {
        tag = value;
    }
}
