using System;

namespace Obtanix.Sid
{
    /// <summary>
    /// A dotted name such as "Drive.Speed". Its parts are the context that a localization add-in
    /// gets with each text.
    /// </summary>
    public class ParameterName
    {
        public ParameterName(String name)
        {
            _name = name;
        }

        public String[] AsArray
        {
            get { return _name.Split('.'); }
        }

        private readonly String _name;
    }
}
