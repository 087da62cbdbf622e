/*
 * Declares an internal sealed class with no members.
 */
namespace Duende.Spaces;

internal sealed class SpaceRouting;
