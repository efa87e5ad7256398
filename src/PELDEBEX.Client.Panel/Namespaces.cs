// Namespaces that the screens import but whose types are in no file of the first commit (and that nothing here uses):
// declared empty so that the imports resolve.
namespace PELDEBEX.Client.Framework.ClientHelper { }
namespace PELDEBEX.Client.Framework.Common { }
namespace PELDEBEX.Client.Framework.Constants { }
namespace PELDEBEX.Client.Framework.Global { }
namespace PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs { }
namespace PELDEBEX.Client.Framework.Windows.Forms { }
namespace PELDEBEX.Client.Utils { }
namespace PELDEBEX.Library.FormLibrary.Dialogs { }
namespace PELDEBEX.ServerCluster.Default.EventArgs { }
namespace PELDEBEX.ServerCluster.Object.Mail { }
namespace DevExpress.Utils.Menu { }
namespace DevExpress.XtraEditors.Container { }
namespace PELDEBEX.Client.Framework.Helper { }
namespace PELDEBEX.Client.Framework.Models { }
namespace PELDEBEX.Client.Property { }
namespace PELDEBEX.ServerCluster.Enum { }
namespace PELDEBEX.Client.Framework.Accounting.Global { }
namespace DevExpress.XtraEditors.Mask { }
