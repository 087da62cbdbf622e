namespace Duende.Spaces;

// Written by hand in place of what the ValueOf generator would make.
public partial record PoolId
{
    private PoolId(int value) => Value = value;

    public int Value { get; }

    public static PoolId Load(int value) =>
        TryValidate(value, out var errors) ? new PoolId(value) : throw new ArgumentException(string.Join(" ", errors!));

    public static implicit operator PoolId(int value) => Load(value);

    public override string ToString() => Value.ToString();
}
