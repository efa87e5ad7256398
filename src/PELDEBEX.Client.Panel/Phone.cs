// Namespaces that the phone screens import but whose types are in no file of the first commit (and that nothing here uses).
namespace PELDEBEX.Client.Framework.Person.Editor.Controls { }
namespace PELDEBEX.Client.Global.Events { }
namespace PELDEBEX.Client.Properties { }
