/*
 * Defines version one of the stored space row: the id as text and the pool as an integer.
 */
namespace Duende.Spaces.Internal.Storage;

internal static class SpaceDso
{
    internal sealed record V1(string SpaceId, int PoolId);
}
