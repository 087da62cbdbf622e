/*
 * Declares a public sealed options class with no members.
 */
namespace Duende.Spaces;

public sealed class SpacesOptions;
