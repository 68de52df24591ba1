// Stand-in for the hosting runtime framework that loads this module: only what the module calls.
using Microsoft.Extensions.DependencyInjection;

namespace OndeoSystems.Em2s.Runtime;

/// <summary>
/// What the runtime hands to a module while it starts: the services to register and the startup
/// tasks to run once they are built.
/// </summary>
public class RuntimeInitializationContext
{
    public RuntimeInitializationContext(IServiceCollection services)
    {
        Services = services;
    }

    public IServiceCollection Services { get; }

    /// <summary>
    /// Makes the task resolvable as <see cref="IStartupTask"/>; the runtime resolves and runs every
    /// such task after the services are built.
    /// </summary>
    public void RegisterStartupTask<T>() where T : class, IStartupTask
    {
        Services.AddTransient<IStartupTask, T>();
    }
}
