/*
 * Tests anaReportsLib, copyCalcToExcel and copyAnaToExcel on small stores. The report tests
 * collect one resource type, merge resources shared across positions and check counts and totals.
 * The replace test rewrites one resource in every analysis record. The copy tests compare the
 * clipboard text with the expected layouts.
 */
using System.Collections.Generic;
using System.Linq;
using Gtk;
using reports;
using Xunit;

namespace Tests
{
    public class ReportsTests
    {
        /// <summary>
        /// The four report types, and each position gets one line of every type.
        /// </summary>
        static readonly string[] Types = { "trd", "mtr", "mhn", "usl" };

        /// <summary>A section with two positions sharing one resource of each type; the first also has sand.</summary>
        static TreeStore Estimate()
        {
            TreeStore store = Gui.MainStore();
            // The section is at path 0 and the positions at 0:0 and 0:1, which the replace test
            // relies on.
            TreeIter section = Gui.Row(store, null, "Раздел", "", "раздел");
            Position(store, section, "2", "A1", Types.Select(t => t + "1^Общ^бр^1^1^10^^" + t).Append("m2^Пясък^м3^1^1^30^^mtr"));
            Position(store, section, "3", "A2", Types.Select(t => t + "1^Общ^бр^2^1^10^^" + t));
            return store;
        }

        static void Position(TreeStore store, TreeIter section, string qty, string code, IEnumerable<string> lines)
        {
            // The record joins the code, the base, the lines by $ and the tail 10|20|30|40. Column
            // 20 gets 100 and column 45 gets 110, the 1.1 ratio between the first two totals.
            TreeIter it = Gui.Row(store, section, "П" + code, qty, code + "|осн@" + string.Join("$", lines) + "@10|20|30|40");
            store.SetValue(it, 20, "100");
            store.SetValue(it, 45, "110");
        }

        static TreeStore ReportStore()
        {
            // Sixteen string columns to receive the report rows.
            return new TreeStore(Enumerable.Repeat(typeof(string), 16).ToArray());
        }

        static string Dump(TreeStore report, params int[] columns)
        {
            var rows = new List<string>();
            TreeIter it;
            for (int i = 0; i < report.IterNChildren(); i++)
            {
                report.IterNthChild(out it, i);
                rows.Add(string.Join(" ", columns.Select(c => (string)report.GetValue(it, c))));
            }
            return string.Join("|", rows);
        }

        static string Clip()
        {
            return Clipboard.Get(Gdk.Atom.Intern("CLIPBOARD", false)).WaitForText();
        }

        /// <summary>
        /// The shared line comes to 2 × 1 + 3 × 2 = 8, and sand to 2. The last figure is 10, 20, 30
        /// or 40 percent of the amount by type, and the second total is the first times 1.1, for
        /// example 168.00 × 1.1 = 184.80.
        /// </summary>
        [Theory]
        [InlineData("trd", "trd1 8.00 80.00 8.00", "88.00 96.80 80.00 8.00")]
        [InlineData("mtr", "mtr1 8.00 80.00 16.00|m2 2.00 60.00 12.00", "168.00 184.80 140.00 28.00")]
        [InlineData("mhn", "mhn1 8.00 80.00 24.00", "104.00 114.40 80.00 24.00")]
        [InlineData("usl", "usl1 8.00 80.00 32.00", "112.00 123.20 80.00 32.00")]
        public void ReportMergesSharedResourcesAndCountsAgain(string type, string merged, string totals)
        {
            TreeStore report = ReportStore();
            var ana = new anaReportsLib(Estimate(), report);
            var window = new Window("");
            var progress = new ProgressBar();
            window.Add(progress);
            window.ShowAll();
            // n is the number of merged rows expected.
            int n = merged.Split('|').Length;
            // Three runs, the last two with recap, must give the same counts and totals each time.
            foreach (bool recap in new[] { false, true, true })
            {
                Assert.True(ana.collectReportTable(type, recap, progress));
                Assert.True(ana.calculate(type));
                Assert.Equal(n + 1, ana.countRows);
                Assert.Equal(2, ana.countAna);
                // countRows is one more than the merged rows, and countCurrent drops that extra
                // one only when recap is set.
                Assert.Equal(recap ? n : n + 1, ana.countCurrent);
                Assert.Equal(totals, string.Join(" ", new[] { ana._sum, ana._Sum, ana._prk, ana._dop }.Select(v => v.ToString("F2"))));
            }
            Assert.Equal(merged, Dump(report, 2, 6, 12, 14));
            window.Destroy();
        }

        [Fact]
        public void AnAnalysisWithASingleLineOfTheTypeIsCounted()
        {
            TreeStore store = Estimate();
            TreeIter section;
            store.GetIterFirst(out section);
            // A3 adds a position with a single mtr line, so four rows and three analyses are
            // counted.
            Position(store, section, "1", "A3", new[] { "m3^Цимент^кг^1^1^5^^mtr" });
            var ana = new anaReportsLib(store, ReportStore());
            Assert.True(ana.collectReportTable("mtr", false, null));
            Assert.Equal(new[] { 4, 3 }, new[] { ana.countRows, ana.countAna });
        }

