using System;
using PELDEBEX.Client.Framework.Default.EventArgs;

namespace PELDEBEX.Client.Panel
{
    public abstract partial class BaseEditor<TShowEntity, TFormEditor, TViewModel, TEntity, TCreateEventArgs>
    {
        /// <summary>Shows the record of an IdEventArgs. Viewing needs no right to modify, so there is no owner check.</summary>
        private EventArgs OnViewProperties(string action, object sender, EventArgs e)
        {
            if (!(e is IdEventArgs idEventArgs))
                return EventArgs.Empty;

            var viewModel = OnEditViewModel(idEventArgs);
            if (viewModel == null)
                return EventArgs.Empty;

            viewModel.IsChanged = false;
            viewModel.TopMost = ItemListConfig.TopMost;
            m_showEntity.Show(viewModel);
            return EventArgs.Empty;
        }

        /// <summary>Shows a new record made from a create request (the lists' New menus ask for one linked to their row).</summary>
        private EventArgs OnCreate(string action, object sender, EventArgs e)
        {
            if (!(e is TCreateEventArgs createEventArgs))
                return EventArgs.Empty;

            var viewModel = OnCreatingViewModel(createEventArgs);
            viewModel.TopMost = ItemListConfig.TopMost;
            m_showEntity.Show(viewModel);
            return EventArgs.Empty;
        }
    }
}
