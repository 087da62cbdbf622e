/*
 * Keeps spaces as SpaceDso.V1 rows in the management storage under "space/" plus the id, and
 * rebuilds Space records from them on lookup.
 */
namespace Duende.Spaces.Internal.Storage;

internal sealed class SpaceRepository(ManagementStorageAccessor managementStorage)
{
    /// <summary>
    /// A missing key or a row of another type under that key gives null; a stored negative pool id
    /// makes Load throw.
    /// </summary>
    public Task<Space?> Find(SpaceId spaceId, CancellationToken ct) =>
        Task.FromResult(managementStorage.GetStorage().Rows.TryGetValue(Key(spaceId), out var row) && row is SpaceDso.V1 dso
            ? new Space(new SpaceId(dso.SpaceId), PoolId.Load(dso.PoolId))
            : null);

    public Task Save(Space space, CancellationToken ct)
    {
        // Assigning by indexer replaces any row already under that key, so saving a duplicate id
        // overwrites it.
        managementStorage.GetStorage().Rows[Key(space.Id)] = new SpaceDso.V1(space.Id.Value, space.PoolId.Value);
        return Task.CompletedTask;
    }

    // The management storage holds other rows too, so the spaces' keys carry a prefix.
    private static string Key(SpaceId spaceId) => $"space/{spaceId.Value}";
}
