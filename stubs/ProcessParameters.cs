// Stands in for ProcessParameters of Bralerio's shared library, which is not published: the ProcessParameter
// values of one call, in the order they were added.
using System.Collections.Generic;

namespace Bralerio.Shared.Report
{
    public class ProcessParameters : List<ProcessParameter>
    {
    }
}
