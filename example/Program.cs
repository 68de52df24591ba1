// Starts the module as the hosting runtime framework does: registers it, builds the services and
// runs every registered startup task once, then exits.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using OndeoSystems.Em2s.Runtime;
using Lordetro.Aquadvanced.Worksites.Application;
using Lordetro.Aquadvanced.Worksites.Infrastructure;

// The settings ship beside the program; the data paths in them are read from the current folder.
var builder = Host.CreateApplicationBuilder(new HostApplicationBuilderSettings
{
    Args = args,
    ContentRootPath = AppContext.BaseDirectory,
});
builder.Services.Configure<WorksiteOptions>(builder.Configuration.GetSection("Worksite"));

new RuntimeInitializationContext(builder.Services)
    .ConfigureWorksiteApplication()
    .ConfigureWorksiteInfrastructure();

using var host = builder.Build();
foreach (var startupTask in host.Services.GetServices<IStartupTask>())
{
    await startupTask.ExecuteAsync();
}
