// Stands in for ProcessParameter of Bralerio's shared library, which is not published: a named value.
namespace Bralerio.Shared.Report
{
    public class ProcessParameter
    {
        public ProcessParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }
    }
}
