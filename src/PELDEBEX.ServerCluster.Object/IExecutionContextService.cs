/*
 * Pairs reading and storing an ExecutionContext through one service.
 */
namespace PELDEBEX.ServerCluster.Object;

public interface IExecutionContextService
{
    ExecutionContext GetExecutionContext();

    void SetExecutionContext(ExecutionContext executionContext);
}
