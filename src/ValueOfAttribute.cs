namespace Duende.Spaces;

// Marks the value types that a generator would complete; PoolId's part is written by hand.
internal sealed class ValueOfAttribute<T> : Attribute;
