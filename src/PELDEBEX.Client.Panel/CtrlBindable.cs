/*
 * Gives bindable controls without a typed view model empty Parse and Bind hooks to override, and
 * their own PropertyChanged event raised through OnPropertyChanged.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace PELDEBEX.Client.Panel
{
	public class CtrlBindable : CtrlBase, IBindable
	{
		#region Member Variables
		private IContainer components = null;
		#endregion

		#region Constructor
		public CtrlBindable()
		{
			InitializeComponent();
		}
		#endregion

		public virtual void Parse()
		{

		}

		public virtual void Bind(BindingSource bindingSource)
		{

		}

		#region INotifyPropertyChanged members

		/// <summary>
		/// Declared with new, so it hides any inherited PropertyChanged, and handlers attached
		/// through a base-typed reference never receive it.
		/// </summary>
		public new event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged(string propertyName)
		{
			var eventHandler = PropertyChanged;

			if (eventHandler != null)
			{
				eventHandler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region InitializeComponent
		private void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Name = "NAME_PLACEHOLDER";
			ResumeLayout(false);
		}
		#endregion
	}
}
