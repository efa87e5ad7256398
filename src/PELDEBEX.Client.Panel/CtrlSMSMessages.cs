/*
 * Shows the messages of one SMS conversation as chat bubbles stacked in a vertical scroll area,
 * taking its data from a bound view model. A fixed pool of bubble controls is created once. Each
 * time the view model's main SMS changes, the first controls in the pool are rebound to its
 * details, sized, positioned and added to the scroll area. Width changes are debounced and lay the
 * bubbles out again, and the scroll position stays pinned to the bottom unless the user has
 * scrolled away. Read status is pushed to the view model only while global navigation and tab
 * events mark this control as visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Framework.Main.ContentPanel;
using PELDEBEX.Client.Framework.Main.NewItemPanel;
using PELDEBEX.Client.Framework.Main.Shell;
using PELDEBEX.Client.Global;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using Task = System.Threading.Tasks.Task;

namespace PELDEBEX.Client.Panel;

public class CtrlSMSMessages : CtrlBase, IBindable<CtrlSMSMessagesViewModel>
{
    /// <summary>
    /// Pool of PageSize bubble controls; the bubbles on screen are always the first entries, in
    /// message order.
    /// </summary>
    private readonly IList<CtrlSMSDetail> sSMSDetails;

    /// <summary>
    /// Scroll-area size from the last layout pass, used to tell a width change from a height-only
    /// change.
    /// </summary>
    private Size oldClientSize;

    /// <summary>
    /// Debounce token for resize handling; it is a field so both a newer resize and disposal can
    /// cancel a pending one.
    /// </summary>
    private CancellationTokenSource? cts = null;

    /// <summary>
    /// True while the view is at or near the bottom, so new layouts keep the latest message in
    /// view.
    /// </summary>
    private bool shouldScrollToBottom;

    private NavigationType currentNavigation;

    private ItemType currentNewItemPanelType;

    private ItemType currentContentPanelType;

    private bool isLogPreview;

    private bool isShow;

    /// <summary>
    /// Last computed visibility flag; starts true and gates UpdateReadStatus.
    /// </summary>
    private bool oldIsDisplayInNewItemPanelButLastData;

    private IContainer components;

    protected BindingSource m_bdsViewModel;

    private ControlNavigator controlNavigator;

    private PanelControl pnlNavigator;

    private PanelControl pnlMain;

    private PanelControl pnlMessages;

    private XtraScrollableControl scrollMessages;

    /// <summary>
    /// InitializeComponent must run first because Init and InitialiseComponent use the controls it
    /// creates.
    /// </summary>
    public CtrlSMSMessages()
    {
        this.shouldScrollToBottom = true;
        this.isShow = true;
        this.oldIsDisplayInNewItemPanelButLastData = true;

        sSMSDetails = new List<CtrlSMSDetail>();

        InitializeComponent();
        Init();
        InitialiseComponent();
        BindEvents();
    }

    /// <summary>
    /// Write-only; each assignment re-evaluates whether read status should be updated.
    /// </summary>
    public bool IsShow
    {
        set
        {
            this.isShow = value;
            IsDisplayInCtrlSMSEditorButLastData();
        }
    }

    public bool IsLogPreview
    {
        set => this.isLogPreview = value;
    }

    public void Bind(CtrlSMSMessagesViewModel viewModel)
    {
        BindCtrlSMSMessagesViewModel(viewModel);
    }

    public void Parse()
    {
    }

    private void BindCtrlSMSMessagesViewModel(CtrlSMSMessagesViewModel viewModel)
    {
        // A view model can be bound only once; a second Bind throws.
        if (m_bdsViewModel.DataSource is CtrlSMSMessagesViewModel)
        {
            throw new ApplicationException("ReBinding forbidden, can create another form!");
        }

        m_bdsViewModel.DataSource = viewModel;

        viewModel.PropertyChanged += OnCtrlMessage_PropertyChanged;

        this.controlNavigator.NavigatableControl = viewModel.NavigatorViewModel;
    }

    private void OnNewItemPanel_NewItemPanelTabPageChanged(object? sender, NewItemPanelTabPageChangedEventArgs e)
    {
        this.currentNewItemPanelType = e.ItemType;
        IsDisplayInCtrlSMSEditorButLastData();
    }

    private void OnContentPanel_ContentTabChanged(object? sender, ContentTabChangedEventArgs e)
    {
        this.currentContentPanelType = e.ItemType;

        IsDisplayInCtrlSMSEditorButLastData();
    }

    private void OnShellPanel_NavigationChanged(object? sender, NavigationChangedEventArgs e)
    {
        this.currentNavigation = e.Type;

        IsDisplayInCtrlSMSEditorButLastData();
    }

    private void OnFlowLayoutPanel_Scroll(object? sender, XtraScrollEventArgs e)
    {
        if (e.ScrollOrientation == DevExpress.XtraEditors.ScrollOrientation.VerticalScroll)
        {
            // Within 10 px of the bottom counts as at bottom, e.g. Maximum 1000, Value 600, client
            // height 395 gives 5, so true.
            this.shouldScrollToBottom = Math.Abs(scrollMessages.VerticalScroll.Maximum - scrollMessages.VerticalScroll.Value -
                                                 scrollMessages.ClientSize.Height) < 10;
        }
    }

    private async void OnFlowLayoutPanel_SizeChanged(object? sender, EventArgs e)
    {
        // Layout is skipped while the main form is minimized, since the client size is not
        // meaningful then.
        if (Global.Global.FrmMain is { WindowState: FormWindowState.Minimized })
        {
            return;
        }

        //Do not change cts to local usage, because it used for Cancel when form is Disposed
        cts?.Cancel();
        // Cancelling the previous token makes an earlier handler still in its 500 ms delay return
        // without doing work, so only the last resize in a burst relayouts.
        cts?.Dispose();
        cts = new CancellationTokenSource();
        var cancellationToken = cts.Token;
        await Task.Delay(TimeSpan.FromMilliseconds(500));

        if (cancellationToken.IsCancellationRequested)
        {
            return;
        }

        //if Width was not changed
        if (scrollMessages.ClientSize.Width == oldClientSize.Width)
        {
            //Keep AutoScroll down
            EnsureScrollToBottom(scrollMessages.VerticalScroll.Value);
            //Update oldClientSize
            oldClientSize = scrollMessages.Size;
            return;
        }

        //if Width was changed
        oldClientSize = scrollMessages.ClientSize;
        pnlMessages.BeginInit();

        var newMaxWidth = GetNewMaxWidth();

        //Update MaxWidth
        foreach (var detail in sSMSDetails)
        {
            detail.MaxWidth = newMaxWidth;
        }

        // Only the pooled controls currently added to the scroll area are laid out, which relies
        // on them being the leading entries of the pool.
        UpdateMessageBubbleSize(sSMSDetails.Take(scrollMessages.Controls.Count).ToList(),newMaxWidth);

        pnlMessages.EndInit();
    }

    private void OnCtrlMessage_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        var viewModel = this.m_bdsViewModel.DataSource as CtrlSMSMessagesViewModel;
        if (viewModel is null)
        {
            return;
        }

        switch (e.PropertyName)
        {
            case nameof(CtrlSMSMessagesViewModel.SMSMain):
                ChangeCtrlSMSMessagesViewModelSMSMain(viewModel);
                break;
            case nameof(CtrlSMSMessagesViewModel.NavigatorVisible):
                HandleNavigatorVisibility(viewModel);
                break;
            case nameof(CtrlSMSMessagesViewModel.SMSDetails):
                ChangeCtrlSMSMessagesViewModelSMSDetails();
                break;
        }
    }

    private void ChangeCtrlSMSMessagesViewModelSMSDetails()
    {
        // A change to the detail list forces the view to the bottom regardless of where the user
        // had scrolled.
        shouldScrollToBottom = true;
        EnsureScrollToBottom(0);
    }

    private async void ChangeCtrlSMSMessagesViewModelSMSMain(CtrlSMSMessagesViewModel viewModel)
    {
        pnlMessages.BeginInit();

        var newMaxWidth = GetNewMaxWidth();

        //Clear Message before add new SMS
        scrollMessages.Controls.Clear();

        //Don't show messages if _viewModel.SMSMain is null
        if (viewModel.SMSMain != null)
        {
            // Each detail is bound to the pooled control at the same index, paired with the main
            // SMS.
            for (int index = 0; index < viewModel.SMSDetails.Count; index++)
            {
                var sMSDetail = sSMSDetails[index];
                var ctrlSMSMessageViewModel = new CtrlSMSDetailViewModel(viewModel.SMSDetails[index], viewModel.SMSMain);
                sMSDetail.Bind(ctrlSMSMessageViewModel);
            }

            // Sizing and positioning happen before the controls are added, inside the
            // BeginInit/EndInit pair.
            UpdateMessageBubbleSize(sSMSDetails.Take(viewModel.SMSDetails.Count).ToList(),newMaxWidth);

            //Add bubble to control, the last bubble will appear at the bottom
            for (int index = 0; index < viewModel.SMSDetails.Count; index++)
            {
                var sMSDetail = sSMSDetails[index];
                scrollMessages.Controls.Add(sMSDetail);
            }
        }

        pnlMessages.EndInit();

        // Read status is updated after the bubbles are shown, and only if the control is currently
        // marked as visible.
        await UpdateReadStatus(viewModel);
    }

    private void HandleNavigatorVisibility(CtrlSMSMessagesViewModel viewModel)
    {
        if (viewModel.NavigatorVisible)
        {
            pnlNavigator.Visible = true;
            // With the panel heights set in InitializeComponent, 350 - 15 - 19 gives 316; with the
            // navigator hidden the height is 350 - 10 = 340.
            pnlMessages.Height = pnlMain.Height - 15 - pnlNavigator.Height;
        }
        else
        {
            pnlNavigator.Visible = false;
            pnlMessages.Height = pnlMain.Height - 10;
        }
    }

    private void IsDisplayInCtrlSMSEditorButLastData()
    {
        // NewItemPanel depends only on log-preview mode; SMS views need non-preview mode, an SMS
        // content tab and IsShow; Preview needs preview mode and an SMS new-item tab; any other
        // navigation gives false.
        var newIsDisplayInNewItemPanelButLastData = this.currentNavigation switch
        {
            NavigationType.NewItemPanel => this.isLogPreview,
            NavigationType.SMS or NavigationType.SMSTele => !this.isLogPreview && this.currentContentPanelType == ItemType.SMS && isShow,
            NavigationType.Preview => this.isLogPreview && this.currentNewItemPanelType == ItemType.SMS,
            _ => false
        };

        // Read status is refreshed only when the flag flips, so repeated events with the same
        // outcome do nothing.
        if (this.oldIsDisplayInNewItemPanelButLastData != newIsDisplayInNewItemPanelButLastData)
        {
            this.oldIsDisplayInNewItemPanelButLastData = newIsDisplayInNewItemPanelButLastData;
            UpdateIsDisplayInNewItemPanelButLastData();
        }
    }

    private async void UpdateIsDisplayInNewItemPanelButLastData()
    {
        if (this.m_bdsViewModel.DataSource is CtrlSMSMessagesViewModel viewModel)
        {
            await UpdateReadStatus(viewModel);
        }
    }

    private async Task UpdateReadStatus(CtrlSMSMessagesViewModel ctrlSMSMessagesViewModel)
    {
        // Messages are marked read only while this control is considered on screen.
        if (!this.oldIsDisplayInNewItemPanelButLastData)
        {
            return;
        }

        await ctrlSMSMessagesViewModel.UpdateReadStatus();
    }

    private void BindEvents()
    {
        this.Disposed += OnDisposed;
        this.scrollMessages.SizeChanged += OnFlowLayoutPanel_SizeChanged;
        this.scrollMessages.Scroll += OnFlowLayoutPanel_Scroll;
    }

    private void OnDisposed(object? sender,EventArgs e)
    {
        // Disposes every pooled bubble, including those not currently in the scroll area, and
        // skips any already disposed.
        foreach (var sSMSDetail in sSMSDetails)
        {
            if (!sSMSDetail.IsDisposed)
            {
                sSMSDetail.Dispose();
            }
        }

        // Stops a resize handler still waiting in its delay.
        this.cts?.Cancel();
        this.cts?.Dispose();
    }

    private void Init()
    {
        // Creates the bubble controls once, so later conversations rebind them instead of building
        // new controls.
        for (int i = 0; i < CtrlSMSMessagesViewModel.PageSize; i++)
        {
            sSMSDetails.Add(new CtrlSMSDetail());
        }
    }

    private void InitialiseComponent()
    {
        this.SuspendLayout();

        this.pnlMessages.AutoScroll = false;
        this.pnlMessages.LookAndFeel.UseDefaultLookAndFeel = false;
        this.pnlMessages.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
        this.scrollMessages.HorizontalScroll.Enabled = false;
        this.scrollMessages.HorizontalScroll.Visible = false;
        this.scrollMessages.VerticalScroll.Enabled = true;
        this.scrollMessages.VerticalScroll.Visible = true;
        this.scrollMessages.LookAndFeel.UseDefaultLookAndFeel = false;
        this.scrollMessages.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
        // Baseline size for the first width comparison in the resize handler.
        this.oldClientSize = this.scrollMessages.Size;
        
        // Subscribes to static module events; Dispose removes these handlers.
        SMSGlobalModule.NavigationChangedEvent += OnShellPanel_NavigationChanged;
        SMSGlobalModule.ContentTabChangedEvent += OnContentPanel_ContentTabChanged;
        SMSGlobalModule.NewItemPanelTabPageChangedEvent += OnNewItemPanel_NewItemPanelTabPageChanged;

        ChangeUILanguage();

        this.ResumeLayout();
        this.PerformLayout();
    }

    /// <summary>
    /// Update MaxWidth and location of every SMSDetail control
    /// </summary>
    /// <param name="smsDetailList">List of items to be arranged</param>
    /// <param name="maxWidth">New Max Width</param>
    private void UpdateMessageBubbleSize(List<CtrlSMSDetail> smsDetailList, int maxWidth)
    {
        foreach (var smsDetail in smsDetailList)
        {
            //Update maxWidth, width = Math.Min(child width by calculating, Global Max Width)
            UpdateSMSDetailMaxWidth(smsDetail, maxWidth);
        }

        // The scroll value is reset to 0 so the Y positions assigned below are measured from the
        // top of the content, then the saved value is restored.
        int oldVerticalScrollPosition = this.scrollMessages.VerticalScroll.Value;
        this.scrollMessages.VerticalScroll.Value = 0;

        //Keep Padding between bubbles 10
        int paddingY = 10;
        // Bubbles stack with 10 px gaps: heights 40 and 60 place them at Y 10 and 60, and paddingY
        // ends at 130.
        foreach (var smsDetail in smsDetailList)
        {
            UpdateSMSDetailLocation(smsDetail, paddingY);

            //Keep Padding between bubbles 10
            paddingY += smsDetail.Size.Height + 10;
        }

        // Content height is the stacked total so the scroll range fits all bubbles; the minimum
        // width is fixed at 400.
        scrollMessages.AutoScrollMinSize = new Size(400, paddingY);

        EnsureScrollToBottom(oldVerticalScrollPosition);
    }

    private void UpdateSMSDetailMaxWidth(CtrlSMSDetail smsDetail, int maxWidth)
    {
        //Set New MaxWidth
        smsDetail.MaxWidth = maxWidth;

        //Calculate Width
        var preferredControlSize = smsDetail.GetPreferredControlSize();

        //Update Width
        if (smsDetail.Size != preferredControlSize)
        {
            smsDetail.Size = preferredControlSize;
        }
    }

    private void UpdateSMSDetailLocation(CtrlSMSDetail smsDetail, int paddingY)
    {
        const int LeftPadding = 10;
        var rightPadding = scrollMessages.ClientSize.Width - 10;

        // Incoming bubbles sit 10 px from the left; outgoing ones end 10 px from the right, e.g.
        // client width 686 and bubble width 200 give X = 476.
        var location = smsDetail.CtrlSMSDetailViewModel.SMSDetail.IsIncoming
            ? new Point(LeftPadding, paddingY)
            : new Point(rightPadding - smsDetail.Width, paddingY);

        if (smsDetail.Location != location)
        {
            smsDetail.Location = location;
        }
    }

    private int GetNewMaxWidth()
    {
        // Subtracts 46 px from the client width, e.g. 686 becomes 640.
        return this.scrollMessages.ClientSize.Width - 6 - 24 - 16;
    }

    /// <summary>
    /// Ensure FlowLayoutPanel scrolls to bottom
    /// </summary>
    /// <param name="oldVerticalScrollPosition">if ScrollToBottom is false, scroll to oldVerticalScrollPosition</param>
    private async void EnsureScrollToBottom(int oldVerticalScrollPosition)
    {
        // Awaiting an empty task lets the current handler and layout finish first; on the WinForms
        // UI context the rest resumes on the UI thread.
        await Task.Run(() => { });

        if (this.shouldScrollToBottom)
        {
            this.scrollMessages.VerticalScroll.Value = this.scrollMessages.VerticalScroll.Maximum;
        }
        else
        {
            //oldVerticalScrollPosition may be bigger than this.scrollMessages.VerticalScroll.Maximum when window smaller and there are Image in messages
            if (oldVerticalScrollPosition >= this.scrollMessages.VerticalScroll.Maximum)
            {
                oldVerticalScrollPosition = this.scrollMessages.VerticalScroll.Maximum;
            }
            
            this.scrollMessages.VerticalScroll.Value = oldVerticalScrollPosition;
        }
    }

    protected override void Dispose(bool disposing)
    {
        // Static event handlers are removed here so the module does not keep calling into a
        // disposed control.
        if (disposing && components != null)
        {
            SMSGlobalModule.NavigationChangedEvent -= OnShellPanel_NavigationChanged;
            SMSGlobalModule.ContentTabChangedEvent -= OnContentPanel_ContentTabChanged;
            SMSGlobalModule.NewItemPanelTabPageChangedEvent -= OnNewItemPanel_NewItemPanelTabPageChanged;
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the panel hierarchy: pnlMain fills the control and holds pnlMessages, which wraps the
    /// scroll area, and pnlNavigator, whose navigator shows only its record text.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        this.controlNavigator = new ControlNavigator();
        this.pnlNavigator = new PanelControl();
        this.m_bdsViewModel = new BindingSource(this.components);
        this.pnlMain = new PanelControl();
        this.pnlMessages = new PanelControl();
        this.scrollMessages = new XtraScrollableControl();
        ((ISupportInitialize)this.pnlNavigator).BeginInit();
        this.pnlNavigator.SuspendLayout();
        ((ISupportInitialize)this.m_bdsViewModel).BeginInit();
        ((ISupportInitialize)this.pnlMain).BeginInit();
        this.pnlMain.SuspendLayout();
        ((ISupportInitialize)this.pnlMessages).BeginInit();
        this.pnlMessages.SuspendLayout();
        this.SuspendLayout();
        // 
        // controlNavigator
        // 
        this.controlNavigator.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.controlNavigator.Buttons.Append.Visible = false;
        this.controlNavigator.Buttons.CancelEdit.Visible = false;
        this.controlNavigator.Buttons.Edit.Visible = false;
        this.controlNavigator.Buttons.EndEdit.Visible = false;
        this.controlNavigator.Buttons.Next.Visible = false;
        this.controlNavigator.Buttons.Prev.Visible = false;
        this.controlNavigator.Buttons.Remove.Visible = false;
        this.controlNavigator.Location = new Point(397, 0);
        this.controlNavigator.Margin = new Padding(3, 2, 3, 2);
        this.controlNavigator.Name = nameof(controlNavigator);
        this.controlNavigator.Size = new Size(293, 19);
        this.controlNavigator.TabIndex = 1;
        this.controlNavigator.Text = nameof(controlNavigator);
        this.controlNavigator.TextLocation = NavigatorButtonsTextLocation.End;
        this.controlNavigator.TextStringFormat = "Record {0} of {1}";
        // 
        // pnlNavigator
        // 
        this.pnlNavigator.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.pnlNavigator.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.pnlNavigator.Controls.Add(this.controlNavigator);
        this.pnlNavigator.Location = new Point(5, 326);
        this.pnlNavigator.Name = nameof(pnlNavigator);
        this.pnlNavigator.Size = new Size(690, 19);
        this.pnlNavigator.TabIndex = 2;
        // 
        // pnlMain
        // 
        this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.pnlMain.Controls.Add(this.pnlMessages);
        this.pnlMain.Controls.Add(this.pnlNavigator);
        this.pnlMain.Dock = DockStyle.Fill;
        this.pnlMain.Location = new Point(0, 0);
        this.pnlMain.Name = nameof(pnlMain);
        this.pnlMain.Size = new Size(700, 350);
        this.pnlMain.TabIndex = 4;
        // 
        // pnlMessages
        // 
        this.pnlMessages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.pnlMessages.Appearance.BackColor = Color.White;
        this.pnlMessages.Appearance.Options.UseBackColor = true;
        this.pnlMessages.Controls.Add(this.scrollMessages);
        this.pnlMessages.Location = new Point(5, 5);
        this.pnlMessages.Name = nameof(pnlMessages);
        this.pnlMessages.Size = new Size(690, 316);
        this.pnlMessages.TabIndex = 3;
        // 
        // scrollMessages
        // 
        this.scrollMessages.Appearance.BackColor = Color.White;
        this.scrollMessages.Appearance.Options.UseBackColor = true;
        this.scrollMessages.Dock = DockStyle.Fill;
        this.scrollMessages.Location = new Point(2, 2);
        this.scrollMessages.Margin = new Padding(0);
        this.scrollMessages.Name = nameof(scrollMessages);
        this.scrollMessages.Size = new Size(686, 312);
        this.scrollMessages.TabIndex = 0;
        // 
        // CtrlSMSMessages
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.pnlMain);
        this.Name = nameof(CtrlSMSMessages);
        this.Size = new Size(700, 350);
        ((ISupportInitialize)this.pnlNavigator).EndInit();
        this.pnlNavigator.ResumeLayout(false);
        ((ISupportInitialize)this.m_bdsViewModel).EndInit();
        ((ISupportInitialize)this.pnlMain).EndInit();
        this.pnlMain.ResumeLayout(false);
        ((ISupportInitialize)this.pnlMessages).EndInit();
        this.pnlMessages.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
