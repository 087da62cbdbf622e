/*
 * Looks up a space through the repository, giving null when no space row exists under its id.
 */
using Duende.Spaces.Internal.Storage;

namespace Duende.Spaces.Internal;

internal sealed class SpaceStore(SpaceRepository repository) : ISpaceStore
{
    public Task<Space?> TryGetSpace(SpaceId spaceId, CancellationToken ct) => repository.Find(spaceId, ct);
}
