/*
 * Edits the seven-column store shown by TableDefinitionView through buttons and widgets outside
 * the tree. Every method except addRow acts on the view's selected row and does nothing when no
 * row is selected.
 */
using Gdk;
using Gtk;

namespace tableDef
{
	public class TableRowEditor
	{
		private TreeStore store;
		private TreeView view;

		public TableRowEditor(TreeStore _store, TreeView _view)
		{
			store = _store;
			view = _view;
		}
		
		public void addRow()
		{
			// The defaults match TableDefinitionView's column types: bools at 1, 4 and 5, width
			// "10" as text, and black as "0#0#0".
			store.AppendValues("-", false, "10", "-", false, false, "0#0#0");
		}

		// редактиране на цвят
		public void editColor(ColorButton _color)
		{
			TreeIter iter;
			if (view.Selection.GetSelected(out iter))
			{
				// Writes Blue#Red#Green, each a 16-bit value, which is the order RenderColor
				// parses.
				string color = _color.Color.Blue.ToString() + "#" + _color.Color.Red.ToString() + "#" + _color.Color.Green.ToString();
				store.SetValue(iter, 6, color);
			}
		}

		// смяна на типа
		public void editType(ComboBox _combo)
		{
			TreeIter iter;
			if (view.Selection.GetSelected(out iter))
			{
				// The combo's text is stored as is in the type column.
				string type = _combo.ActiveText;
				store.SetValue(iter, 3, type);
			}
		}

		public void removeRow()
		{
			TreeIter iter;
			if (view.Selection.GetSelected(out iter))
			{
				// Remove invalidates iter, which is not used afterwards.
				store.Remove(ref iter);
			}
		}
	}
}
