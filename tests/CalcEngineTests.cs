/*
 * Checks the estimate arithmetic from start to finish. anValues parses one position's analysis
 * string and totals it by category. profit.update takes a model string and twelve figures and
 * exposes formatted results. calcRoot writes results into a 48-column tree store and rolls them up
 * to sections. Expected figures are fixed strings, so the two-decimal formatting under the
 * invariant culture that Gui.Init sets is part of what is checked.
 */
using calcEngine;
using Gtk;
using Xunit;

namespace Tests
{
    public class CalcEngineTests
    {
        /// <summary>
        /// Four '$'-separated parts, each ending in its category key; each expected total equals
        /// the product of the part's fourth to sixth fields: 2·1·10 = 20, 3·1·5 = 15, 1·2·20 = 40,
        /// 1·1·7 = 7.
        /// </summary>
        const string Analysis = "A01|основание@t^Труд^ч.ч.^2^1^10^^trd$m^Мат^кг^3^1^5^^mtr$h^Маш^ч^1^2^20^^mhn$s^Усл^бр^1^1^7^^usl@10|20|0|100";
        /// <summary>
        /// Four '@' sections, the first being the mode number; ProfitModes also runs modes 2 and 3
        /// with other sections.
        /// </summary>
        const string Profit = "1@10@10|10|10|10@10|10|10|10|10|10|10|10";

        [Fact]
        public void AnalysisTotalsByCategory()
        {
            // anValues takes a Statusbar, so GTK must be started first; Init also fixes the
            // invariant culture so numbers print with a dot.
            Gui.Init();
            var a = new anValues(Analysis, new Statusbar());
            Assert.True(a.calcStatus);
            Assert.Equal("A01", a.shifar);
            Assert.Equal(new[] { 20.0, 15, 40, 7 }, new[] { a.trd, a.mtr, a.mhn, a.usl });
            Assert.Equal(new[] { 2.0, 3, 0, 7 }, new[] { a._trd, a._mtr, a._mhn, a._usl });
            Assert.Equal(82, a._preki);
            Assert.Equal(12, a._dopalnielni);
            Assert.Equal(94, a._sum);
            Assert.Equal(0.5, a.ni1);
            Assert.Equal(4, a.ni8);
            // updateModel writes each part's computed total into its empty seventh field, here
            // 20.00 for the labour part.
            Assert.True(a.updateModel());
            Assert.Contains("t^Труд^ч.ч.^2^1^10^20.00^trd$", a._returnModel);
        }

        [Fact]
        public void BrokenAnalysisIsNotCalculated()
        {
            Gui.Init();
            var status = new Statusbar();
            // A string without '@' sections leaves calcStatus false rather than throwing.
            Assert.False(new anValues("no parts", status).calcStatus);
        }

        [Fact]
        public void AnalysisFailuresAreReported()
        {
            Gui.Init();
            // Only one part and no '$' terminator: the model is still rebuilt, with the total
            // placed before the next '@'.
            var one = new anValues("A|b@t^Труд^ч.ч.^2^1^10^^trd@10|10|10|10", new Statusbar());
            Assert.True(one.updateModel());
            Assert.Contains("t^Труд^ч.ч.^2^1^10^20.00^trd@", one._returnModel);
            // A part with six fields instead of eight is not calculated.
            Assert.False(new anValues("A|b@t^Труд^ч.ч.^2^1^10@10|10|10|10", new Statusbar()).calcStatus);
            Assert.False(new anValues("A|b", new Statusbar()).calcA("A|b"));
        }

        /// <summary>
        /// Every mode gets the same thirteen arguments, so any difference in results comes only
        /// from the model string.
        /// </summary>
        static profit Run(string model)
        {
            var p = new profit();
            p.update(model, "100", "10", "20", "30", "40", "10", "1", "2", "3", "4", "110", "2");
            return p;
        }

        [Fact]
        public void ProfitModes()
        {
            // Mode 1: 22, 44, 66 and 88 are the base sums 20, 40, 60, 80 plus 10%; prk is their
            // total 220, dop is 10% of it and sum is 220 + 22.
            var one = Run(Profit);
            Assert.Equal(new[] { "22.00", "44.00", "66.00", "88.00", "220.00" }, new[] { one.trd, one.mtr, one.mhn, one.usl, one.prk });
            Assert.Equal(new[] { "2.20", "22.00", "242.00" }, new[] { one.trdD, one.dop, one.sum });

            // The expected figures equal 20, 40, 60, 80 raised by the third section's 10, 20, 30
            // and 40 percent; the shares are 10% of these, e.g. 4.80 of 48 and 26 of 260.
            var two = Run("2@0@10|20|30|40@0|0|0|0|0|0|0|0");
            Assert.Equal(new[] { "22.00", "48.00", "78.00", "112.00", "260.00" }, new[] { two.trd, two.mtr, two.mhn, two.usl, two.prk });
            Assert.Equal(new[] { "2.20", "4.80", "26.00", "286.00" }, new[] { two.trdD, two.mtrD, two.dop, two.sum });

            // The category results match mode 2, while the shares and dop differ.
            var three = Run("3@0@0|0|0|0@10|20|30|40|50|50|50|50");
            Assert.Equal(new[] { "22.00", "112.00", "260.00" }, new[] { three.trd, three.usl, three.prk });
            Assert.Equal(new[] { "3.00", "12.00", "30.00", "290.00" }, new[] { three.trdD, three.uslD, three.dop, three.sum });
        }

