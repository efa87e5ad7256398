/*
 * Converts projects in both directions between the local ProjectLong entity and the
 * WordPressProject record: it copies plain fields, maps users, translates type, status and
 * priority ids through pair tables, and maps custom fields. Initialize must run before either
 * conversion, because it builds every lookup table the Convert methods read, and those tables are
 * null until then. The public overrides ignore the sync config and pass straight to the internal
 * converters. Both directions log and throw ApplicationException when a user has no pairing or a
 * non-empty type, status or priority id has no mapping.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
  /// <summary>
  /// 专门用来将WordPress中的项目 转为JalneLix中的项目，反之亦然。主要完成的是数据转换。
  /// </summary>
  public class WordPressProjectConvertService : SyncEntityConvertService<long, ProjectLong, WordPressProject>, IWordPressSyncProjectConvertService
  {
    /// <summary>
    /// One static logger is shared by all instances, named after the declaring type found by
    /// reflection.
    /// </summary>
    private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
    private readonly IWordPressUserPairService _wordPressUserPairService;
    private readonly IDateTime _datetime;
    /// <summary>
    /// The four custom-field dictionaries are built in Initialize only when no WordPress field has
    /// a blank FieldId, and they ignore case. This one maps a local meta Description to the meta;
    /// the next maps a meta Name to the meta. The WordPress pair map FieldName and FieldId to the
    /// field.
    /// </summary>
    private IDictionary<string, IEntityMeta> _jalneLixCustomFieldDictionary;
    private IDictionary<string, IEntityMeta> _jalneLixCustomFieldNameDictionary;
    private IDictionary<string, WordPressCustomField> _wordPressCustomFieldNameDictionary;
    private IDictionary<string, WordPressCustomField> _wordPressCustomFieldFieldIdDictionary;
    /// <summary>
    /// Becomes true in Initialize when any WordPress custom field has a blank FieldId. In that mode
    /// the custom-field dictionaries stay null, and converting a project that carries custom fields
    /// throws.
    /// </summary>
    private bool _isFreeTextField = false;
    private readonly IProjectTypeService _projectTypeService;
    private readonly IProjectPropertyService _projectPropertyService;
    private readonly IWordPressProjectPriorityHeaderPairRepositoryService _wordPressProjectPriorityHeaderPairRepositoryService;
    private readonly IWordPressProjectStatusHeaderPairRepositoryService _wordPressProjectStatusHeaderPairRepositoryService;
    private readonly IWordPressProjectTypeHeaderPairRepositoryService _wordPressProjectTypeHeaderPairRepositoryService;
    private readonly IProjectMetaService _projectMetaService;
    private readonly IWordPressProjectCustomFieldService _wordPressProjectCustomFieldService;
    /// <summary>
    /// Each id kind keeps two tables. A Guid-to-long table serves local-to-WordPress conversion. A
    /// long-to-entity table serves WordPress-to-local conversion and holds only pairs whose local
    /// entity was found at load time.
    /// </summary>
    private IDictionary<Guid, long> _projectPriorityPairHeader;
    private IDictionary<long, ProjectProperty> _projectPriorityHeaderPair;
    private IDictionary<Guid, long> _projectTypeIdHeaderPair;
    private IDictionary<long, ProjectType> _projectTypeHeaderPair;
    private IDictionary<Guid, long> _projectStatusIdHeaderPair;
    private IDictionary<long, ProjectProperty> _projectStatusHeaderPair;

    /// <summary>
    /// 构造方法
    /// </summary>
    /// <param name="wordPressUserPairService">WordPress用户 匹配 JalneLix用户的服务</param>
    /// <param name="projectTypeService">JalneLix的项目类型服务</param>
    /// <param name="projectPropertyService">JalneLix的项目属性服务</param>
    /// <param name="projectMetaService">ProjectMeta 服务</param>
    /// <param name="wordPressProjectCustomFieldService">WordPress项目自定义字段服务</param>
    /// <param name="datetime">时间接口</param>
    /// <param name="wordPressProjectStatusHeaderPairRepositoryService"></param>
    /// <param name="wordPressProjectPriorityHeaderPairRepositoryService"></param>
    /// <param name="wordPressProjectTypeHeaderPairRepositoryService"></param>
    /// <exception cref="ArgumentNullException"></exception>
    public WordPressProjectConvertService(IWordPressUserPairService wordPressUserPairService, IProjectTypeService projectTypeService,
      IProjectPropertyService projectPropertyService, IProjectMetaService projectMetaService,
      IWordPressProjectCustomFieldService wordPressProjectCustomFieldService, IDateTime datetime,  
      IWordPressProjectStatusHeaderPairRepositoryService wordPressProjectStatusHeaderPairRepositoryService,
      IWordPressProjectPriorityHeaderPairRepositoryService wordPressProjectPriorityHeaderPairRepositoryService,
      IWordPressProjectTypeHeaderPairRepositoryService wordPressProjectTypeHeaderPairRepositoryService)
    {
      // Dependencies are stored as passed in; no lookup data is loaded here, since Initialize does
      // that.
      _wordPressUserPairService = wordPressUserPairService;
      _projectTypeService = projectTypeService;
      _projectPropertyService = projectPropertyService;
      _projectMetaService = projectMetaService;
      _wordPressProjectCustomFieldService = wordPressProjectCustomFieldService;
      _datetime = datetime;
      _wordPressProjectStatusHeaderPairRepositoryService = wordPressProjectStatusHeaderPairRepositoryService;
      _wordPressProjectPriorityHeaderPairRepositoryService = wordPressProjectPriorityHeaderPairRepositoryService;
      _wordPressProjectTypeHeaderPairRepositoryService = wordPressProjectTypeHeaderPairRepositoryService;
    }

    /// <summary>
    /// Builds the log prefix from the class name followed directly by the project name and a colon,
    /// e.g. "WordPressProjectConvertServiceAlpha:". Callers add another colon before the message.
    /// </summary>
    private string GetFriendErrorMessage(ProjectLong source)
    {
      if(source?.Project == null)
        return GetType().Name;

      return $"{GetType().Name}{source.Project.Name}:";
    }

    /// <summary>
    /// Same prefix for the WordPress side, using ProjectName; a null record gives only the class
    /// name.
    /// </summary>
    private string GetFriendErrorMessage(WordPressProject source)
    {
      if(source == null)
        return GetType().Name;

      return $"{GetType().Name}{source.ProjectName}:";
    }

    /// <summary>
    /// 将JalneLix中的项目转为WordPress中的项目，一些需要额外查询的数据，通过此参数传入
    /// </summary>
    /// <param name="projectLong"></param>
    /// <param name="wordPressProject"></param>
    /// <returns></returns>
    internal WordPressProject ConvertJalneLixToWordPress(ProjectLong projectLong, WordPressProject wordPressProject = null)
    {
      // Both the wrapper and its inner Project are required, because every later step reads from
      // Project.
      if (projectLong?.Project == null)
        throw new ApplicationException("项目对象未设置！");

      // Both the creator and the last modifier must map to non-blank WordPress user names,
      // otherwise conversion stops before anything is written to the target.
      var createdBy = _wordPressUserPairService.GetWordPressUserName(projectLong.Project.CreatedBy);
      var modifiedBy = _wordPressUserPairService.GetWordPressUserName(projectLong.Project.ModifiedBy);

      if (string.IsNullOrWhiteSpace(createdBy) || string.IsNullOrWhiteSpace(modifiedBy))
      {
        var errorMessage = "没有配置好用户之间的对应关系，请联系管理员！";
        Logger.LogError($"{GetFriendErrorMessage(projectLong)}:{errorMessage}");
        throw new ApplicationException(errorMessage);
      }

      // A new record is created only when none is passed in. CreatedBy and CreatedOn are set only
      // in that case, so updating an existing record keeps its remote creation data.
      if (wordPressProject == null)
      {
        wordPressProject = new WordPressProject()
        {
          CreatedBy = createdBy,
          CreatedOn = projectLong.Project.CreatedOn,
        };
      }

      wordPressProject.ProjectName = projectLong.Project.Name;
      // The local percentage is a float and is widened to decimal for WordPress.
      wordPressProject.PercentComplete = (decimal)projectLong.Project.PercentComplete;
      wordPressProject.Comment = projectLong.Project.Comment;
      wordPressProject.TicketId = projectLong.Project.TicketId;
      wordPressProject.DueDate = projectLong.Project.DueDate;
      wordPressProject.StartDate = projectLong.Project.StartDate;

      // An empty Guid means "no type" and is sent as 0. Any other Guid must appear in the type
      // pair table or the conversion fails. Status and priority below follow the same rule.
      if (projectLong.Project.TypeId != Guid.Empty)
      {
        if (_projectTypeIdHeaderPair.TryGetValue(projectLong.Project.TypeId, out var projectTypeId))
        {
          wordPressProject.TypeId = projectTypeId;
        }
        else
        {
          var error = $"未能找到对应的JalneLix项目类别：{projectLong.Project.TypeId}";
          Logger.LogError($"{GetFriendErrorMessage(projectLong)}:{error}");
          throw new ApplicationException(error);
        }
      }
      else
      {
        wordPressProject.TypeId = 0;
      }

      // Status Guids are resolved through the status pair table built from the status header
      // pairs.
      if (projectLong.Project.Status != Guid.Empty)
      {
        if (_projectStatusIdHeaderPair.TryGetValue(projectLong.Project.Status, out var projectStatusId))
        {
          wordPressProject.StatusId = projectStatusId;
        }
        else
        {
          var error = $"未能找到对应的JalneLix项目状态属性：{projectLong.Project.Status}";
          Logger.LogError($"{GetFriendErrorMessage(projectLong)}:{error}");
          throw new ApplicationException(error);
        }
      }
      else
      {
        wordPressProject.StatusId = 0;
      }

      // Priority Guids use the priority table, which Initialize fills from the priority header
      // pairs.
      if (projectLong.Project.Priority != Guid.Empty)
      {
        if (_projectPriorityPairHeader.TryGetValue(projectLong.Project.Priority, out var projectPriority))
        {
          wordPressProject.PriorityId = projectPriority;
        }
        else
        {
          var error = $"未能找到对应的JalneLix项目状态优先级：{projectLong.Project.Priority}";
          Logger.LogError($"{GetFriendErrorMessage(projectLong)}:{error}");
          throw new ApplicationException(error);
        }
      }
      else
      {
        wordPressProject.PriorityId = 0;
      }

      // 加入自定义字段
      if (projectLong.Extension != null)
      {
        // In free-text mode any non-null Extension throws, even one with no entries.
        if (_isFreeTextField)
        {
          throw new ApplicationException("!不应该执行到这里，请联系管理员!");
        }
        else
        {
          // Each local extension key is taken as a meta Name. The meta's Description then selects
          // the WordPress field by FieldName, and the value is stored under that field's FieldId.
          // Keys with no matching meta or field are skipped.
          foreach (var tempKV in projectLong.Extension.Extensions)
          {
            _jalneLixCustomFieldNameDictionary.TryGetValue(tempKV.Key, out IEntityMeta meta);

            if (meta != null)
            {
              _wordPressCustomFieldNameDictionary.TryGetValue(meta.Description, out WordPressCustomField field);

              if (field != null)
              {
                if (field.DataType == WordPressCustomFieldType.Select)
                {
                  // Multi-select values are sent as a JSON string, which the reverse conversion
                  // parses back into a list.
                  if (field.AllowMultipleSelect)
                  {
                    wordPressProject.Extensions[field.FieldId] = tempKV.Value.ToJson();
                  }
                  else
                  {
                    // Single-select sends only the first element of a string list, so ["A","B"]
                    // becomes "A". An empty list or any other value type sends null.
                    if (tempKV.Value is IList<string> extList && extList.Count > 0)
                    {
                      // 只取第一个
                      wordPressProject.Extensions[field.FieldId] = extList[0];
                    }
                    else
                    {
                      wordPressProject.Extensions[field.FieldId] = null;
                    }
                  }
                }
                else
                {
                  // Non-select field values are passed through unchanged.
                  wordPressProject.Extensions[field.FieldId] = tempKV.Value;
                }
              }
            }
          }
        }
      }

      // A removed local project is sent with Trash status instead of being skipped.
      wordPressProject.Status = projectLong.IsRemoved ? WordPressStatus.Trash : WordPressStatus.Active;
      // The modifier, modification time and Timestamp are overwritten on every conversion.
      // Timestamp is the current UTC time, not the project's own time.
      wordPressProject.ModifiedBy = modifiedBy;
      wordPressProject.ModifiedOn = projectLong.Project.ModifiedOn;
      wordPressProject.Timestamp = _datetime.UtcNow;
      return wordPressProject;
    }
    
    /// <summary>
    /// 将WordPress中的项目 转为JalneLix中的项目
    /// </summary>
    /// <param name="wordPressProject"></param>
    /// <param name="projectLong"></param>
    /// <returns></returns>
    internal ProjectLong ConvertWordPressToJalneLix(WordPressProject wordPressProject, ProjectLong projectLong = null)
    {
      // WordPress user names are mapped to local user ids, and an empty Guid means the user has no
      // pairing.
      var createdBy = _wordPressUserPairService.GetJalneLixUserId(wordPressProject.CreatedBy);
      var modifiedBy = _wordPressUserPairService.GetJalneLixUserId(wordPressProject.ModifiedBy);

      if (createdBy == Guid.Empty || modifiedBy == Guid.Empty)
      {
        var error = "没有配置好用户之间的对应关系，请联系管理员！";
        Logger.LogError($"{GetFriendErrorMessage(wordPressProject)}:{error}");
        throw new ApplicationException(error);
      }

      // A new local project is owned by its creator, as a user entity. Its CreatedOn comes from
      // the WordPress Timestamp, not from the WordPress CreatedOn.
      if (projectLong == null)
      {
        projectLong = new ProjectLong()
        {
          Project = new PELDEBEX.ServerCluster.Entity.Project()
          {
            OwnerId = createdBy,
            CreatedOn = wordPressProject.Timestamp,
            CreatedBy = createdBy
          },
          OwnerEntity = new Object.Entity(EntityType.User, createdBy)
        };
      }
      
      // An Extension object is guaranteed here, so the custom-field writes below always have a
      // target, for new and existing projects alike.
      if (projectLong.Extension == null)
      {
        projectLong.Extension = new ProjectExtension();
      }

      projectLong.Project.Name = wordPressProject.ProjectName;
      // The decimal percentage is narrowed to float for the local entity.
      projectLong.Project.PercentComplete = (float)wordPressProject.PercentComplete;
      projectLong.Project.Comment = wordPressProject.Comment;
      projectLong.Project.TicketId = wordPressProject.TicketId;
      projectLong.Project.DueDate = wordPressProject.DueDate;
      projectLong.Project.StartDate = wordPressProject.StartDate;

      // 0 means "no type" and clears the local TypeId to an empty Guid. Other ids must have a
      // resolved ProjectType; a pair whose local type was missing at load time fails here.
      if (wordPressProject.TypeId != 0)
      {
        if (_projectTypeHeaderPair.TryGetValue(wordPressProject.TypeId, out var projectType))
        {
          projectLong.Project.TypeId = projectType.Id;
        }
        else
        {
          var error = $"未能找到对应的WordPress项目类别：{wordPressProject.TypeId}";
          Logger.LogError($"{GetFriendErrorMessage(wordPressProject)}:{error}");
          throw new ApplicationException(error);
        }
      }
      else
      {
        projectLong.Project.TypeId = Guid.Empty;
      }

      // Status ids resolve to a ProjectProperty whose Id becomes the local status Guid.
      if (wordPressProject.StatusId != 0)
      {
        if (_projectStatusHeaderPair.TryGetValue(wordPressProject.StatusId, out var projectProperty))
          projectLong.Project.Status = projectProperty.Id;
        else
        {
          var error = $"未能找到对应的JalneLix项目状态属性：{wordPressProject.StatusId}";
          Logger.LogError($"{GetFriendErrorMessage(wordPressProject)}:{error}");
          throw new ApplicationException(error);
        }
      }
      else
      {
        projectLong.Project.Status = Guid.Empty;
      }

      // Priority ids resolve through the priority table, and 0 clears the local priority.
      if(wordPressProject.PriorityId != 0)
      {
        if (_projectPriorityHeaderPair.TryGetValue(wordPressProject.PriorityId, out var projectPriority))
          projectLong.Project.Priority = projectPriority.Id;
        else
        {
          var error = $"未能找到对应的WordPress项目优先级：{wordPressProject.PriorityId}";
          Logger.LogError($"{GetFriendErrorMessage(wordPressProject)}:{error}");
          throw new ApplicationException(error);
        }
      }
      else
      {
        projectLong.Project.Priority = Guid.Empty;
      }

      // 加入自定义字段
      if (wordPressProject.Extensions?.Count > 0)
      {
        // The free-text check applies only when the record has at least one extension. The
        // outbound direction checks only for a non-null Extension.
        if (_isFreeTextField)
        {
          throw new ApplicationException("!不应该执行到这里，请联系管理员!");
        }
        else
        {
          foreach (var tempKV in wordPressProject.Extensions)
          {
            // This is the reverse of the outbound chain. The key is a FieldId that selects the
            // WordPress field, the field's FieldName is matched against meta Descriptions, and the
            // value is stored under the meta Name.
            _wordPressCustomFieldFieldIdDictionary.TryGetValue(tempKV.Key, out WordPressCustomField field);

            if (field != null)
            {
              _jalneLixCustomFieldDictionary.TryGetValue(field.FieldName, out IEntityMeta meta);

              if (meta != null)
              {
                if (meta.DataType == DataType.SingleSelect)
                {
                  // Multi-select values are expected as the JSON string produced on the outbound
                  // side and are parsed into a string list.
                  if (meta.AllowMultipleSelect)
                  {
                    projectLong.Extension.Extensions[meta.Name] = ((string)tempKV.Value).FromJson<IList<string>>();
                  }
                  else
                  {
                    // A single-select value is trimmed and wrapped in a one-item list, so " High "
                    // becomes ["High"]. A null or blank value gives an empty list, so the local
                    // value is cleared rather than left unchanged.
                    string value = tempKV.Value?.ToString()?.Trim();

                    if (!string.IsNullOrWhiteSpace(value))
                    {
                      List<string> list = new List<string>(); 
                      list.Add(value);

                      projectLong.Extension.Extensions[meta.Name] = list;
                    }
                    else
                    {
                      List<string> list = new List<string>();

                      projectLong.Extension.Extensions[meta.Name] = list;
                    }
                  }
                }
                else
                {
                  // Values of other data types are copied as they are.
                  projectLong.Extension.Extensions[meta.Name] = tempKV.Value;
                }
              }
            }
          }
        }
      }

      // Only Trash marks the project removed, and any other status restores it. ModifiedOn is the
      // local current time, not the WordPress modification time.
      projectLong.Project.IsRemoved = wordPressProject.Status == WordPressStatus.Trash;
      projectLong.Project.ModifiedBy = modifiedBy;
      projectLong.Project.ModifiedOn = _datetime.UtcNow;

      return projectLong;
    }

    /// <summary>
    /// 初始化方法
    /// </summary>
    /// <param name="syncConfig"></param>
    public override void Initialize(SyncConfig syncConfig)
    {
      // Base initialization runs first, before any lookup data is loaded.
      base.Initialize(syncConfig);

      IList<WordPressCustomField> wordPressCustomFieldList = _wordPressProjectCustomFieldService.LoadAllFromDB();

      // A single field with a blank FieldId switches the whole service into free-text mode.
      var freeTextField = wordPressCustomFieldList.FirstOrDefault(e => string.IsNullOrWhiteSpace(e.FieldId));
      _isFreeTextField = freeTextField != null;

      if (!_isFreeTextField)
      {
        // Lookups ignore case. When two fields share a name or id, the later one overwrites the
        // earlier.
        _wordPressCustomFieldNameDictionary = new Dictionary<string, WordPressCustomField>(StringComparer.OrdinalIgnoreCase);
        _wordPressCustomFieldFieldIdDictionary = new Dictionary<string, WordPressCustomField>(StringComparer.OrdinalIgnoreCase);

        foreach (var tempCustom in wordPressCustomFieldList)
        {
          _wordPressCustomFieldNameDictionary[tempCustom.FieldName] = tempCustom;
          _wordPressCustomFieldFieldIdDictionary[tempCustom.FieldId] = tempCustom;
        }

        _jalneLixCustomFieldDictionary = new Dictionary<string, IEntityMeta>(StringComparer.OrdinalIgnoreCase);
        _jalneLixCustomFieldNameDictionary = new Dictionary<string, IEntityMeta>(StringComparer.OrdinalIgnoreCase);

        // Local metas are indexed both by Description, which is matched against WordPress
        // FieldName, and by Name, which is the extension key.
        foreach (var tempCustom in _projectMetaService.LoadAll(false))
        {
          _jalneLixCustomFieldDictionary[tempCustom.Description] = tempCustom;
          _jalneLixCustomFieldNameDictionary[tempCustom.Name] = tempCustom;
        }
      }
      else
      {
        // Only the name of the first field with a blank FieldId is logged. Initialization still
        // goes on with the id tables.
        Logger.LogError($"使用了自由文本字段{freeTextField?.FieldName}，请修改字段访问设置！");
      }

      // All id tables are recreated on each call, so calling Initialize again replaces the earlier
      // mappings.
      _projectTypeIdHeaderPair = new Dictionary<Guid, long>();
      _projectTypeHeaderPair = new Dictionary<long, ProjectType>();

      // Load各个属性
      var projectTypeHeaderPairs = _wordPressProjectTypeHeaderPairRepositoryService.LoadAll();
      // Project types are loaded only when at least one type pair exists. The outbound entry is
      // added for every pair, but the inbound entry is added only when the local type exists.
      if (projectTypeHeaderPairs.Count > 0)
      {
        var allProjectTypes = _projectTypeService.LoadAll();
        foreach (var tempHeaderPair in projectTypeHeaderPairs)
        {
          _projectTypeIdHeaderPair[tempHeaderPair.JalneLixId] = tempHeaderPair.ExternalId;

          var entity = allProjectTypes.FirstOrDefault(m => m.Id == tempHeaderPair.JalneLixId);
          if (entity != null)
          {
            _projectTypeHeaderPair[tempHeaderPair.ExternalId] = entity;
          }
        }
      }

      _projectStatusIdHeaderPair = new Dictionary<Guid, long>();
      _projectStatusHeaderPair = new Dictionary<long, ProjectProperty>();

      var projectStatusHeaderPairs = _wordPressProjectStatusHeaderPairRepositoryService.LoadAll();
      
      // One property dictionary, keyed by local Guid, serves both the status lookups and the
      // priority lookups below.
      var allProjectStatusDictionary = _projectPropertyService.LoadAllDictionary();
      foreach (var tempHeaderPair in projectStatusHeaderPairs)
      {
        _projectStatusIdHeaderPair[tempHeaderPair.JalneLixId] = tempHeaderPair.ExternalId;

        if (allProjectStatusDictionary.TryGetValue(tempHeaderPair.JalneLixId, out var projectProperty))
        {
          _projectStatusHeaderPair[tempHeaderPair.ExternalId] = projectProperty;
        }
      }

      // Priority pairs resolve against the same property dictionary used for statuses.
      _projectPriorityPairHeader = new Dictionary<Guid, long>();
      _projectPriorityHeaderPair = new Dictionary<long, ProjectProperty>();

      var projectPriorityHeaderPairs = _wordPressProjectPriorityHeaderPairRepositoryService.LoadAll();

      foreach (var tempHeaderPair in projectPriorityHeaderPairs)
      {
        _projectPriorityPairHeader[tempHeaderPair.JalneLixId] = tempHeaderPair.ExternalId;

        if (allProjectStatusDictionary.TryGetValue(tempHeaderPair.JalneLixId, out var projectProperty))
        {
          _projectPriorityHeaderPair[tempHeaderPair.ExternalId] = projectProperty;
        }
      }
    }

    /// <summary>
    /// WordPress项目 到 JalneLix的数据转换
    /// </summary>
    /// <param name="syncConfig"></param>
    /// <param name="externalEntity"></param>
    /// <param name="jalneLixEntity"></param>
    /// <returns></returns>
    public override ProjectLong ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressProject externalEntity, ProjectLong jalneLixEntity = null)
    {
      // The sync config is not used, and conversion goes straight to the WordPress-to-local
      // converter.
      return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
    }

    /// <summary>
    /// JalneLix的项目 到 WordPress的数据转换
    /// </summary>
    /// <param name="syncConfig"></param>
    /// <param name="jalneLixEntity"></param>
    /// <param name="externalEntity"></param>
    /// <returns></returns>
    public override WordPressProject ConvertJalneLixToExternal(SyncConfig syncConfig, ProjectLong jalneLixEntity, WordPressProject externalEntity = null)
    {
      // The sync config is not used here either, and conversion goes to the local-to-WordPress
      // converter.
      return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
    }
  }
}
