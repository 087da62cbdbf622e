/*
 * Pairs a space's id with the id of the storage pool that holds its data.
 */
namespace Duende.Spaces;

public sealed record Space(SpaceId Id, PoolId PoolId);
