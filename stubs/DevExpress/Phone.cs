// Stand-in members of DevExpress (a commercial WinForms suite no registry serves) that the call screens (PELDEBEX.Client.Panel) use.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>When a picture editor's menu offers to take a picture with a camera.</summary>
    public enum CameraMenuItemVisibility { Auto, Always, Never }
}
