using System;
using Xunit;

namespace WinRDP.Tests
{
    /// <summary>
    /// The message and dialog size for each kind of disconnect reason.
    /// </summary>
    public class DisconnectReasonTextTests
    {
        /// <summary>
        /// There is one case for each branch: the two named texts, a code from the generic group,
        /// and an unnamed value for the default.
        /// </summary>
        [Theory]
        [InlineData(2, "another user connected using the same account", 510, 110)]
        [InlineData(3, "You were disconnected by the destination machine.", 350, 110)]
        [InlineData(516, "Is Remote Desktop enabled on the machine.", 320, 190)]
        [InlineData(12345, "Unknown error", 100, 60)]
        public void GetTextGivesTextAndSize(Int32 discReason, String text, Int32 width, Int32 height)
        {
            AxMstscDisconnectReasonTextRes res = AxMstscDisconnectReasonTexts.GetText(discReason);

            // Contains pins only part of the longer texts.
            Assert.Contains(text, res.Text);
            Assert.Equal(width, res.Width);
            Assert.Equal(height, res.Height);
        }
    }
}
