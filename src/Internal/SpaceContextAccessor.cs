namespace Duende.Spaces.Internal;

internal sealed class SpaceContextAccessor : ISpaceContextAccessor
{
    // Each async flow, such as a request, keeps its own space.
    private readonly AsyncLocal<SpaceId?> _current = new();

    public SpaceId? CurrentSpaceId
    {
        get => _current.Value;
        set => _current.Value = value;
    }

    public SpaceId GetSpaceIdOrDefault() => CurrentSpaceId ?? SpaceId.Default;
}
