namespace Obtanix.Sid.Descriptors
{
    /// <summary>
    /// The data type of an integer parameter whose values are the elements of an enumeration.
    /// </summary>
    public class EnumeratedIntegerDescriptor
    {
        public EnumeratedIntegerDescriptor(EnumerationDescriptor enumeration)
        {
            _enumeration = enumeration;
        }

        public EnumerationDescriptor Enumeration
        {
            get { return _enumeration; }
        }

        private readonly EnumerationDescriptor _enumeration;
    }
}
