using System.Windows.Forms;
using PELDEBEX.Client.Framework.Business;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Entity
{
    /// <summary>
    /// Message Handler for TreeList
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="entities"></param>
    /// <param name="parentEntity"></param>
    public delegate void TreeListMultiEntityEventHandler(ITreeListPanel sender, IEntityItem[] entities, IEntityItem parentEntity);

    /// <summary>
    /// Interface of TreeList Panel
    /// </summary>
    public interface ITreeListPanel
    {
        /// <summary>
        /// load rootEntities 
        /// </summary>
        /// <param name="rootEntity"></param>
        /// <param name="parentEntity"></param>
        void LoadItems(IEntityItem rootEntity, IEntityItem parentEntity);

        /// <summary>
        /// click item on treeList
        /// </summary>
        /// <param name="itemTag"></param>
        void ClickItem(object itemTag);
        /// <summary>
        /// Open Event Handler
        /// </summary>
        event TreeListMultiEntityEventHandler OpenEntities;
        /// <summary>
        /// DoubleClick Event Handler
        /// </summary>
        event TreeListMultiEntityEventHandler DoubleClickEntity;
    }
}
