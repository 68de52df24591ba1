/*
 * Item types of the referential sets. Each carries only the key that IReferentialData requires,
 * except the custom field settings, which also carry a label, type, size and value.
 */
namespace Lordetro.Aquadvanced.Worksites.Application.UseCases;

public class StatusModel : IReferentialData<int>
{
    public int Id { get; set; }
}

public class OperatorModel : IReferentialData<int>
{
    public int Id { get; set; }
}

public class ReasonModel : IReferentialData<int>
{
    public int Id { get; set; }
}

public class UnitModel : IReferentialData<int>
{
    public int Id { get; set; }
}

public class AssetTypeModel : IReferentialData<int>
{
    public int Id { get; set; }
}

public class UpdateConstraintsInput : IReferentialData<int?>
{
    public int? Id { get; set; }
}

public class UpdateCustomFieldsSettingsInput : IReferentialData<string>
{
    public string? Id { get; set; }
    public string? Label { get; set; }
    public string? Type { get; set; }
    public int? Size { get; set; }
    /// <summary>
    /// The seeding test shows a nested JSON object stored here as its compact JSON text.
    /// </summary>
    public string? Value { get; set; }
}
