using Microsoft.Extensions.DependencyInjection;
using OndeoSystems.Em2s.Runtime;
using Lordetro.Aquadvanced.Worksites.Application;

namespace Lordetro.Aquadvanced.Worksites.Infrastructure.Tests;

internal static class WorksiteServices
{
    /// <summary>
    /// Registers the module as the example does, with the options that the test sets.
    /// </summary>
    public static ServiceProvider Build(Action<WorksiteOptions>? configure = null)
    {
        var services = new ServiceCollection().AddLogging();
        services.Configure<WorksiteOptions>(options => configure?.Invoke(options));
        new RuntimeInitializationContext(services)
            .ConfigureWorksiteApplication()
            .ConfigureWorksiteInfrastructure();

        return services.BuildServiceProvider();
    }
}
