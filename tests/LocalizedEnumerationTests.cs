/*
 * Tests LocalizedEnumeration: when Get shares, keeps or replaces an instance for a descriptor or
 * parameter. They also cover how element names and the else text show in ToString and map between
 * display and writable values, and how setting the else index raises Changed. Saved instances are
 * loaded both in the current layout and in the older one written by OlderLocalizedEnumeration
 * through ISerializable.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Obtanix.Sid.Descriptors;
using Xunit;

namespace Obtanix.Localize.Tests
{
    public class LocalizedEnumerationTests
    {
        [Fact]
        public void EnumeratedParameterSharesOneInstanceAndShowsElementsAndElseText()
        {
            EnumerationDescriptor speed = Descriptors.Speed();
            LocalizedEnumeration enumeration = LocalizedEnumeration.Get(new ParameterDescriptor(new EnumeratedIntegerDescriptor(speed)));

            // Get by parameter and Get by the same descriptor return one instance.
            Assert.Same(enumeration, LocalizedEnumeration.Get(speed));
            Assert.True(enumeration.CanLocalize);
            Assert.Equal("Low, High : Other", enumeration.ToString());
            // ToString reads ElseText on each call, so clearing it after Get drops the " : Other"
            // part.
            speed.ElseText = null;
            Assert.Equal("Low, High", enumeration.ToString());
        }

        [Fact]
        public void BooleanAndOtherParametersGetTheirOwnEnumerations()
        {
            LocalizedEnumeration boolean = LocalizedEnumeration.Get(new ParameterDescriptor(new BooleanDescriptor()));
            LocalizedEnumeration existing = LocalizedEnumeration.Get(Descriptors.Speed());
            var other = new ParameterDescriptor(null);

            Assert.Equal("True, False", boolean.ToString());
            // Separate BooleanDescriptor parameters share one instance, shown as "True, False".
            Assert.Same(boolean, LocalizedEnumeration.Get(new ParameterDescriptor(new BooleanDescriptor())));
            // A parameter with a null data type gets the NullLocalizedEnumeration singleton, which
            // cannot localize.
            Assert.Same(LocalizedEnumeration.NullLocalizedEnumeration, LocalizedEnumeration.Get(other));
            Assert.False(LocalizedEnumeration.Get(other).CanLocalize);
            // With a parameter that has no enumeration, Get keeps the existing instance, or
            // returns null when there is none.
            Assert.Same(existing, LocalizedEnumeration.Get(existing, other));
            Assert.Null(LocalizedEnumeration.Get(null, other));
        }

        [Fact]
        public void ExistingInstanceIsKeptOnlyWhileItsDescriptorIsEqual()
        {
            LocalizedEnumeration loaded = Descriptors.RoundTrip(LocalizedEnumeration.Get(Descriptors.Speed()));
            EnumerationDescriptor equal = Descriptors.Speed();
            EnumerationDescriptor other = Descriptors.Speed();
            other.ElseText = "Stop";

            // The loaded instance's descriptor equals a fresh one by content, so it is kept.
            Assert.Same(loaded, LocalizedEnumeration.Get(loaded, new ParameterDescriptor(new EnumeratedIntegerDescriptor(equal))));
            // A different ElseText makes the descriptors unequal, so the shared instance for the
            // new descriptor replaces it.
            Assert.Same(LocalizedEnumeration.Get(other), LocalizedEnumeration.Get(loaded, other));
            Assert.Same(LocalizedEnumeration.Get(equal), LocalizedEnumeration.Get(null, equal));
        }

        [Fact]
        public void DisplayValuesMapBackToWritableValues()
        {
            EnumerationDescriptor speed = Descriptors.Speed();
            LocalizedEnumeration enumeration = LocalizedEnumeration.Get(speed);

            // An element name gives back the element object itself, which maps to its writable
            // name and to the descriptor's element.
            Object high = enumeration.GetDisplayValue("High");
            Assert.Same(enumeration.Elements[1], high);
            Assert.Equal("High", enumeration.GetWritableValue(high).AsString());
            Assert.Same(speed.Elements[1], enumeration.NonLocalizedElement(high));
            // The else text and unknown names come back as plain strings, with no writable value
            // and no element.
            Assert.Equal("Other", enumeration.GetDisplayValue("Other"));
            Assert.Equal("Medium", enumeration.GetDisplayString("Medium"));
            Assert.Null(enumeration.GetWritableValue("Other"));
            Assert.Null(enumeration.NonLocalizedElement("Medium"));
        }

        [Fact]
        public void ElseIndexIsSetRaisingChangedAndEmptyIsStoredAsNull()
        {
            LocalizedEnumeration enumeration = LocalizedEnumeration.Get(Descriptors.Speed());
            var changes = 0;
            enumeration.Changed += changed => changes++;

            // Setting a value and then an empty string raises Changed twice, and the empty string
            // is kept as null.
            enumeration.ElseLocalizationIndex = "T003";
            var indices = new List<String>();
            enumeration.AddLocalizationIndicesTo(indices);
            enumeration.ElseLocalizationIndex = String.Empty;

            Assert.Equal(new[] { "T003" }, indices);
            Assert.Null(enumeration.ElseLocalizationIndex);
            Assert.Equal(2, changes);
        }

        [Fact]
        public void SavedEnumerationsLoadWithTheirIndices()
        {
            LocalizedEnumeration enumeration = LocalizedEnumeration.Get(Descriptors.Speed());
            enumeration.ElseLocalizationIndex = "T003";
            // The older layout has the else index plus one index for each element, in element
            // order.
            var older = new OlderLocalizedEnumeration(Descriptors.Speed(), "T003", new[] { "T001", "T002" });

            Assert.Equal(enumeration, Descriptors.RoundTrip(enumeration));
            // The null instance loads as the same singleton, not as a copy.
            Assert.Same(LocalizedEnumeration.NullLocalizedEnumeration, Descriptors.RoundTrip(LocalizedEnumeration.NullLocalizedEnumeration));
            var indices = new List<String>();
            ((LocalizedEnumeration)Descriptors.RoundTrip<Object>(older)).AddLocalizationIndicesTo(indices);
            // The else index comes first, then the element indices in order.
            Assert.Equal(new[] { "T003", "T001", "T002" }, indices);
        }

        /// <summary>
        /// Writes a LocalizedEnumeration as older versions did, with _elementLocIndices.
        /// </summary>
        [Serializable]
        private class OlderLocalizedEnumeration : ISerializable
        {
            public OlderLocalizedEnumeration(EnumerationDescriptor descriptor, String elseIndex, String[] elementIndices)
            {
                _descriptor = descriptor;
                _elseIndex = elseIndex;
                _elementIndices = elementIndices;
            }

            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                // SetType records LocalizedEnumeration as the stream's type, so loading builds
                // that type from these entry names.
                info.SetType(typeof(LocalizedEnumeration));
                info.AddValue("_descriptor", _descriptor);
                info.AddValue("_elseLocIndex", _elseIndex);
                info.AddValue("_elementLocIndices", _elementIndices);
            }

            private readonly EnumerationDescriptor _descriptor;
            private readonly String _elseIndex;
            private readonly String[] _elementIndices;
        }
    }
}
