/*
 * Checks that LocalizedFunctionConfirmationMessage.Get reuses the earlier message while the new
 * descriptor is equal, and builds a new one when the confirmation text differs.
 */
using Obtanix.Sid.Descriptors;
using Xunit;

namespace Obtanix.Localize.Tests
{
    public class LocalizedFunctionConfirmationMessageTests
    {
        [Fact]
        public void MessageIsKeptWhileItsDescriptorIsEqual()
        {
            // A null earlier message makes Get build a new one, and the dotted name is split into
            // its parts.
            LocalizedFunctionConfirmationMessage message = LocalizedFunctionConfirmationMessage.Get(null, new FunctionDescriptor("Drive.Reset", "Reset the drive?"));
            LocalizedFunctionConfirmationMessage loaded = Descriptors.RoundTrip(message);
            LocalizedFunctionConfirmationMessage changed = LocalizedFunctionConfirmationMessage.Get(loaded, new FunctionDescriptor("Drive.Reset", "Really reset?"));

            Assert.Equal("Reset the drive?", message.ToString());
            Assert.Equal(new[] { "Drive", "Reset" }, message.Name.AsArray);
            // An equal descriptor returns the loaded instance itself, not a new message.
            Assert.Same(loaded, LocalizedFunctionConfirmationMessage.Get(loaded, new FunctionDescriptor("Drive.Reset", "Reset the drive?")));
            Assert.Equal("Really reset?", changed.ToString());
        }
    }
}
