// Namespaces that the task screens (the *Task* files) import but whose types are in no file of the first commit (and that nothing
// here uses): declared empty so that the imports resolve.
namespace PELDEBEX.Client.Framework.BaseControls.BaseForm { }
namespace PELDEBEX.Client.Framework.Default.Types { }
namespace PELDEBEX.Client.Framework.Documents.DocumentDepot.Types { }
namespace PELDEBEX.Client.Permission { }
namespace PELDEBEX.Client.User { }
