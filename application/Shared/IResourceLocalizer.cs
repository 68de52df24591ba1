namespace Lordetro.Aquadvanced.Worksites.Shared.Services;

/// <summary>
/// Gives the localized text of a resource key for the resources of <typeparamref name="T"/>.
/// </summary>
public interface IResourceLocalizer<T>
{
    string GetValue(string key);
}
