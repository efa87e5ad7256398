/*
 * Static helpers for WinForms and DevExpress forms: filling combo boxes and selecting a matching
 * entry, hit-testing rows in tree, list and image-list controls, centering a child form, aligning
 * controls, making a whole control tree read-only, and mapping entity types to icon indexes. The
 * class has no fields, so the methods share no state and need no call order. FillCountryList and
 * FillProvinceList both go through FillList. Each hit-test method can first convert screen
 * coordinates to client coordinates with PointToClient.
 */
using Crownwood.DotNetMagic.Controls;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Library.FormLibrary
{
    public class Common
    {
        public static void FillCountryList(ComboBoxEdit cbo, string currentCountry)
        {
            // Each country is translated through LanguageService.GetString before filling, so
            // currentCountry is matched against the translated text, not the raw entries of
            // Constants.CountryList.
            FillList(cbo,
                     Constants.CountryList.Select(LanguageService.GetString).ToList(),
                     currentCountry);
        }

        /// <summary>
        /// Replaces the combo's items with list, kept in order, and selects the entry that matches
        /// currentItem. SelectedIndex is set again on every match, so with duplicates the last
        /// equal entry wins. For example, list [A, B] with currentItem "B" ends with SelectedIndex
        /// 1.
        /// </summary>
        public static void FillList(ComboBoxEdit cbo, IList<string> list, string currentItem)
        {
            var isFoundItem = false;

            if (cbo.Properties.Items.Count > 0)
            {
                cbo.Properties.Items.Clear();
            }

            foreach (var item in list)
            {
                cbo.Properties.Items.Add(item);

                if (item.EqualsInvariant(currentItem))
                {
                    isFoundItem   = true;
                    // Count - 1 is the index of the item just added, because items are appended
                    // one at a time.
                    cbo.SelectedIndex = cbo.Properties.Items.Count - 1;
                }
            }

            // When nothing matched, currentItem is still shown as the combo's text even though it
            // is not one of the items.
            if (!isFoundItem)
            {
                cbo.Text = currentItem;
            }
        }

        public static void FillProvinceList(ComboBoxEdit cbo, IList<string> provinces, string province)
        {
            FillList(cbo, provinces, province);
        }

        /// <summary>
        /// When pointToClient is true, x and y are taken as screen coordinates, as in drag-and-drop
        /// events, and are converted before GetNodeAt runs.
        /// </summary>
        public static TreeNode FindTreeNode(TreeView tvw, int x, int y, bool pointToClient)
        {
            if (pointToClient)
            {
                var location = tvw.PointToClient(new Point(x, y));
                x = location.X;
                y = location.Y;
            }

            return tvw.GetNodeAt(x, y);
        }

        /// <summary>
        /// Only the y coordinate is used, so any node whose row covers that height is returned,
        /// wherever x falls.
        /// </summary>
        public static Node FindTreeNode(TreeControl tvw, int x, int y, bool pointToClient)
        {
            if (pointToClient)
            {
                var location = tvw.PointToClient(new Point(x, y));
                y = location.Y;
            }

            return tvw.GetNodeAt(y);
        }

        public static ListViewItem FindListViewItem(ListView lvw, int x, int y, bool pointToClient)
        {
            if (pointToClient)
            {
                var location = lvw.PointToClient(new Point(x, y));
                x = location.X;
                y = location.Y;
            }

            // In Details view, items are matched by their row band alone, so a point anywhere
            // across the row hits it. Both Top and Bottom are inclusive, so a point on the
            // boundary between two rows returns the item with the lower index.
            if (lvw.View == View.Details)
            {
                for (var i = 0; i < lvw.Items.Count; i++)
                {
                    var rect = lvw.GetItemRect(i);

                    if (y >= rect.Top && y <= rect.Bottom)
                    {
                        return lvw.Items[i];
                    }
                }

                // Null means the point lies below the last row or in no row at all.
                return null;
            }

            // Other views fall back to the control's own GetItemAt hit test.
            return lvw.GetItemAt(x, y);
        }

        /// <summary>
        /// Like the Details-view case, this scans rows by height only, so x is ignored and null is
        /// returned when no row covers y.
        /// </summary>
        public static ImageListBoxItem FindImageListBoxItem(ImageListBoxControl lvw, int x, int y, bool pointToClient)
        {
            if (pointToClient)
            {
                var location = lvw.PointToClient(new Point(x, y));
                y = location.Y;
            }

            for (var i = 0; i < lvw.Items.Count; i++)
            {
                var rect = lvw.GetItemRectangle(i);

                if (y >= rect.Top && y <= rect.Bottom)
                {
                    return lvw.Items[i];
                }
            }

            return null;
        }

        public static void CenterFormStartPosition(Form child, Form parent)
        {
            CenterFormStartPosition(child, parent, false);
        }

        /// <summary>
        /// Centers child over parent and optionally makes parent its owner. StartPosition must be
        /// Manual so that the Location set here is kept when the form is shown. Example: parent
        /// 800x600 at (100,50) and child 300x200 give offsets 250 and 200, so the child goes to
        /// (350,250).
        /// </summary>
        public static void CenterFormStartPosition(Form child, Form parent, bool ifOwner)
        {
            child.StartPosition = FormStartPosition.Manual;

            if (ifOwner)
            {
                child.Owner = parent;
            }

            int width, height, locationX, locationY;

            if (parent.WindowState != FormWindowState.Minimized)
            {
                width     = parent.Width;
                height    = parent.Height;
                locationX = parent.Location.X;
                locationY = parent.Location.Y;
            }
            else
            {
                width     = Screen.GetWorkingArea(child).Width;
                height    = Screen.GetWorkingArea(child).Height;
                locationX = Screen.GetWorkingArea(child).Location.X;
                locationY = Screen.GetWorkingArea(child).Location.Y;
            }

            var x = (width - child.Width) / 2;
            // A child larger than the area gets a negative offset. Clamping it to 0 lines up the
            // child's top-left corner with the area rather than placing it above or left of it.
            x = x < 0 ? 0 : x;

            var y = (height - child.Height) / 2;
            y = y < 0 ? 0 : y;

            var newPosX = locationX + x;
            var newPosY = locationY + y;

            child.Location = new Point(newPosX, newPosY);
        }

        /// <summary>
        /// Moves every control to the largest Left among them, aligning all to the rightmost left
        /// edge. Example: Left values 10, 25 and 18 all become 25. An empty array changes nothing.
        /// </summary>
        public static void AdjustToLeft(Control[] controls)
        {
            var maxLeft = -1;

            foreach (var control in controls)
            {
                if (control.Left > maxLeft)
                {
                    maxLeft = control.Left;
                }
            }

            foreach (var control in controls)
            {
                control.Left = maxLeft;
            }
        }

        /// <summary>
        /// Walks the component tree depth-first with an explicit stack. Each component takes the
        /// first branch it matches, so branch order matters. Editors, grids and tree lists are made
        /// read-only without being descended into. Containers are not disabled; their children are
        /// visited instead. Any other Control is disabled. An excluded component is skipped
        /// together with everything beneath it.
        /// </summary>
        public static void SetReadOnly(Component component, IList<Component> exclude = null)
        {
            var stack = new Stack<Component>();

            stack.Push(component);

            while (stack.Count != 0)
            {
                var item = stack.Pop();

                if (exclude != null && exclude.Contains(item))
                {
                    continue;
                }

                var type = item.GetType();

                if (IsOrSubclassOf(type, typeof(BaseEdit)))
                {
                    ((BaseEdit)item).Properties.ReadOnly = true;
                }
                else if (IsOrSubclassOf(type, typeof(DevExpress.XtraGrid.GridControl)))
                {
                    ((DevExpress.XtraGrid.Views.Grid.GridView)((DevExpress.XtraGrid.GridControl)item).MainView).OptionsBehavior.Editable =
                        false;
                }
                else if (IsOrSubclassOf(type, typeof(TreeList)))
                {
                    ((TreeList)item).OptionsBehavior.Editable = false;
                }
                else if (IsOrSubclassOf(type, typeof(SimpleEditor)))
                {
                    ((SimpleEditor)item).ReadOnly = true;
                }
                else if (IsOrSubclassOf(type, typeof(GroupControl)) ||
                         IsOrSubclassOf(type, typeof(Panel)) ||
                         IsOrSubclassOf(type, typeof(Form)) ||
                         IsOrSubclassOf(type, typeof(XtraPanel)) ||
                         IsOrSubclassOf(type, typeof(UserControl)) ||
                         IsOrSubclassOf(type, typeof(ScrollableControl)))
                {
                    foreach (Control child in ((Control)item).Controls)
                    {
                        stack.Push(child);
                    }
                }
                else if (IsOrSubclassOf(type, typeof(BarDockControl)))
                {
                    // Bar items are not child controls, so they are reached through the dock
                    // control's BarManager and then disabled in the BarItem branch.
                    foreach (BarItem barItem in ((BarDockControl)item).Manager.Items)
                    {
                        stack.Push(barItem);
                    }
                }
                else if (IsOrSubclassOf(type, typeof(BarItem)))
                {
                    ((BarItem)item).Enabled = false;
                }
                else if (IsOrSubclassOf(type, typeof(Control)))
                {
                    ((Control)item).Enabled = false;
                }
            }
        }

        /// <summary>
        /// True for the exact type or any class derived from it. Interfaces are not considered,
        /// because IsSubclassOf only follows the base-class chain.
        /// </summary>
        public static bool IsOrSubclassOf(Type src, Type dest)
        {
            return src == dest || src.IsSubclassOf(dest);
        }

        public static int GetTypeIconIndex(string type)
        {
            // The string is converted to EntityType by ParseEnum and then mapped by the enum
            // overload below.
            return GetTypeIconIndex(type.ParseEnum<EntityType>(false));
        }

        /// <summary>
        /// Covers the container-like entity types. Any other type returns -1.
        /// </summary>
        public static int GetTypeIconIndex(EntityType type)
        {
            switch (type)
            {
                case EntityType.Category:
                    return ControlIconList.CategoryNode;

                case EntityType.Company:
                    return ControlIconList.Company;

                case EntityType.Contact:
                    return ControlIconList.Contact;

                case EntityType.Project:
                    return ControlIconList.Project;

                case EntityType.User:
                    return ControlIconList.User;
                
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Covers item-level entity types, a set separate from GetTypeIconIndex, so Company or
        /// Contact, for example, return -1 here. Some icon names differ from the type: Activity
        /// maps to Calendar, File to MyFiles and Call to PhoneCall.
        /// </summary>
        public static int GetItemTypeIconIndex(EntityType type)
        {
            switch (type)
            {
                case EntityType.Activity:
                    return ControlIconList.Calendar;
                
                case EntityType.Email:
                    return ControlIconList.Email;
                
                case EntityType.Note:
                    return ControlIconList.Note;
                
                case EntityType.Opportunity:
                    return ControlIconList.Opportunity;
                
                case EntityType.Sales:
                    return ControlIconList.Sales;
                
                case EntityType.Task:
                    return ControlIconList.Task;
                
                case EntityType.Invoice:
                    return ControlIconList.Invoice;
                
                case EntityType.Estimate:
                    return ControlIconList.Estimate;
                
                case EntityType.File:
                    return ControlIconList.MyFiles;
                
                case EntityType.Call:
                    return ControlIconList.PhoneCall;
                
                default:
                    return -1;
            }
        }
    }
}
