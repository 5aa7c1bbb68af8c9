using System;
using System.Linq;

namespace Obtanix.Sid.Descriptors
{
    /// <summary>
    /// Descriptors compare by what they hold, so a saved and loaded one equals the original.
    /// </summary>
    [Serializable]
    public class EnumerationDescriptor
    {
        public static readonly EnumerationDescriptor NullEnumerationDescriptor =
            new EnumerationDescriptor(String.Empty, new EnumerationElement[0]);

        public EnumerationDescriptor(String name, EnumerationElement[] elements)
        {
            _name = name;
            _elements = elements;
        }

        public ParameterName Name
        {
            get { return new ParameterName(_name); }
        }

        public EnumerationElement[] Elements
        {
            get { return _elements; }
        }

        /// <summary>
        /// The text of a value that is none of the elements, or null where there is none.
        /// </summary>
        public String ElseText
        {
            get { return _elseText; }
            set { _elseText = value; }
        }

        /// <summary>
        /// The localized object that every user of this descriptor shares. It is not saved.
        /// </summary>
        public Object Translations
        {
            get { return _translations; }
            set { _translations = value; }
        }

        public override Boolean Equals(Object obj)
        {
            var other = obj as EnumerationDescriptor;
            return other != null && String.Equals(_name, other._name) && String.Equals(_elseText, other._elseText) && _elements.SequenceEqual(other._elements);
        }

        public override Int32 GetHashCode()
        {
            return _name.GetHashCode();
        }

        [Serializable]
        public class EnumerationElement
        {
            public EnumerationElement(String name, Int32 value)
            {
                _name = name;
                _value = value;
            }

            public String Name
            {
                get { return _name; }
            }

            public override Boolean Equals(Object obj)
            {
                var other = obj as EnumerationElement;
                return other != null && String.Equals(_name, other._name) && _value == other._value;
            }

            public override Int32 GetHashCode()
            {
                return _name.GetHashCode() ^ _value;
            }

            private readonly String _name;
            private readonly Int32 _value;
        }

        private readonly String _name;
        private readonly EnumerationElement[] _elements;
        private String _elseText;
        [NonSerialized]
        private Object _translations;
    }
}
