/*
 * Connects the retriever to an update use case. Seed loads the file at the given path and, when
 * items come back, passes the whole sequence to the use case's Execute in one call. Each call
 * creates a new retriever that uses this seeder's file system and logger.
 */
using Microsoft.Extensions.Logging;
using Lordetro.Aquadvanced.Worksites.Application.UseCases;
using System.IO.Abstractions;

namespace Lordetro.Aquadvanced.Worksites.Infrastructure.DataSeeders
{
    internal class ReferentialDataSeeder<TReferentialData, TKey>
        where TReferentialData : IReferentialData<TKey>
    {
        private readonly IUpdateReferentialData<TReferentialData, TKey> updateReferentialData;
        private readonly IFileSystem fileSystem;
        private readonly ILogger logger;

        public ReferentialDataSeeder(IUpdateReferentialData<TReferentialData, TKey> updateReferentialData, IFileSystem fileSystem, ILogger logger)
        {
            this.updateReferentialData = updateReferentialData;
            this.fileSystem = fileSystem;
            this.logger = logger;
        }

        public async Task Seed(string filePath)
        {
            var retriever = new ReferentialDataRetriever<TReferentialData, TKey>(fileSystem, logger);
            var referentialDataDetails = await retriever.Retrieve(filePath);

            // Null means the file was missing or could not be mapped and has already been logged;
            // an empty list still reaches the use case.
            if (referentialDataDetails != null)
            {
                await updateReferentialData.Execute(referentialDataDetails);
            }
        }
    }
}
