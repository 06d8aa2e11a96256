/*
 * The picker's CustomFormat is used as its shown state: it is "-" while no date is set, becomes
 * the date pattern after Value is assigned or a key other than Delete is pressed, and returns to
 * "-" after Delete.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace TelvaLio.Tests
{
    /// <summary>
    /// The date picker shows "-" until a date is set.
    /// </summary>
    public class CustomDateTimePickerTests : TestBase
    {
        [Fact]
        public void Display_DashUntilSetDateAfterAChangeOrKeyDashAfterDelete()
        {
            var picker = new CustomDateTimePicker();
            Assert.Equal("-", picker.CustomFormat);

            picker.Value = new DateTime(2024, 5, 1);
            Assert.Equal("yyyy/MM/dd", picker.CustomFormat);

            Raise(picker, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Assert.Equal("-", picker.CustomFormat);

            Raise(picker, "OnKeyDown", new KeyEventArgs(Keys.D1));
            Assert.Equal("yyyy/MM/dd", picker.CustomFormat);
        }
    }
}
