/// <summary>
/// Returns a new ClickButton on every call, on all platforms.
/// </summary>
public class ButtonFactory
{
    public static AbstractButton GetPlatformSpecificButtonImplementation()
    {
        return new ClickButton();
    }
}
