/*
 * Adds cross-module notifications and settings storage around the note entity, plus small services
 * for its links and history. The note proxy saves through its base class and then reports the
 * saved note to each opportunity, task and phone it references. Note settings are kept as JSON in
 * one server setting row. Reads fall back to built-in defaults, and the settings proxy broadcasts
 * every save to all users. The history and link services only bind their DAOs to generic base
 * classes, except that the company link service adds a lookup by company.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Message.Delegate;

using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;



using System.Configuration;

using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Server;
using PELDEBEX.ServerCluster.Server.Config;
using PELDEBEX.Utils.Json;

# region Services

namespace PELDEBEX.ServerCluster.Module
{
    public class NoteServiceProxy : EntityServiceProxy<Note, NoteListView, INoteService, INoteMessageService>, INoteService
    {
        private readonly IRelationMessageService m_relationMessageService;

        public NoteServiceProxy(INoteService noteService, INoteMessageService noteMessageService, IRelationMessageService relationMessageService)
            : base(noteService, noteMessageService)
        {
            m_relationMessageService = relationMessageService;
        }

        public override Note Save(Note note)
        {
            // The relation notices below read their id lists from the note the base save returns,
            // not from the argument.
            Note note1 = base.Save(note);

            // One single-item list holding the saved note's id is shared by every OnSaved call
            // below.
            IList<Guid> ids = new List<Guid>();
            ids.Add(note1.Id);

            // One OnSaved call is made per referenced entity. A note with no opportunities, tasks
            // or phones sends no relation notices.
            foreach (Guid opportunityId in note1.OpportunityIds)
            {
                m_relationMessageService.OnSaved(new Object.Entity(EntityType.Opportunity, opportunityId), ItemType.Note, ids);
            }

            foreach (Guid taskId in note1.TaskIds)
            {
                m_relationMessageService.OnSaved(new Object.Entity(EntityType.Task, taskId), ItemType.Note, ids);
            }

            foreach (Guid phoneId in note1.PhoneIds)
            {
                m_relationMessageService.OnSaved(new Object.Entity(EntityType.Phone, phoneId), ItemType.Note, ids);
            }

            return note1;
        }
    }
}

# endregion


# region Settings

namespace PELDEBEX.ServerCluster.Module
{
    public class NoteSettingsMessageService : INoteSettingsMessageService
    {
        private readonly IPermissionService m_permissionService;

        /// <summary>
        /// Read from app settings once, at construction. A missing key leaves it null.
        /// </summary>
        private readonly string m_jdo4MessageAgentAssemblyName;

        /// <summary>
        /// The message type is sent in the event and also names the receiving method.
        /// </summary>
        private readonly MessageType m_messageType = MessageType.NoteSettingsChanged;


        public NoteSettingsMessageService(IPermissionService permissionService)
        {
            m_permissionService = permissionService;

            m_jdo4MessageAgentAssemblyName = ConfigurationManager.AppSettings["Jdo4MessageAgentAssemblyName"];
        }

        [Spring.Transaction.Interceptor.Transaction(ReadOnly = true)]
        public void OnChanged(NoteSettings noteSettings)
        {
            // Recipients are every user id the permission service loads, so a settings change
            // reaches all users.
            IList<Guid> userIds = m_permissionService.LoadAllUserIds();
            // For this type the method name is "Receive_Message_NoteSettingsChanged", since
            // formatting an enum value yields its member name.
            String methodName = String.Format("Receive_Message_{0}", m_messageType);

            MessageEventArgs e = new MessageEventArgs(this.m_messageType, noteSettings);
            e.ToUserIds = userIds;

            ProcessMessage.SendMessage(m_jdo4MessageAgentAssemblyName, methodName, e);
        }
    }
}


namespace PELDEBEX.ServerCluster.Module
{
    public class NoteSettingsService : INoteSettingsService
    {
        private readonly IServerSettingDao m_serverSettingDao;


        public NoteSettingsService(IServerSettingDao serverSettingDao)
        {
            m_serverSettingDao = serverSettingDao;
        }


        public NoteSettings Get()
        {
            ServerSetting serverSetting = m_serverSettingDao.Get("NoteSettings");
            // Gives null when the "NoteSettings" row is missing or has a null value. Otherwise the
            // stored JSON is deserialized.
            NoteSettings noteSettings = serverSetting == null ? null : serverSetting.Value == null ? null : JsonUtils.FromJson<NoteSettings>(serverSetting.Value);
            if (noteSettings != null) return noteSettings;

            // Defaults are built fresh on each call and are never written back. Until SaveOrUpdate
            // runs, every Get returns a new default object.
            noteSettings = new NoteSettings();
            noteSettings.Editable = true;
            noteSettings.AppenedTimestamp = true;
            noteSettings.AppenedModifiedBy = false;
            noteSettings.NewNoteOnTop = true;

            return noteSettings;
        }

        public void SaveOrUpdate(NoteSettings noteSettings)
        {
            ServerSetting serverSetting = new ServerSetting();
            // The key must match the one Get reads, or saved settings would never be found.
            serverSetting.Key = "NoteSettings";
            serverSetting.Value = JsonUtils.ToJson(noteSettings);

            m_serverSettingDao.SaveOrUpdate(serverSetting);
        }
    }
}


namespace PELDEBEX.ServerCluster.Module
{
    public class NoteSettingsServiceProxy : INoteSettingsService
    {
        private readonly INoteSettingsService m_noteSettingsService;
        private readonly INoteSettingsMessageService m_noteSettingsMessageService;

        public NoteSettingsServiceProxy(INoteSettingsService noteSettingsService, INoteSettingsMessageService noteSettingsMessageService)
        {
            m_noteSettingsService = noteSettingsService;

            m_noteSettingsMessageService = noteSettingsMessageService;
        }

        public NoteSettings Get()
        {
            // Reads go straight to the inner service and send no message.
            return this.m_noteSettingsService.Get();
        }

        public void SaveOrUpdate(NoteSettings noteSettings)
        {
            // The change message is sent only after this call returns. If the save throws,
            // OnChanged never runs and users are not told.
            m_noteSettingsService.SaveOrUpdate(noteSettings);

            m_noteSettingsMessageService.OnChanged(noteSettings);
        }
    }
}

# endregion


# region History

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Each history service adds no members and only hands its typed DAO to the generic base.
    /// </summary>
    public class NoteToCalendarHistoryService : ObjectHistoryService<NoteToCalendarHistory>, INoteToCalendarHistoryService
    {
        public NoteToCalendarHistoryService(INoteToCalendarHistoryDao noteToCalendarHistoryDao)
            : base(noteToCalendarHistoryDao)
        {
        }
    }

    public class NoteToCategoryHistoryService : ObjectHistoryService<NoteToCategoryHistory>, INoteToCategoryHistoryService
    {
        public NoteToCategoryHistoryService(INoteToCategoryHistoryDao noteToCategoryHistoryDao)
            : base(noteToCategoryHistoryDao)
        {
        }
    }

    public class NoteToCompanyHistoryService : ObjectHistoryService<NoteToCompanyHistory>, INoteToCompanyHistoryService
    {
        public NoteToCompanyHistoryService(INoteToCompanyHistoryDao noteToCompanyHistoryDao)
            : base(noteToCompanyHistoryDao)
        {
        }
    }
}

# endregion


namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Adds no members beyond the generic base bound to its DAO.
    /// </summary>
    public class NoteToCategoryService : ObjectService<NoteToCategory>, INoteToCategoryService
    {
        public NoteToCategoryService(INoteToCategoryDao noteToCategoryDao)
            : base(noteToCategoryDao)
        {

        }

    }
}


namespace PELDEBEX.ServerCluster.Module
{
    public class NoteToCompanyService : ObjectService<NoteToCompany>, INoteToCompanyService
    {
        public NoteToCompanyService(INoteToCompanyDao noteToCompanyDao)
            : base(noteToCompanyDao)
        {

        }


        [Spring.Transaction.Interceptor.Transaction(ReadOnly = true)]
        public IList<NoteToCompany> LoadAllWithCompanyId(Guid companyId)
        {
            // Casts the base DAO to IObjectDao<NoteToCompany, Guid> to reach GetQuery, which
            // throws if the injected DAO is another type. ToList runs the filtered query inside
            // the read-only transaction and returns an empty list when the company has no links.
            return ((IObjectDao<NoteToCompany, Guid>)this.m_objectDao).GetQuery().Where(f => f.CompanyId == companyId).ToList();
        }
    }
}
