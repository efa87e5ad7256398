/*
 * Names fixed file names for the database parameter file, the database log and a binary log.
 */
namespace PELDEBEX.ServerCluster.Database {
  public class Constants {

    public const string DatabaseParameterFile = "Parameter.xml";

    public const string DatabaseLogFile = "Database.log";

    public const string BinaryLogFile = "Binary.log";
  }

}
