// Stands in for Bralerio's shared library, which is not published: namespaces that src/ imports
// and uses nothing from.
namespace Bralerio.Shared.CommonLibrary.Logging
{
}

namespace Bralerio.Shared.VMGold.Common
{
}

namespace Bralerio.Shared.VMGold.NL.Policy
{
}
