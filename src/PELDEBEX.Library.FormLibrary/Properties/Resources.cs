using System.Drawing;

namespace PELDEBEX.Library.FormLibrary.Properties
{
    /// <summary>
    /// Resources of the form library: the empty HTML document of the simple editor ($FONT_NAME and $FONT_SIZE are
    /// filled by the caller) and the image of the error dialog (the system's error icon, the original art is absent).
    /// </summary>
    internal static class Resources
    {
        internal static string RichEditEmpty =>
            "<html><head><meta charset=\"utf-8\"></head><body style=\"font-family:'$FONT_NAME';font-size:$FONT_SIZEpt\"><p></p></body></html>";

        internal static Bitmap Error => SystemIcons.Error.ToBitmap();
    }
}
