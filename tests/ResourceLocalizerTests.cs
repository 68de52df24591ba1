/*
 * Checks that the localizer resolved for this test class returns a key's text from the class's
 * resources, and the key itself when no resource has it.
 */
using Microsoft.Extensions.DependencyInjection;
using Lordetro.Aquadvanced.Worksites.Shared.Services;

namespace Lordetro.Aquadvanced.Worksites.Infrastructure.Tests;

/// <summary>
/// Reads its own resources, in ResourceLocalizerTests.resx beside this file.
/// </summary>
public class ResourceLocalizerTests
{
    [Fact]
    public void GetValue_returns_the_resource_value_or_else_the_key()
    {
        using var provider = WorksiteServices.Build();
        // The type argument picks whose resources are read.
        var localizer = provider.GetRequiredService<IResourceLocalizer<ResourceLocalizerTests>>();

        Assert.Equal("Worksite closed", localizer.GetValue("WorksiteClosed"));
        Assert.Equal("Unknown", localizer.GetValue("Unknown"));
    }
}
