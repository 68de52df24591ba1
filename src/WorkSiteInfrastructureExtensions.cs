/*
 * Registers the worksite infrastructure services and returns the same context so calls can be
 * chained. The localizer is registered as transient and open-generic and the data seeder as
 * scoped. The bus is a singleton, so every subscriber shares one subscription map. Registering the
 * seeding startup task comes last.
 */
using Microsoft.Extensions.DependencyInjection;
using OndeoSystems.Em2s.Runtime;
using Lordetro.Aquadvanced.Worksites.Application.Ports;
using Lordetro.Aquadvanced.Worksites.Infrastructure.DataSeeders;
using Lordetro.Aquadvanced.Worksites.Shared.Services;

namespace Lordetro.Aquadvanced.Worksites.Infrastructure;

public static class WorkSiteInfrastructureExtensions
{
    public static RuntimeInitializationContext ConfigureWorksiteInfrastructure(this RuntimeInitializationContext context)
    {
        context.Services
            .AddTransient(typeof(IResourceLocalizer<>), typeof(MicrosoftResourceLocalizer<>))
            .AddScoped<IDataSeeder, DataSeeder>()
            .AddSingleton<IWorksitesBusService, WorksiteBusService>();

        context.Services.AddLocalization();
        context.RegisterStartupTask<DataSeedersStartupTask>();

        return context;
    }
}
