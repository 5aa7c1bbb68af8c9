/*
 * Describes a function by dotted name and confirmation message, serializable and compared by both
 * strings, so a loaded copy equals the one saved.
 */
using System;

namespace Obtanix.Sid.Descriptors
{
    [Serializable]
    public class FunctionDescriptor
    {
        public FunctionDescriptor(String name, String confirmationMessage)
        {
            _name = name;
            _confirmationMessage = confirmationMessage;
        }

        public ParameterName Name
        {
            // A new ParameterName is built on each read from the stored string.
            get { return new ParameterName(_name); }
        }

        public String ConfirmationMessage
        {
            get { return _confirmationMessage; }
        }

        public override Boolean Equals(Object obj)
        {
            var other = obj as FunctionDescriptor;
            return other != null && String.Equals(_name, other._name) && String.Equals(_confirmationMessage, other._confirmationMessage);
        }

        /// <summary>
        /// The hash uses only the name, which agrees with Equals because equal descriptors have
        /// equal names.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return _name.GetHashCode();
        }

        private readonly String _name;
        private readonly String _confirmationMessage;
    }
}
