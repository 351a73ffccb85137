/*
 * Platform contract that supplies a HardwareInfo describing the running device.
 */
namespace YatzyNote.PlatformInterfaces
{
    public interface IHardware
    {
        HardwareInfo GetHardwareInfo();
    }
}
