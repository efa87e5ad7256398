/*
 * Creates and drops MySQL database schemas through NHibernate and offers small helpers for data
 * access code. Every schema method builds an NHibernate Configuration, with the MySQL InnoDB
 * dialect, the MySQL driver and the given or default connection string, then adds mappings from
 * loaded assemblies or XML files and passes it to SchemaExport. The public GetConfiguration
 * overload returns the same base settings with no mappings added. FormatSqlDateTime clamps dates
 * to the SQL Server minimum, and ToSQL renders an ICriteria query as the SQL string NHibernate
 * would generate for it.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Impl;
using NHibernate.Loader.Criteria;
using NHibernate.Engine;
using NHibernate.Cfg.XmlHbmBinding;
using NHibernate.Persister.Entity;
using System.Configuration;
using System.Data.SqlTypes;
using NHibernate.Tool.hbm2ddl;
using Configuration = NHibernate.Cfg.Configuration;

namespace PELDEBEX.Utils.Data
{
  public static class DataUtils
  {
    /// <summary>
    /// Default connection string, used by the schema methods that take no connection string
    /// argument.
    /// </summary>
    private const string MySqlDB = "CONNECTION_STRING_PLACEHOLDER";

    public static string GetConnectionStringValue(string connectionStringName)
    {
      // An unknown name yields null from the ConnectionStrings collection, so ToString then throws
      // NullReferenceException.
      return ConfigurationManager.ConnectionStrings[connectionStringName].ToString();
    }

    public static void DropSchema(params string[] assemblyFiles)
    {
      SchemaExport schemaExport = new SchemaExport(GetConfiguration(MySqlDB, assemblyFiles));
      // The arguments mean no script is echoed to the console and the DROP statements are run
      // against the database.
      schemaExport.Drop(false, true);
    }

    public static void DropSchemaEx(string connectionString, params string[] assemblyFiles)
    {
      SchemaExport schemaExport = new SchemaExport(GetConfiguration(connectionString, assemblyFiles));
      schemaExport.Drop(false, true);
    }

    public static void DropSchemaXml(params string[] xmlFiles)
    {
      SchemaExport schemaExport = new SchemaExport(GetXmlConfiguration(MySqlDB, xmlFiles));
      schemaExport.Drop(false, true);
    }

    /// <summary>
    /// Generates DataBase Schema.
    /// </summary>
    public static void GenerateSchema(params string[] assemblyFiles)
    {
      SchemaExport schemaExport = new SchemaExport(GetConfiguration(MySqlDB, assemblyFiles));
      // Same flags as Drop: no console script, and the statements are run against the database.
      schemaExport.Create(false, true);
    }

    /// <summary>
    /// Generates DataBase Schema.
    /// </summary>
    public static void GenerateSchemaXml(params string[] xmlFiles)
    {
      SchemaExport schemaExport = new SchemaExport(GetXmlConfiguration(MySqlDB, xmlFiles));
      schemaExport.Create(false, true);
    }

    /// <summary>
    /// Generates DataBase Schema.
    /// </summary>
    public static void GenerateSchemaEx(string connectionString, params string[] assemblyFiles)
    {
      SchemaExport schemaExport = new SchemaExport(GetConfiguration(connectionString, assemblyFiles));
      schemaExport.Create(false, true);
    }

    /// <summary>
    /// The mappings come from the named assemblies, so each assembly must carry its NHibernate
    /// mapping resources. An empty list gives a configuration with no mapped classes.
    /// </summary>
    private static Configuration GetConfiguration(string connectionString, IEnumerable<string> assemblyFiles)
    {
      Configuration configuration = new Configuration();
      configuration.SetProperty("PROPERTY_NAME", "PROPERTY_VALUE");
      configuration.SetProperty("dialect", "NHibernate.Dialect.MySQLInnoDBDialect");
      configuration.SetProperty("connection.driver_class", "NHibernate.Driver.MySqlDataDriver");
      configuration.SetProperty("connection.connection_string", connectionString);

      foreach (string assemblyFile in assemblyFiles)
      {
        // Assembly.Load takes an assembly name, not a file path, so the strings passed in must be
        // resolvable names.
        var assembly = System.Reflection.Assembly.Load(assemblyFile);
        configuration.AddAssembly(assembly);
      }
      return configuration;
    }

    /// <summary>
    /// Like the assembly-based builder, but each mapping is read from an XML mapping file on disk
    /// through AddFile.
    /// </summary>
    private static Configuration GetXmlConfiguration(string connectionString, IEnumerable<string> xmlFiles)
    {
      Configuration configuration = new Configuration();
      configuration.SetProperty("PROPERTY_NAME", "PROPERTY_VALUE");
      configuration.SetProperty("dialect", "NHibernate.Dialect.MySQLInnoDBDialect");
      configuration.SetProperty("connection.driver_class", "NHibernate.Driver.MySqlDataDriver");
      configuration.SetProperty("connection.connection_string", connectionString);

      foreach (string xmlFile in xmlFiles)
      {
        configuration.AddFile(xmlFile);
      }
      return configuration;
    }

    /// <summary>
    /// Gives only the dialect, driver and connection settings, so the caller must add mappings
    /// before building a session factory or schema export from it.
    /// </summary>
    public static Configuration GetConfiguration(string connectionString)
    {
      Configuration configuration = new Configuration();
      configuration.SetProperty("PROPERTY_NAME", "PROPERTY_VALUE");
      configuration.SetProperty("dialect", "NHibernate.Dialect.MySQLInnoDBDialect");
      configuration.SetProperty("connection.driver_class", "NHibernate.Driver.MySqlDataDriver");
      configuration.SetProperty("connection.connection_string", connectionString);
      return configuration;
    }

    public static DateTime FormatSqlDateTime(DateTime dateTime)
    {
      // По SQL-е в базе нельзя хранить меньше этого интервала. В .NET же DateTime.MinValue намного меньше.
      // Поэтому приводим дату к значению в базе.
      var minDateTime = SqlDateTime.MinValue.Value;

      // For example, default(DateTime) lies below SqlDateTime.MinValue and comes back as that
      // minimum, while any date at or after the minimum is returned unchanged.
      return dateTime < minDateTime ? minDateTime : dateTime;
    }

    /// <summary>
    /// Builds the same translator and join walker NHibernate uses to load a criteria query, then
    /// reads the generated SQL from the walker instead of executing it.
    /// </summary>
    public static string ToSQL(this ICriteria criteria)
    {
      // Only criteria created by an NHibernate session can be passed, because the session, factory
      // and entity name are read from the concrete CriteriaImpl.
      CriteriaImpl impl = (CriteriaImpl)criteria;
      //create a code-counter part of the session.
      ISessionImplementor session = impl.Session;
      //get session factory
      ISessionFactoryImplementor factory = session.Factory;
      //create a criteria translator, 
      //based on query implementation of Criteria
      CriteriaQueryTranslator translator =
            new CriteriaQueryTranslator(
                factory,
                impl,
                impl.EntityOrClassName,
                CriteriaQueryTranslator.RootSqlAlias);
      //get the implementors of the class being queried, 
      //e.g. classImplsmapping for EntityDal
      string[] implementors = factory.GetImplementors(impl.EntityOrClassName);

      //get the first classImpl as the entityName for entity persister. 
      //CriteriaJoinWalker requires an entity persister.
      //return sql.

      return new NHibernate.Loader.Criteria.CriteriaJoinWalker(
                (IOuterJoinLoadable)factory.GetEntityPersister(implementors[0]),
                translator,
                factory,
                impl,
                impl.EntityOrClassName,
                session.EnabledFilters
      ).SqlString.ToString();
    }
  }
}
