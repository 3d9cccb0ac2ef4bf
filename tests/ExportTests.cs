/*
 * Drives the export dialogs as a user would: a GLib timer polls the top-level windows and answers
 * the dialog when it shows. The written SpreadsheetML file is then read back through XPath as rows
 * of cell texts. The tests check the full layout, a custom column layout taken from the tables
 * store, and the document properties. They also check that a failed save shows a message from both
 * _mainExport and _Reports.
 */
using System;
using System.IO;
using System.Xml;
using exportToXLS;
using Gtk;
using Xunit;

namespace Tests
{
    public class ExportTests
    {
        /// <summary>
        /// The name contains &lt;, &gt; and &amp;, so the assertions show it comes through XML
        /// escaping in the written file.
        /// </summary>
        const string Name = "Изкоп <ръчен> & извозване";

        /// <summary>
        /// Runs _mainExport.Run on a section holding one position and answers its dialog with Ok,
        /// into a new folder; returns the written file's rows as cell texts, and the dialog's folder.
        /// </summary>
        static string[][] Export(bool full, out string dialogPath, out XmlDocument doc)
        {
            var store = Gui.MainStore();
            var section = Gui.Row(store, null, "Земни работи", "", "раздел");
            // Column 5 gives the position a unit, which the full export writes in the row's fourth
            // cell.
            store.SetValue(Gui.Row(store, section, Name, "12", ""), 5, "м3");
            var tables = new TreeStore(typeof(string), typeof(string), typeof(string), typeof(string));
            // The third column holds the custom layout: two '$'-separated columns, Наименование
            // and к-во, which the custom export writes as its only cells.
            tables.AppendValues("КСС", "", "КСС$кратка@Наименование^False^180^nme^False^False^0#0#0$к-во^False^50^kvo^False^False^0#0#0$", "");
            // A fresh random folder keeps runs from reading each other's files; chosen will record
            // the folder the dialog offered.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), chosen = null;
            Directory.CreateDirectory(dir);
            // Every 20 ms the timer looks for the visible dialog; returning true keeps it polling
            // until the dialog appears, and false stops it once the dialog is answered.
            GLib.Timeout.Add(20, () =>
            {
                foreach (Window w in Window.ListToplevels())
                    if (w is MainExport dlg && dlg.Visible)
                    {
                        // Runs after the dialog's own handler, as the user's choices would.
                        dlg.Response += (o, a) => { chosen = dlg.path; dlg.path = dir; dlg.fileName = "kss"; dlg.full = full; };
                        dlg.Respond(ResponseType.Ok);
                        return false;
                    }
                return true;
            });
            // The file is read only after Run returns, so the timer must have answered the dialog
            // by then.
            new _mainExport().Run(store, tables, "Иван", "Сметка: 1/2", "0");
            dialogPath = chosen;
            doc = new XmlDocument();
            doc.Load(Path.Combine(dir, "kss.xls"));
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            var rows = doc.SelectNodes("/ss:Workbook/ss:Worksheet/ss:Table/ss:Row", ns);
            var result = new string[rows.Count][];
            for (int i = 0; i < rows.Count; i++)
            {
                var cells = rows[i].SelectNodes("ss:Cell", ns);
                result[i] = new string[cells.Count];
                for (int j = 0; j < cells.Count; j++) result[i][j] = cells[j].InnerText;
            }
            Directory.Delete(dir, true);
            return result;
        }

        [Fact]
        public void FullExportWritesTheTreeToTheChosenFile()
        {
            var rows = Export(true, out string dialogPath, out XmlDocument doc);
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), dialogPath);
            // The four rows are the header, an empty spacer row, the section and then the
            // position.
            Assert.Equal(4, rows.Length);
            Assert.Equal("Наименование", rows[0][2]);
            Assert.Empty(rows[1]);
            Assert.Equal("Земни работи", rows[2][2]);
            // The position's name is indented with leading spaces under its section.
            Assert.Matches("^ +" + Name + "$", rows[3][2]);
            Assert.Equal("м3", rows[3][3]);
            Assert.Equal("12", rows[3][4]);
            Assert.Equal(rows[0].Length, rows[3].Length);
            Assert.Equal("Иван", doc.GetElementsByTagName("Author", "urn:schemas-microsoft-com:office:office")[0].InnerText);
            Assert.Equal("0", doc.GetElementsByTagName("ActiveSheet", "urn:schemas-microsoft-com:office:excel")[0].InnerText);
            var sheet = (XmlElement)doc.GetElementsByTagName("Worksheet", "urn:schemas-microsoft-com:office:spreadsheet")[0];
            // The sheet name comes from the title argument, with ':' and '/' each replaced by '_'.
            Assert.Equal("Сметка_ 1_2", sheet.GetAttribute("Name", "urn:schemas-microsoft-com:office:spreadsheet"));
        }

        [Fact]
        public void CustomExportWritesTheLayoutColumns()
        {
            var rows = Export(false, out _, out _);
            Assert.Equal(new[] { "Наименование", "к-во" }, rows[0]);
            Assert.Empty(rows[1]);
            Assert.Equal(new[] { "Земни работи", "" }, rows[2]);
            Assert.Matches("^ +" + Name + "$", rows[3][0]);
            Assert.Equal("12", rows[3][1]);
            Assert.Equal(4, rows.Length);
        }

        /// <summary>
        /// Runs an export whose dialog is answered with Ok into a folder that does not exist, and
        /// answers any message; returns whether a message showed.
        /// </summary>
        static bool SaveFailureShown(System.Action export)
        {
            // answered keeps the export dialog from being answered twice; shown records whether
            // any message dialog appeared.
            bool answered = false, shown = false;
            uint id = GLib.Timeout.Add(20, () =>
            {
                foreach (Window w in Window.ListToplevels())
                    if (w is MessageDialog msg && msg.Visible) { shown = true; msg.Respond(ResponseType.Ok); }
                    else if (w is MainExport dlg && dlg.Visible && !answered)
                    {
                        answered = true;
                        // The handler points the save at a random folder that was never created,
                        // so writing the file there fails.
                        dlg.Response += (o, a) => dlg.path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                        dlg.Respond(ResponseType.Ok);
                    }
                // The callback always returns true, so the timer keeps answering messages until
                // export returns and the timer is removed.
                return true;
            });
            export();
            GLib.Source.Remove(id);
            return shown;
        }

        [Fact]
        public void AFailedSaveIsShownToTheUser()
        {
            var store = Gui.MainStore();
            Gui.Row(store, null, Name, "12", "");
            var tables = new TreeStore(typeof(string), typeof(string), typeof(string), typeof(string));
            // An empty layout is enough here, since the save is meant to fail.
            tables.AppendValues("КСС", "", "", "");
            Assert.True(SaveFailureShown(() => new _mainExport().Run(store, tables, "Иван", "КСС", "0")));
            Assert.True(SaveFailureShown(() => new _Reports().RunExport(store, "Иван", "КСС")));
        }
    }
}
