/*
 * Declares an asynchronous lookup that may yield no space for an id.
 */
namespace Duende.Spaces;

public interface ISpaceStore
{
    Task<Space?> TryGetSpace(SpaceId spaceId, CancellationToken ct);
}
