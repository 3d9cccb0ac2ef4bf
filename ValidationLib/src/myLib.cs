/*
 * Checks whether strings parse as numbers, strips a fixed set of characters, and renders numbers
 * with 0 to 4 decimals. formatString first checks its input with validateDouble, which reads only
 * the current culture. It then converts with GetDouble, which falls back through several cultures;
 * text rejected by the check yields an empty string.
 */
using System;
using System.Linq;
using System.Globalization;

namespace ValidationLib
{
    public class myLib
    {
        public myLib()
        {
        }

        /// <summary>
        /// Uses the current culture's default number styles, so whether "2,5" passes depends on the
        /// machine.
        /// </summary>
        public bool validateDouble(string _in)
        {
            double _d = 0;
            return Double.TryParse(_in, out _d);
        }

        /// <summary>
        /// Accepts only the 32-bit range: "2147483647" passes, "2147483648" fails.
        /// </summary>
        public bool validateInteger(string _in)
        {
            int _d = 0;
            return Int32.TryParse(_in, out _d);
        }

        public String cleanString(String _in)
        {
            String _out = _in;
            String[] charsToRemove = { "\t", "\n", "\r","|","^","$","@" };
            // A null input makes Replace throw, and the catch turns that into an empty string
            // after logging a message.
            try
            {
                for (int i = 0; i < charsToRemove.Length; i++)
                    _out = _out.Replace(charsToRemove[i], "");
                
                // Writes both the raw and the cleaned text to the console on every successful
                // call.
                Console.WriteLine(_in);
                Console.WriteLine(_out.Replace("\n",""));
                return _out;
            }
            catch
            {
                Console.WriteLine("Грешка при почистването на стринг ...");
                return "";
            }
        }

        /// <summary>
        /// A precision _p outside 0 to 4 leaves the result empty; 2 uses N2, which adds culture
        /// group separators, so 1234.5 gives "1,234.50" under en-US.
        /// </summary>
        public String formatString(String _d, int _p)
        {
            string _out = "";
            double x;
            if (validateDouble(_d))
            {
                x = GetDouble(_d);
                if (_p == 0) 
                    _out = string.Format("{0:0}", x);
                if (_p == 1)
                    _out = string.Format("{0:0.0}", x);
                if (_p == 2) 
                    _out = x.ToString("N2");
                if (_p == 3)
                    _out = string.Format("{0:0.000}", x);
                if (_p == 4) 
                    _out = string.Format("{0:0.0000}", x);
            }

            return _out;
        }

        /// <summary>
        /// Tries a plain number with a decimal point, then with a decimal comma, and only then
        /// the current culture, en-US and invariant with group separators, so "2,5" and "2.5" both
        /// give 2.5 and "1,234.50" gives 1234.5; returns 0 when all fail.
        /// </summary>
        public double GetDouble(string value)
        {
            double result = 0;

            double parsedValue;
            // The first two attempts use Float, which forbids group separators, so "1,234.50"
            // fails as a bg-BG decimal-comma number and falls through to the Any attempts.
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out parsedValue) ||
                double.TryParse(value, NumberStyles.Float, CultureInfo.GetCultureInfo("bg-BG"), out parsedValue) ||
                double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out parsedValue) ||
                double.TryParse(value, NumberStyles.Any, new CultureInfo("en-US"), out parsedValue) ||
                double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsedValue))
            {
                result = parsedValue;
            }

            return result;
        }
    }
}
