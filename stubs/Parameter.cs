// Stands in for Parameter of Bralerio's shared library, which is not published: a named value.
namespace Bralerio.Shared.VMGold.NL
{
    public class Parameter
    {
        public Parameter(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }
    }
}
