namespace PELDEBEX.ServerCluster.Object;

/// <summary>
/// A target that builds its baseline once and then re-reads its sources on each buffered event
/// (see <see cref="IBufferedEventSource"/>).
/// </summary>
public interface IBufferedEventTarget
{
    void Initialize();

    void Run();
}
