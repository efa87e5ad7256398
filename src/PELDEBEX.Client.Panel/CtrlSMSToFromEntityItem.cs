/*
 * Lets the user pick a recipient number from a read-only combo filled from the view model's
 * ToNumbers. The constructor binds the combo's EditValue to SelectedNumber on a binding source
 * that holds only the view model type; Bind swaps in the real instance, clears the combo and adds
 * each ValueWithDisplayName, throwing when the list is empty. Language changes relabel the
 * control, and Dispose removes that subscription.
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

  public class CtrlSMSToFromEntityItem :
    CtrlBase,
    IBindable<CtrlSMSToFromEntityItemViewModel>
  {
    private IContainer components;
    private Label m_lblTo;
    protected BindingSource m_bdsViewModel;
    private ComboBoxEdit m_cbbEntityItems;

    public CtrlSMSToFromEntityItem()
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
      // A Type placeholder lets the SelectedNumber binding exist before Bind provides an instance.
      this.m_bdsViewModel.DataSource = typeof(CtrlSMSToFromEntityItemViewModel);
    }

    private void InitialDataBindings()
    {
      // The chosen ValueWithDisplayName object itself, not a display string, is written to
      // SelectedNumber as soon as the selection changes.
      this.m_cbbEntityItems.DataBindings.Add("EditValue", this.m_bdsViewModel, nameof(CtrlSMSToFromEntityItemViewModel.SelectedNumber), true, DataSourceUpdateMode.OnPropertyChanged);
    }

    private void InitialEventListener()
    {
      LanguageService.LanguageChanged += this.OnLanguageChanged;
    }

    /// <summary>
    ///  Data Bind
    /// </summary>
    /// <param name="viewModel"> ViewModel </param>
    public void Bind(CtrlSMSToFromEntityItemViewModel viewModel)
    {
      this.TriggerViewModelChanged(viewModel);
    }

    public void Parse()
    {
    }

    private void TriggerViewModelChanged(CtrlSMSToFromEntityItemViewModel viewModel)
    {
      // The view model is attached and the old items cleared before the count check, so a failed
      // Bind leaves an empty combo bound to the new view model.
      this.m_bdsViewModel.DataSource = viewModel;

      this.m_cbbEntityItems.Properties.Items.Clear();
      IList<ValueWithDisplayName> sources = viewModel.ToNumbers;
      // No numbers means ApplicationException with the localized "MsgFailNoSMSRule" message, the
      // same text CtrlSMSFrom uses.
      if (sources.Count == 0)
      {
        throw new ApplicationException(LanguageService.GetString("MsgFailNoSMSRule"));
      }

      foreach (var item in sources)
      {
        this.m_cbbEntityItems.Properties.Items.Add(item);
      }
    }


    private void OnLanguageChanged(object sender, string language)
    {
      // Queues ChangeUILanguage on the UI thread when the event comes from another thread, then
      // returns at once.
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new Action(this.ChangeUILanguage));
        return;
      }

      this.ChangeUILanguage();
    }

    protected override void OnLanguageChanged()
    {
      // Uses the "LabText" key, the same one CtrlSMSToFromEmpty uses for its label.
      this.m_lblTo.Text = LanguageService.GetString("LabText");
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        // components is always created in InitializeComponent, so every disposing call removes the
        // language handler.
        LanguageService.LanguageChanged -= this.OnLanguageChanged;
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new Container();
      this.m_lblTo = new Label();
      this.m_bdsViewModel = new BindingSource(this.components);
      this.m_cbbEntityItems = new ComboBoxEdit();
      ((ISupportInitialize)this.m_bdsViewModel).BeginInit();
      ((ISupportInitialize)this.m_cbbEntityItems.Properties).BeginInit();
      this.SuspendLayout();
      // 
      // m_lblTo
      // 
      this.m_lblTo.AutoSize = true;
      this.m_lblTo.Location = new Point(3, 6);
      this.m_lblTo.Name = "m_lblTo";
      this.m_lblTo.Size = new Size(35, 13);
      this.m_lblTo.TabIndex = 0;
      this.m_lblTo.Text = "Number";
      // 
      // m_cbbEntityItems
      // 
      this.m_cbbEntityItems.Location = new Point(143, 3);
      this.m_cbbEntityItems.Name = "m_cbbEntityItems";
      this.m_cbbEntityItems.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
      this.m_cbbEntityItems.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
      this.m_cbbEntityItems.Size = new Size(181, 20);
      this.m_cbbEntityItems.TabIndex = 3;
      // 
      // CtrlSMSToFromEntityItem
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.m_cbbEntityItems);
      this.Controls.Add(this.m_lblTo);
      this.Name = "CtrlSMSToFromEntityItem";
      this.Size = new Size(592, 28);
      ((ISupportInitialize)this.m_bdsViewModel).EndInit();
      ((ISupportInitialize)this.m_cbbEntityItems.Properties).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
