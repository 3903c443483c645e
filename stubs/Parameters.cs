// Stands in for Parameters of Bralerio's shared library, which is not published: the Parameter
// values of one call, in the order they were added.
using System.Collections.Generic;

namespace Bralerio.Shared.VMGold.NL
{
    public class Parameters : List<Parameter>
    {
    }
}
