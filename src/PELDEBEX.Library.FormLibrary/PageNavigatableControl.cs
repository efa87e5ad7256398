/*
 * Adapts a zero-based page index to the DevExpress navigator interface, so an attached navigator's
 * First, Prev, Next and Last buttons step through RecordCount pages. The navigator owner registers
 * through AddNavigator, asks IsActionEnabled whether each button is enabled, and calls DoAction
 * when one is clicked. DoAction moves Position, raises PageChanging with the new index, and then
 * asks the shared helper to refresh the buttons. Changing RecordCount also refreshes the buttons,
 * and marshals that refresh to the owner's UI thread when it is set from another thread.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PELDEBEX.Library.FormLibrary
{
    /// <summary>
    /// 《Navigator Pager》
    /// </summary>
    public class PageNavigatableControl : INavigatableControl
    {
        #region Member Variables

        private readonly NavigatableControlHelper m_cNavigatableControlHelper;
        private Control m_cControl;
        private int m_nRecordCount;
        private EventHandler<PageChangingEventArgs> m_cPageChanging;
        private int m_nPosition;

        #endregion

        #region Constructors

        /// <summary>
        /// Starts with one page, so at Position 0 IsActionEnabled reports every paging button as
        /// disabled.
        /// </summary>
        public PageNavigatableControl() : this(1) { }

        public PageNavigatableControl(int recordCount)
        {
            m_cNavigatableControlHelper = new NavigatableControlHelper();
            RecordCount = recordCount;
            // Position 0 is the first page; the last valid index is RecordCount - 1.
            Position = 0;
        }

        #endregion

        #region Events

        public event EventHandler<PageChangingEventArgs> PageChanging
        {
            // Handlers are swapped in with a compare-and-exchange loop: if another thread changed
            // the list between the read and the exchange, the loop retries with the newer list so
            // that no subscription is lost.
            add
            {
                EventHandler<PageChangingEventArgs> cPreviousHandler;
                EventHandler<PageChangingEventArgs> cCurrentHandler = m_cPageChanging;

                do
                {
                    cPreviousHandler = cCurrentHandler;
                    EventHandler<PageChangingEventArgs> cNewHandler = (EventHandler<PageChangingEventArgs>)Delegate.Combine(cPreviousHandler, value);
                    cCurrentHandler = System.Threading.Interlocked.CompareExchange(ref m_cPageChanging, cNewHandler, cPreviousHandler);
                } while (cCurrentHandler != cPreviousHandler);
            }
            remove
            {
                EventHandler<PageChangingEventArgs> cPreviousHandler;
                EventHandler<PageChangingEventArgs> cCurrentHandler = m_cPageChanging;

                do
                {
                    cPreviousHandler = cCurrentHandler;
                    EventHandler<PageChangingEventArgs> cNewHandler = (EventHandler<PageChangingEventArgs>)Delegate.Remove(cPreviousHandler, value);
                    cCurrentHandler = System.Threading.Interlocked.CompareExchange(ref m_cPageChanging, cNewHandler, cPreviousHandler);
                } while (cCurrentHandler != cPreviousHandler);
            }
        }

        #endregion

        #region INavigatableControl Interface Implementation

        public void AddNavigator(INavigatorOwner owner)
        {
            m_cNavigatableControlHelper.AddNavigator(owner);
            // Only the most recent owner is kept, and only when it is a Control; it is used solely
            // to decide whether a RecordCount change must be marshaled.
            m_cControl = owner as Control;
        }

        public void RemoveNavigator(INavigatorOwner owner)
        {
            m_cNavigatableControlHelper.RemoveNavigator(owner);
            // Cleared whichever owner is removed, because only one reference is held.
            m_cControl = null;
        }

        public bool IsActionEnabled(NavigatorButtonType type)
        {
            switch (type)
            {
                // With RecordCount 3, at Position 0 First and Prev are disabled; at Position 2
                // Next and Last are disabled, because 2 < 2 is false.
                case NavigatorButtonType.First:
                case NavigatorButtonType.Prev: return Position > 0;
                case NavigatorButtonType.Next:
                case NavigatorButtonType.Last: return Position < RecordCount - 1;
                // Any other button type stays disabled, and DoAction throws for it.
                default: return false;
            }
        }

        public void DoAction(NavigatorButtonType type)
        {
            switch (type)
            {
                case NavigatorButtonType.First: Position = 0; break;
                case NavigatorButtonType.Next: Position++; break;
                case NavigatorButtonType.Prev: Position--; break;
                case NavigatorButtonType.Last: Position = RecordCount - 1; break;
                default: throw new ArgumentOutOfRangeException("type", type, null);
            }

            // Handlers run before the buttons refresh and receive the position after the move, for
            // example 3 after Next from 2.
            OnPageChanging(new PageChangingEventArgs(Position));
            m_cNavigatableControlHelper.UpdateButtons();
        }

        private void OnPageChanging(PageChangingEventArgs e)
        {
            if (m_cPageChanging != null) m_cPageChanging(this, e);
        }

        #endregion

        #region Other Properties

        public int RecordCount
        {
            get
            {
                return m_nRecordCount;
            }
            set
            {
                // Assigning the same count returns without refreshing the buttons.
                if (m_nRecordCount == value)
                {
                    return;
                }
                m_nRecordCount = value;
                // When the count is set from a worker thread and the owner is a Control, the
                // refresh runs through a blocking Invoke on that control's thread; the field is
                // already updated, so IsActionEnabled sees the new count there.
                if (m_cControl != null && m_cControl.InvokeRequired)
                {
                    m_cControl.Invoke(new Action(InvokeAction));
                    return;
                }
                m_cNavigatableControlHelper.UpdateButtons();
            }
        }

        public int Position
        {
            get { return m_nPosition; }
            // The setter does no range check; the bounds come from IsActionEnabled disabling the
            // buttons at either end.
            private set
            {
                m_nPosition = value;
            }
        }

        private void InvokeAction()
        {
            m_cNavigatableControlHelper.UpdateButtons();
        }

        #endregion
    }
}
