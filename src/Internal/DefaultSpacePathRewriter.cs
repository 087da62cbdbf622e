/*
 * Declares an internal sealed ISpacePathRewriter implementation with no members.
 */
namespace Duende.Spaces.Internal;

internal sealed class DefaultSpacePathRewriter : ISpacePathRewriter;
