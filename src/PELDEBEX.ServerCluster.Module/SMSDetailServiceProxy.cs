/*
 * Decorates an SMS detail service with change notification. Every interface member forwards to the
 * wrapped service unchanged except MarkAsRead. After a successful mark-as-read, MarkAsRead wraps
 * the returned SMS main in a list view and passes it to the SMS main message service. Listeners of
 * that service can then refresh the main's read state without reloading it.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class SMSDetailServiceProxy : ISMSDetailService
    {
        /// <summary>
        /// The wrapped implementation that does the real work; it is typically SMSDetailService,
        /// whose transaction must have finished before the notification is sent.
        /// </summary>
        private readonly ISMSDetailService _smsDetailService;
        private readonly ISMSMainMessageService _smsMainMessageService;

        public SMSDetailServiceProxy(ISMSDetailService smsDetailService, ISMSMainMessageService smsMainMessageService)
        {
            _smsDetailService = smsDetailService;
            _smsMainMessageService = smsMainMessageService;
        }

        /// <summary>
        /// The notification follows the inner call, so a call that throws, for mixed mains for
        /// example, publishes nothing.
        /// </summary>
        public SMSMain MarkAsRead(IList<Guid> ids)
        {
            var ret = _smsDetailService.MarkAsRead(ids);
            // A null result means no matching details were found, so there is no main to announce.
            // The main is sent whether or not its own read flag changed.
            if (ret != null)
            {
                var listView = new SMSMainListView(ret);
                _smsMainMessageService.OnUpdated(listView);
            }

            return ret;
        }

        public void Initialize()
        {
            _smsDetailService.Initialize();
        }

        public Type GetObjectType()
        {
            return _smsDetailService.GetObjectType();
        }

        public event EventHandler<ChangedEventArgs> Changed;
        /// <summary>
        /// Change handling is passed to the inner service instead of being handled here.
        /// </summary>
        public void ObjectChanged(object sender, ChangedEventArgs changedEventArgs)
        {
            _smsDetailService.ObjectChanged(sender, changedEventArgs);
        }

        public bool Exists(Guid id)
        {
            return _smsDetailService.Exists(id);
        }

        public IList<SMSDetail> LoadAll()
        {
            return _smsDetailService.LoadAll();
        }

        public ListResponse<SMSDetail> LoadAll(PageSortFilter pageSortFilter)
        {
            return _smsDetailService.LoadAll(pageSortFilter);
        }

        public SMSDetail Save(SMSDetail obj)
        {
            return _smsDetailService.Save(obj);
        }

        public SMSDetail Save(SMSDetail obj, bool replicateMode)
        {
            return _smsDetailService.Save(obj, replicateMode);
        }

        public SMSDetail Update(SMSDetail obj)
        {
            return _smsDetailService.Update(obj);
        }

        public void Delete(SMSDetail obj)
        {
            _smsDetailService.Delete(obj);
        }

        public void Delete(Guid id)
        {
            _smsDetailService.Delete(id);
        }

        public SMSDetail Get(Guid id)
        {
            return _smsDetailService.Get(id);
        }

        public SMSDetail Load(Guid id)
        {
            return _smsDetailService.Load(id);
        }

        public IList<SMSDetail> LoadAllByIds(IList<Guid> ids)
        {
            return _smsDetailService.LoadAllByIds(ids);
        }
    }
}
