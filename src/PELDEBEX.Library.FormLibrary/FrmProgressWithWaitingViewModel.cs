/*
 * Drives a FrmProgress from a WaitingViewModel. SetViewModel must be called first: it builds the
 * form and subscribes to PropertyChanged. It then replays three property names so that state set
 * earlier is applied. IsBusy shows or hides the form, each AsyncRequestProgress is reported to it,
 * and each new CancellationTokenSource is handed to the form and made to hide it on cancellation.
 * Form work runs through owner.Invoke, so the owner needs a created handle.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Library.FormLibrary;

/// <summary>
///     表示一个通过等待视图显示进度的加载窗体
/// </summary>
public class FrmProgressWithWaitingViewModel : IDisposable
{
    private Control owner;
    private WaitingViewModel model;
    private FrmProgress frmProgress;

    /// <summary>
    ///     设置视图模型及所属控件
    /// </summary>
    public void SetViewModel( WaitingViewModel waitingViewModel,Control owner )
    {
        this.model=waitingViewModel;
        this.owner=owner;
        CreateWindow();
        SetEvent();
    }

    /// <summary>
    /// Hide-not-close mode lets the same instance be shown again the next time IsBusy turns true.
    /// </summary>
    private void CreateWindow() => frmProgress=new FrmProgress( model.CancellationTokenSource,isCloseAfterFinish: false );

    private void SetEvent()
    {
        model.PropertyChanged+=PropertyChanged;
        //预加载可能不能感知到事件
        PropertyChanged(model,new PropertyChangedEventArgs( nameof( WaitingViewModel.IsBusy ) ));
        // Replayed after IsBusy, so the form may already be showing before its token source and
        // first progress are applied.
        PropertyChanged(model,new PropertyChangedEventArgs( nameof( WaitingViewModel.CancellationTokenSource ) ));
        PropertyChanged(model,new PropertyChangedEventArgs( nameof( WaitingViewModel.AsyncRequestProgress ) ));
    }

    void PropertyChanged( object sender,System.ComponentModel.PropertyChangedEventArgs e )
    {
        if( model == null )
            return;

        if( e.PropertyName == nameof( model.IsBusy ) )
        {
            if( model.IsBusy )
                ShowWaitingView();
            else
                HideWaitingView();
        }
        else if( e.PropertyName == nameof( WaitingViewModel.AsyncRequestProgress ) )
        {
            //进度输出
            var progress = model.AsyncRequestProgress;
            // The progress is copied into a local before the lambda, and Invoke blocks the raising
            // thread until Report has run.
            if( progress!=null)
                owner.Invoke(new Action(() => frmProgress?.Report( progress )));
        }
        else if( e.PropertyName == nameof( WaitingViewModel.CancellationTokenSource ) )
        {
            frmProgress?.SetCancelTokenSource( model.CancellationTokenSource );
            // Register runs the callback at once if cancellation has already been requested;
            // otherwise it runs on whatever thread calls Cancel. InvokeClose then hides the form
            // on its own thread.
            model.CancellationTokenSource?.Token.Register(CloseWithoutCallControlThread);
        }
    }

    private void CloseWithoutCallControlThread()
    {
        frmProgress?.InvokeClose();
    }

    private void ShowWaitingView()
    {
        // Show(owner) sets the form's Owner, which lets its Load handler centre it over this
        // control.
        owner.Invoke(new Action(ShowWaitingCallBack));
    }

    private void HideWaitingView()
    {
        owner.Invoke(new Action(HideWaitingCallBack));
    }

    /// <summary>
    /// Closes the form and removes the model subscription.
    /// </summary>
    public void Dispose()
    {
        if( model != null )
            model.PropertyChanged-=PropertyChanged;
        // Closes the form regardless of whether it is currently shown or hidden.
        frmProgress?.Close();
    }

    private void ShowWaitingCallBack()
    {
        frmProgress.Show(owner);
    }

    private void HideWaitingCallBack()
    {
        frmProgress?.Hide();
    }
}
