/*
 * Exposes a settable, nullable current space id and a method that always returns an id.
 */
namespace Duende.Spaces;

public interface ISpaceContextAccessor
{
    SpaceId? CurrentSpaceId { get; set; }

    SpaceId GetSpaceIdOrDefault();
}
