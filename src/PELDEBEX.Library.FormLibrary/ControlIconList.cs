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
            Opportunity = 8, Sales = 9, Task = 10, Invoice = 11, Estimate = 12, MyFiles = 13, PhoneCall = 14, Reminder = 15,
            Assign = 16, Attachment = 17, CategorySharing = 18, ColumnChooser = 19, Copy = 20, Cut = 21, Date = 22, Edit = 23, EditItem = 24, Filter = 25, FindEntity = 26, Incoming = 27, IncomingOutgoing = 28, Known = 29, KnownUnknown = 30, Link = 31, Minus = 32, MoveDown = 33, NewItem = 34, NewItems = 35, Open = 36, Outgoing = 37, Paste = 38, Play = 39, Plus = 40, Remove = 41, RemoveBlack = 42, Save = 43, Search = 44, Star = 45, Unknown = 46, Details = 47, Excel = 48, Gathering = 49, Report = 50, Roster = 51, Sync = 52,
            Checkmark = 53, Comment = 54, Reply = 55, Ticket = 56, Transparent = 57, CustomFields = 58,
            Waybill = 59, Refresh = 60, Preview = 61, CompanyLocal = 62, CompanyPurchased = 63, SharedCompany = 64, SharedCompanyPurchased = 65,
            AllView = 66, Print = 67, Settings = 68, Chart = 69, Memo = 70,
            Category = CategoryNode, SearchSaved = Search, SearchConfig = Settings, OpportunityBoth = AllView, BulkEmail = Email;
        public const int SMS = Comment;
        public const int PhoneCallList = PhoneCall, VoicemailList = Play, CallIncoming = Incoming, CallOutgoing = Outgoing,
            CallIncomingRecording = Incoming, CallOutgoingRecording = Outgoing;

        private const int Count = 71;
        private static ImageList imageList;

        public static ImageList ImageList => imageList ??= BlankImages.Create(16, Count);

        /// <summary>The task statuses' and priorities' icons, by their IconIndex.</summary>
        public static ImageList TaskStatusIcons => ImageList;
        public static ImageList TaskPriorityIcons => ImageList;

        /// <summary>A calendar category's icon, by its IconIndex (the icon list's image of that index).</summary>
        public static Image GetCalendarCategoryIconsImage(int iconIndex) => ImageList.Images[iconIndex >= 0 && iconIndex < Count ? iconIndex : Calendar];

        /// <summary>An icon of the image: a copy, so that the bitmap and the icon handle made for it are released.</summary>
        public static System.Drawing.Icon ToIcon(Image image)
        {
            using (var bitmap = new Bitmap(image))
            {
                var handle = bitmap.GetHicon();
                using (var icon = System.Drawing.Icon.FromHandle(handle))
                {
                    var copy = (System.Drawing.Icon)icon.Clone();
                    // user32 is there on Windows only: under Mono the call throws.
                    if (System.Environment.OSVersion.Platform == System.PlatformID.Win32NT)
                        DestroyIcon(handle);
                    return copy;
                }
            }
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool DestroyIcon(System.IntPtr handle);
    }

    /// <summary>The client's 32x32 icons; blank placeholders like ControlIconList.</summary>
    public static class Control32IconList
    {
        public const int Note = 0, Gathering = 1, Ticket = 2, TicketReply = 3, Task = 4, Waybill = 5, Opportunity = 6, Roster = 8;
        public const int Phone = 7;
        public const int SavedSearch = 9, Invoice = 10, Estimate = 11;
        public const int SMS = TicketReply;

        private static ImageList imageList;

        public static ImageList ImageList => imageList ??= BlankImages.Create(32, 12);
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
