  /*
   * Base user control that records the thread and SynchronizationContext it was created on, and
   * owns a component container that is disposed with it.
   */
  using System.ComponentModel;
  using System.Threading;
  using DevExpress.XtraEditors;
  using PELDEBEX.Client.Framework.Contracts;
  
  namespace PELDEBEX.Client.Framework;
  
  public class UserControlEx : XtraUserControl, ISyncContext
  {
      private IContainer _components;
  
      public UserControlEx()
      {
          InitializeComponent();
          ThreadId = Thread.CurrentThread.ManagedThreadId;
          // Null when constructed on a thread with no synchronization context, such as a plain
          // worker thread.
          SyncContext = SynchronizationContext.Current;
      }
  
      public int ThreadId { get; private set; }
  
      public SynchronizationContext SyncContext { get; private set; }
  
      protected override void Dispose(bool disposing)
      {
          if (disposing && _components != null)
          {
              _components.Dispose();
          }
  
          base.Dispose(disposing);
      }
  
      private void InitializeComponent()
      {
          _components = new System.ComponentModel.Container();
          AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      }
  }
