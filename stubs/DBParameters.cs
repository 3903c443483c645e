// Stands in for DBParameters of Bralerio's shared library, which is not published: the DBParameter
// values of one call, in the order they were added.
using System.Collections.Generic;

namespace Bralerio.Shared
{
    public class DBParameters : List<DBParameter>
    {
    }
}
