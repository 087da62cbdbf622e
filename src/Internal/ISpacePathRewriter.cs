/*
 * Declares an internal marker interface with no members.
 */
namespace Duende.Spaces.Internal;

internal interface ISpacePathRewriter;
