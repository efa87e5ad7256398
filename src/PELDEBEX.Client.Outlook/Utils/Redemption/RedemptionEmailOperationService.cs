/*
 * Opens a file stored under a file id as a mail item through a Redemption session. OpenEmail
 * imports the file into the Sent folder as a sent item, and EditEmail imports it into the Outbox
 * as an unsent one; both then display the item. Each public method does its work inside an
 * InvokeInMainThread callback, keeps any exception thrown there and rethrows it once that call
 * returns. The private workers first call VerifySession, which logs on once and caches the
 * session, default store, Outbox and Sent folders for later calls. The source file is deleted only
 * after the item is saved and displayed.
 */
using System;
using System.Reflection;
using Redemption;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Redemption;

public class RedemptionEmailOperationService : IRedemptionEmailOperationService
{
    private readonly IFileInfoService _fileInfoService;
    private readonly IProcessStatusService _processStatusService;

    /// <summary>
    ///     Cached session object. We store our session in this object so that we don't have to keep logging on,
    ///     which is a slow operation. We rely on the rest of the app to determine whether any particular session
    ///     is valid or not.
    /// </summary>
    private RDOSession _currentSession;

    /// <summary>
    /// The store and both folders are filled together by VerifySession, and the worker methods read
    /// them outside the lock.
    /// </summary>
    private RDOStore _currentStore;

    /// <summary>
    /// Lock object that guards the setup in VerifySession.
    /// </summary>
    private readonly object _offlineMutex;

    private RDOFolder _outboxFolder;
    private RDOFolder _sentFolder;


    /// <summary>
    ///     Construct the object and set up the data in it.
    /// </summary>
    public RedemptionEmailOperationService(IFileInfoService fileInfoService, IProcessStatusService processStatusService)
    {
        _offlineMutex = new object();

        _fileInfoService = fileInfoService;
        _processStatusService = processStatusService;
    }

    private void VerifySession()
    {
        using (var l = TimedLock.Lock(_offlineMutex))
        {
            // The Sent folder is assigned in the same block, so it is set whenever these three
            // are.
            if ((_currentSession == null) || (_currentStore == null) || (_outboxFolder == null))
            {
                _currentSession = RedemptionLoader.new_RDOSession();
                _currentSession.Logon(null, null, false, false, null, false);

                //get default user entryid
                var defaultStoreEntryId = _currentSession.Stores.DefaultStore.EntryID;

                _currentStore = (RDOStore)_currentSession.GetStoreFromID(defaultStoreEntryId, 16);

                var outboxEntryId = _currentStore.GetDefaultFolder(rdoDefaultFolders.olFolderOutbox).EntryID;
                _outboxFolder = (RDOFolder)_currentStore.GetFolderFromID(outboxEntryId, 17);

                var sentEntryId = _currentStore.GetDefaultFolder(rdoDefaultFolders.olFolderSentMail).EntryID;
                _sentFolder = (RDOFolder)_currentStore.GetFolderFromID(sentEntryId, 17);
            }
        }
    }

    private void SendEmailByObject(string fileId)
    {
        try
        {
            VerifySession();

            var pathSource = _fileInfoService.GetFileNameFromFileId(fileId);

            // The item is created inside the Sent folder, so after Save the imported message stays
            // there marked as sent.
            var newMail = (RDOMail)_sentFolder.Items.Add(rdoItemType.olPostItem);
            try
            {
                newMail.Import(pathSource, (rdoSaveAsType)1031);
                newMail.Sent = true;
                newMail.Save();

                // The process is flagged active only while Display runs, and the finally restores
                // the saved status even if Display throws.
                var status = _processStatusService.SetProcessActive();
                try
                {
                    newMail.Display(Missing.Value, Missing.Value);
                }
                finally
                {
                    _processStatusService.ResetProcessStatus(status);
                }

                // This runs only when import, save and display all succeed, so a failure leaves
                // the source file on disk.
                Disk.SafeDelete(pathSource);
            }
            finally
            {
                // Releases the COM wrapper whether or not the import or display failed.
                if (newMail != null) RDOObjectUtils.ReleaseComObject(newMail);
            }
        }
        catch (Exception ex)
        {
            // Writes the error to the console, then throw passes the original exception on to
            // OpenEmail's callback.
            Console.WriteLine(ex);
            throw;
        }
    }

    public void OpenEmail(string profile, string fileId)
    {
        // Holds an exception raised inside the callback so it reaches this method's caller rather
        // than staying inside InvokeInMainThread.
        Exception exception = null;

        _processStatusService.InvokeInMainThread(() =>
        {
            try
            {
                SendEmailByObject(fileId);
            }
            catch (Exception ex)
            {
                exception = ex;
            }
        });

        if (exception != null) throw exception;
    }

    private void SendEmailUnsentByObject(string fileId)
    {
        VerifySession();

        var pathSource = _fileInfoService.GetFileNameFromFileId(fileId);

        // This follows the same steps as SendEmailByObject but works in the Outbox with Sent set
        // to false, and errors are not logged here before reaching EditEmail.
        var newMail = (RDOMail)_outboxFolder.Items.Add(rdoItemType.olPostItem);
        try
        {
            newMail.Import(pathSource, (rdoSaveAsType)1031);
            newMail.Sent = false;
            newMail.Save();

            var status = _processStatusService.SetProcessActive();
            try
            {
                newMail.Display(Missing.Value, Missing.Value);
            }
            finally
            {
                _processStatusService.ResetProcessStatus(status);
            }

            Disk.SafeDelete(pathSource);
        }
        finally
        {
            if (newMail != null) RDOObjectUtils.ReleaseComObject(newMail);
        }
    }

    public void EditEmail(string profile, string fileId)
    {
        Exception exception = null;

        _processStatusService.InvokeInMainThread(() =>
        {
            try
            {
                SendEmailUnsentByObject(fileId);
            }
            catch (Exception ex)
            {
                exception = ex;
            }
        });

        if (exception != null) throw exception;
    }
}
