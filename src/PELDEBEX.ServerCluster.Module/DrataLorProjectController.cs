/*
 * An ASP.NET Core API controller that lets an external caller look up projects by name, create a
 * project from an order payload, change a project's status and attach files to project folders. It
 * also downloads chosen project folders as a zip archive. Every file upload follows one chain: the
 * bytes land in a temp file, GetFolder finds or creates the target folder, UploadFile moves the
 * file into the file depot and records it, and InsertDocument registers it as a document. The
 * constructor reads one server setting into a map of referring URL to project type name, and Post
 * consults that map. Each database step opens its own short-lived Access scope.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Net.Http;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using PELDEBEX.ServerCluster.BinaryFile;
    using PELDEBEX.ServerCluster.Client;
    using PELDEBEX.ServerCluster.Common;
    using PELDEBEX.ServerCluster.Database;
    using PELDEBEX.ServerCluster.Document;
    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.ServerCluster.Extension;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Property;
    using PELDEBEX.ServerCluster.Relation;
    using PELDEBEX.ServerCluster.Server.Config;
    using PELDEBEX.Utils.Common;
    using PELDEBEX.Utils.Json;
    using PELDEBEX.Utils.Mail;
    using PELDEBEX.Utils.Web;
    using PELDEBEX.Utils.Zip;

    /// <summary>
    /// ApiController makes ASP.NET Core answer invalid bound models with 400 automatically, and
    /// every action here requires the named authorization policy.
    /// </summary>
    [ApiController]
    [Route("api/[controller]")]
    [Authorize(Policy = "DrataLorApiPolicy")]
    public class DrataLorProjectController : Controller
    {
        private readonly Client.IProjectService _projectService;
        private readonly ICompanyService _companyService;
        private readonly IEntityRelationService _entityRelationService;
        private readonly IProjectTypeService _projectTypeService;
        private readonly IZipService _zipService;
        /// <summary>
        /// Built once per controller instance in the constructor and only read afterwards. Post
        /// looks it up with a contact's company entity group string as the key.
        /// </summary>
        private readonly IDictionary<string, string> _projectTypeNameMap;

        public DrataLorProjectController(Client.IProjectService projectService, ICompanyService companyService,
            IEntityRelationService entityRelationService, IServerSettingDao serverSettingDao,
            IProjectTypeService projectTypeService, IZipService zipService)
        {
            // OrdinalIgnoreCase means keys that differ only in letter case collide, so the last
            // such setting read wins.
            _projectTypeNameMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            _projectService = projectService;
            _companyService = companyService;
            _entityRelationService = entityRelationService;
            _projectTypeService = projectTypeService;
            _zipService = zipService;
            // The server setting's value holds a JSON array of settings, and each entry
            // contributes one URL to type-name pair.
            var settings = JsonUtils.FromJson<IList<DrataLorApiSetting>>(
                serverSettingDao.Get(ApiAuthenticationFilter.DrataLorApiSettingName).Value);
            foreach (var setting in settings)
            {
                // The indexer overwrites rather than adds, so a repeated ReferringUrl keeps the
                // later entry's ProjectType instead of throwing.
                _projectTypeNameMap[setting.ReferringUrl] = setting.ProjectType;
            }
        }

        [HttpGet("byname/{projectName}")]
        public IActionResult Get(string projectName)
        {
            // Returns the ids of every project with this name, which may be an empty list,
            // serialized as JSON.
            var projects = _projectService.LoadAllProjectIds(projectName);
            return Json(projects);
        }

        [HttpPatch("{id:guid}")]
        public IActionResult Patch(Guid id, [FromBody] DrataLorProjectPatchViewModel viewModel)
        {
            Guid status;
            using (var access = Access.NewAccess())
            {
                // SingleOrDefault yields Guid.Empty when no status property has this name and
                // throws when more than one does.
                status = Database.EntityDao<ProjectProperty>.LoadAll(access, 120).Where(p => p.PropertyType == ProjectPropertyType.Status && p.Name == viewModel.OrderStatus).Select(p => p.Id)
                    .SingleOrDefault();
            }

            // Guid.Empty stands for an unknown status name, so the project is left untouched and
            // the error is reported against the OrderStatus field.
            if (status == Guid.Empty)
            {
                ModelState.AddModelError(nameof(viewModel.OrderStatus), "Order status not found");
                return BadRequest(ModelState);
            }

            var project = _projectService.Get(id);
            project.Project.Status = status;
            // Moving to Pending clears the code lists to empty lists and the audit status to null,
            // so the project starts that status with none of them set.
            if (StringUtils.EqualsInvariant(viewModel.OrderStatus, "Pending"))
            {
                project.Extension.Extensions["ERROR_CODE"] = new List<string>();
                project.Extension.Extensions["WARNING_CODE"] = new List<string>();
                project.Extension.Extensions["IDENTIFICATION_CODE"] = new List<string>();
                project.Extension.Extensions["ACTIVITY_TYPE_CODE"] = new List<string>();
                project.Extension.Extensions["AUDIT_STATUS"] = null;
            }

            // This key is written on every patch, whatever the status, so a request without the
            // field stores null over any earlier value.
            project.Extension.Extensions["BENEFIT_VERIFICATION_ERROR"] = viewModel.BenefitVerificationError;
            // Status and extension changes are persisted together in this one update.
            _projectService.Update(project);
            return Ok();
        }

        [HttpPost("{projectId:guid}/UploadFile")]
        public async Task<IActionResult> UploadFile([FromRoute] Guid projectId,
            [FromBody] DrataLorUploadFileViewModel viewModel)
        {
            // Downloads the URL's body to a temp file and returns that path with the file name
            // taken from the response or the URL.
            var (tempFullFilePath, fileName) = await GetFileFromUrl(viewModel.Url);
            // The length must be read here, because UploadFile moves the temp file away and the
            // path no longer exists afterwards.
            var length = new FileInfo(tempFullFilePath).Length;
            // The requester taken from the request header becomes owner of any folder created and
            // of the document.
            var requesterId = ContextHeader.GetHeader<Guid>(HttpHeaderNames.RequesterId);
            var entity = new Entity { EntityType = EntityType.Project, Id = projectId };
            // A blank Folder puts the file in the project's root folder, while a path like A/B
            // creates any missing level.
            var folderId = GetFolder(entity, requesterId, viewModel.Folder);
            var binaryFileId = UploadFile(tempFullFilePath, fileName, EntityType.Project, BinaryFileUploadType.external);
            InsertDocument(requesterId, entity, binaryFileId, folderId, fileName, length);
            return Ok();
        }

        [HttpPost]
        public IActionResult Post([FromBody] DrataLorProjectViewModel viewModel)
        {
            Guid status;
            var projectType = Guid.Empty;
            Entity contact;
            var requesterId = ContextHeader.GetHeader<Guid>(HttpHeaderNames.RequesterId);
            using (var access = Access.NewAccess())
            {
                var properties = Database.EntityDao<ProjectProperty>.LoadAll(access, 120);
                // A non-blank authorize error overrides the requested status with the status named
                // Authorize Error. Either lookup leaves Guid.Empty when no match exists, and that
                // value is then stored on the new project.
                if (string.IsNullOrWhiteSpace(viewModel.AuthorizeErrorMessage))
                {
                    status = properties.Where(p => p.PropertyType == ProjectPropertyType.Status && p.Name == viewModel.OrderStatus).Select(p => p.Id)
                        .SingleOrDefault();
                }
                else
                {
                    status = properties.Where(p => p.PropertyType == ProjectPropertyType.Status && p.Name == "Authorize Error").Select(p => p.Id)
                        .SingleOrDefault();
                }

                // The contact may be null, or may be an entity of another type, in which case no
                // project type is derived from it.
                contact = EmailAddressOps.LoadFirstContactByEmailAddress(access, requesterId, viewModel.EmailAddress);
                if (contact != null && contact.EntityType == EntityType.Contact)
                {
                    var contactItem = ContactOps.Read(access, contact.Id);
                    var entityGroup =
                        (string)contactItem.Extension.Extensions[UserExtensionKeys.CONTACT_COMPANY_ENTITY_GROUP];
                    // The company entity group acts as the key into the referring-URL map, and a
                    // miss leaves the type as Guid.Empty.
                    if (!string.IsNullOrWhiteSpace(entityGroup) && _projectTypeNameMap.TryGetValue(entityGroup, out var typeName))
                    {
                        projectType = _projectTypeService.GetByName(typeName)?.Id ?? Guid.Empty;
                    }
                }
            }

            // The name check runs after the lookup scope has closed, so it sees the data through
            // the project service rather than the access above.
            var project = _projectService.LoadAllProjectIds(viewModel.Name);
            // With exactly one same-named project the caller's contact is still linked to it as a
            // member before the 400 reports its id.
            if (project.Count == 1)
            {
                var id = _projectService.Get(project[0]);
                if (contact != null)
                {
                    CreateProjectContactRelation(id.Project.Id, contact.Id);
                }

                return BadRequest($"Project name already exists. Project id:{id.Project.Id}");
            }

            // With several matches the contact is linked to each one, and the 400 lists all their
            // ids as a JSON array.
            if (project.Count > 1)
            {
                if (contact != null)
                {
                    foreach (var item in project)
                    {
                        var p = _projectService.Get(item);
                        CreateProjectContactRelation(p.Project.Id, contact.Id);
                    }
                }

                return BadRequest(
                    $"There are multiple projects found with same name. Project ids:{JsonUtils.ToJson(project)}");
            }

            // Each optional text field becomes a list with zero or one item, so a blank or
            // whitespace value like "  " is stored as an empty list rather than null.
            var insuranceProvider = new List<string>();
            if (!string.IsNullOrWhiteSpace(viewModel.InsuranceProvider))
            {
                insuranceProvider.Add(viewModel.InsuranceProvider);
            }

            var willowFlangeSize = new List<string>();
            if (!string.IsNullOrWhiteSpace(viewModel.WillowFlangeSize))
            {
                willowFlangeSize.Add(viewModel.WillowFlangeSize);
            }

            var company = new List<string>();
            if (!string.IsNullOrWhiteSpace(viewModel.Company))
            {
                company.Add(viewModel.Company);
            }

            var pos = new List<string>();
            if (!string.IsNullOrWhiteSpace(viewModel.POS))
            {
                pos.Add(viewModel.POS);
            }

            var optedInForUpgrade = new List<string>();
            if (!string.IsNullOrWhiteSpace(viewModel.OptedInForUpgrade))
            {
                optedInForUpgrade.Add(viewModel.OptedInForUpgrade);
            }

            // The new project is owned by the requester, carries the fixed ticket text N/A,
            // enables every edit flag and combines five item panel flags.
            var newProject = new ProjectLong
            {
                Project = new ServerCluster.Entity.Project
                {
                    Name = viewModel.Name,
                    Status = status,
                    TypeId = projectType,
                    TicketId = "N/A",
                    OwnerId = requesterId,
                    AllowEditStatus = true,
                    AllowEditPercentComplete = true,
                    AllowEditAll = true,
                    AllowItemPanels = ServerCluster.Entity.ItemPanel.Document | ServerCluster.Entity.ItemPanel.Relationship | ServerCluster.Entity.ItemPanel.ToDoList |
                                      ServerCluster.Entity.ItemPanel.Event | ServerCluster.Entity.ItemPanel.Touchpoint
                },
                Extension = new ProjectExtension
                {
                    Extensions =
                    {
                        ["INSURANCE_PROVIDER"] = insuranceProvider,
                        ["WILLOW_FLANGE_SIZE"] = willowFlangeSize,
                        ["COMPANY"] = company,
                        ["POS"] = pos,
                        ["POLICY_NUMBER"] = viewModel.PolicyNumber,
                        ["COUNTY"] = viewModel.County,
                        ["OPT_IN_FOR_UPGRADE"] = optedInForUpgrade,
                        ["AUTHORIZE_ERROR_MESSAGE"] = viewModel.AuthorizeErrorMessage,
                        ["BENEFIT_VERIFICATION_ERROR"] = viewModel.BenefitVerificationError
                    }
                },
                OwnerEntity = new Entity(EntityType.User, requesterId),
                BusinessEntities = new List<Entity>
                {
                    new Entity { EntityType = EntityType.Company, Id = new Guid("e042fd9e-e3d7-4f11-80ce-945dfdd1534b") }
                }
            };

            // The contact found by email joins as a member only when one was found.
            if (contact != null)
            {
                newProject.MemberEntities.Add(contact);
            }

            // DateTime.TryParse uses the current culture, and a null or unparseable EntryDate
            // leaves StartDate unset instead of failing the request.
            var hasEntryDate = DateTime.TryParse(viewModel.EntryDate, out var entryDateTime);
            if (hasEntryDate)
            {
                newProject.Project.StartDate = entryDateTime;
            }

            // The due date lives only in the extension bag, and only when it parses.
            var hasDueDate = DateTime.TryParse(viewModel.DueDate, out var dueDateTime);
            if (hasDueDate)
            {
                newProject.Extension.Extensions["DUE_DATE"] = dueDateTime;
            }

            // The response body is just the new project's id.
            var saveResult = _projectService.Save(newProject, true, false);
            return Json(saveResult.Project.Id);
        }

        /// <summary>
        /// Form files are bound from the multipart body, and files of zero length are skipped
        /// without error.
        /// </summary>
        [HttpPost("insurancecard/{projectId:guid}")]
        public async Task<IActionResult> UploadInsuranceCard([FromRoute]Guid projectId, IList<IFormFile> files)
        {
            var requesterId = ContextHeader.GetHeader<Guid>(HttpHeaderNames.RequesterId);
            var entity = new Entity { EntityType = EntityType.Project, Id = projectId };
            foreach (var postedFile in files)
            {
                if (postedFile.Length > 0)
                {
                    // Each file is copied to its own temp file, because UploadFile takes a path on
                    // disk and moves it into the depot.
                    var tempFile = Disk.GetTempFileNameWithFullPath();
                    using (var stream = System.IO.File.Create(tempFile))
                    {
                        await postedFile.CopyToAsync(stream);
                    }

                    // Called once per file, so the first call may create the Insurance Cards
                    // folder and later calls find it.
                    var folderId = GetFolder(entity, requesterId,"Insurance Cards");
                    var fileId = UploadFile(tempFile, postedFile.FileName, EntityType.Project, BinaryFileUploadType.external);
                    // The size recorded comes from the posted file's length, not from the file on
                    // disk.
                    InsertDocument(requesterId, entity, fileId, folderId, postedFile.FileName, postedFile.Length);
                }
            }

            // Returns 200 with no body even when the list was empty or every file was skipped.
            return new StatusCodeResult(StatusCodes.Status200OK);
        }

        /// <summary>
        /// Same flow as the insurance card upload, with files going into the RX folder under the
        /// project's root.
        /// </summary>
        [HttpPost("rx/{projectId:guid}")]
        public async Task<IActionResult> UploadRX([FromRoute]Guid projectId, IList<IFormFile> files)
        {
            var requesterId = ContextHeader.GetHeader<Guid>(HttpHeaderNames.RequesterId);
            var entity = new Entity { EntityType = EntityType.Project, Id = projectId };
            foreach (var postedFile in files)
            {
                if (postedFile.Length > 0)
                {
                    var tempFile = Disk.GetTempFileNameWithFullPath();
                    using (var stream = System.IO.File.Create(tempFile))
                    {
                        await postedFile.CopyToAsync(stream);
                    }

                    var folderId = GetFolder(entity, requesterId, "RX");
                    var fileId = UploadFile(tempFile, postedFile.FileName, EntityType.Project,
                        BinaryFileUploadType.external);
                    InsertDocument(requesterId, entity, fileId, folderId, postedFile.FileName, postedFile.Length);
                }
            }

            return new StatusCodeResult(StatusCodes.Status200OK);
        }

        [HttpGet("downloadfile/{projectId:guid}")]
        public IActionResult DownloadFile(Guid projectId)
        {
            var project = _projectService.Get(projectId);
            // Allowed company ids are resolved by name on every request and gathered in a set for
            // Contains checks.
            var companyIds = new HashSet<Guid>();
            var companies = new List<string>
            {
                "VendTek",
                "FlexCare",
                "Onewave"
            };
            foreach (var c in companies)
            {
                var company = _companyService.GetByName(c);
                companyIds.Add(company.Id);
            }

            // A missing project and a project without its core record both give 404.
            if (project?.Project == null)
            {
                return new StatusCodeResult(StatusCodes.Status404NotFound);
            }

            // Access is granted when the project has one of the allowed companies as a direct
            // member.
            var hasPermission = project.MemberEntities.Any(e =>
                e.EntityType == EntityType.Company && companyIds.Contains(e.Id));
            if (!hasPermission)
            {
                // Otherwise any contact member with a Business relation to one of those companies
                // also grants access; both loops stop at the first hit.
                foreach (var e in project.MemberEntities)
                {
                    if (e.EntityType == EntityType.Contact)
                    {
                        foreach (var c in companyIds)
                        {
                            hasPermission = _entityRelationService.Exists(EntityType.Contact, e.Id, EntityType.Company, c, EntityRelationType.Business);
                            if (hasPermission)
                            {
                                break;
                            }
                        }
                    }

                    if (hasPermission)
                    {
                        break;
                    }
                }
            }

            // Denied callers get the same 404 as a missing project, so the two cases look alike
            // from outside.
            if (!hasPermission)
            {
                return new StatusCodeResult(StatusCodes.Status404NotFound);
            }

            // Should be Complete
            if (!project.Properties.TryGetValue(project.Project.Status, out var property) ||
                !StringUtils.EqualsInvariant(property.Name, "Complete"))
            {
                // 503 is returned both when the status id is absent from the project's Properties
                // and when its name differs.
                return new StatusCodeResult(StatusCodes.Status503ServiceUnavailable);
            }

            // Maps each document's LatestVersionId to its path inside the zip, and
            // GetFileDataFromFileDepot matches that key against binary_file_id.
            var dt = new Dictionary<Guid, string>();
            using (var access = Access.NewAccess())
            {
                var projectEntity = new Entity(EntityType.Project, projectId);
                var allFolders = FolderOps.ReadAll(access, projectEntity);
                var docs = FolderOps.DocumentsFromEntity(access, projectEntity);

                // The root folder is recognised by pointing to itself as parent, and Single throws
                // unless exactly one folder does.
                var rootFolder = allFolders.Single(f => f.ParentId == f.Id);
                // Only direct children of the root with one of these exact names are exported; the
                // default comparer is case-sensitive, and nested subfolders are left out.
                var names = new HashSet<string>
                {
                    "Assessment", "Care providers", "Condition", "Account Group", "HIPAA Authorized Parties",
                    "Recurring Needs", "Inventory", "Functionality", "Beds"
                };
                var folderNameDict = new Dictionary<Guid, string>();
                foreach (var folder in allFolders)
                {
                    if (names.Contains(folder.Name) && folder.ParentId == rootFolder.Id)
                    {
                        folderNameDict.Add(folder.Id, folder.Name);
                    }
                }

                foreach (var doc in docs)
                {
                    // Documents outside the selected folders are skipped, and dt.Add throws if two
                    // documents share a version id.
                    if (folderNameDict.TryGetValue(doc.FolderId, out var folderName))
                    {
                        // For example folder Beds and document scan.pdf give the entry
                        // Beds/scan.pdf, using the platform's separator.
                        var path = Path.Combine(folderName, doc.Name);
                        dt.Add(doc.LatestVersionId, path);
                    }
                }
            }

            // Entries are produced only for files that still exist in the depot.
            var fileEntries = GetFileDataFromFileDepot(dt);
            var fullFilePath = CreateArchiveFile(fileEntries);
            // The archive is read fully into memory so the temp zip can be deleted before the
            // response is sent.
            var content = System.IO.File.ReadAllBytes(fullFilePath);
            var fileName = $"{project.Project.Name}.zip";
            var fileContentType = "application/zip";
            Disk.SafeDelete(fullFilePath);
            return File(content, fileContentType, fileName);
        }

        /// <summary>
        /// Turns the version-id-to-name map into zip entries pointing at the depot files, in the
        /// order the query returns rows.
        /// </summary>
        private static IList<ZipEntry> GetFileDataFromFileDepot(IDictionary<Guid, string> dt)
        {
            var fileEntries = new List<ZipEntry>();
            // The early return also keeps the code away from an empty IN list, where ToString(0,
            // Length - 2) would get a negative length.
            if (dt.Count == 0)
            {
                return fileEntries;
            }

            var depotPath = FileDepotManager.GetDepotPath();
            // Builds a quoted, comma-separated id list; two ids give 'a', 'b', followed by a
            // trailing comma and space that ToString(0, Length - 2) cuts off.
            var sb = new StringBuilder();
            foreach (var i in dt.Keys)
            {
                sb.Append("'");
                sb.Append(i);
                sb.Append("', ");
            }

            using (var access = Access.NewAccess())
            {
                // Joins each binary file to its document version so that a single query returns
                // the stored relative path for every requested id.
                var sql = $@"
SELECT	bf.path AS path,
		dfv.binary_file_id AS binaryFileId
FROM	binary_file bf INNER JOIN document_file_version dfv ON bf.id = dfv.binary_file_id 
WHERE	dfv.binary_file_id IN ({sb.ToString(0, sb.Length - 2)})";
                access.Query(sql);

                using (var reader = access.Connection.ADOReader)
                {
                    while (reader.Read())
                    {
                        // Stored paths are relative to the depot root, which is prefixed here.
                        var path = Path.Combine(depotPath, (string)reader["path"]);
                        // A row whose file is missing on disk is dropped silently, so the zip can
                        // hold fewer entries than dt.
                        if (Disk.IsFileExists(path))
                        {
                            var fileId = (Guid)reader["binaryFileId"];
                            // The name found under the row's id becomes the entry's path inside
                            // the archive.
                            dt.TryGetValue(fileId, out var name);
                            fileEntries.Add(new ZipEntry(path, name));
                        }
                    }
                }
            }

            return fileEntries;
        }

        private string CreateArchiveFile(IList<ZipEntry> fileEntries)
        {
            // The caller owns this temp zip and must delete it, as DownloadFile does after reading
            // it.
            var zipTempFile = Disk.GetTempFileNameWithFullPath(null, ".zip");
            _zipService.ArchiveFiles(fileEntries, zipTempFile);
            return zipTempFile;
        }

        /// <summary>
        /// Adds a Member relation from the project to the contact in its own access scope.
        /// </summary>
        private void CreateProjectContactRelation(Guid projectId, Guid contactId)
        {
            using (var access = Access.NewAccess())
            {
                _entityRelationService.Insert(access,
                    new EntityRelation(EntityType.Project, projectId, EntityType.Contact, contactId, EntityRelationType.Member));
            }
        }

        /// <summary>
        /// Creates the document in the given folder, links it to the entity through an item
        /// relation and records a first version.
        /// </summary>
        private void InsertDocument(Guid ownerId, Entity entity, Guid binaryFileId, Guid folderId, string fileName, long length)
        {
            var document = new DocumentLong
            {
                BinaryFileId = binaryFileId,
                Document = new Document
                {
                    Name = fileName,
                    Size = length,
                    OwnerId = ownerId
                },
                FolderShort = new FolderShort
                {
                    FolderId = folderId
                },
                ItemRelation = new List<ItemRelation>
                {
                    new ItemRelation(entity.EntityType, entity.Id, ItemType.Document, Guid.Empty)
                }
            };

            // Each version carries a comment, here a fixed HTML body wrapped as an MHT file and
            // stored as a binary file of its own.
            const string content = "<p>Uploaded from web</p>";
            var commentFile = MhtUtils.ConvertHtmlBodyToMhtFile(content, $"{Guid.NewGuid()}.html");
            var commentFileId = UploadFile(commentFile, Path.GetFileName(commentFile), EntityType.Project, BinaryFileUploadType.file);
            Disk.SafeDelete(commentFile);
            // The first version is always labelled 1.0 and points at both the uploaded file and
            // the comment file.
            var versionRequest = new VersionRequest
            {
                DocumentName = fileName,
                BinaryFileId = binaryFileId,
                CommentId = commentFileId,
                VersionLabel = "1.0"
            };

            using (var access = Access.NewAccess())
            {
                DocumentOps.Insert(access,  ownerId, document, versionRequest);
            }
        }

        /// <summary>
        /// Moves a file from filePath into the active depot, records it as a binary file and
        /// returns the new record's id; the source path is gone afterwards.
        /// </summary>
        private Guid UploadFile(string filePath, string fileName, EntityType? entityType, BinaryFileUploadType uploadType)
        {
            var depotPath = FileDepotManager.GetDepotPath();
            var depotId = FileDepotManager.GetActiveDepotId();
            var now = DateTime.UtcNow;
            // A null entity type files under Unknown; otherwise the enum name, such as Project, is
            // used.
            var entityTypeFolder = !entityType.HasValue ? "Unknown" : entityType.ToString();
            // The folder part is entity type, upload type and the UTC year, month and day without
            // padding, so March gives 3, not 03. Path.GetFileName strips any directory parts from
            // the supplied name.
            var relativePath = Path.Combine(
                Disk.GetTempFileNameWithFullPath(Path.Combine(entityTypeFolder, uploadType.ToString(), now.Year.ToString(),
                    now.Month.ToString(), now.Day.ToString()), null), Path.GetFileName(fileName));
            var fullPath = Path.Combine(Path.GetFullPath(depotPath), relativePath);
            // Invalid characters are removed and the length is capped before the containment
            // check, so that check sees the final path.
            fullPath = Disk.GetMaxFilePath(Disk.RemoveInvalidChar(fullPath));
            // The move happens only if the path still lies under the depot root; otherwise the
            // call throws and the source file stays where it was.
            if (!IsInsideFolder(Path.GetFullPath(depotPath), fullPath))
            {
                throw new InvalidOperationException("File path is outside the depot folder.");
            }

            Disk.SafeCreateDirectory(Path.GetDirectoryName(fullPath));
            // File.Move consumes the source file, which is why callers read its length first.
            System.IO.File.Move(filePath, fullPath);
            var size = new FileInfo(fullPath).Length;
            // The stored path is the full path minus the depot prefix and leading separators; a
            // depot at D:\depot with D:\depot\Project\a.pdf stores Project\a.pdf.
            relativePath = fullPath.Substring(Path.GetFullPath(depotPath).Length).TrimStart('\\', Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var binaryFile = new BinaryFile
            {
                DepotId = depotId,
                ObjectPath = relativePath,
                Type = EquatableUtils.ParseEnum<BinaryFileUploadType>(uploadType.ToString(), false),
                Size = size
            };

            using (var access = Access.NewAccess())
            {
                return Database.EntityDao<BinaryFile>.Insert(access, binaryFile);
            }
        }

        private static bool IsInsideFolder(string baseFolder, string path)
        {
            // Adding exactly one trailing separator stops a sibling such as /data/depot2 from
            // matching a base of /data/depot.
            var root = baseFolder.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The comparison ignores case, matching the case-insensitive file systems the depot
            // may live on.
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Resolves a slash- or backslash-separated folder path under the entity's root folder,
        /// creating each missing level, and returns the last folder's id.
        /// </summary>
        public Guid GetFolder(Entity entity, Guid userId, string folderName = null)
        {
            using (var access = Access.NewAccess())
            {
                var rootFolder = FolderOps.FolderRoot(access, entity);
                if (string.IsNullOrWhiteSpace(folderName))
                {
                    return rootFolder.FolderId;
                }

                // Empty segments are dropped, so A//B\C walks A, then B, then C.
                var childFolderNames = folderName.Split(new[] { "/", "\\" }, StringSplitOptions.RemoveEmptyEntries);
                var folderId = rootFolder.FolderId;
                foreach (var childFolderName in childFolderNames)
                {
                    // Names are matched one level at a time under the current parent, and
                    // SingleOrDefault throws if two siblings match.
                    var childFolder = FolderOps.FoldersFromParentId(access, folderId)
                        .SingleOrDefault(f => StringUtils.EqualsInvariant(f.Name, childFolderName));
                    if (childFolder != null)
                    {
                        folderId = childFolder.FolderId;
                    }
                    else
                    {
                        var folder = new Folder
                        {
                            Name = childFolderName,
                            OwnerId = userId,
                            ParentId = folderId
                        };
                        // A newly created folder becomes the parent for the next segment, so
                        // deeper levels are created under it in order.
                        folderId = FolderOps.Insert(access, folder, entity);
                    }
                }

                return folderId;
            }
        }

        private async Task<(string, string)> GetFileFromUrl(string url)
        {
            using (var client = GlobalHttpClientFactory.HttpClientFactory.CreateClient())
            {
                var response = await client.GetAsync(url);
                // A non-success HTTP status throws HttpRequestException before any file is
                // written.
                response.EnsureSuccessStatusCode();
                // Prefers the Content-Disposition file name with its quotes removed, then falls
                // back to the last segment of the URL path.
                var originalFileName = (response.Content.Headers.ContentDisposition?.FileName ?? Path.GetFileName(new Uri(url).LocalPath)).Replace("\"", "");
                // The temp file keeps the original extension and is handed to the caller, who
                // moves it into the depot.
                var tempFile = Disk.GetTempFileNameWithFullPath(null, Path.GetExtension(originalFileName));
                using (var stream = new FileStream(tempFile, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    await response.Content.CopyToAsync(stream);
                }

                return (tempFile, originalFileName);
            }
        }
    }
}
