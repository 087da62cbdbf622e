/*
 * Creates a space by saving it through the repository, which overwrites any space with that id.
 */
using Duende.Spaces.Internal.Storage;

namespace Duende.Spaces.Internal;

internal sealed class SpaceAdmin(SpaceRepository repository) : ISpaceAdmin
{
    public Task CreateSpace(Space space, CancellationToken ct) => repository.Save(space, ct);
}
