/*
 * Defines a non-negative integer pool identifier, with 0 as the default, that is written to and
 * read from JSON as a plain number.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Duende.Spaces;

[ValueOf<int>]
[JsonConverter(typeof(PoolIdJsonConverter))]
public partial record PoolId
{
    public static readonly PoolId Default = 0;
    
    internal static bool TryValidate(int value, out IReadOnlyList<string>? errors)
    {
        errors = null;

        // Zero passes, so Default is valid, while -1 yields a single error message and false.
        if (value < 0)
        {
            errors = new[] { "Pool ID must be non-negative." };
            return false;
        }

        return true;
    }
}

internal sealed class PoolIdJsonConverter : JsonConverter<PoolId>
{
    public override PoolId? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        // GetInt32 throws on non-numeric or out-of-range tokens.
        return PoolId.Load(reader.GetInt32());
    }

    public override void Write(Utf8JsonWriter writer, PoolId value, JsonSerializerOptions options)
    {
        writer.WriteNumberValue(value.Value);
    }
}
