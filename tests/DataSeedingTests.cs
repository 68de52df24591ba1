/*
 * Checks end to end that the startup tasks load each referential file into its updater. The test
 * writes JSON files to a fresh temporary folder, points the options at them, runs every registered
 * startup task once, then reads each updater's Items back through its singleton. A missing file
 * and a truncated one must leave their sets null while the others still load.
 */
using Microsoft.Extensions.DependencyInjection;
using OndeoSystems.Em2s.Runtime;
using Lordetro.Aquadvanced.Worksites.Application.UseCases;

namespace Lordetro.Aquadvanced.Worksites.Infrastructure.Tests;

public class DataSeedingTests : IDisposable
{
    /// <summary>
    /// xUnit creates one instance per test and calls Dispose after it, so each test gets its own
    /// folder, deleted with its files.
    /// </summary>
    private readonly string folder = Directory.CreateTempSubdirectory().FullName;

    public void Dispose() => Directory.Delete(folder, true);

    private string Write(string name, string json)
    {
        var path = Path.Combine(folder, name);
        File.WriteAllText(path, json);
        return path;
    }

    [Fact]
    public async Task Startup_task_seeds_each_set_and_skips_missing_or_unparsable_files()
    {
        using var provider = WorksiteServices.Build(options =>
        {
            var paths = options.DataSeeder;
            paths.WorksiteCustomFieldsSettingsFilePath = Write("worksite.json",
                """[{ "Id": "depth", "Label": "Depth", "Type": "number", "Size": 6, "Value": { "unit": "m", "max": 12 } }, { "Id": "note" }]""");
            // Never written, to exercise the missing-file case.
            paths.ConfigurationCustomFieldsSettingsFilePath = Path.Combine(folder, "missing.json");
            // Truncated JSON, so parsing fails and the status set stays unset.
            paths.StatusFilePath = Write("status.json", """[{ "Id": """);
            paths.OperatorsFilePath = Write("operators.json", """[{ "Id": 1 }, { "Id": 2 }]""");
            paths.ReasonsFilePath = Write("reasons.json", """[{ "Id": 3 }]""");
            paths.UnitsFilePath = Write("units.json", """[{ "Id": 4 }]""");
            paths.AssetTypesFilePath = Write("asset-types.json", """[{ "Id": 5 }]""");
            paths.ConstraintsFilePath = Write("constraints.json", """[{ "Id": null }, { "Id": 6 }]""");
        });

        // Runs the tasks in resolution order, as the example program does.
        foreach (var startupTask in provider.GetServices<IStartupTask>())
        {
            await startupTask.ExecuteAsync();
        }

        Assert.Collection(((UpdateWorksiteCustomFieldsSettings)provider.GetRequiredService<IUpdateWorksiteCustomFieldsSettings>()).Items!,
            customField =>
            {
                Assert.Equal(("depth", "Depth", "number", 6), (customField.Id, customField.Label, customField.Type, customField.Size));
                // The nested object arrives as its compact JSON text in the string Value.
                Assert.Equal("""{"unit":"m","max":12}""", customField.Value);
            },
            customField => Assert.Equal(("note", null), (customField.Id, customField.Value)));
        // Null, not empty: Execute was never called for the missing file or the unparsable one.
        Assert.Null(((UpdateConfigurationCustomFieldsSettings)provider.GetRequiredService<IUpdateConfigurationCustomFieldsSettings>()).Items);
        Assert.Null(((UpdateStatus)provider.GetRequiredService<IUpdateStatus>()).Items);
        Assert.Equal([1, 2], ((UpdateOperators)provider.GetRequiredService<IUpdateOperators>()).Items!.Select(item => item.Id));
        Assert.Equal([3], ((UpdateReasons)provider.GetRequiredService<IUpdateReasons>()).Items!.Select(item => item.Id));
        Assert.Equal([4], ((UpdateUnits)provider.GetRequiredService<IUpdateUnits>()).Items!.Select(item => item.Id));
        Assert.Equal([5], ((UpdateAssetTypes)provider.GetRequiredService<IUpdateAssetTypes>()).Items!.Select(item => item.Id));
        // A null key is kept in order, not dropped.
        Assert.Equal([null, 6], ((UpdateConstraints)provider.GetRequiredService<IUpdateConstraints>()).Items!.Select(item => item.Id));
    }
}
