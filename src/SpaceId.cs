/*
 * Identifies a space by its text value, with a shared "default" instance; ToString gives the bare
 * value.
 */
namespace Duende.Spaces;

public sealed record SpaceId(string Value)
{
    public static readonly SpaceId Default = new("default");

    public override string ToString() => Value;
}
