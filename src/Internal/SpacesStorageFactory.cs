/*
 * Opens the storage pool for the current space: the default space goes straight to the default
 * pool, while any other space is looked up in the space store and its pool opened, with an
 * exception if the space is not found.
 */
using Duende.Storage.Internal;

namespace Duende.Spaces.Internal;

internal sealed class SpacesStorageFactory(IPooledStore pooledStore, ISpaceContextAccessor spaceContextAccessor, ISpaceStore spaceStore): IStorageFactory
{
    public async Task<IStorage> GetStorage(CancellationToken ct)
    {
        var currentSpaceId = spaceContextAccessor.GetSpaceIdOrDefault();
        if (SpaceId.Default == currentSpaceId)
        {
            // Having this returned when SpaceId.Default is required, otherwise,
            // we have an infinite loop
            return pooledStore.OpenPool(Duende.Storage.Internal.PoolId.Default);
        }
        
        // An unknown space and a space with no pool id both reach the throw.
        var poolId = (await spaceStore.TryGetSpace(currentSpaceId, ct))?.PoolId ?? throw new InvalidOperationException($"Space with id {currentSpaceId} not found.");
        return pooledStore.OpenPool(poolId.Value);
    }
}
