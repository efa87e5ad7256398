/*
 * Base for user controls that hold a value of type T and raise Modified. Enabling or disabling one
 * passes the change on to the controls it contains.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Framework.Attributes;

namespace PELDEBEX.Client.Entity
{
	public partial class UIElement<T> : XtraUserControl, IUIElement
	{
		public event EventHandler Modified;

		private T _data;
		public virtual T Data
		{
			get { return _data; }
			set { _data = value; }
		}

		public bool IsEnabled
		{
			set
			{
				// Walks the child tree depth-first with an explicit stack. A nested IUIElement is
				// handed the value and handles its own subtree, so the walk does not descend into
				// it.
				SetEnabled(value);
				Stack controlsCollection = new Stack();
				foreach (Control c in Controls)
				{
					controlsCollection.Push(c);
				}
				while(controlsCollection.Count != 0)
				{
					Control c = (Control)controlsCollection.Pop();
					IUIElement ctrl = c as IUIElement;
					if (ctrl != null)
						ctrl.IsEnabled = value;
					else
						foreach (Control cc in c.Controls) { controlsCollection.Push(cc); }
				}
			}
		}

		public virtual void SetEnabled(bool isEnabled)
		{

		}

		#region Event Handler

		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ChildAttach(this);
		}

		private void UIElement_ControlAdded(object sender, ControlEventArgs e)
		{
			ChildAttach(e.Control);
		}

		private void UIElement_ControlRemoved(object sender, ControlEventArgs e)
		{
			ChildDetach(e.Control);
		}

		private void OnFormModified(object sender, EventArgs e)
		{
			// Modified is raised with this control as the sender and null event data.
			Modified?.Invoke(this, null);
		}
	}
}
