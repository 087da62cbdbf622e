/*
 * Declares an internal sealed class with no members or behaviour.
 */
namespace Duende.Spaces.Internal.Licensing;

internal sealed class SpacesLicenseValidator;
