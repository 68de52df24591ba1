/*
 * Seeds referential data by loading one JSON file per kind of data and passing its items to the
 * matching update use case. SeedReferentialDataAsync runs eight seeders one after another. Each
 * private method builds a ReferentialDataSeeder from a use case resolved from the service
 * provider, the real file system and the shared logger. It takes the file path from the DataSeeder
 * section of WorksiteOptions. When a file cannot be found or parsed, the retriever logs it and
 * that kind is skipped, so the later kinds still run.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Lordetro.Aquadvanced.Worksites.Application;
using Lordetro.Aquadvanced.Worksites.Application.Ports;
using Lordetro.Aquadvanced.Worksites.Application.UseCases;
using System.IO.Abstractions;

namespace Lordetro.Aquadvanced.Worksites.Infrastructure.DataSeeders;

internal class DataSeeder : IDataSeeder
{
    private readonly IServiceProvider serviceProvider;
    private readonly DataSeederOptions dataSeederOptions;
    /// <summary>
    /// Typed as the non-generic ILogger so it can be handed to the generic seeders and retrievers.
    /// </summary>
    private readonly ILogger logger;

    public DataSeeder(IServiceProvider serviceProvider, IOptions<WorksiteOptions> worksiteOptions)
    {
        this.serviceProvider = serviceProvider;
        this.dataSeederOptions = worksiteOptions.Value.DataSeeder;
        // Resolved from the provider rather than injected, under the DataSeeder category, and
        // shared by every seeder created below.
        logger = serviceProvider.GetService<ILogger<DataSeeder>>()!;
    }

    /// <summary>
    /// Each step is awaited before the next begins; an exception thrown by a use case stops the
    /// remaining steps and reaches the caller.
    /// </summary>
    public async Task SeedReferentialDataAsync()
    {
        await SeedWorksiteCustomFieldsSettingsAsync();
        await SeedConfigurationCustomFieldsSettingsAsync();
        await SeedStatusAsync();
        await SeedOperatorsAsync();
        await SeedReasonsAsync();
        await SeedUnitsAsync();
        await SeedAssetTypesAsync();
        await SeedConstraintsAsync();
    }

    private async Task SeedWorksiteCustomFieldsSettingsAsync()
    {
        // Both custom field settings kinds use string keys and the same input type, which the
        // custom JSON converter builds; they differ only in the use case and the file path.
        var seeder = new ReferentialDataSeeder<UpdateCustomFieldsSettingsInput, string>(
            serviceProvider.GetService<IUpdateWorksiteCustomFieldsSettings>()!,
            new FileSystem(),
            logger);

        await seeder.Seed(dataSeederOptions.WorksiteCustomFieldsSettingsFilePath);
    }

    private async Task SeedConfigurationCustomFieldsSettingsAsync()
    {
        var seeder = new ReferentialDataSeeder<UpdateCustomFieldsSettingsInput, string>(
            serviceProvider.GetService<IUpdateConfigurationCustomFieldsSettings>()!,
            new FileSystem(),
            logger);

        await seeder.Seed(dataSeederOptions.ConfigurationCustomFieldsSettingsFilePath);
    }

    private async Task SeedStatusAsync()
    {
        var seeder = new ReferentialDataSeeder<StatusModel, int>(
            serviceProvider.GetService<IUpdateStatus>()!,
            new FileSystem(),
            logger);

        await seeder.Seed(dataSeederOptions.StatusFilePath);
    }

    private async Task SeedOperatorsAsync()
    {
        var seeder = new ReferentialDataSeeder<OperatorModel, int>(
            serviceProvider.GetService<IUpdateOperators>()!,
            new FileSystem(),
            logger);

        await seeder.Seed(dataSeederOptions.OperatorsFilePath);
    }

    private async Task SeedReasonsAsync()
    {
        var seeder = new ReferentialDataSeeder<ReasonModel, int>(
            serviceProvider.GetService<IUpdateReasons>()!,
            new FileSystem(),
            logger);

        await seeder.Seed(dataSeederOptions.ReasonsFilePath);
    }

    private async Task SeedUnitsAsync()
    {
        var seeder = new ReferentialDataSeeder<UnitModel, int>(
            serviceProvider.GetService<IUpdateUnits>()!,
            new FileSystem(),
            logger);

        await seeder.Seed(dataSeederOptions.UnitsFilePath);
    }

    private async Task SeedAssetTypesAsync()
    {
        var seeder = new ReferentialDataSeeder<AssetTypeModel, int>(
            serviceProvider.GetService<IUpdateAssetTypes>()!,
            new FileSystem(),
            logger);

        await seeder.Seed(dataSeederOptions.AssetTypesFilePath);
    }

    private async Task SeedConstraintsAsync()
    {
        // Constraints use a nullable int key, unlike the other int-keyed kinds.
        var seeder = new ReferentialDataSeeder<UpdateConstraintsInput, int?>(
            serviceProvider.GetService<IUpdateConstraints>()!,
            new FileSystem(),
            logger);

        await seeder.Seed(dataSeederOptions.ConstraintsFilePath);
    }
}
