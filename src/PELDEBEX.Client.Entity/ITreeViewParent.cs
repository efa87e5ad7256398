using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Framework.Business;
namespace PELDEBEX.Client.Entity
{
    /// <summary>
    /// Interface for Parent Node
    /// </summary>
    public interface ITreeViewParent
    {
        /// <summary>
        /// Load Item
        /// 
        /// </summary>
        /// <param name="parentEntity">EntityObject, treeParent item has this tag attached</param>
        /// <param name="parentRelation">Child node EntityObjectType</param>
        /// <returns>return created IItemTree node</returns>
        IItemTree _LoadItems(IEntityItem parentEntity, PELDEBEX.ServerCluster.Object.EntityRelationType parentRelation);

        /// <summary>
        /// _DragItem - for type compatible to docktree type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        DataObject _DragItem(object sender, Crownwood.DotNetMagic.Controls.StartDragEventArgs e);

        /// <summary>
        /// _CheckItems
        /// </summary>
        /// <param name="parentEntity"></param>
        /// <param name="ifCheck"></param>
        /// <param name="ifEnabled"></param>
        /// <returns></returns>
        IEntityItem[] _CheckItems(IEntityItem parentEntity, out bool ifCheck, out bool ifEnabled);

        /// <summary>
        /// 判断需要显示的按键
        /// </summary>
        void _SetButtons(bool ifRaiseEvent);
    }
}
