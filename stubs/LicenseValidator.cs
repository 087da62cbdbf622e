// Stand-in for the validator of the private licensing package, which is its maker's and is not
// used here. Nothing calls it, so it has no members.
namespace Duende.Private.Licencing.V2;

public sealed class LicenseValidator;
