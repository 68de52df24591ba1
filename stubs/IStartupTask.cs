// Stand-in for the hosting runtime framework that loads this module: only what the module calls.
namespace OndeoSystems.Em2s.Runtime;

/// <summary>
/// A piece of work that the runtime runs once at startup.
/// </summary>
public interface IStartupTask
{
    string Name { get; }
    bool RethrowException { get; }
    Task ExecuteAsync(CancellationToken cancellationToken = default);
}
