/*
 * Startup task that runs referential data seeding inside a fresh DI scope. The scoped IDataSeeder
 * and the services it resolves are created and disposed with that scope. Any exception from
 * seeding is logged with its message and not passed on.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using OndeoSystems.Em2s.Runtime;
using Lordetro.Aquadvanced.Worksites.Application.Ports;

namespace Lordetro.Aquadvanced.Worksites.Infrastructure.DataSeeders;

internal class DataSeedersStartupTask : IStartupTask
{
    private readonly IServiceProvider serviceProvider;
    private readonly ILogger<DataSeedersStartupTask> logger;

    public DataSeedersStartupTask(IServiceProvider serviceProvider, ILogger<DataSeedersStartupTask> logger)
    {
        this.serviceProvider = serviceProvider;
        this.logger = logger;
    }

    public string Name => "Seed initial data";
    public bool RethrowException => true;

    public async Task ExecuteAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            // IDataSeeder is registered as scoped, so it is resolved from this scope, which is
            // disposed when the try block ends.
            using var scope = serviceProvider.CreateScope();
            var seeder = scope.ServiceProvider.GetRequiredService<IDataSeeder>();
            await seeder.SeedReferentialDataAsync();
        }
        catch (Exception ex)
        {
            logger.LogError("Error occured while seeding data : {Message}", ex.Message);
        }
    }
}
