/*
 * Contract for types that attach to a Windows Forms BindingSource, expose Parse, and raise
 * property-change events.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace PELDEBEX.Client.Panel
{
    public interface IBindable
    {
        void Bind(BindingSource bindingSource);

        void Parse();
        event PropertyChangedEventHandler PropertyChanged;
    }
}
