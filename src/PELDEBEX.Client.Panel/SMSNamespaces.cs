// Namespaces that the SMS screens (026) import but whose types are in no file of the first commit (and that nothing
// here uses): declared empty so that the imports resolve.
namespace PELDEBEX.Client.Access.EntityDB { }
namespace PELDEBEX.Client.Command { }
namespace PELDEBEX.Client.Communication.Service { }
namespace PELDEBEX.Client.Framework.ComponentModel { }
namespace PELDEBEX.Client.Framework.DefaultActions { }
namespace PELDEBEX.Client.Framework.Forms { }
namespace PELDEBEX.Client.Framework.Preference.Types { }
namespace PELDEBEX.Client.Framework.Preference.EventArgs { }
namespace PELDEBEX.Client.Framework.SMS { }
namespace PELDEBEX.Client.Framework.SubmitData.Message { }
namespace PELDEBEX.Client.Interface { }
namespace PELDEBEX.Client.Print { }
namespace PELDEBEX.Client.SMS.Interface { }
namespace PELDEBEX.Client.Utils.Common { }
namespace PELDEBEX.Framework.Container { }
namespace PELDEBEX.Library.Control { }
namespace PELDEBEX.ServerCluster.Access.Proxy { }
namespace PELDEBEX.ServerCluster.Entity.Interface { }
namespace PELDEBEX.ServerCluster.Helper { }
namespace PELDEBEX.ServerCluster.Language { }
namespace PELDEBEX.ServerCluster.Utils { }
namespace PELDEBEX.Client.Threading { }
