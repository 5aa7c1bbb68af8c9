/*
 * Wraps one string; AsString hands it back unchanged, null included.
 */
using System;

namespace Obtanix.Sid
{
    public class TextValue
    {
        public TextValue(String text)
        {
            _text = text;
        }

        public String AsString()
        {
            return _text;
        }

        private readonly String _text;
    }
}
