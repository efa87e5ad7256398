/*
 * Builds search-index entries for notes that are waiting in a given index status. LoadAll takes a
 * batch of matching notes and prefetches their contact, company, category and project links in
 * four queries. For each note with a non-blank permission string, it reads text from two depot
 * files, takes details from the first readable linked contact and company, and adds one IndexInfo
 * with a fixed set of fields. Notes without a permission go to UpdateIndexFields instead, and an
 * exception on one note is logged without stopping the batch. GetHtmlContent and GetBinaryContent
 * both find the depot root through GetDepotPath.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Depot;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;

namespace PELDEBEX.ServerCluster.Index
{
	public class NoteIndexService : IndexService<INoteDao, NoteIndex, NoteIndexHistory>
	{
		private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

		private readonly IDepotService depotService;
		private readonly IPermissionDao permissionDao;

		private readonly INoteToContactDao noteContactDao;
		private readonly INoteToCompanyDao noteCompanyDao;
		private readonly INoteToCategoryDao noteCategoryDao;
		private readonly INoteToProjectDao noteProjectDao;

		/// <summary>
		/// Supplies the field descriptors that LoadAll looks up by field name for every IndexField
		/// it builds.
		/// </summary>
		private readonly IIndexFieldService noteIndexFieldService;

		protected override ResultType Type
		{
			get { return ResultType.Note; }
		}

		public NoteIndexService(
			INoteDao noteDao,
			IIndexDao indexDao,
			IIndexDao indexHistoryDao,
			IPermissionDao permissionDao,
			INoteToCategoryDao noteToCategoryDao,
			INoteToContactDao noteToContactDao,
			INoteToCompanyDao noteToCompanyDao,
			INoteToProjectDao noteToProjectDao,
			IDepotService depotService,
			IIndexFieldService noteIndexFieldService)
			: base(noteDao, indexDao, indexHistoryDao)
		{
			this.permissionDao = permissionDao;
			noteContactDao = noteToContactDao;
			noteCompanyDao = noteToCompanyDao;
			noteCategoryDao = noteToCategoryDao;
			noteProjectDao = noteToProjectDao;
			this.depotService = depotService;

			this.noteIndexFieldService = noteIndexFieldService;
		}

		public override IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate)
		{
			// The update method is converted by its name, so its ToString text must match an
			// IndexStatus member name.
			var updateStatus = indexUpdate.ToString().ParseEnum<IndexStatus>();

			var indexInfoList = new List<IndexInfo>();

			// Each call handles at most 100 notes whose status equals the requested one.
			var notes = m_objectDao.GetQuery()
				.Where(e => (int)e.IndexStatus == (int)updateStatus)
				.Take(100)
				.ToList();

			var noteIds = notes.Select(item => item.Id).ToList();

			// The links are fetched once for the whole batch and grouped by note id. Indexing a
			// lookup with a note that has no links yields an empty sequence, so the loops below
			// then do nothing for that note.
			var noteToContacts = noteContactDao.GetQuery()
				.Where(e => noteIds.Contains(e.NoteId))
				.ToLookup(e => e.NoteId, e => e.ContactId);

			var noteToCompanys = noteCompanyDao.GetQuery()
				.Where(e => noteIds.Contains(e.NoteId))
				.ToLookup(e => e.NoteId, e => e.CompanyId);

			var noteToCategorys = noteCategoryDao.GetQuery()
				.Where(e => noteIds.Contains(e.NoteId))
				.ToLookup(e => e.NoteId, e => e.CategoryId);

			var noteToProjects = noteProjectDao.GetQuery()
				.Where(e => noteIds.Contains(e.NoteId))
				.ToLookup(e => e.NoteId, e => e.ProjectId);

			// Every key used below to build an IndexField must be found in this set of field
			// descriptors.
			var @fields = this.noteIndexFieldService.GetIndexFieldInfos();
			foreach (var item in notes)
			{
				try
				{
					var indexInfo = new IndexInfo();

					// A blank or whitespace permission means the note is not indexed in this pass.
					var permission = permissionDao.GetPermission<Note>(item.Id, item.OwnerId);
					if (!string.IsNullOrWhiteSpace(permission))
					{
						// commentContent comes from the file at BinaryFileId and binaryContent
						// from the file at CommentId. GetFullText reads both files again.
						var commentContent = GetHtmlContent(item);
						var binaryContent = GetBinaryContent(item);

						var fullText = GetFullText(item);

						// These stay empty strings when the note has no linked contact or when
						// none of its contacts can be read.
						var contactFirstName = string.Empty;
						var contactLastName = string.Empty;
						var contactEmails = string.Empty;
						var contactPhones = string.Empty;
						var contactPostAddresses = string.Empty;
						var contactCompanyName = string.Empty;
						{
							using (var access = Database.Access.NewAccess("index"))
							{
								// Contacts whose record or Contact part is null are skipped, and
								// the first readable one fills all the contact fields.
								foreach (var contactId in noteToContacts[item.Id])
								{
									var contact = ContactOps.Read(access, contactId);
									if (contact?.Contact != null)
									{
										contactFirstName = contact.Contact.FirstName;
										contactLastName = contact.Contact.LastName;

										var sb = new StringBuilder();
										foreach (var emailAddress in contact.EmailAddresses)
											sb.AppendFormat("{0}, ", emailAddress.Email);

										// Each item is appended with ", ", so the last two
										// characters are cut off. For example, addresses a and b
										// give "a, b, " and then "a, b".
										contactEmails = sb.Length > 0 ? sb.ToString(0, sb.Length - 2) : string.Empty;

										// Setting Length to 0 empties the builder so it can be
										// reused for the next list.
										sb.Length = 0;
										foreach (var phoneNumber in contact.PhoneNumbers)
											sb.AppendFormat("{0}, ", phoneNumber.FullNumber.Replace("-", string.Empty));
										contactPhones = sb.Length > 0 ? sb.ToString(0, sb.Length - 2) : string.Empty;

										sb.Length = 0;
										foreach (var postAddress in contact.PostAddresses)
											sb.AppendFormat("{0}, ", postAddress);

										contactPostAddresses = sb.Length > 0 ? sb.ToString(0, sb.Length - 2) : string.Empty;

										contactCompanyName = CompanyOps.ReadCompanyNameFromContactId(access, contactId);

										// use 1st contact and break
										break;
									}
								}

								// The first readable linked company overwrites the name taken from
								// the contact, so a direct company link wins.
								foreach (var companyId in noteToCompanys[item.Id])
								{
									var company = Database.EntityDao<Entity.Company>.Read(access, companyId);
									if (company != null)
									{
										contactCompanyName = company.CompanyName;
										break;
									}
								}
							}

							indexInfo.Fields.Add(new IndexField(@fields[FieldNames.IndexFields.Id], item.Id));
							indexInfo.Fields.Add(new IndexField(@fields[NoteIndexFieldService.Type], item.Type?.Id));
							indexInfo.Fields.Add(new IndexField(@fields[FieldNames.IndexFields.Subject], item.Subject));
							indexInfo.Fields.Add(new IndexField(@fields[NoteIndexFieldService.Body], commentContent));
							indexInfo.Fields.Add(new IndexField(@fields[NoteIndexFieldService.BinaryContent], binaryContent));
							indexInfo.Fields.Add(new IndexField(@fields[NoteIndexFieldService.ContactFirstName], contactFirstName));
							indexInfo.Fields.Add(new IndexField(@fields[NoteIndexFieldService.ContactLastName], contactLastName));
							indexInfo.Fields.Add(new IndexField(@fields[NoteIndexFieldService.ContactPhones], contactPhones));
							indexInfo.Fields.Add(new IndexField(@fields[NoteIndexFieldService.ContactEmails], contactEmails));
							indexInfo.Fields.Add(new IndexField(@fields[NoteIndexFieldService.ContactPostAddresses], contactPostAddresses));
							indexInfo.Fields.Add(new IndexField(@fields[NoteIndexFieldService.ContactCompanyName], contactCompanyName));
							indexInfo.Fields.Add(new IndexField(@fields[NoteIndexFieldService.CreatedBy], IndexUtils.GetUserName(item.CreatedBy)));
							indexInfo.Fields.Add(new IndexField(@fields[NoteIndexFieldService.ModifiedBy], IndexUtils.GetUserName(item.ModifiedBy)));
							indexInfo.Fields.Add(new IndexField(@fields[NoteIndexFieldService.DateTime], item.CreatedOn));
							indexInfo.Fields.Add(new IndexField(@fields[NoteIndexFieldService.LastModified], item.ModifiedOn));

							// Adds one line per link in the form "{EntityType}:{id}", listing
							// contacts first, then companies, categories and projects.
							var sbRelation = new StringBuilder();
							foreach (var relation in noteToContacts[item.Id])
								sbRelation.AppendLine(string.Format("{0}:{1}", EntityType.Contact, relation));
							foreach (var relation in noteToCompanys[item.Id])
								sbRelation.AppendLine(string.Format("{0}:{1}", EntityType.Company, relation));
							foreach (var relation in noteToCategorys[item.Id])
								sbRelation.AppendLine(string.Format("{0}:{1}", EntityType.Category, relation));
							foreach (var relation in noteToProjects[item.Id])
								sbRelation.AppendLine(string.Format("{0}:{1}", EntityType.Project, relation));

							// The StringBuilder itself is passed as the field value, not a string.
							indexInfo.Fields.Add(new IndexField(@fields[NoteIndexFieldService.Relation], sbRelation));
							indexInfo.Fields.Add(new IndexField(@fields[FieldNames.IndexFields.Permission], permission));
							indexInfo.Fields.Add(new IndexField(@fields[FieldNames.IndexFields.SearchText], fullText));

							indexInfoList.Add(indexInfo);
						}
					}
					else
					{
						// No IndexInfo is produced for this note; only its index fields are
						// updated by id.
						UpdateIndexFields(item.Id);
					}
				}
				catch (System.Exception ex)
				{
					// A failing note is logged and left out of the result, and the loop continues
					// with the next note.
					Logger.LogError(ex, "Exception while process note index.");
				}

				// Runs after every note, including skipped and failed ones.
				Sleep();
			}

			return indexInfoList;
		}

		/// <summary>
		/// Reads the BinaryFile record at the note's CommentId, joins its depot root with the
		/// stored object path, and extracts the text body of that MHT file. It returns an empty
		/// string when the record is missing or the path is blank, when the depot is unknown, or
		/// when the file is not on disk. Otherwise it returns the content followed by a newline.
		/// </summary>
		private string GetBinaryContent(Note model)
		{
			var sb = new StringBuilder();

			using (var access = Database.Access.NewAccess("index"))
			{
				var file = Database.EntityDao<Common.BinaryFile>.Read(access, model.CommentId);
				if (file == null)
					return string.Empty;

				var depotId = file.DepotId;

				var depotPath = GetDepotPath(depotId);
				if (string.IsNullOrWhiteSpace(file.ObjectPath))
					return string.Empty;

				// Leading backslashes are trimmed because Path.Combine returns the second path
				// alone when it is rooted. A path like "\a\b" counts as rooted on Windows, so
				// without the trim the depot root would be dropped.
				var prevFilePath = Path.Combine(depotPath, file.ObjectPath.TrimStart('\\'));
				// An empty depotPath means GetDepotPath found no depot. Without this check the
				// combined path would be relative to the working directory.
				if (depotPath.Length > 0 && File.Exists(prevFilePath))
				{
					var content = MhtUtils.GetTextBodyFromMhtFile(prevFilePath);
					sb.AppendLine(content);
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// Follows the same steps as GetBinaryContent but reads the record at the note's
		/// BinaryFileId.
		/// </summary>
		private string GetHtmlContent(Note model)
		{
			var sb = new StringBuilder();

			using (var access = Database.Access.NewAccess("index"))
			{
				var file = Database.EntityDao<Common.BinaryFile>.Read(access, model.BinaryFileId);
				if (file == null)
					return string.Empty;

				var depotId = file.DepotId;

				var depotPath = GetDepotPath(depotId);
				if (string.IsNullOrWhiteSpace(file.ObjectPath))
					return string.Empty;

				var prevFilePath = Path.Combine(depotPath, file.ObjectPath.TrimStart('\\'));
				if (depotPath.Length > 0 && File.Exists(prevFilePath))
				{
					var content = MhtUtils.GetTextBodyFromMhtFile(prevFilePath);
					sb.AppendLine(content);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Puts the subject, the HTML text, the binary text if it is non-empty, and the creation
		/// and modification times on separate lines. The times are formatted with the invariant
		/// culture so the output does not depend on server locale. Since the file texts already end
		/// in a newline, AppendLine adds a blank line after them.
		/// </summary>
		private string GetFullText(Note note)
		{
			var sb = new StringBuilder();
				
			sb.AppendLine(note.Subject);
			sb.AppendLine(GetHtmlContent(note));

			var binaryContent = GetBinaryContent(note);
			if (!string.IsNullOrEmpty(binaryContent))
			{
				sb.AppendLine(binaryContent);
			}
				
			sb.AppendLine(note.CreatedOn.ToString(CultureInfo.InvariantCulture));
			sb.AppendLine(note.ModifiedOn.ToString(CultureInfo.InvariantCulture));

			return sb.ToString();
		}

		/// <summary>
		/// Lists every depot on each call and returns the PrimaryPath of the one whose Id matches.
		/// If none matches, it logs at debug level and returns an empty string, which callers treat
		/// as having no file. A single indexed note can trigger up to four of these calls.
		/// </summary>
		private string GetDepotPath(System.Guid targetDepotId)
		{
			var depots = depotService.ListDepots();
			foreach (var depot in depots)
			{
				if (depot.Id == targetDepotId)
				{
					return depot.PrimaryPath;
				}
			}

			Logger.LogDebug("Cannot find target depot : {0}", targetDepotId);
			return string.Empty;
		}
	}
}
