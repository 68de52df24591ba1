/*
 * Holds the last referential set given to each updater in memory. The generic base copies the
 * items into a list on Execute and logs the count, replacing any earlier set whole. The concrete
 * classes only fix the item type and pass a typed logger, so each log line carries its own
 * category and use-case name.
 */
using Microsoft.Extensions.Logging;

namespace Lordetro.Aquadvanced.Worksites.Application.UseCases;

/// <summary>
/// Keeps in memory the last referential set it was given, replacing the one before.
/// </summary>
public abstract class UpdateReferentialData<TReferentialData, TKey> : IUpdateReferentialData<TReferentialData, TKey>
    where TReferentialData : IReferentialData<TKey>
{
    private readonly ILogger logger;

    protected UpdateReferentialData(ILogger logger)
    {
        this.logger = logger;
    }

    /// <summary>
    /// Null until the first Execute, so a set whose seeding never ran stays null rather than empty;
    /// the seeding test asserts exactly that.
    /// </summary>
    public IReadOnlyList<TReferentialData>? Items { get; private set; }

    public Task Execute(IEnumerable<TReferentialData> referentialData)
    {
        // ToList enumerates the sequence once, so a lazy query runs here and later changes to the
        // caller's list don't reach Items; a null argument throws ArgumentNullException.
        Items = referentialData.ToList();
        logger.LogInformation("{UseCase} updated with {Count} items", GetType().Name, Items.Count);
        // Nothing is awaited, so the returned task is already complete.
        return Task.CompletedTask;
    }
}

public class UpdateWorksiteCustomFieldsSettings : UpdateReferentialData<UpdateCustomFieldsSettingsInput, string>, IUpdateWorksiteCustomFieldsSettings
{
    public UpdateWorksiteCustomFieldsSettings(ILogger<UpdateWorksiteCustomFieldsSettings> logger) : base(logger) { }
}

public class UpdateConfigurationCustomFieldsSettings : UpdateReferentialData<UpdateCustomFieldsSettingsInput, string>, IUpdateConfigurationCustomFieldsSettings
{
    public UpdateConfigurationCustomFieldsSettings(ILogger<UpdateConfigurationCustomFieldsSettings> logger) : base(logger) { }
}

public class UpdateStatus : UpdateReferentialData<StatusModel, int>, IUpdateStatus
{
    public UpdateStatus(ILogger<UpdateStatus> logger) : base(logger) { }
}

public class UpdateOperators : UpdateReferentialData<OperatorModel, int>, IUpdateOperators
{
    public UpdateOperators(ILogger<UpdateOperators> logger) : base(logger) { }
}

public class UpdateReasons : UpdateReferentialData<ReasonModel, int>, IUpdateReasons
{
    public UpdateReasons(ILogger<UpdateReasons> logger) : base(logger) { }
}

public class UpdateUnits : UpdateReferentialData<UnitModel, int>, IUpdateUnits
{
    public UpdateUnits(ILogger<UpdateUnits> logger) : base(logger) { }
}

public class UpdateAssetTypes : UpdateReferentialData<AssetTypeModel, int>, IUpdateAssetTypes
{
    public UpdateAssetTypes(ILogger<UpdateAssetTypes> logger) : base(logger) { }
}

public class UpdateConstraints : UpdateReferentialData<UpdateConstraintsInput, int?>, IUpdateConstraints
{
    public UpdateConstraints(ILogger<UpdateConstraints> logger) : base(logger) { }
}
