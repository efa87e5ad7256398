/*
 * Specializes the generic CtrlSharing for SMSMainViewModel and SMSMain. InitializeComponent is
 * empty and never assigns components, so Dispose passes straight to the base.
 */
namespace PELDEBEX.Client.Panel
{
  using DevExpress.XtraEditors.Repository;
  using DevExpress.XtraGrid;
  using PELDEBEX.Client.Icon;
  using PELDEBEX.Client.Language;
  using PELDEBEX.ServerCluster.Module;
  using PELDEBEX.Client.Framework;
  using System.ComponentModel;
  using System.Windows.Forms;
  using PELDEBEX.Client.Access; 
  using PELDEBEX.Client.Print; 
  using PELDEBEX.ServerCluster.Object; 
 
  public class CtrlSMSSharing:
      CtrlSharing<SMSMainViewModel, SMSMain>
  {
    private IContainer components;

    public CtrlSMSSharing()
    {
      this.InitializeComponent();
    }
    protected override void Dispose(bool disposing)
    {
      if(disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
    }
  } 
}
