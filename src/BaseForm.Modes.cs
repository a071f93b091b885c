internal partial class BaseForm
{
    public enum WindowMode { TopMost, NotTopMost, Normal }
}
