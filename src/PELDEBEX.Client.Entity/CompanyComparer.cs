/*
 * Orders company rows in a list view by the company sort settings held in DisplaySort. The
 * constructor reads the saved direction and sort key for EntityType.Company, and Compare applies
 * them. SaveConfig writes the current values back and persists them. Changes made to SortOrder or
 * SortOptions after construction are kept only once SaveConfig runs.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Client.Config;
using System.Windows.Forms;

namespace PELDEBEX.Client.Entity
{
    public class CompanyComparer : EntityComparer 
    {
        public CompanyComparer() : base()
        {
            this.SortOrder = DisplaySort.IfArrangeAtoZ[EntityType.Company] ? SortOrder.Ascending : SortOrder.Descending;
            this.SortOptions = DisplaySort.SortOptionsDic[EntityType.Company];
        }

        /// <summary>
        /// Null rows sort first: two nulls tie, a null x is less and a null y is greater.
        /// </summary>
        public override int Compare(IListViewBindItem x, IListViewBindItem y)
        {
            if (x == null && y == null)
                return 0;

            if (x == null)
                return -1;

            if (y == null)
                return 1;

            // Any row that is not exactly a CompanyBindItem (subclasses included) compares as
            // less, whichever side it is on. Two such rows compare equal.
            if (x.GetType() != typeof(CompanyBindItem))
                return y.GetType() != typeof(CompanyBindItem) ? 0 : -1;
            if (y.GetType() != typeof(CompanyBindItem))
                return 1;

            CompanyBindItem xItem = x as CompanyBindItem;
            CompanyBindItem yItem = y as CompanyBindItem;

            // Descending order swaps the operands rather than negating the result. For example,
            // with names "acme" and "Beta", ascending returns a negative value, so acme comes
            // first; descending compares Beta with acme, so Beta comes first. Names are compared
            // ordinal and case-insensitive, so "ACME" and "acme" tie.
            switch (this.SortOptions)
            {
                case SortOptions.Name:
                    switch (this.SortOrder)
                    {
                        case SortOrder.Ascending:
                            return string.Compare(xItem.EntityItem.CompanyName, yItem.EntityItem.CompanyName, StringComparison.OrdinalIgnoreCase);
                        case SortOrder.Descending:
                            return string.Compare(yItem.EntityItem.CompanyName, xItem.EntityItem.CompanyName, StringComparison.OrdinalIgnoreCase);
                        default:
                            return 0;
                    }
                case SortOptions.LastTouchTime:
                    DateTime xLast = xItem.EntityItem.LastActivityTime;
                    DateTime yLast = yItem.EntityItem.LastActivityTime;

                    switch (this.SortOrder)
                    {
                        case SortOrder.Ascending:
                            return xLast.CompareTo(yLast);
                        case SortOrder.Descending:
                            return yLast.CompareTo(xLast);
                        default:
                            return 0;
                    }
                // Priorities are compared as decimal values, so fractional priorities keep their
                // order.
                case SortOptions.Priority:
                    decimal xP = xItem.EntityItem.Priority;
                    decimal yP = yItem.EntityItem.Priority;

                    switch (this.SortOrder)
                    {
                        case SortOrder.Ascending:
                            return xP.CompareTo(yP);
                        case SortOrder.Descending:
                            return yP.CompareTo(xP);
                        default:
                            return 0;
                    }
                // Any other sort key makes every pair of companies tie.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Only Ascending is stored as true. A SortOrder of None is therefore saved as false and
        /// comes back as Descending the next time a comparer is constructed.
        /// </summary>
        public override void SaveConfig()
        {
            DisplaySort.IfArrangeAtoZ[EntityType.Company] = SortOrder == SortOrder.Ascending ? true : false;
            DisplaySort.SortOptionsDic[EntityType.Company] = this.SortOptions;
            DisplaySort.InstanceOf().SaveConfig();
        }

    }
}
