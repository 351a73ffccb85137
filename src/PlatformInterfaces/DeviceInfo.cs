/*
 * Plain settable data holders: a screen size whose width and height start at zero, and a hardware
 * record wrapping a Device.
 */
using System.Runtime.Serialization.Json;

namespace YatzyNote.PlatformInterfaces
{
    public class Screen
    {
        public int Width { get; set; } = 0;
        public int Height { get; set; } = 0;

        public Screen() { }
    }

    public class HardwareInfo
    {
        public Device Device { get; set; }

        public HardwareInfo() { }
    }
}
