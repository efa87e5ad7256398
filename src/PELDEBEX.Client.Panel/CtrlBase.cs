using System;
using System.Windows.Forms;
using PELDEBEX.Client.Language;
using System.ComponentModel;

namespace PELDEBEX.Client.Panel
{
	public class CtrlBase : DevExpress.XtraEditors.XtraUserControl
	{
		#region Member Variables
		private IContainer components = null;
		#endregion

		#region Constructor
		public CtrlBase()
		{
			InitializeComponent();

			// The static LanguageService event holds a reference to this control until Dispose
			// removes the handler.
			RegisterHandlers();
		}
		#endregion

		#region Methods
		private void RegisterHandlers()
		{
			LanguageService.LanguageChanged += new Language.LanguageChangedDlg(OnLanguageChanged);
		}

		private void OnLanguageChanged(object sender, string cultureName)
		{
			// LanguageChanged may be raised off the UI thread; the update is queued to the
			// control's thread without waiting for it.
			if (InvokeRequired)
			{
				BeginInvoke(new Action(ChangeUILanguage));
				return;
			}
			ChangeUILanguage();
		}

		protected void ChangeUILanguage()
		{
			OnLanguageChanged();
		}

		/// <summary>
		/// Mono's binding source tells the sources chained to it (by a DataMember) that it holds a new list before
		/// it moves its position onto that list, and they read its current item then: attached before them, this
		/// moves the position first.
		/// </summary>
		public static void MovePositionFirst(BindingSource source)
		{
			source.CurrencyManager.MetaDataChanged += (s, e) =>
			{
				if (source.Count > 0 && (source.Position < 0 || source.Position >= source.Count))
					source.Position = 0;
			};
		}
		#endregion

		#region Abstract/Virtual members
		/// <summary>
		/// Override to refresh captions; only ever called on the control's UI thread.
		/// </summary>
		protected virtual void OnLanguageChanged()
		{

		}
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removal works with a new delegate because delegates to the same method on the
				// same instance compare equal.
				LanguageService.LanguageChanged -= new Language.LanguageChangedDlg(OnLanguageChanged);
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
			components = new System.ComponentModel.Container();
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
