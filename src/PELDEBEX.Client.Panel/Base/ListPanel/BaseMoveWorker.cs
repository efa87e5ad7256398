/*
 * Moves a batch of dragged items to another entity by rewriting item relations, then adds the
 * moved items to a tree list. _Run walks the argument list, counting down m_remainingItems, and
 * passes each item through MoveIt to MoveDb. MoveDb checks for duplicates, may ask the user (with
 * an apply-to-all option), then calls Move or Insert on the relation store. Items that get through
 * collect in m_updateList, which _Run adds to the tree list inside one BeginUpdate/EndUpdate pair.
 * Subclasses supply the relations, the message strings and the TreeListHandler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Base;
using PELDEBEX.Client.Framework.BaseWorker;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.DragDrop;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.BaseTreeList;
using PELDEBEX.Library.BaseWorker;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Relation;

namespace Base.ListPanel
{
    public abstract class BaseMoveWorker<TDragItem, TEventArgs> : AsyncWorker<MoveEventArgs<TDragItem, TEventArgs>, IList<TEventArgs>>
        where TDragItem : IDragItem
        where TEventArgs : IBaseWorkerArgs
    {
        protected readonly CtrlBaseTreeList<TEventArgs> m_treeList;
        protected readonly List<TEventArgs> m_updateList;
        protected TreeListHandler<TEventArgs> m_treeListHandler;
        
        protected readonly IItemRelationDB m_itemRelationDB;
        /// <summary>
        /// Set through the dialog's out parameter; once true, no more prompts are shown and
        /// m_multipleResult decides every later item.
        /// </summary>
        protected bool m_ifApplyAll;
        /// <summary>
        /// During MoveDb this holds the count of items from the current one onward, so it is at
        /// least 1 there.
        /// </summary>
        protected int m_remainingItems;
        protected DialogResult m_multipleResult;
        protected MoveEventArgs<TDragItem, TEventArgs> m_associateArgs;
        protected BaseMoveWorker(CtrlBaseTreeList<TEventArgs> treeList, IItemRelationDB itemRelationDB)
        {
            m_updateList = new List<TEventArgs>();
            m_treeList = treeList;
            m_itemRelationDB = itemRelationDB;
            m_ifApplyAll = false;
            m_remainingItems = 0;
            m_multipleResult = DialogResult.No;
        }

        protected abstract string GetDuplicateString(TEventArgs args);
        protected abstract string GetConfirmMoveString(TEventArgs args);
        protected virtual string GetConfirmMoveTitle(TEventArgs args)
        {
            return LanguageService.GetString(LanguageConstant.INFORMATION_TITLE);
        }
        protected abstract ItemRelation[] GetRelations(TEventArgs args);

        protected override IList<TEventArgs> _Run(MoveEventArgs<TDragItem, TEventArgs> param)
        {
            // A null parameter returns an empty list, while every other path returns null.
            if (param == null) return new List<TEventArgs>();
            
            m_associateArgs = param;
            m_remainingItems = m_associateArgs.Args.Count;
            foreach (var moveArgs in m_associateArgs.Args)
            {
                MoveIt(m_associateArgs.MoveToEntity, m_associateArgs.MoveFromEntity, moveArgs);
                m_remainingItems--;
                // Cancellation is checked only after an item finishes, so the current item is
                // never cut short.
                if(IfCancel) break;
            }

            // Nothing moved means the tree list is left untouched.
            if (m_updateList.Count == 0) return null;
            // EndUpdate sits in finally so the tree list resumes drawing even if Add throws.
            m_treeList.BeginUpdate();
            try
            {
                TreeListHandler.Add(m_updateList);
            }
            finally
            {
                m_treeList.EndUpdate();
            }
            return null;
        }

        protected abstract TreeListHandler<TEventArgs> TreeListHandler { get; }

        private void MoveIt(IEntityItem moveToEntity, PELDEBEX.ServerCluster.Object.Entity moveFromEntity, TEventArgs arg)
        {
            // A missing entity skips the item silently, but it still counts toward
            // m_remainingItems.
            if (moveFromEntity == null || moveToEntity == null) return;
            MoveDb(arg, true);
        }

        private void MoveDb(TEventArgs args, bool showMessageBox)
        {
            // After the user answered No with apply-to-all checked, every remaining item is
            // skipped without a prompt.
            if (m_ifApplyAll && m_multipleResult != DialogResult.Yes) return;
            var relations = GetRelations(args);
            if (showMessageBox)
            {
                // The item counts as a duplicate only if every relation already exists; an empty
                // array leaves this true. A null array throws inside foreach and lands in the
                // catch.
                var exist = true;
                try
                {
                    foreach (var relation in relations)
                    {
                        if (m_itemRelationDB.Contains(relation.LeftType, relation.LeftId, relation.RightType, relation.RightId, relation.Direction)) continue;
                        exist = false;
                        break;
                    }
                }
                catch (Exception ex)
                {
                    m_logger.LogError(ex, "MoveDb error."); 
                    PELDEBEXMessageBox.Show(LanguageService.GetString(LanguageConstant.REFUSE_OPERATION), LanguageService.GetString(LanguageConstant.EXCEPTION_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (exist)
                {
                    PELDEBEXMessageBox.Show(GetDuplicateString(args), LanguageService.GetString(LanguageConstant.INFORMATION_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (!m_ifApplyAll && m_remainingItems > 0)
                {
                    var result = GetConfirmMoveTitle(args);
                    var message = GetConfirmMoveString(args);
                    // The last argument is the number of items after this one; with three items,
                    // the first prompt receives 2.
                    m_multipleResult = FrmMessageBox.Show(message, result, MessageBoxButtons.YesNo, MessageBoxIcon.Question, m_remainingItems - 1, out m_ifApplyAll);
                    if (m_multipleResult != DialogResult.Yes) return;
                }
            }
            try
            {
                // Relations are checked again here because this phase also runs when no message
                // box is shown.
                if (relations == null || relations.Length == 0) return;
                if (relations.Length == 1)
                {
                    if (!m_itemRelationDB.Contains(relations[0].LeftType, relations[0].LeftId, relations[0].RightType, relations[0].RightId, relations[0].Direction))
                    {
                        // A single relation is moved away from the source entity, and the item is
                        // recorded only if the relation was absent.
                        m_itemRelationDB.Move(relations[0], m_associateArgs.MoveFromEntity);
                        m_updateList.Add(args);
                    }
                }
                else
                {
                    // With two or more relations, the first is inserted and the second moved; any
                    // further entries are ignored.
                    if (!m_itemRelationDB.Contains(relations[0].LeftType, relations[0].LeftId, relations[0].RightType, relations[0].RightId, relations[0].Direction))
                    {
                        m_itemRelationDB.Insert(relations[0]);
                    }
                    if (!m_itemRelationDB.Contains(relations[1].LeftType, relations[1].LeftId, relations[1].RightType, relations[1].RightId, relations[1].Direction))
                    {
                        m_itemRelationDB.Move(relations[1], m_associateArgs.MoveFromEntity);
                    }
                    // Recorded even when both relations already existed.
                    m_updateList.Add(args);
                }
            }
            catch (Exception ex)
            {
                // A failure drops only this item; _Run goes on with the next one.
                m_logger.LogError(ex, "Error when move."); 
                PELDEBEXMessageBox.Show(LanguageService.GetString(LanguageConstant.REFUSE_OPERATION), LanguageService.GetString(LanguageConstant.EXCEPTION_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
