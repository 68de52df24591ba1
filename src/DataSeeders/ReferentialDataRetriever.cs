/*
 * Reads a referential data file and uses Newtonsoft.Json to deserialize it into a sequence of
 * items of the requested type. A missing file or a JSON mapping failure is logged and returned as
 * null, which callers treat as nothing to seed.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Lordetro.Aquadvanced.Worksites.Application.UseCases;
using System.IO.Abstractions;

namespace Lordetro.Aquadvanced.Worksites.Infrastructure.DataSeeders
{
    internal class ReferentialDataRetriever<TReferentialData, TKey>
        where TReferentialData : IReferentialData<TKey>
    {
        private readonly IFileSystem fileSystem;
        private readonly ILogger logger;

        public ReferentialDataRetriever(IFileSystem fileSystem, ILogger logger)
        {
            this.fileSystem = fileSystem;
            this.logger = logger;
        }

        public async Task<IEnumerable<TReferentialData>?> Retrieve(string referentialDataFilePath)
        {
            if (!fileSystem.File.Exists(referentialDataFilePath))
            {
                logger.LogError("Referential data file not found at path : " + referentialDataFilePath);
                return null;
            }

            var content = await fileSystem.File.ReadAllTextAsync(referentialDataFilePath);
            IEnumerable<TReferentialData>? items;
            // The custom field converter is registered for every kind, but it only applies where
            // the target type is UpdateCustomFieldsSettingsInput, so other kinds deserialize
            // normally.
            var jsonSerializerSettings = new JsonSerializerSettings
            {
                Converters = { new CustomFieldSettingDataJsonConverter() },
            };

            try
            {
                // A file whose content is just null also yields null here; failures while reading
                // the file above are not caught by this method.
                items = JsonConvert.DeserializeObject<IEnumerable<TReferentialData>>(content, jsonSerializerSettings);
            }
            catch (Exception ex)
            {
                logger.LogError("Unable to map JSON of referential data. Exception : " + ex.Message);
                return null;
            }

            return items;
        }
    }
}
