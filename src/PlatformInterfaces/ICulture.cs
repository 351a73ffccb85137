/*
 * Platform contract that returns the language to use as a string.
 */
namespace YatzyNote.PlatformInterfaces
{
    public interface ICulture
    {
        string GetLanguage();
    }
}
