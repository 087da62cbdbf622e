/*
 * Declares one asynchronous, cancellable operation that stores a new space.
 */
namespace Duende.Spaces;

public interface ISpaceAdmin
{
    Task CreateSpace(Space space, CancellationToken ct);
}
