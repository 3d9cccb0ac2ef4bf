/*
 * Checks how libChiffre.getShifar turns a tree path into a number using a template of ^width%
 * parts.
 */
using numerationLib;
using Xunit;

namespace Tests
{
    public class NumerationTests
    {
        [Fact]
        public void GetShifarFollowsTheTemplate()
        {
            var lib = new libChiffre();
            const string model = "Поз ^2%: ^2%.^2%.";
            // Each level is one higher than its index and padded to its part's width. A fourth
            // level past the three parts reuses the last part, and a non-number path gives an
            // empty string.
            Assert.Equal("Поз 01:", lib.getShifar("0", model));
            Assert.Equal("Поз 01: 03.", lib.getShifar("0:2", model));
            Assert.Equal("Поз 01: 03.02.", lib.getShifar("0:2:1", model));
            Assert.Equal("Поз 01: 03.02.05.", lib.getShifar("0:2:1:4", model));
            Assert.Equal("12-003", lib.getShifar("11:2", "^2%-^3%"));
            Assert.Equal("", lib.getShifar("x:1", model));
        }
    }
}
