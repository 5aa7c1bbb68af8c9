/*
 * Helpers shared by the tests. They build the enumeration "Drive.Speed" and a
 * LocalizedEventStatusConstantString over "Drive.Alarm", and they save and load a value with
 * BinaryFormatter. The assembly attribute turns off parallel runs across the whole test assembly,
 * since every test changes the same static provider.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Obtanix.Sid.Descriptors;
using Xunit;

// LocalizationProvider is static: no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obtanix.Localize.Tests
{
    internal static class Descriptors
    {
        /// <summary>
        /// A new descriptor each call, so no test sees another's cached LocalizedEnumeration.
        /// </summary>
        public static EnumerationDescriptor Speed()
        {
            // Low is 0 and High is 1; ElseText gives the text for any other value.
            var speed = new EnumerationDescriptor("Drive.Speed", new[]
                                                                 {
                                                                     new EnumerationDescriptor.EnumerationElement("Low", 0),
                                                                     new EnumerationDescriptor.EnumerationElement("High", 1)
                                                                 });
            speed.ElseText = "Other";
            return speed;
        }

        /// <summary>
        /// Events 1 and 4 share "Off"; "Alarm" has no row in the stand-in add-in's table and
        /// "Overload" no fr-FR text.
        /// </summary>
        public static LocalizedEventStatusConstantString States()
        {
            var alarm = new EventStatusDescriptor("Drive.Alarm", new[]
                                                                 {
                                                                     new EventStatusDescriptor.EventDescriptor(1, "Off"),
                                                                     new EventStatusDescriptor.EventDescriptor(2, "Alarm"),
                                                                     new EventStatusDescriptor.EventDescriptor(3, "On"),
                                                                     new EventStatusDescriptor.EventDescriptor(4, "Off"),
                                                                     new EventStatusDescriptor.EventDescriptor(5, "Overload")
                                                                 });
            // Attribute index 0 picks each event's only constant value.
            return new LocalizedEventStatusConstantString(alarm, new EventStatusDescriptor.AttributeDescriptor(0));
        }

        /// <summary>
        /// Writes value to memory and reads it back as a new object graph. Tests compare the result
        /// by Equals, or by Same where a singleton must survive loading.
        /// </summary>
        public static T RoundTrip<T>(T value)
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, value);
                // Deserialize reads from the current position, which after Serialize is the end of
                // the stream.
                stream.Position = 0;
                // The cast throws if the stream holds another type; RoundTrip<Object> serves where
                // the written object's type differs from the type it loads as.
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
