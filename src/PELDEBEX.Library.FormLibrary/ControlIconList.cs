using System.Drawing;
using System.Windows.Forms;

namespace PELDEBEX.Client.Icon
{
    /// <summary>
    /// The client's 16x16 icons by index. The icon art is not part of the program: every entry is a blank
    /// placeholder image, so forms and lists that show an icon still open.
    /// </summary>
    public static class ControlIconList
    {
        public const int CategoryNode = 0, Company = 1, Contact = 2, Project = 3, User = 4, Calendar = 5, Email = 6, Note = 7,
            Opportunity = 8, Sales = 9, Task = 10, Invoice = 11, Estimate = 12, MyFiles = 13, PhoneCall = 14, Reminder = 15;

        private const int Count = 16;
        private static ImageList imageList;

        public static ImageList ImageList => imageList ??= BlankImages.Create(16, Count);

        public static System.Drawing.Icon ToIcon(Image image) => System.Drawing.Icon.FromHandle(new Bitmap(image).GetHicon());
    }

    /// <summary>The client's 32x32 icons; blank placeholders like ControlIconList.</summary>
    public static class Control32IconList
    {
        private static ImageList imageList;

        public static ImageList ImageList => imageList ??= BlankImages.Create(32, 1);
    }

    internal static class BlankImages
    {
        internal static ImageList Create(int size, int count)
        {
            var list = new ImageList { ImageSize = new Size(size, size), ColorDepth = ColorDepth.Depth32Bit };
            for (var i = 0; i < count; i++) list.Images.Add(new Bitmap(size, size));
            return list;
        }
    }
}
