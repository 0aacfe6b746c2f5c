/*
 * Verifies AppData's change notification: assigning the same PrinterName twice must raise
 * PropertyChanged exactly once, name that property, and keep the assigned value.
 */
using System.Collections.Generic;
using Xunit;

namespace SeltaVik.Tests
{
    public class AppDataTests
    {
        [Fact]
        public void OnlyANewValueRaisesPropertyChangedOnceWithThePropertyName()
        {
            var appData = new AppData();
            var names = new List<string>();
            appData.PropertyChanged += (s, e) => names.Add(e.PropertyName);

            appData.PrinterName = "Printer1";
            // Repeats the current value, so no second event may be recorded.
            appData.PrinterName = "Printer1";

            Assert.Equal(new[] { "PrinterName" }, names);
            Assert.Equal("Printer1", appData.PrinterName);
        }
    }
}
