namespace Lordetro.Aquadvanced.Worksites.Application;

/// <summary>
/// Settings of the worksites module.
/// </summary>
public class WorksiteOptions
{
    public DataSeederOptions DataSeeder { get; set; } = new();
}

/// <summary>
/// Paths of the referential JSON files seeded at startup.
/// </summary>
public class DataSeederOptions
{
    public string WorksiteCustomFieldsSettingsFilePath { get; set; } = string.Empty;
    public string ConfigurationCustomFieldsSettingsFilePath { get; set; } = string.Empty;
    public string StatusFilePath { get; set; } = string.Empty;
    public string OperatorsFilePath { get; set; } = string.Empty;
    public string ReasonsFilePath { get; set; } = string.Empty;
    public string UnitsFilePath { get; set; } = string.Empty;
    public string AssetTypesFilePath { get; set; } = string.Empty;
    public string ConstraintsFilePath { get; set; } = string.Empty;
}
