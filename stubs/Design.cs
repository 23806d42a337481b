// Stand-in for the host's design-time helpers: the members the indicators call, no more.
using System.ComponentModel;
using System.Drawing;

namespace NinjaTrader.Gui.Design
{
    /// <summary>
    /// The name a setting is shown under in the settings grid.
    /// </summary>
    public class DisplayNameAttribute : System.ComponentModel.DisplayNameAttribute
    {
        public DisplayNameAttribute(string displayName) : base(displayName)
        {
        }
    }

    /// <summary>
    /// Turns a Color into a string for a saved workspace, and back.
    /// </summary>
    public static class SerializableColor
    {
        public static string ToString(Color color)
        {
            return TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(color);
        }

        public static Color FromString(string value)
        {
            return (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromInvariantString(value);
        }
    }

    /// <summary>
    /// Turns a Font into a string for a saved workspace, and back. No font gives no string.
    /// </summary>
    public static class SerializableFont
    {
        public static string ToString(Font font)
        {
            return font == null ? null : TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(font);
        }

        public static Font FromString(string value)
        {
            return value == null ? null : (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(value);
        }
    }
}
