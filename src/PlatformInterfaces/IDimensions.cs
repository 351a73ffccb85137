/*
 * Platform contract for screen size and measured text size; Device separates phones from tablets.
 */
using Xamarin.Forms;

namespace YatzyNote.PlatformInterfaces
{
    public enum Device
    {
        Phone,
        Tablet
    }
    public interface IDimensions
    {
        Screen GetScreenSize();
        Size MeasureTextSize( string text, double width, double fontSize, string fontName = null );
    }
}
