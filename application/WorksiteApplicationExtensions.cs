/*
 * Registers each referential updater under its marker interface as a singleton. The items that one
 * caller stores through Execute are therefore the ones every later resolution sees.
 */
using Microsoft.Extensions.DependencyInjection;
using OndeoSystems.Em2s.Runtime;
using Lordetro.Aquadvanced.Worksites.Application.UseCases;

namespace Lordetro.Aquadvanced.Worksites.Application;

/// <summary>
/// Wires the referential update use cases as singletons, so that what is seeded outlives the
/// seeding scope.
/// </summary>
public static class WorksiteApplicationExtensions
{
    public static RuntimeInitializationContext ConfigureWorksiteApplication(this RuntimeInitializationContext context)
    {
        // Calling this twice adds duplicate registrations; resolving then yields the last one,
        // each registration being its own singleton.
        context.Services
            .AddSingleton<IUpdateWorksiteCustomFieldsSettings, UpdateWorksiteCustomFieldsSettings>()
            .AddSingleton<IUpdateConfigurationCustomFieldsSettings, UpdateConfigurationCustomFieldsSettings>()
            .AddSingleton<IUpdateStatus, UpdateStatus>()
            .AddSingleton<IUpdateOperators, UpdateOperators>()
            .AddSingleton<IUpdateReasons, UpdateReasons>()
            .AddSingleton<IUpdateUnits, UpdateUnits>()
            .AddSingleton<IUpdateAssetTypes, UpdateAssetTypes>()
            .AddSingleton<IUpdateConstraints, UpdateConstraints>();

        // Returns the same context so calls chain, as the infrastructure setup does after this.
        return context;
    }
}
