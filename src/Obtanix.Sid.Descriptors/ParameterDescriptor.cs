using System;

namespace Obtanix.Sid.Descriptors
{
    public class ParameterDescriptor
    {
        /// <summary>
        /// dataTypeDescriptor is a BooleanDescriptor, an EnumeratedIntegerDescriptor or the
        /// descriptor of another data type.
        /// </summary>
        public ParameterDescriptor(Object dataTypeDescriptor)
        {
            _dataTypeDescriptor = dataTypeDescriptor;
        }

        public Object DataTypeDescriptor
        {
            get { return _dataTypeDescriptor; }
        }

        private readonly Object _dataTypeDescriptor;
    }
}
