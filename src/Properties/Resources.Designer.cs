namespace TelreDor.Properties
{
    /// <summary>
    /// The class of Resources.resx: LangHelper.ResourceGetString looks its texts up by key
    /// through typeof(Resources).
    /// </summary>
    internal class Resources
    {
    }
}
