using System;

namespace Obtanix.Sid.Descriptors
{
    /// <summary>
    /// Each event holds one constant value for each constant attribute.
    /// </summary>
    [Serializable]
    public class EventStatusDescriptor
    {
        public EventStatusDescriptor(String name, EventDescriptor[] events)
        {
            _name = name;
            _events = events;
        }

        public ParameterName Name
        {
            get { return new ParameterName(_name); }
        }

        public EventDescriptor[] Events
        {
            get { return _events; }
        }

        /// <summary>
        /// An eventId that is none of Events throws NullReferenceException.
        /// </summary>
        public TextValue ConstantAttributeValue(Int32 eventId, AttributeDescriptor attribute)
        {
            EventDescriptor found = Array.Find(_events, e => e.Identifier == eventId);
            return new TextValue(found.ConstantValues[attribute.Index]);
        }

        [Serializable]
        public class EventDescriptor
        {
            public EventDescriptor(Int32 identifier, params String[] constantValues)
            {
                _identifier = identifier;
                _constantValues = constantValues;
            }

            public Int32 Identifier
            {
                get { return _identifier; }
            }

            internal String[] ConstantValues
            {
                get { return _constantValues; }
            }

            private readonly Int32 _identifier;
            private readonly String[] _constantValues;
        }

        /// <summary>
        /// A constant attribute: index is the position of its value in each event's constant
        /// values.
        /// </summary>
        public class AttributeDescriptor
        {
            public AttributeDescriptor(Int32 index)
            {
                _index = index;
            }

            internal Int32 Index
            {
                get { return _index; }
            }

            private readonly Int32 _index;
        }

        private readonly String _name;
        private readonly EventDescriptor[] _events;
    }
}
