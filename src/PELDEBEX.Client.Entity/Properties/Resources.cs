using System.Drawing;

namespace PELDEBEX.Client.Entity.Properties
{
    /// <summary>
    /// Images of the contact-card controls. The icon art is not part of the program: each is a blank 16x16
    /// placeholder, so the controls still lay out and open.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap add => Blank();
        internal static Bitmap subtract => Blank();
        internal static Bitmap checkmark => Blank();
        internal static Bitmap business_card => Blank();
        internal static Bitmap photo => Blank();
        internal static Bitmap facebook => Blank();
        internal static Bitmap linkedin => Blank();
        internal static Bitmap skype => Blank();
        internal static Bitmap twitter => Blank();

        private static Bitmap Blank() => new Bitmap(16, 16);
    }
}
