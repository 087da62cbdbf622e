/*
 * Holds the category name that AddSpaces maps to the default storage instance.
 */
namespace Duende.Spaces;

public static class SpacesCategoryExtensions
{
    public const string Spaces = "Spaces";
}
