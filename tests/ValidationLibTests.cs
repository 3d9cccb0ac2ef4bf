/*
 * Checks number parsing, formatting and separator removal in myLib, and the constructor calls
 * Gui.Init before each test.
 */
using ValidationLib;
using Xunit;

namespace Tests
{
    public class ValidationLibTests
    {
        readonly myLib lib = new myLib();

        public ValidationLibTests() { Gui.Init(); }

        [Fact]
        public void GetDoubleFallsBackToZero()
        {
            Assert.Equal(2.5, lib.GetDouble("2.5"));
            Assert.Equal(0, lib.GetDouble("abc"));
        }

        [Fact]
        public void GetDoubleTakesEitherDecimalMark()
        {
            Assert.Equal(2.5, lib.GetDouble("2,5"));
            // A comma alone is read as the decimal mark, but a comma followed by a dot groups
            // thousands.
            Assert.Equal(1234.5, lib.GetDouble("1,234.50"));
            Assert.Equal("2.50", lib.formatString("2,5", 2));
        }

        [Fact]
        public void FormatStringPrecisions()
        {
            Assert.Equal("2", lib.formatString("2.4", 0));
            Assert.Equal("1,234.50", lib.formatString("1234.5", 2));
            Assert.Equal("0.1235", lib.formatString("0.12345", 4));
            // A precision of 5 and a non-number both give an empty string.
            Assert.Equal("", lib.formatString("2", 5));
            Assert.Equal("", lib.formatString("x", 2));
        }

        [Fact]
        public void CleanStringDropsSeparators()
        {
            // |, ^, $, @, tab and both line break characters are all removed.
            Assert.Equal("abcdef", lib.cleanString("a|b^c$d@e\tf\r\n"));
        }
    }
}
