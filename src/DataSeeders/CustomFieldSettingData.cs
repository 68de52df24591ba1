/*
 * Maps seed JSON for custom field settings into UpdateCustomFieldsSettingsInput. The converter
 * reads each JSON element into the CustomFieldSettingData shape, copies its fields across and
 * turns the free-form Value object into a compact JSON string. It only supports reading; writing
 * throws.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Lordetro.Aquadvanced.Worksites.Application.UseCases;

namespace Lordetro.Aquadvanced.Worksites.Infrastructure.DataSeeders;

internal class CustomFieldSettingData
{
    public string? Id { get; set; }
    public string? Label { get; set; }
    public string? Type { get; set; }
    public int? Size { get; set; }
    /// <summary>
    /// Held as a JObject so any nested JSON shape is accepted; the converter later flattens it to a
    /// string.
    /// </summary>
    public JObject? Value { get; set; }
}

internal class CustomFieldSettingDataJsonConverter : JsonConverter<UpdateCustomFieldsSettingsInput>
{
    public override void WriteJson(JsonWriter writer, UpdateCustomFieldsSettingsInput? value, JsonSerializer serializer)
    {
        // Only deserialization is supported, so serializing an input with this converter
        // registered throws.
        throw new NotSupportedException();
    }

    public override UpdateCustomFieldsSettingsInput? ReadJson(JsonReader reader, Type objectType, UpdateCustomFieldsSettingsInput? existingValue, bool hasExistingValue, JsonSerializer serializer)
    {
        var jsonObject = JToken.Load(reader);
        var customFieldSetting = jsonObject.ToObject<CustomFieldSettingData>()!;

        return new UpdateCustomFieldsSettingsInput
        {
            Id = customFieldSetting.Id,
            Label = customFieldSetting.Label,
            Size = customFieldSetting.Size,
            Type = customFieldSetting.Type,
            Value = customFieldSetting.Value?.ToString(Formatting.None),
        };
    }
}
