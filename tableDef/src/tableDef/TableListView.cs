/*
 * Shows the table list in a tree with four text columns: name (0), comment (1), a hidden column 2,
 * and path (3), drawn gray and right-aligned. Only name and comment can be edited, and an edit is
 * stored only on rows whose column 2 holds the literal "раздел". Rows with any other value there
 * are the ones Tables passes to defTables, so those rows are changed only through that dialog.
 */
using Gdk;
using Gtk;

namespace tableDef
{
	public class TableListView
	{
		public TreeStore store;
		public TreeView tree;
		public TreeViewColumn nmeCol = new TreeViewColumn();
		public TreeViewColumn commentCol = new TreeViewColumn();
		public TreeViewColumn sourceCol = new TreeViewColumn();
		public TreeViewColumn pathCol = new TreeViewColumn();
		public CellRendererText nmeCell = new CellRendererText();
		public CellRendererText commentCell = new CellRendererText();
		public CellRendererText sourceCell = new CellRendererText();
		public CellRendererText pathCell = new CellRendererText();

		public TableListView(TreeStore _store, TreeView _tree)
		{
			store = _store;
			tree = _tree;
			nmeCol.PackStart(nmeCell, true);
			commentCol.PackStart(commentCell, true);
			sourceCol.PackStart(sourceCell, true);
			pathCol.PackStart(pathCell, true);

			nmeCol.AddAttribute(nmeCell, "text", 0);
			commentCol.AddAttribute(commentCell, "text", 1);
			sourceCol.AddAttribute(sourceCell, "text", 2);
			pathCol.AddAttribute(pathCell, "text", 3);

			tree.AppendColumn(nmeCol);
			tree.AppendColumn(commentCol);
			tree.AppendColumn(sourceCol);
			tree.AppendColumn(pathCol);

			// The constructor also sets the model after its columns are appended. Tables assigns
			// it again with the same store.
			_tree.Model = _store;
			
			this.format();

			nmeCell.Editable = true;
			nmeCell.Edited += new EditedHandler(nmeCell_Edited);

			commentCell.Editable = true;
			commentCell.Edited += new EditedHandler(komCell_Edited);

		}

		public void format()
		{
			nmeCol.Title = "Име на таблицата";
			commentCol.Title = "Коментар";
			sourceCol.Title = "Име на таблицата";
			// Column 2 stays in the store for the edit checks and for Tables, but it is not shown.
			sourceCol.Visible = false;
			pathCol.Title = "Path";
			// Alignment right-aligns the header, and Xalign right-aligns the cell text.
			pathCol.Alignment = 1;
			pathCell.Foreground = "Gray";
			pathCell.Xalign = 1;
		}

		// receive edits from TreeView name CellRenders
		private void nmeCell_Edited(object o, EditedArgs args)
		{
			TreeIter iter;
			store.GetIter(out iter, new TreePath(args.Path));
			// The edit renderer stays active on every row, so this check is what rejects edits to
			// non-section rows. The text is simply dropped.
			if((string)store.GetValue(iter,2) == "раздел")
				store.SetValue(iter, 0, args.NewText);
		}

		private void komCell_Edited(object o, EditedArgs args)
		{
			TreeIter iter;
			store.GetIter(out iter, new TreePath(args.Path));
			if((string)store.GetValue(iter,2) == "раздел")
				store.SetValue(iter, 1, args.NewText);
		}
	}
}
