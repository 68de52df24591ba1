// Stand-in for the hosting runtime framework's argument checks: only what the module calls.
namespace OndeoSystems.Em2s;

public static class ValidationHelper
{
    public static void IsNotNull(object? value, string name)
    {
        if (value is null) { throw new ArgumentNullException(name); }
    }

    public static void IsValidId(Guid id, string name)
    {
        if (id == Guid.Empty) { throw new ArgumentException("The id must not be empty.", name); }
    }
}
