/*
 * Lets the user pick a sending number from a read-only combo box. The constructor builds the
 * controls, sets the label text, binds the combo's EditValue to SelectedSMSNumber on a binding
 * source that holds only the view model type, and subscribes to language changes. Bind then swaps
 * in the real view model and refills the combo from its SMSNumbers, failing when that list is
 * empty. Dispose removes the language subscription.
 */
namespace PELDEBEX.Client.Panel
{
  using System;
  using Action = System.Action;
  using System.Collections;
  using System.Collections.Generic;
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

  public class CtrlSMSFrom :
    CtrlBase,
    IBindable<CtrlSMSFromViewModel>
  {
    private IContainer components;
    private Label m_lblFromNumber;
    protected BindingSource m_bdsViewModel;
    private ComboBoxEdit m_cbbFromNumber;

    public CtrlSMSFrom()
    {
      this.InitializeComponent();
      this.InitialVisualSetting();
      this.InitialDataSource();
      this.InitialDataBindings();
      this.InitialEventListener();
    }

    private void InitialVisualSetting()
    {
      this.SuspendLayout();
      this.ChangeUILanguage();
      this.ResumeLayout();
      this.PerformLayout();
    }

    private void InitialDataSource()
    {
      // A Type as data source lets the binding on SelectedSMSNumber be declared before any view
      // model instance exists; Bind replaces it with the instance.
      this.m_bdsViewModel.DataSource = typeof(CtrlSMSFromViewModel);
    }

    private void InitialDataBindings()
    {
      // formattingEnabled is true and OnPropertyChanged pushes each new selection into the view
      // model immediately.
      this.m_cbbFromNumber.DataBindings.Add("EditValue", this.m_bdsViewModel, nameof(CtrlSMSFromViewModel.SelectedSMSNumber), true, DataSourceUpdateMode.OnPropertyChanged);
    }

    private void InitialEventListener()
    {
      LanguageService.LanguageChanged += this.OnLanguageChanged;
    }

    /// <summary>
    ///  Data Bind
    /// </summary>
    /// <param name="viewModel"> ViewModel </param>
    public void Bind(CtrlSMSFromViewModel viewModel)
    {
      this.TriggerViewModelChanged(viewModel);
    }

    public void Parse()
    {
    }

    private void TriggerViewModelChanged(CtrlSMSFromViewModel viewModel)
    {
      // The view model is attached before the list is checked, so when the exception below is
      // thrown the binding source already points at it and the combo has been emptied.
      this.m_bdsViewModel.DataSource = viewModel;

      this.m_cbbFromNumber.Properties.Items.Clear();
      IList<ValueWithDisplayName> numbers = viewModel.SMSNumbers;
      // An empty SMSNumbers list throws ApplicationException with the localized "MsgFailNoSMSRule"
      // text; the caller of Bind must handle it.
      if (numbers.Count == 0)
      {
        throw new ApplicationException(LanguageService.GetString("MsgFailNoSMSRule"));
      }

      // Items are ValueWithDisplayName objects; SelectedSMSNumber receives the chosen object itself.
      foreach (var number in numbers)
      {
        this.m_cbbFromNumber.Properties.Items.Add(number);
      }
    }


    private void OnLanguageChanged(object sender, string language)
    {
      // The event may arrive on a non-UI thread; BeginInvoke queues ChangeUILanguage on the
      // control's thread and returns without waiting.
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new Action(this.ChangeUILanguage));
        return;
      }

      this.ChangeUILanguage();
    }

    protected override void OnLanguageChanged()
    {
      this.m_lblFromNumber.Text = LanguageService.GetString("LabSMSNumber");
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        // InitializeComponent always creates components, so this runs on every disposing call and
        // stops the language event from reaching a disposed control.
        LanguageService.LanguageChanged -= this.OnLanguageChanged;
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// TextEditStyle DisableTextEditor limits the combo to choosing listed items, so no typed text
    /// reaches SelectedSMSNumber.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      this.m_lblFromNumber = new Label();
      this.m_bdsViewModel = new BindingSource(this.components);
      this.m_cbbFromNumber = new ComboBoxEdit();
      ((ISupportInitialize)this.m_bdsViewModel).BeginInit();
      ((ISupportInitialize)this.m_cbbFromNumber.Properties).BeginInit();
      this.SuspendLayout();
      // 
      // m_lblFromNumber
      // 
      this.m_lblFromNumber.AutoSize = true;
      this.m_lblFromNumber.Location = new Point(3, 6);
      this.m_lblFromNumber.Name = "m_lblFromNumber";
      this.m_lblFromNumber.Size = new Size(35, 13);
      this.m_lblFromNumber.TabIndex = 0;
      this.m_lblFromNumber.Text = "Number";
      // 
      // m_cbbFromNumber
      // 
      this.m_cbbFromNumber.Location = new Point(143, 3);
      this.m_cbbFromNumber.Name = "m_cbbFromNumber";
      this.m_cbbFromNumber.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
      this.m_cbbFromNumber.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
      this.m_cbbFromNumber.Size = new Size(181, 20);
      this.m_cbbFromNumber.TabIndex = 3;
      // 
      // CtrlSMSFrom
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.m_cbbFromNumber);
      this.Controls.Add(this.m_lblFromNumber);
      this.Name = "CtrlSMSFrom";
      this.Size = new Size(592, 28);
      ((ISupportInitialize)this.m_bdsViewModel).EndInit();
      ((ISupportInitialize)this.m_cbbFromNumber.Properties).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
