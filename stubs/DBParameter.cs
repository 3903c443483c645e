// Stands in for DBParameter of Bralerio's shared library, which is not published: a named value.
namespace Bralerio.Shared
{
    public class DBParameter
    {
        public DBParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }
    }
}
