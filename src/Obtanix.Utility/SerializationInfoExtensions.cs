/*
 * Tells whether a SerializationInfo has an entry of the given name by scanning its entries in
 * order with a case-sensitive comparison; an empty info gives false.
 */
using System;
using System.Runtime.Serialization;

namespace Obtanix.Utility
{
    public static class SerializationInfoExtensions
    {
        public static Boolean Exists(this SerializationInfo info, String name)
        {
            foreach (SerializationEntry entry in info)
            {
                if (entry.Name == name)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