        [Fact]
        public void FullUpdateSumsSectionsAndShortUpdateFollowsAQuantity()
        {
            // The section holds two positions: A is 3 units of an analysis totalling 20, and B is
            // 2 units of one totalling 5.
            TreeStore store = Gui.MainStore();
            TreeIter section = Gui.Row(store, null, "Раздел", "", "раздел");
            TreeIter a = Gui.Row(store, section, "A", "3", "A|b@r^n^u^2^1^10^^trd@10|10|10|10");
            Gui.Row(store, section, "B", "2", "B|b@m^n^u^1^1^5^^mtr@0|0|0|0");
            var calc = new calcRoot(store, new TreeView(store), new Statusbar());

            // After a full update, A's column 21 holds 3 × 20 = 60 and column 45 holds 72.60 / 3 =
            // 24.20; the section's column 21 sums A and B, 60 + 10 = 70.
            Assert.True(calc.fullUpdate(Profit));
            Assert.Equal("A", Gui.Cell(store, "0:0", 3));
            Assert.Equal("22.00", Gui.Cell(store, "0:0", 20));
            Assert.Equal("60.00", Gui.Cell(store, "0:0", 21));
            Assert.Equal("66.00", Gui.Cell(store, "0:0", 31));
            Assert.Equal("72.60", Gui.Cell(store, "0:0", 42));
            Assert.Equal("24.20", Gui.Cell(store, "0:0", 45));
            Assert.Equal("4.00", Gui.Cell(store, "0:0", 47));
            Assert.Equal("70.00", Gui.Cell(store, "0", 21));
            Assert.Equal("83.60", Gui.Cell(store, "0", 42));
            Assert.Equal("6.00", Gui.Cell(store, "0", 9));

            // Column 6 is the quantity. updateRow recomputes the row, then shortUpdate carries the
            // change to its section: A gives 20, and the section 20 + 10 = 30.
            store.SetValue(a, 6, "1");
            Assert.True(calc.updateRow(a, Profit, true));
            Assert.True(calc.shortUpdate(a));
            Assert.Equal("20.00", Gui.Cell(store, "0:0", 21));
            Assert.Equal("30.00", Gui.Cell(store, "0", 21));
            Assert.Equal("35.20", Gui.Cell(store, "0", 42));
        }

        [Fact]
        public void RowFailuresReachFullUpdateAndZeroQuantityGivesZeroUnitPrice()
        {
            TreeStore store = Gui.MainStore();
            // An empty leading section makes the tested section path 1; the row Нова has an
            // analysis with no parts.
            Gui.Row(store, null, "Клон", "", "раздел");
            TreeIter section = Gui.Row(store, null, "Раздел", "", "раздел");
            Gui.Row(store, section, "Нова", "1.00", "A|b@@10|10|10|10");
            TreeIter a = Gui.Row(store, section, "A", "0", "A|b@r^n^u^2^1^10^^trd@10|10|10|10");
            var calc = new calcRoot(store, new TreeView(store), new Statusbar());

            // A quantity of 0 gives a unit price of 0.00 instead of a division error.
            Assert.True(calc.fullUpdate(Profit));
            Assert.Equal("0.00", Gui.Cell(store, "1:1", 45));
            // A value left in column 20 is reset to 0.00 once the analysis has no parts.
            store.SetValue(a, 20, "30.25");
            store.SetValue(a, 43, "A|b@@10|10|10|10");
            Assert.True(calc.updateRow(a, Profit, false));
            Assert.Equal("0.00", Gui.Cell(store, "1:1", 20));
            store.SetValue(a, 43, "A|b@r^n^u^2^1^10^^trd@10|10|10|10");
            // A profit model with too few values, and then an analysis part with six fields, each
            // make updateRow return false, and fullUpdate reports the failure too.
            Assert.False(calc.updateRow(a, "2@0@10|20@0", true));
            store.SetValue(a, 43, "A|b@r^n^u^2^1^10@10|10|10|10");
            Assert.False(calc.updateRow(a, Profit, false));
            Assert.False(calc.fullUpdate(Profit));
        }
    }
}
