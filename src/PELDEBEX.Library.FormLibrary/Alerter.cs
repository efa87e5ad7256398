/*
 * Shows a DevExpress desktop alert over an owner form and lets a subclass react when the user
 * clicks it. Each constructor creates its own AlertControl and wires its click event to a handler.
 * The handler closes the clicked alert window and then calls the virtual Open hook, which does
 * nothing here. Show moves onto the owner's UI thread when needed. OnShowAlert then displays the
 * subclass's Caption, Text and Image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Alerter;
using PELDEBEX.Client.Icon;

namespace PELDEBEX.Library.FormLibrary
{
    /// <summary>
    /// 任务提醒
    /// </summary>
    /// <typeparam name="T">委托参数类型</typeparam>
    public abstract class Alerter<T>
    {
        /// <summary>
        /// Decides the alert style in OnShowAlert: the first constructor fixes it at 1, while the
        /// second takes it from the caller.
        /// </summary>
        protected int m_itemCount;
        protected string m_caption;
        protected AlertControl m_ctrlAlerter = null;

        protected ImageList m_imageList = Control32IconList.ImageList;
        protected Form m_owner = null;
        /// <summary>
        /// Delegate for the cross-thread path of Show, built on first use and reused afterwards.
        /// </summary>
        private Action onAlertAction;

        protected string m_text;
        protected T m_args;

        /// <summary>
        /// 警报框所显示的文本内容
        /// </summary>
        protected abstract string Text { get; }

        /// <summary>
        /// 警报框的标题
        /// </summary>
        protected abstract string Caption { get; }

        /// <summary>
        /// 警报框的图标
        /// </summary>
        protected abstract Image Image { get; }

        /// <summary>
        /// 创建提醒框实例
        /// </summary>
        /// <param name="owner">提醒框所有者</param>
        /// <param name="args">传入参数</param>
        protected Alerter(Form owner, T args, string caption, string text)
        {
            m_owner = owner;
            m_args = args;
            m_caption = caption;
            m_text = text;
            m_itemCount = 1;
            m_ctrlAlerter = new AlertControl();

            InitializeEventHandler();
        }

        /// <summary>
        /// 创建提醒框实例
        /// </summary>
        /// <param name="owner">提示框所有者</param>
        /// <param name="itemCount">提醒项数量</param>
        protected Alerter(Form owner, int itemCount)
        {
            // m_args, m_caption and m_text keep their default values on this path.
            m_ctrlAlerter = new AlertControl();
            m_owner = owner;
            m_itemCount = itemCount;

            InitializeEventHandler();
        }

        private void InitializeEventHandler()
        {
            m_ctrlAlerter.AlertClick += new AlertClickEventHandler(ctrlAlerter_AlertClick);
        }

        public void ctrlAlerter_AlertClick(object sender, AlertClickEventArgs e)
        {
            ((Form)e.AlertForm).Close();

            Open();
        }

        /// <summary>
        /// 显示提示
        /// </summary>
        public virtual void Show()
        {
            // m_owner is dereferenced here, so Show requires a non-null owner; BeginInvoke queues
            // the display on the owner's thread without waiting for it.
            if (m_owner.InvokeRequired)
            {
                onAlertAction = onAlertAction ?? OnShowAlert;
                m_owner.BeginInvoke((Delegate)this.onAlertAction);
            }
            else
            {
                OnShowAlert();
            }
        }

        protected virtual void OnShowAlert()
        {
            if (m_itemCount > 1)
            {
                // With more than one item, hot tracking is switched off and the same caption, text
                // and image go through an AlertInfo instead.
                m_ctrlAlerter.AllowHotTrack = false;
                m_ctrlAlerter.Show(m_owner,
                       new AlertInfo(Caption, Text, null, Image));
            }
            else
            {
                m_ctrlAlerter.Show(m_owner, Caption, Text, Image);
            }
        }

        protected virtual void Open()
        {

        }
    }
}
