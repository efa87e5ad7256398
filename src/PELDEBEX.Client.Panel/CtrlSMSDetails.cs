/*
 * Details panel for one SMSMain entity: a text editor shows the entity's LastMessageSummary and an
 * embedded CtrlSMSMessages lists its messages. The constructor creates a messages view model,
 * hands it to the embedded control and binds the editor through m_bdsEntity, which this class uses
 * but does not declare. When the base signals binding through OnBound, the current entity is
 * passed to that view model so the message list can load.
 */
namespace PELDEBEX.Client.Panel
{
  using System;
  using System.ComponentModel;
  using System.Data;
  using System.Drawing;
  using System.Windows.Forms;
  using DevExpress.Data;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.DXErrorProvider;
  using PELDEBEX.Client.Access;
  using PELDEBEX.Client.Icon;
  using PELDEBEX.Client.Language;
  using PELDEBEX.ServerCluster;
  using PELDEBEX.ServerCluster.Access.Proxy;
  using PELDEBEX.ServerCluster.Entity.Interface;
  using PELDEBEX.ServerCluster.Language;
  using PELDEBEX.ServerCluster.Module;
  using PELDEBEX.ServerCluster.Object;
  using PELDEBEX.Client.Framework;

  public class CtrlSMSDetails : CtrlSMSDetailsBase
  {
    /// <summary>
    /// Created once in the constructor and shared with m_ctrlSMSMessages through Bind; being
    /// readonly, the embedded control never has to be rebound.
    /// </summary>
    private readonly CtrlSMSMessagesViewModel m_ctrlSMSMessagesViewModel;
    private IContainer components;
    private PanelControl m_pnlSMSText;
    private TextEdit m_txtSMSTextMessage;
    private Label m_lblSMSTextMessage;
    private CtrlSMSMessages m_ctrlSMSMessages;

    public CtrlSMSDetails()
    {
      this.InitializeComponent();
      this.m_ctrlSMSMessagesViewModel = new CtrlSMSMessagesViewModel();
      InitialVisualSetting();
      this.InitialDataBindings();
    }

    private void InitialVisualSetting()
    {
      this.SuspendLayout();
      // Runs in the constructor, so the embedded control already holds this view model before any
      // OnBound call passes it an entity.
      this.m_ctrlSMSMessages.Bind(this.m_ctrlSMSMessagesViewModel);
      this.ChangeUILanguage();
      this.ResumeLayout();
      this.PerformLayout();
    }

    private void InitialDataBindings()
    {
	    // With OnPropertyChanged each edit is written back to the entity as the value changes, not
	    // when focus leaves the editor.
	    this.m_txtSMSTextMessage.DataBindings.Add("EditValue", this.m_bdsEntity, nameof(SMSMain.LastMessageSummary), true,
		    DataSourceUpdateMode.OnPropertyChanged);
    }

    /// <summary>
    /// base.OnBound runs first, then the entity is handed over; as async void, callers cannot await
    /// the load or catch its exceptions.
    /// </summary>
    protected override async void OnBound()
    {
      base.OnBound();
      await this.m_ctrlSMSMessagesViewModel.SetSMSMainInfo(this.ViewModel.Entity);
    }

    /// <summary>
    /// Set default focus
    /// </summary>
    public void SetDefaultFocus()
    {
	    this.m_txtSMSTextMessage.Focus();
    }

    protected override void OnLanguageChanged()
    {
      base.OnLanguageChanged();
      this.m_lblSMSTextMessage.Text = LanguageService.GetString("LabSMSText");
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // components is never assigned in this class's InitializeComponent, so the
        // null-conditional call guards against a null container.
        this.components?.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.m_pnlSMSText = new PanelControl();
      this.m_txtSMSTextMessage = new TextEdit();
      this.m_lblSMSTextMessage = new Label();
      this.m_ctrlSMSMessages = new CtrlSMSMessages();
      ((ISupportInitialize)this.m_bdsViewModel).BeginInit();
      ((ISupportInitialize)this.m_bdsEntity).BeginInit();
      ((ISupportInitialize)this.m_pnlSMSText).BeginInit();
      this.m_pnlSMSText.SuspendLayout();
      ((ISupportInitialize)this.m_txtSMSTextMessage.Properties).BeginInit();
      this.SuspendLayout();
      // 
      // m_pnlSMSText
      // 
      this.m_pnlSMSText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.m_pnlSMSText.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.m_pnlSMSText.Controls.Add(this.m_txtSMSTextMessage);
      this.m_pnlSMSText.Controls.Add(this.m_lblSMSTextMessage);
      this.m_pnlSMSText.Location = new Point(10, 10);
      this.m_pnlSMSText.Name = "m_pnlSMSText";
      this.m_pnlSMSText.Size = new Size(680, 20);
      this.m_pnlSMSText.TabIndex = 0;
      // 
      // m_txtSMSTextMessage
      // 
      this.m_txtSMSTextMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.m_txtSMSTextMessage.Location = new Point(100, 0);
      this.m_txtSMSTextMessage.Name = "m_txtSMSTextMessage";
      this.m_txtSMSTextMessage.Size = new Size(580, 20);
      this.m_txtSMSTextMessage.TabIndex = 1;
      // 
      // m_lblSMSTextMessage
      // 
      this.m_lblSMSTextMessage.AutoSize = true;
      this.m_lblSMSTextMessage.Location = new Point(0, 3);
      this.m_lblSMSTextMessage.Name = "m_lblSMSTextMessage";
      this.m_lblSMSTextMessage.Size = new Size(83, 13);
      this.m_lblSMSTextMessage.TabIndex = 0;
      this.m_lblSMSTextMessage.Text = "SMS text";
      // 
      // m_ctrlSMSMessages
      // 
      this.m_ctrlSMSMessages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.m_ctrlSMSMessages.Location = new Point(5, 35);
      this.m_ctrlSMSMessages.Name = "m_ctrlSMSMessages";
      this.m_ctrlSMSMessages.Size = new Size(690, 410);
      this.m_ctrlSMSMessages.TabIndex = 1;
      // 
      // CtrlSMSDetails
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.m_ctrlSMSMessages);
      this.Controls.Add(this.m_pnlSMSText);
      this.Name = "CtrlSMSDetails";
      this.Size = new Size(700, 450);
      ((ISupportInitialize)this.m_bdsViewModel).EndInit();
      ((ISupportInitialize)this.m_bdsEntity).EndInit();
      ((ISupportInitialize)this.m_pnlSMSText).EndInit();
      this.m_pnlSMSText.ResumeLayout(false);
      this.m_pnlSMSText.PerformLayout();
      ((ISupportInitialize)this.m_txtSMSTextMessage.Properties).EndInit();
      this.ResumeLayout(false);
    }
  }
}
