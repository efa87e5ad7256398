/*
 * Persists opportunities together with their extension record, link rows to related entities,
 * stage tracking history and user sharing. Get reads the base entity, then attaches its extension
 * and the principal ids from sharing rows of type "Opportunity". Save and Update both add a
 * tracking entry, call the base persistence, and write the extension under the saved id. They then
 * maintain link rows and finally call SharedEntityToUsers and then RecreateSharing. Save inserts a
 * link for every listed id, while Update compares contact, company and project links with those
 * already stored and deletes or adds only the difference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Extension;

using PELDEBEX.ServerCluster.Property;


namespace PELDEBEX.ServerCluster.Module
{
    public partial class OpportunityService : EntityService<Opportunity, OpportunityListView, OpportunityIndex>, IOpportunityService
    {
        /// <summary>
        /// Save and Update both call this with reIndex left false, and the flag is handed to the
        /// base rebuild unchanged.
        /// </summary>
        public override void RecreateSharing(Guid id, bool reIndex = false)
        {
            // The members' sharing maps are brought up to date before the base rebuild.
            UpdateSharingByMembers(id);
            base.RecreateSharing(id, reIndex);
        }

        public override Opportunity Get(Guid id)
        {
            // A missing entity returns null here, so the extension and sharing lookups below run
            // only for an existing record.
            Opportunity entity = base.Get(id);
            if (entity == null) return null;
            // The extension is loaded with the opportunity's own id, which matches Save and
            // Update: both copy the saved entity id onto the extension before storing it.
            entity.Extension = m_extensionFactory.OpportunityExtensionDao.Load(entity.Id);
            // Sharing rows are filtered by both entity id and the type string "Opportunity", so
            // rows of other entity types with the same id are not picked up. The result is a list
            // of principal ids, and it is empty when nothing is shared.
            entity.SharedToUsers = m_principalObjectSharingDao.GetQuery().Where(x => x.EntityId == id && x.EntityType == "Opportunity").Select(x => x.PrincipalId).ToList();
            return entity;
        }

        public override Opportunity Save(Opportunity obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            // Every save records one tracking entry with the current stage, the caller's user id
            // from the request context header and the trimmed current UTC time. It is appended to
            // whatever trackings the object already carries, with no check against the last entry.
            OpportunityTracking tracking = new OpportunityTracking()
            {
                Stage = obj.Stage,
                UserId = ContextHeader.GetHeader<Guid>("UserId"),
                ModifiedOn = m_dateTime.UtcNowTrimed,
            };
            obj.Trackings.Add(tracking);
            // The base save returns the persisted entity, and its Id is used for the extension and
            // for every link row below.
            Opportunity saveEntity = base.Save(obj);
            // The extension id is overwritten with the entity id so the two records share a key.
            // When Extension is null, nothing is written.
            if (saveEntity.Extension != null) { saveEntity.Extension.Id = saveEntity.Id; m_extensionFactory.OpportunityExtensionDao.SaveOrUpdate(saveEntity.Extension); }
            // One link row is inserted per listed view, and views with an empty id are skipped.
            // The same pattern repeats below for companies, projects, notes, tasks and phones.
            foreach (EntityView listcontact in saveEntity.Contacts)
            {
                if (listcontact.Id != Guid.Empty)
                {
                    OpportunityToContact opportunityToContact = new OpportunityToContact();
                    opportunityToContact.OpportunityId = saveEntity.Id;
                    opportunityToContact.ContactId = listcontact.Id;
                    m_opportunityToContactDao.Save(opportunityToContact);
                }
            }
            foreach (EntityView listcompany in saveEntity.Companies)
            {
                if (listcompany.Id != Guid.Empty)
                {
                    OpportunityToCompany opportunityToCompany = new OpportunityToCompany();
                    opportunityToCompany.OpportunityId = saveEntity.Id;
                    opportunityToCompany.CompanyId = listcompany.Id;
                    m_opportunityToCompanyDao.Save(opportunityToCompany);
                }
            }
            foreach (EntityView listproject in saveEntity.Projects)
            {
                if (listproject.Id != Guid.Empty)
                {
                    OpportunityToProject opportunityToProject = new OpportunityToProject();
                    opportunityToProject.OpportunityId = saveEntity.Id;
                    opportunityToProject.ProjectId = listproject.Id;
                    m_opportunityToProjectDao.Save(opportunityToProject);
                }
            }
            foreach (EntityView listnote in saveEntity.Notes)
            {
                if (listnote.Id != Guid.Empty)
                {
                    OpportunityToNote opportunityToNote = new OpportunityToNote();
                    opportunityToNote.OpportunityId = saveEntity.Id;
                    opportunityToNote.NoteId = listnote.Id;
                    m_opportunityToNoteDao.Save(opportunityToNote);
                }
            }
            foreach (EntityView listtask in saveEntity.Tasks)
            {
                if (listtask.Id != Guid.Empty)
                {
                    OpportunityToTask opportunityToTask = new OpportunityToTask();
                    opportunityToTask.OpportunityId = saveEntity.Id;
                    opportunityToTask.TaskId = listtask.Id;
                    m_opportunityToTaskDao.Save(opportunityToTask);
                }
            }
            foreach (EntityView listphone in saveEntity.Phones)
            {
                if (listphone.Id != Guid.Empty)
                {
                    OpportunityToPhone opportunityToPhone = new OpportunityToPhone();
                    opportunityToPhone.OpportunityId = saveEntity.Id;
                    opportunityToPhone.PhoneId = listphone.Id;
                    m_opportunityToPhoneDao.Save(opportunityToPhone);
                }
            }

            // single Email
            if (saveEntity.EmailId != Guid.Empty)
            {
                // The single Email, Note, Task and Phone ids are handled apart from the lists.
                // Each adds its own link row when it is not empty.
                OpportunityToEmail opportunityToEmail = new OpportunityToEmail();
                opportunityToEmail.OpportunityId = saveEntity.Id;
                opportunityToEmail.EmailId = saveEntity.EmailId;
                m_opportunityToEmailDao.Save(opportunityToEmail);
            }

            // single Note
            if (saveEntity.NoteId != Guid.Empty)
            {
                OpportunityToNote opportunityToNote = new OpportunityToNote();
                opportunityToNote.OpportunityId = saveEntity.Id;
                opportunityToNote.NoteId = saveEntity.NoteId;
                m_opportunityToNoteDao.Save(opportunityToNote);
            }

            // single Task
            if (saveEntity.TaskId != Guid.Empty)
            {
                OpportunityToTask opportunityToTask = new OpportunityToTask();
                opportunityToTask.OpportunityId = saveEntity.Id;
                opportunityToTask.TaskId = saveEntity.TaskId;
                m_opportunityToTaskDao.Save(opportunityToTask);
            }

            // single Phone
            if (saveEntity.PhoneId != Guid.Empty)
            {
                OpportunityToPhone opportunityToPhone = new OpportunityToPhone();
                opportunityToPhone.OpportunityId = saveEntity.Id;
                opportunityToPhone.PhoneId = saveEntity.PhoneId;
                m_opportunityToPhoneDao.Save(opportunityToPhone);
            }
            // The listed users are shared first and the sharing is then rebuilt; Update keeps the
            // same order.
            SharedEntityToUsers(saveEntity.Id, saveEntity.SharedToUsers);
            RecreateSharing(saveEntity.Id);
            return saveEntity;
        }

        public override Opportunity Update(Opportunity obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            // A new tracking entry is added only when there is no history yet or the stage differs
            // from the last entry's stage. For example, a last entry of "Proposal" with Stage
            // "Proposal" adds nothing, while Stage "Won" appends one. The Count check comes first
            // so an empty list never reaches the index.
            if (obj.Trackings.Count == 0 || obj.Trackings[obj.Trackings.Count - 1].Stage != obj.Stage)
            {
                obj.Trackings.Add(new OpportunityTracking()
                {
                    Stage = obj.Stage,
                    UserId = ContextHeader.GetHeader<Guid>("UserId"),
                    ModifiedOn = m_dateTime.UtcNowTrimed,
                });
            }
            Opportunity saveEntity = base.Update(obj);
            // As in Save, the extension takes the entity id and is skipped when null.
            if (saveEntity.Extension != null) { saveEntity.Extension.Id = saveEntity.Id; m_extensionFactory.OpportunityExtensionDao.SaveOrUpdate(saveEntity.Extension); }
            // Existing links are loaded into a list before any delete or insert, so the add loop
            // compares against the links as they stood before this update. With stored {A, B} and
            // Contacts {B, C}, the row for A is deleted, a row for C is added and the row for B is
            // left untouched.
            List<OpportunityToContact> queryContact = m_opportunityToContactDao.GetQuery().Where(x => x.OpportunityId == obj.Id).ToList();
            foreach (OpportunityToContact opportunityToContact in queryContact)
            {
                // Delete Contacts
                if (saveEntity.Contacts.All(x => x.Id != opportunityToContact.ContactId))
                {
                    // Deletion uses the link row's own id, not the contact id.
                    m_opportunityToContactDao.Delete(opportunityToContact.Id);
                }
            }
            foreach (EntityView addContact in saveEntity.Contacts)
            {
                // Add Contacts
                if (queryContact.All(x => x.ContactId != addContact.Id))
                {
                    OpportunityToContact opportunityToContact = new OpportunityToContact();
                    opportunityToContact.OpportunityId = saveEntity.Id;
                    opportunityToContact.ContactId = addContact.Id;
                    m_opportunityToContactDao.Save(opportunityToContact);
                }
            }
            // Companies are reconciled with the same delete-then-add comparison as contacts.
            List<OpportunityToCompany> queryCompany = m_opportunityToCompanyDao.GetQuery().Where(x => x.OpportunityId == obj.Id).ToList();
            foreach (OpportunityToCompany opportunityToCompany in queryCompany)
            {
                // Delete Companies
                if (saveEntity.Companies.All(x => x.Id != opportunityToCompany.CompanyId))
                {
                    m_opportunityToCompanyDao.Delete(opportunityToCompany.Id);
                }
            }
            foreach (EntityView addCompany in saveEntity.Companies)
            {
                // Add Companies
                if (queryCompany.All(x => x.CompanyId != addCompany.Id))
                {
                    OpportunityToCompany opportunityToCompany = new OpportunityToCompany();
                    opportunityToCompany.OpportunityId = saveEntity.Id;
                    opportunityToCompany.CompanyId = addCompany.Id;
                    m_opportunityToCompanyDao.Save(opportunityToCompany);
                }
            }
            // Projects follow the same comparison. Update leaves note, task, phone and email links
            // as they are.
            List<OpportunityToProject> queryProject = m_opportunityToProjectDao.GetQuery().Where(x => x.OpportunityId == obj.Id).ToList();
            foreach (OpportunityToProject opportunityToProject in queryProject)
            {
                // Delete Projects
                if (saveEntity.Projects.All(x => x.Id != opportunityToProject.ProjectId))
                {
                    m_opportunityToProjectDao.Delete(opportunityToProject.Id);
                }
            }
            foreach (EntityView addProject in saveEntity.Projects)
            {
                // Add Projects
                if (queryProject.All(x => x.ProjectId != addProject.Id))
                {
                    OpportunityToProject opportunityToProject = new OpportunityToProject();
                    opportunityToProject.OpportunityId = saveEntity.Id;
                    opportunityToProject.ProjectId = addProject.Id;
                    m_opportunityToProjectDao.Save(opportunityToProject);
                }
            }
            // As in Save, user sharing is written before the sharing rebuild.
            SharedEntityToUsers(saveEntity.Id, saveEntity.SharedToUsers);
            RecreateSharing(saveEntity.Id);
            return saveEntity;
        }
    }
}
