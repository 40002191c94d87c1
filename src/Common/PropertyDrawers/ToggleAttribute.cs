using UnityEngine;

namespace Zalvevex.Common.PropertyDrawers
{
    // Shows the field in the inspector only while the named field holds one of the values (or is true).
    public class ToggleAttribute : PropertyAttribute
    {
        public readonly string field;
        public readonly string[] values;

        public ToggleAttribute(string field) : this(field, new string[0])
        {
        }

        public ToggleAttribute(string field, string value) : this(field, new[] { value })
        {
        }

        public ToggleAttribute(string field, string[] values)
        {
            this.field = field;
            this.values = values;
        }
    }
}