        [Fact]
        public void ReplaceRewritesTheResourceInEveryAnalysis()
        {
            TreeStore store = Estimate();
            var ana = new anaReportsLib(store, ReportStore());
            // The key as dReports builds it: code, name, unit and report type.
            Assert.True(ana.replace("mtr1Общбрmtr", "M9", "Вар", "т", "12"));
            Assert.Equal("A1|осн@trd1^Общ^бр^1^1^10^^trd$M9^Вар^т^1^1^12^^mtr$mhn1^Общ^бр^1^1^10^^mhn$usl1^Общ^бр^1^1^10^^usl$m2^Пясък^м3^1^1^30^^mtr@10|20|30|40",
                Gui.Cell(store, "0:0", 43));
            Assert.Contains("$M9^Вар^т^2^1^12^^mtr$", Gui.Cell(store, "0:1", 43));
        }

        [Fact]
        public void CopyCalcPutsTheEstimateOnTheClipboard()
        {
            TreeStore store = Gui.MainStore();
            TreeIter section = Gui.Row(store, null, "Раздел", "", "раздел");
            TreeIter position = Gui.Row(store, section, "Поз", "", "");
            foreach (TreeIter it in new[] { section, position })
                foreach (int c in new[] { 2, 3, 5, 6 }.Concat(Enumerable.Range(7, 41)))
                    store.SetValue(it, c, c.ToString());
            var copy = new copyCalcToExcel(store, new TreeView(store), new Statusbar());

            Assert.True(copy.exportAllColumns());
            string[] lines = Clip().Split('\n');
            // The header has 40 fields, and each row gives columns 2, 3, the name, 5, 6 and then 8
            // to 42, with the child name indented by three spaces.
            Assert.Equal(40, lines[0].Split('\t').Length);
            Assert.StartsWith("№\tОснование\tНаименование\tм-ка\tк-во\tцена\tОбщо\tЕД-ПР\t", lines[0]);
            Assert.EndsWith("\tДП-УС-П\tс Печалба", lines[0]);
            string values = string.Join("\t", Enumerable.Range(8, 35));
            Assert.Equal(new[] { "2\t3\tРаздел\t5\t6\t" + values, "2\t3\t   Поз\t5\t6\t" + values, "" }, lines.Skip(1));

            // The custom definition names three columns, so only the name, column 6 and column 42
            // are copied.
            Assert.True(copy.customExport("Кратка$бележка@Име^False^200^nme^False^True^0#0#0$К-во^True^50^kvo^True^False^0#0#0$Сума^True^60^sumP^True^False^0#0#0$"));
            Assert.Equal("Име\tК-во\tСума\nРаздел\t6\t42\n   Поз\t6\t42\n", Clip());
        }

        [Fact]
        public void CopyAnaPutsTheAnalysesOnTheClipboard()
        {
            TreeStore store = Gui.MainStore();
            TreeIter section = Gui.Row(store, null, "Раздел", "", "раздел");
            TreeIter position = Gui.Row(store, section, "Поз", "2", "A1|осн@t^Труд^ч.ч.^2^1^10^20^trd$m^Мат^кг^3^1^5^15^mtr@10|20|0|100");
            store.SetValue(position, 3, "A1");
            store.SetValue(position, 45, "44.00");
            var view = new TreeView(store);
            var copy = new copyAnaToExcel(store, view, new Statusbar());
            // Additional costs are 10% of 20 = 2 and 20% of 15 = 3, so 35 direct plus 5 makes 40,
            // and the profit figure 44.00 comes from column 45.
            const string ana = "Име: Поз\nШифър: A1\n\nШифър\tПозиция\tм-ка\tРН\tК/ДСР\tЦена\tОбщо\n"
                + "\n\tТруд\t\t2\t\t\t20\nt\tТруд\tч.ч.\t2\t1\t10\t20\n"
                + "\n\tМатериали\t\t\t\t\t15\nm\tМат\tкг\t3\t1\t5\t15\n"
                + "\n\tДопълнителни разходи\t\t\t\t\t5\n\t -върху Труд\t%\t10\t\t20\t2\n\t -върху Материали\t%\t20\t\t15\t3\n"
                + "\n\tОбщо\t\t\t\t\t\n\t - преки\t\t\t\t\t35\n\t - допълнителни\t\t\t\t\t5\n\t - общо\t\t\t\t\t40\n\t - с печалба\t\t\t\t\t44.00\n"
                + "\n\tОБЩО (с печалба)\t\t\t\t\t44.00\n";
            const string end = "\n\n\nОбщ брой експортрирани анализи: 1\nАнализите са експортиране с Projecrt Estimator";

            // All analyses end with the count lines, a selected section adds a heading, and a
            // selected position gives its analysis without the closing lines.
            Assert.True(copy.exportAnaAll());
            Assert.Equal(ana + end, Clip());
            view.Selection.SelectIter(section);
            Assert.True(copy._exportFromSelectedIter());
            Assert.Equal("Експортиране на анализи от Раздел\n\n\n\n" + ana + end, Clip());
            // The tree is expanded before the nested position is selected.
            view.ExpandAll();
            view.Selection.SelectIter(position);
            Assert.True(copy.exportAnaSelected());
            Assert.Equal(ana, Clip());
        }
    }
}
