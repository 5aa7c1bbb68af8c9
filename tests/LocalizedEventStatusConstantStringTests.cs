/*
 * Checks a status constant string built by Descriptors.States: looking up an event number with a
 * fallback text, a sorted, comma-separated ToString that stays the same after a save and load
 * round trip, and measuring its longest text with a GDI+ Graphics.
 */
using System.Drawing;
using Obtanix.Sid;
using Xunit;

namespace Obtanix.Localize.Tests
{
    public class LocalizedEventStatusConstantStringTests
    {
        [Fact]
        public void TextOfAnEventOrTheDefaultForAnUnknownEvent()
        {
            LocalizedEventStatusConstantString states = Descriptors.States();
            var unknown = new TextValue("Unknown");

            Assert.Equal("On", states.GetLocalizedText(3, unknown).AsString());
            // An event number with no text gives back the very default object passed in, so the
            // check is by reference.
            Assert.Same(unknown, states.GetLocalizedText(9, unknown));
        }

        [Fact]
        public void ToStringIsSortedWithEachTextOnceAndSurvivesSaving()
        {
            LocalizedEventStatusConstantString states = Descriptors.States();
            var changes = 0;
            states.Changed += changed => changes++;

            Assert.Equal("Alarm, Off, On, Overload", states.ToString());
            Assert.Equal("Alarm, Off, On, Overload", Descriptors.RoundTrip(states).ToString());
        }

        [Fact]
        public void LongestConstantIsMeasuredWithTheGraphics()
        {
            // The small bitmap only supplies a Graphics to measure with, and the expected size is
            // "Overload" measured with the same font.
            using (var bitmap = new Bitmap(10, 10))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 12))
            {
                SizeF longest = Descriptors.States().GetLongestConstantSize(graphics, font);

                Assert.Equal(graphics.MeasureString("Overload", font), longest);
            }
        }
    }
}
