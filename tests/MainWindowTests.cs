/*
 * Drives MainWindow through its Gtk actions, buttons and dialogs, then checks the tree store, the
 * window fields and files on disk. Each test builds a window with Start and adds rows with
 * Gui.Row. It sets the answer of a dialog before the action that opens it and destroys the window
 * at the end. Most rows carry Analysis as their record in column 43. Save and reopen round trips
 * use random .efo names in the temp folder, and each file is deleted once it has been read back.
 */
using System.IO;
using System.Linq;
using EstimatorCP01;
using Gtk;
using Xunit;

namespace Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// At quantity 3 this record gives the asserted figures 60.00 and 6.00, which make 66.00,
        /// and 66.00 plus ten percent makes the 72.60 total.
        /// </summary>
        const string Analysis = "A|b@r^n^u^2^1^10^^trd@10|10|10|10";

        /// <summary>
        /// Gui.Init runs before every window is built, and args is handed on, so a single path
        /// opens that file.
        /// </summary>
        static MainWindow Start(params string[] args)
        {
            Gui.Init();
            return new MainWindow(args);
        }

        static void Activate(MainWindow win, string action)
        {
            Gui.Field<Gtk.Action>(win, action).Activate();
        }

        [Fact]
        public void StartsWithTheDefaultLayoutAndOpensAProjectFile()
        {
            MainWindow win = Start();
            var titles = Gui.Field<TreeView>(win, "treeview3").Columns.Select(c => c.Title);
            // The default layout gives these seven column titles in this order.
            Assert.Equal(new[] { "Номер", "Шифър", "Наименование", "М-ка", "Количество", "Ед. цена", "Стойност" }, titles);
            Gui.Row(win.store, null, "Изкоп", "3", Analysis);
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".efo");
            win._io.file.fileName = file;
            Activate(win, "saveAction");
            win.Destroy();

            // Reopening with the file as the argument must restore the row name, the 72.60 total
            // in column 42, the default number in column 2 and the path in the title.
            win = Start(file);
            File.Delete(file);
            Assert.Equal("Изкоп", Gui.Cell(win.store, "0", 4));
            Assert.Equal("72.60", Gui.Cell(win.store, "0", 42));
            Assert.Equal("Поз 01:", Gui.Cell(win.store, "0", 2));
            Assert.EndsWith(file, win.Title);
            win.Destroy();
        }

        [Fact]
        public void SettingsDialogsReachTheWindowOnOk()
        {
            MainWindow win = Start();
            Gui.Row(win.store, null, "Изкоп", "3", Analysis);

            // The Ok answer types into entry1 before the dialog returns, and the three-digit part
            // turns the first row into Т 001.
            Gui.Answer<dNumeration>(ResponseType.Ok, d => Gui.Field<Entry>(d, "entry1").Text = "Т ^3%.");
            Activate(win, "indexAction");
            Assert.Equal("Т ^3%.", win.numberDefinition);
            Assert.Equal("Т 001.", Gui.Cell(win.store, "0", 2));
            Assert.True(win._io.file.IsEdit);
            // Cancel must throw away what was typed in the dialog.
            Gui.Answer<dNumeration>(ResponseType.Cancel, d => Gui.Field<Entry>(d, "entry1").Text = "X");
            Activate(win, "indexAction");
            Assert.Equal("Т ^3%.", win.numberDefinition);

            Gui.Answer<dInfo>(ResponseType.Ok, d =>
            {
                Gui.Field<Entry>(d, "entry1").Text = "Къща";
                Gui.Field<TextView>(d, "textview1").Buffer.Text = "ред 1\nред 2";
                Gui.Field<Entry>(d, "entry5").Text = "Иван";
            });
            // The mark is cleared before each dialog, so the IsEdit check after it shows that this
            // dialog alone set the mark.
            win._io.file.editStatus(false);
            Activate(win, "Action35");
            Assert.Equal(new[] { "Къща", "ред 1\nред 2", "Иван" }, new[] { win.projName, win.projDesc, win.projAuth });
            Assert.True(win._io.file.IsEdit);

            Gui.Answer<dDopDef>(ResponseType.Ok, d =>
            {
                // entry2 gets a non-number, and the stored definition keeps the earlier 10 in that
                // place.
                Gui.Field<Entry>(d, "entry1").Text = "5";
                Gui.Field<Entry>(d, "entry2").Text = "-";
            });
            win._io.file.editStatus(false);
            Activate(win, "jumpToAction2");
            Assert.Equal("5|10|10|10", win.additionalDefiniton);
            // The new definition is written into the existing row's record, and a row added
            // afterwards gets it too, with an empty body between the two @ signs.
            Assert.EndsWith("@5|10|10|10", Gui.Cell(win.store, "0", 43));
            Assert.True(win._io.file.IsEdit);
            Activate(win, "addAction");
            Assert.EndsWith("@@5|10|10|10", Gui.Cell(win.store, "1", 43));

            win._io.file.editStatus(false);
            // Even a cancelled find and replace leaves the project marked, as the assert below
            // expects.
            Gui.Answer<dReplace>(ResponseType.Cancel);
            Activate(win, "findAndReplaceAction");
            Assert.True(win._io.file.IsEdit);
            win.Destroy();
        }

        [Fact]
        public void SummaryShowsTheTotalsOfTheTree()
        {
            MainWindow win = Start();
            Gui.Row(win.store, null, "Изкоп", "3", Analysis);
            string[] shown = null;
            Gui.Answer<summary>(ResponseType.Close, d =>
            {
                // The grid is read inside the answer callback, while the dialog still exists.
                var cells = Gui.Field<Label[,]>(d, "cells");
                shown = new[] { cells[0, 0].Text, cells[0, 4].Text, cells[1, 0].Text, cells[2, 4].Text, Gui.Field<Label>(d, "label1").Text, Gui.Field<Label>(d, "label2").Text };
            });
            Activate(win, "Action19");
            Assert.Equal(new[] { "60.00", "60.00", "6.00", "66.00", "72.60", "10" }, shown);
            win.Destroy();
        }
    
        [Fact]
        public void MenuItemsAndBarButtonsReachTheirJobs()
        {
            MainWindow win = Start();
            Gui.Row(win.store, null, "Изкоп", "3", Analysis);
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), title = null;
            Directory.CreateDirectory(dir);
            // Hooking Response lets the test read the title and send the export to a fresh folder
            // under the name kss, and kss.xls must then appear there.
            Gui.Answer<exportToXLS.MainExport>(ResponseType.Ok, d => d.Response += (o, a) => { title = d.title; d.path = dir; d.fileName = "kss"; });
            Activate(win, "convertAction3");
            Assert.Equal("КСС", title);
            Assert.True(File.Exists(Path.Combine(dir, "kss.xls")));
            Directory.Delete(dir, true);

            Clipboard clip = Clipboard.Get(Gdk.Atom.Intern("CLIPBOARD", false));
            // The clipboard is emptied before each copy, so finding the row name proves the action
            // copied it, and Action44 works on the selected row.
            clip.Text = "";
            Activate(win, "Action43");
            Assert.Contains("Изкоп", clip.WaitForText());
            clip.Text = "";
            Gui.Field<TreeView>(win, "treeview3").Selection.SelectPath(new TreePath("0"));
            Activate(win, "Action44");
            Assert.Contains("Изкоп", clip.WaitForText());

            Widget pane = Gui.Field<VPaned>(win, "vpaned1").Child2;
            // Action10 toggles the lower pane: the first activation shows it, the second hides it.
            Activate(win, "Action10");
            Assert.True(pane.Visible);
            Activate(win, "Action10");
            Assert.False(pane.Visible);

            // Turning the toggle on shows hbox7, and button29 hides it again.
            Gui.Field<ToggleAction>(win, "convertAction5").Active = true;
            Assert.True(Gui.Field<HBox>(win, "hbox7").Visible);
            Gui.Field<Button>(win, "button29").Click();
            Assert.False(Gui.Field<HBox>(win, "hbox7").Visible);
            win.Destroy();
        }

        [Fact]
        public void AddingBesideATopLevelPositionAndApplyingToASection()
        {
            MainWindow win = Start();
            Gui.Row(win.store, null, "Изкоп", "3", Analysis);
            TreeSelection selection = Gui.Field<TreeView>(win, "treeview3").Selection;
            selection.SelectPath(new TreePath("0"));
            // Adding with a top-level row selected gives new top-level rows rather than children,
            // so three rows end at the top, with the section at path 2.
            Activate(win, "addAction");
            selection.SelectPath(new TreePath("0"));
            Activate(win, "addAction2");
            Assert.Equal(3, win.store.IterNChildren());
            Assert.Equal("раздел", Gui.Cell(win.store, "2", 43));

            selection.SelectPath(new TreePath("2"));
            Activate(win, "applyAction");
            // Applying with a section selected must leave its record раздел unchanged.
            Gui.Field<Button>(win, "button501").Click();
            Assert.Equal("раздел", Gui.Cell(win.store, "2", 43));
            win.Destroy();
        }
    
        /// <summary>
        /// Flattens the store into path=columns 4, 5, 6 and 43 entries, in tree order, so whole
        /// trees can be compared before and after a round trip.
        /// </summary>
        static string Tree(TreeStore store)
        {
            string result = "";
            store.Foreach((model, path, it) =>
            {
                result += path + "=" + model.GetValue(it, 4) + "/" + model.GetValue(it, 5) + "/" + model.GetValue(it, 6) + "/" + model.GetValue(it, 43) + " ";
                return false;
            });
            return result;
        }

        /// <summary>
        /// Saves straight through the file object with the window's current settings, destroys the
        /// window and opens the file in a new one.
        /// </summary>
        static MainWindow Reopen(MainWindow win, string file)
        {
            win._io.file.save(win.profitDefiniton, win.numberDefinition, win.projName, win.projType, win.projRZP, win.projDesc, win.projVaz, win.projAuth, win.additionalDefiniton);
            win.Destroy();
            return Start(file);
        }

        [Fact]
        public void SaveAndOpenKeepTheTreeTheOrderAndTheDescription()
        {
            MainWindow win = Start();
            TreeIter a = Gui.Row(win.store, null, "A", "", "раздел");
            Gui.Row(win.store, a, "A1", "2.00", Analysis);
            Gui.Row(win.store, a, "A2", "3.00", Analysis.Replace("trd", "mtr"));
            TreeIter b = Gui.Row(win.store, null, "B", "", "раздел");
            Gui.Row(win.store, Gui.Row(win.store, b, "B1", "", "раздел"), "B11", "4.00", Analysis);
            win.projDesc = "ред 1\nред 2";
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".efo");
            win._io.file.fileName = file;
            Activate(win, "saveAction");
            string tree = Tree(win.store);
            // B11 sits under B1 under B, at path 1:0:0.
            Assert.Contains("1:0:0=B11/", tree);

            win = Reopen(win, file);
            Assert.Equal(tree, Tree(win.store));
            Assert.Equal("ред 1\nред 2", win.projDesc);

            // A drag moves B before A; what is saved follows the tree as shown.
            win.store.IterNthChild(out a, 0);
            win.store.IterNthChild(out b, 1);
            win.store.Swap(a, b);
            // The drag end handler is private, so reflection calls it with null arguments after
            // the swap.
            typeof(MainWindow).GetMethod("OnTreeview3DragEnd", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(win, new object[] { null, null });
            tree = Tree(win.store);
            Assert.StartsWith("0=B/", tree);
            win = Reopen(win, file);
            File.Delete(file);
            Assert.Equal(tree, Tree(win.store));
            Assert.Equal("ред 1\nред 2", win.projDesc);
            win.Destroy();
        }

        [Fact]
        public void CancelKeepsTheProjectAndTheLayouts()
        {
            MainWindow win = Start();
            win.projName = "Текущ";
            // The file object holds another project name, so the check below shows whether
            // cancelling Open copied anything from it.
            win._io.file.projName = "Предишен";
            Gui.Answer<FileChooserDialog>(ResponseType.Cancel);
            Activate(win, "openAction");
            Assert.Equal("Текущ", win.projName);

            TreeView view = Gui.Field<TreeView>(win, "treeview3");
            Gui.Answer<tableDef.defTables>(ResponseType.Cancel);
            // Cancelling the layout editor must keep the seven default columns.
            Gui.Field<Button>(win, "button137").Click();
            Assert.Equal(7, view.Columns.Length);

            string layout = win.defSel;
            // Cancel with an empty name, then Ok with entry1 set to 7:7, must both leave the
            // selected layout and the columns as they were.
            Gui.Answer<tableDef.Tables>(ResponseType.Cancel, d => Gui.Field<Entry>(d, "entry1").Text = "");
            Activate(win, "Action9");
            Gui.Answer<tableDef.Tables>(ResponseType.Ok, d => Gui.Field<Entry>(d, "entry1").Text = "7:7");
            Activate(win, "Action9");
            Assert.Equal(layout, win.defSel);
            Assert.Equal(7, view.Columns.Length);

            // Deleting the layout in use leaves the window with the columns it shows.
            Gui.Answer<tableDef.Tables>(ResponseType.Ok, d =>
            {
                // Path 0:0 is the layout in use, and button67 deletes it while the dialog is open.
                Gui.Field<TreeView>(d, "treeview1").Selection.SelectPath(new TreePath("0:0"));
                Gui.Field<Button>(d, "button67").Click();
            });
            Activate(win, "Action9");
            Assert.Equal(7, view.Columns.Length);
            win.Destroy();
        }

        [Fact]
        public void QuitSavesAsClosingTheWindowDoes()
        {
            // table.cfg beside the test binary is read first and written back at the end. It is
            // emptied after the window starts, so the check sees only what quit writes.
            string cfg = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "table.cfg"), layouts = File.ReadAllText(cfg);
            MainWindow win = Start();
            File.WriteAllText(cfg, "");
            Gui.Row(win.store, null, "Изкоп", "3", Analysis);
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".efo");
            win._io.file.fileName = file;
            win._io.file.editStatus(true);
            Activate(win, "quitAction");
            string saved = File.ReadAllText(cfg);
            File.WriteAllText(cfg, layouts);
            // Quit must start table.cfg with defPath and defSel joined by |, and it must save the
            // edited project.
            Assert.StartsWith(Gui.Field<string>(win, "defPath") + "|" + win.defSel, saved);
            Assert.Contains("Изкоп", File.ReadAllText(file));
            File.Delete(file);
            win.Destroy();
        }

        [Fact]
        public void SectionsStayReadableInColourMode()
        {
            MainWindow win = Start();
            TreeIter section = Gui.Row(win.store, null, "Раздел", "", "раздел");
            Gui.Row(win.store, section, "Изкоп", "3", Analysis);
            string[] colours = new string[2];
            for (int i = 0; i < 2; i++)
            {
                Activate(win, "Action21");
                TreeViewColumn column = Gui.Field<TreeView>(win, "treeview3").Columns[0];
                // Setting cell data for the section row runs the column's cell data function,
                // which sets the background read on the next line.
                column.CellSetCellData(win.store, section, false, false);
                colours[i] = ((CellRendererText)column.Cells[0]).CellBackgroundGdk.ToString();
            }
            Assert.Equal(new[] { new Gdk.Color(0x11, 0x11, 0x11).ToString(), new Gdk.Color(0xD1, 0xD1, 0xD1).ToString() }, colours);
            win.Destroy();
        }

        [Fact]
        public void ReplacingFromAReportUpdatesTheTableAndMarksTheProject()
        {
            MainWindow win = Start();
            Gui.Row(win.store, null, "Изкоп", "3", Analysis.Replace("trd", "mtr"));
            win._io.file.editStatus(false);
            // Closing the report without a replace must leave the mark cleared.
            Gui.Answer<reports.dReports>(ResponseType.Close);
            Activate(win, "Action13");
            Assert.False(win._io.file.IsEdit);

            Gui.Answer<reports.dReports>(ResponseType.Close, d =>
            {
                Gui.Field<TreeView>(d, "treeview1").Selection.SelectPath(new TreePath("0"));
                // The replace dialog sets entry4 to 20 before its Ok, and the asserted total
                // 145.20 is twice the 72.60 the row had.
                Gui.Answer<reports.resReplace>(ResponseType.Ok, r => Gui.Field<Entry>(r, "entry4").Text = "20");
                Gui.Field<Button>(d, "button11").Click();
            });
            // button22 opens the report, and the row selection, the nested answer and button11 all
            // run inside its callback.
            Gui.Field<Button>(win, "button22").Click();
            Assert.Equal("145.20", Gui.Cell(win.store, "0", 42));
            Assert.True(win._io.file.IsEdit);
            win.Destroy();
        }

        [Fact]
        public void DeletingOrCuttingAnalysisRowsUpdatesTotalsAndTheRecord()
        {
            Gui.Init();
            var ana = new anaWidget();
            // After button4 removes the row at 1:0 and button3 the row at 0:0, both group totals
            // in column 6 read 0.00, and the record keeps only its head and its tail.
            ana.setSource("A|b@r^n^u^2^1^10^^trd$m^n^u^1^1^5^^mtr@10|10|10|10");
            TreeSelection selection = Gui.Field<TreeView>(ana, "treeview1").Selection;
            TreeStore store = Gui.Field<TreeStore>(ana, "store");
            selection.SelectPath(new TreePath("1:0"));
            Gui.Field<Button>(ana, "button4").Click();
            Assert.Equal("0.00", Gui.Cell(store, "1", 6));
            selection.SelectPath(new TreePath("0:0"));
            Gui.Field<Button>(ana, "button3").Click();
            Assert.Equal("0.00", Gui.Cell(store, "0", 6));
            Assert.Equal("A|b@@10|10|10|10", ana.getSource());
            ana.Destroy();
        }

        [Fact]
        public void OlderReportDialogChecksAndSwitchesPanels()
        {
            TreeStore parent = Gui.MainStore();
            Gui.Row(parent, null, "Кран", "1", "A|b@k^Кран^ч^1^1^10^10^usl$k^Кран^ч^1^1^12^12^usl@10|10|10|10");
            // Built for usl on two lines with the same code and name but prices 10 and 12.
            var d = new dReports(parent, new TreeView(parent), "usl", null);
            TreeStore store = Gui.Field<TreeStore>(d, "store");
            Assert.Equal("Справка Услуги", d.Title);
            Assert.Equal("1.00", Gui.Cell(store, "0", 7));

            var rep = Gui.Field<dReports._defineReport>(d, "defReport");
            TreeIter it;
            store.GetIterFirst(out it);
            // With togglebutton4 on, refreshing the cell data must show 10.00 in column 6 of the
            // first row.
            Gui.Field<ToggleButton>(d, "togglebutton4").Active = true;
            rep.colEd.CellSetCellData(store, it, false, false);
            Assert.Equal("10.00", Gui.Cell(store, "0", 6));
            // The radio button is picked by its label, not by its field name.
            new[] { "radiobutton1", "radiobutton2" }.Select(n => Gui.Field<RadioButton>(d, n)).First(r => r.Label == "за различни единични цени").Click();
            Assert.True(rep.showPriceDublicate);
            rep.colEd.CellSetCellData(store, it, false, false);
            Gui.Field<Button>(d, "button21").Click();
            rep.colEd.CellSetCellData(store, it, false, false);
            // GetProperty is non-public on GLib.Object, so reflection reads cell-background-set,
            // and after button21 the renderer must carry no background.
            var set = (GLib.Value)typeof(GLib.Object).GetMethod("GetProperty", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(rep.cellEd, new object[] { "cell-background-set" });
            Assert.False((bool)set.Val);

            // With togglebutton6 on, turning on togglebutton5 must stick and show notebook1 on its
            // first page.
            Gui.Field<ToggleButton>(d, "togglebutton6").Active = true;
            Gui.Field<ToggleButton>(d, "togglebutton5").Active = true;
            Assert.True(Gui.Field<ToggleButton>(d, "togglebutton5").Active);
            Assert.True(Gui.Field<Notebook>(d, "notebook1").Visible);
            Assert.Equal(0, Gui.Field<Notebook>(d, "notebook1").Page);
            d.Destroy();
        }
    }
}
