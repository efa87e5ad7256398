using System;
using DevExpress.XtraEditors;

namespace PELDEBEX.Library.FormLibrary
{
    /// <summary>
    /// The pages behind a ControlNavigator: its buttons move between pages (zero-based positions), raising PageChanging
    /// with the page to load; Update sets the shown page and the page count.
    /// </summary>
    public class NavigatorViewModel : INavigatorViewModel, INavigatableControl
    {
        private readonly NavigatableControlHelper navigators = new NavigatableControlHelper();
        private bool enabled;

        /// <param name="recordCount">The number of pages at first.</param>
        /// <param name="enabled">Whether the buttons move before the first Update.</param>
        public NavigatorViewModel(int recordCount, bool enabled)
        {
            RecordCount = recordCount;
            this.enabled = enabled;
        }

        public int Position { get; private set; }

        public int RecordCount { get; private set; }

        public event EventHandler<NavigatingEventArgs> PageChanging;

        public void Update(int position, int recordCount)
        {
            Position = position;
            RecordCount = recordCount;
            enabled = true;
            navigators.UpdateButtons();
        }

        public void AddNavigator(INavigatorOwner owner) => navigators.AddNavigator(owner);

        public void RemoveNavigator(INavigatorOwner owner) => navigators.RemoveNavigator(owner);

        public bool IsActionEnabled(NavigatorButtonType type)
        {
            var target = Target(type);
            return enabled && target >= 0 && target < RecordCount && target != Position;
        }

        public void DoAction(NavigatorButtonType type)
        {
            if (!IsActionEnabled(type)) return;
            Position = Target(type);
            PageChanging?.Invoke(this, new NavigatingEventArgs(Position));
            navigators.UpdateButtons();
        }

        private int Target(NavigatorButtonType type)
        {
            switch (type)
            {
                case NavigatorButtonType.First: return 0;
                case NavigatorButtonType.Prev:
                case NavigatorButtonType.PrevPage: return Position - 1;
                case NavigatorButtonType.Next:
                case NavigatorButtonType.NextPage: return Position + 1;
                case NavigatorButtonType.Last: return RecordCount - 1;
                default: return -1;
            }
        }
    }
}
