/*
 * Platform contract that captures a screenshot as bytes and saves those bytes to disk.
 */
namespace YatzyNote.PlatformInterfaces
{
    public interface IScreenshotManager
    {
        byte[] CaptureAsync();
        void SavePictureToDisk(byte[] imageData);
    }
}
