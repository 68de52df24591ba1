/*
 * Adapts the Microsoft IStringLocalizer for T to IResourceLocalizer, returning the localized
 * string for a key.
 */
using Microsoft.Extensions.Localization;
using Lordetro.Aquadvanced.Worksites.Shared.Services;

namespace Lordetro.Aquadvanced.Worksites.Infrastructure;

public class MicrosoftResourceLocalizer<T> : IResourceLocalizer<T> where T : class
{
    private readonly IStringLocalizer<T> localizer;

    public MicrosoftResourceLocalizer(IStringLocalizer<T> localizer)
    {
        this.localizer = localizer;
    }

    public string GetValue(string key)
    {
        // The LocalizedString returned by the indexer converts implicitly to its string value.
        return localizer[key];
    }
}
