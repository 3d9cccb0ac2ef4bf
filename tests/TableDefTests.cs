/*
 * Tests the layout list, the layout editor and row copying in tableDef and tableEdit. They check
 * where new and pasted rows go when a top-level row is selected. They check that a layout
 * definition survives a round trip through defTables, and that pasting beside a top-level position
 * adds a row.
 */
using Gtk;
using Xunit;

namespace Tests
{
    public class TableDefTests
    {
        [Fact]
        public void NewAndPastedTablesGoBesideATopLevelTable()
        {
            Gui.Init();
            TreeStore store = new TreeStore(typeof(string), typeof(string), typeof(string), typeof(string));
            // A group at path 0 holding the layout 0:0, and a separate top-level layout at path 1.
            store.AppendValues(store.AppendValues("Таблици", "", "раздел", "0"), "Основна", "", "Основна$@", "0:0");
            store.AppendValues("Отделна", "", "Отделна$@", "1");
            var list = new tableDef.Tables(store, "0:0");
            Gui.Field<TreeView>(list, "treeview1").Selection.SelectPath(new TreePath("1"));
            // With path 1 selected, the three buttons must leave two new top-level rows: the
            // sample table at 2 and a copy of Отделна at 3.
            Gui.Field<Button>(list, "button49").Click();
            Gui.Field<Button>(list, "button51").Click();
            Gui.Field<Button>(list, "button52").Click();
            list.Destroy();
            Assert.Equal(4, store.IterNChildren());
            Assert.Equal("Примерна таблица", Gui.Cell(store, "2", 0));
            Assert.Equal("Отделна", Gui.Cell(store, "3", 0));
        }

        [Fact]
        public void TheLayoutKeepsADraggedColumnAndTypedSeparators()
        {
            Gui.Init();
            var edit = new tableDef.defTables("T$C@a^True^10^nmr^False^False^0#0#0$b^False^20^nme^False^False^0#0#0$");
            // A drag of "b" onto "a" makes it a child of "a".
            TreeIter a, b;
            edit.store.IterNthChild(out a, 0);
            edit.store.IterNthChild(out b, 1);
            // The row is rebuilt under a with its seven values, as a drag would leave it.
            edit.store.AppendValues(a, "b", false, "20", "nme", false, false, "0#0#0");
            edit.store.Remove(ref b);
            Gui.Field<Entry>(edit, "entry1").Text = "Цена $";
            Gui.Field<Entry>(edit, "entry2").Text = "за м^2 @ обект";
            // The entries hold $, ^ and @, which split a definition into parts. They come back as
            // full-width ＄, ＾ and ＠, and the rows come back flat, with b at path 1.
            string definition = edit.getDefiniton();
            edit.Destroy();

            edit = new tableDef.defTables(definition);
            Assert.Equal("Цена ＄", Gui.Field<Entry>(edit, "entry1").Text);
            Assert.Equal("за м＾2 ＠ обект", Gui.Field<Entry>(edit, "entry2").Text);
            string rows = "";
            edit.store.Foreach((model, path, it) => { rows += path + "=" + model.GetValue(it, 0) + "/" + model.GetValue(it, 3) + " "; return false; });
            edit.Destroy();
            Assert.Equal("0=a/nmr 1=b/nme ", rows);
        }

        [Fact]
        public void PastingBesideATopLevelPositionAddsTheRow()
        {
            TreeStore store = Gui.MainStore();
            Gui.Row(store, null, "Изкоп", "3", "A|b@@10|10|10|10");
            var tree = new TreeView(store);
            var edit = new tableEdit.main(store, tree, null);
            tree.Selection.SelectPath(new TreePath("0"));
            // Pasting with a top-level position selected must add a second top-level row with the
            // same name.
            edit.copyRow();
            Assert.True(edit.pasteRow());
            Assert.Equal(2, store.IterNChildren());
            Assert.Equal("Изкоп", Gui.Cell(store, "1", 4));
        }

    }
}
