/*
 * Free-text entry for a recipient number, plus a Format button. The text box is bound to ToNumber
 * on a binding source that starts as a type placeholder until Bind swaps in a view model; clicking
 * the button asks that view model to Format. The language subscription is added in the constructor
 * and removed in Dispose.
 */
namespace PELDEBEX.Client.Panel
{
  using System;
  using Action = System.Action;
  using System.ComponentModel;
  using System.Data;
  using System.Drawing;
  using System.Runtime.CompilerServices;
  using System.Windows.Forms;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Controls;
  using DevExpress.XtraEditors.DXErrorProvider;
  using DevExpress.XtraEditors.Repository;
  using DevExpress.XtraGrid;
  using PELDEBEX.Client.Access;
  using PELDEBEX.Client.Framework;
  using PELDEBEX.Client.Icon;
  using PELDEBEX.Client.Language;
  using PELDEBEX.Client.Panel;
  using PELDEBEX.Client.Print;
  using PELDEBEX.ServerCluster;
  using PELDEBEX.ServerCluster.Language;
  using PELDEBEX.ServerCluster.Module;
  using PELDEBEX.ServerCluster.Object;
  using PELDEBEX.ServerCluster.Property;

  public class CtrlSMSToFromEmpty :
    CtrlBase,
    IBindable<CtrlSMSToFromEmptyViewModel>
  {
    private IContainer components;
    private Label m_lblText;
    private TextEdit m_txtText;
    protected BindingSource m_bdsViewModel;
    private SimpleButton m_btnFormat;

    public CtrlSMSToFromEmpty()
    {
      this.InitializeComponent();
      this.InitialVisualSetting();
      this.InitialDataSource();
      this.InitialDataBindings();
      this.InitialEventListener();
    }

    private void InitialVisualSetting()
    {
      SuspendLayout();
      this.ChangeUILanguage();
      ResumeLayout();
      PerformLayout();
    }

    private void InitialDataSource()
    {
      // Placeholder type so the ToNumber binding can be set up before Bind supplies an instance.
      this.m_bdsViewModel.DataSource = typeof(CtrlSMSToFromEmptyViewModel);
    }

    private void InitialDataBindings()
    {
      // OnPropertyChanged writes each keystroke's value into ToNumber rather than waiting for the
      // editor to lose focus.
      this.m_txtText.DataBindings.Add("EditValue", this.m_bdsViewModel, nameof(CtrlSMSToFromEmptyViewModel.ToNumber), true, DataSourceUpdateMode.OnPropertyChanged);
    }

    private void InitialEventListener()
    {
      LanguageService.LanguageChanged += this.OnLanguageChanged;
      // Wired here rather than in InitializeComponent, after the data source and bindings exist.
      this.m_btnFormat.Click += this.Button1_Click;
    }

    /// <summary>
    ///  Data Bind
    /// </summary>
    /// <param name="viewModel"> ViewModel </param>
    public void Bind(CtrlSMSToFromEmptyViewModel viewModel)
    {
      this.TriggerViewModelChanged(viewModel);
    }

    public void Parse()
    {
    }

    private void TriggerViewModelChanged(CtrlSMSToFromEmptyViewModel viewModel)
    {
      // Unlike the combo variants there is no item list to fill and no empty-list check; any view
      // model is accepted.
      this.m_bdsViewModel.DataSource = viewModel;
    }

    /// <summary>
    /// The as-cast plus ?. makes a click before Bind, while DataSource is still a Type, do nothing.
    /// </summary>
    private void Button1_Click(object sender, EventArgs args)
    {
      (this.m_bdsViewModel.DataSource as CtrlSMSToFromEmptyViewModel)?.Format();
    }


    private void OnLanguageChanged(object sender, string language)
    {
      // Marshals the refresh onto the UI thread when the event is raised elsewhere; BeginInvoke
      // does not block the raising thread.
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new Action(this.ChangeUILanguage));
        return;
      }

      this.ChangeUILanguage();
    }

    protected override void OnLanguageChanged()
    {
      this.m_lblText.Text = LanguageService.GetString("LabText");
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        // Unsubscribing here keeps LanguageService from calling into this control after disposal.
        LanguageService.LanguageChanged -= this.OnLanguageChanged;
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new Container();
      this.m_lblText = new Label();
      this.m_txtText = new TextEdit();
      this.m_bdsViewModel = new BindingSource(this.components);
      this.m_btnFormat = new SimpleButton();
      ((ISupportInitialize)this.m_txtText.Properties).BeginInit();
      ((ISupportInitialize)this.m_bdsViewModel).BeginInit();
      this.SuspendLayout();
      // 
      // m_lblText
      // 
      this.m_lblText.AutoSize = true;
      this.m_lblText.Location = new Point(3, 6);
      this.m_lblText.Name = "m_lblText";
      this.m_lblText.Size = new Size(23, 13);
      this.m_lblText.TabIndex = 0;
      this.m_lblText.Text = "Text";
      // 
      // m_txtText
      // 
      this.m_txtText.Location = new Point(143, 4);
      this.m_txtText.Name = "m_txtText";
      this.m_txtText.Size = new Size(181, 20);
      this.m_txtText.TabIndex = 1;
      // 
      // m_btnFormat
      // 
      this.m_btnFormat.Location = new Point(344, 2);
      this.m_btnFormat.Name = "m_btnFormat";
      this.m_btnFormat.Size = new Size(75, 23);
      this.m_btnFormat.TabIndex = 2;
      this.m_btnFormat.Text = "Format";
      // 
      // CtrlSMSToFromEmpty
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.m_btnFormat);
      this.Controls.Add(this.m_txtText);
      this.Controls.Add(this.m_lblText);
      this.Name = "CtrlSMSToFromEmpty";
      this.Size = new Size(592, 28);
      ((ISupportInitialize)this.m_txtText.Properties).EndInit();
      ((ISupportInitialize)this.m_bdsViewModel).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
