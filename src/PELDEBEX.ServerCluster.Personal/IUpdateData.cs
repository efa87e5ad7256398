/*
 * Contract for one data-update step run against a database access object.
 */
namespace PELDEBEX.ServerCluster.Personal
{
    public interface IUpdateData
    {
        void Run(Database.Access access);
    }
}
