/*
 * Contracts for replacing a referential set whose items each expose a key, with one marker
 * interface per set. The markers let dependency injection resolve each set's updater separately,
 * even where two sets share item and key types.
 */
namespace Lordetro.Aquadvanced.Worksites.Application.UseCases;

public interface IReferentialData<TKey>
{
    /// <summary>
    /// For an unconstrained value-type key such as int, TKey? stays plain int, so only an int? key
    /// admits null.
    /// </summary>
    TKey? Id { get; }
}

/// <summary>
/// Replaces one referential set with the given items.
/// </summary>
public interface IUpdateReferentialData<TReferentialData, TKey>
    where TReferentialData : IReferentialData<TKey>
{
    Task Execute(IEnumerable<TReferentialData> referentialData);
}

public interface IUpdateWorksiteCustomFieldsSettings : IUpdateReferentialData<UpdateCustomFieldsSettingsInput, string> { }
/// <summary>
/// Same generic base as the worksite one; only the marker keeps the two apart.
/// </summary>
public interface IUpdateConfigurationCustomFieldsSettings : IUpdateReferentialData<UpdateCustomFieldsSettingsInput, string> { }
public interface IUpdateStatus : IUpdateReferentialData<StatusModel, int> { }
public interface IUpdateOperators : IUpdateReferentialData<OperatorModel, int> { }
public interface IUpdateReasons : IUpdateReferentialData<ReasonModel, int> { }
public interface IUpdateUnits : IUpdateReferentialData<UnitModel, int> { }
public interface IUpdateAssetTypes : IUpdateReferentialData<AssetTypeModel, int> { }
/// <summary>
/// The key is nullable because constraint items may come without an id.
/// </summary>
public interface IUpdateConstraints : IUpdateReferentialData<UpdateConstraintsInput, int?> { }
