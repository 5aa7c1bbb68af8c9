/*
 * Checks through TypeDescriptor what the converters of LocalizedString,
 * LocalizedFunctionConfirmationMessage, LocalizedStringCollection and LocalizedEnumeration allow:
 * typing text in, creating instances, showing joined text and expanding into property rows.
 */
using System;
using System.ComponentModel;
using Xunit;

namespace Obtanix.Localize.Tests
{
    /// <summary>
    /// The converters while no add-in is assigned; AddInTests has them with one.
    /// </summary>
    public class ConverterTests
    {
        [Fact]
        public void LocalizedStringIsTypedAsText()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(LocalizedString));
            var typed = (LocalizedString)converter.ConvertFrom("Speed");

            Assert.True(converter.CanConvertFrom(typeof(String)));
            Assert.False(converter.GetPropertiesSupported());
            Assert.Equal(new LocalizedString("Speed"), typed);
            // A null source gives a LocalizedString with empty default text, not null.
            Assert.Equal(String.Empty, ((LocalizedString)converter.ConvertFrom(null)).DefaultText);
        }

        [Fact]
        public void ConfirmationMessageIsNeitherTypedNorCreated()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(LocalizedFunctionConfirmationMessage));

            Assert.False(converter.CanConvertFrom(typeof(String)));
            // A confirmation message can be made neither from typed text nor from a dictionary of
            // property values.
            Assert.False(converter.GetCreateInstanceSupported());
        }

        [Fact]
        public void CollectionShowsItsJoinedText()
        {
            var collection = new LocalizedStringCollection { new LocalizedString("Off"), new LocalizedString("On") };

            Assert.Equal("Off, On", collection.ToString());
            // An empty collection joins to the empty string.
            Assert.Equal(String.Empty, new LocalizedStringCollection().ToString());
            // Neither expands into rows here, while AddInTests shows both doing so once indices
            // are assigned under an add-in.
            Assert.False(TypeDescriptor.GetConverter(collection).GetPropertiesSupported());
            Assert.False(TypeDescriptor.GetConverter(typeof(LocalizedEnumeration)).GetPropertiesSupported());
        }
    }
}
