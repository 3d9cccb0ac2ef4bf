/*
 * Binds a tree view to a seven-column store describing one table's columns and writes cell edits
 * and checkbox clicks back into that store. Column 0 holds the description text, 1 the
 * heading-alignment flag, 2 the width as text, 3 the type name, 4 the value-alignment flag, 5 the
 * bold flag and 6 a colour string. The constructor packs one renderer per column, binds each to
 * its store index, attaches the model and calls format. format sets the titles and hooks the
 * handlers, and those handlers then read and write the store field.
 */
using Gdk;
using Gtk;
using System;

namespace tableDef
{
	public class TableDefinitionView
	{
		/// <summary>
		/// Read by RenderColor and by every edit handler. It is assigned after format() has
		/// registered them, which works because those handlers only run later, from rendering or
		/// user events.
		/// </summary>
		public TreeStore store;
		public TreeView tree;
		public TreeViewColumn colOpisanie = new TreeViewColumn();
		public TreeViewColumn colTitleAlign = new TreeViewColumn();
		public TreeViewColumn colWidth = new TreeViewColumn();
		public TreeViewColumn colSysName = new TreeViewColumn();
		public TreeViewColumn colValuAlign = new TreeViewColumn();
		public TreeViewColumn colValueBold = new TreeViewColumn();
		public TreeViewColumn colValueColor = new TreeViewColumn();
		public CellRendererText cellOpisanie = new CellRendererText();
		public CellRendererToggle cellTitleAlign = new CellRendererToggle();
		public CellRendererText cellWidth = new CellRendererText();
		public CellRendererText cellSysName = new CellRendererText();
		public CellRendererToggle cellValuAlign = new CellRendererToggle();
		public CellRendererToggle cellValueBold = new CellRendererToggle();
		public CellRendererText cellValueColor = new CellRendererText();

		/// <summary>
		/// The store needs at least seven columns, with bool values at 1, 4 and 5. The "active"
		/// bindings and the toggle handlers cast those values to bool.
		/// </summary>
		public TableDefinitionView(TreeStore _store, TreeView _tree)
		{
			colOpisanie.PackStart(cellOpisanie, true);
			colTitleAlign.PackStart(cellTitleAlign, true);
			colWidth.PackStart(cellWidth, true);
			colSysName.PackStart(cellSysName, true);
			colValuAlign.PackStart(cellValuAlign, true);
			colValueBold.PackStart(cellValueBold, true);
			colValueColor.PackStart(cellValueColor, true);

			colOpisanie.AddAttribute(cellOpisanie, "text", 0);
			colTitleAlign.AddAttribute(cellTitleAlign, "active", 1);
			colWidth.AddAttribute(cellWidth, "text", 2);
			colSysName.AddAttribute(cellSysName, "text", 3);
			colValuAlign.AddAttribute(cellValuAlign, "active", 4);
			colValueBold.AddAttribute(cellValueBold, "active", 5);
			colValueColor.AddAttribute(cellValueColor, "text", 6);

			_tree.AppendColumn(colOpisanie);
			_tree.AppendColumn(colTitleAlign);
			_tree.AppendColumn(colWidth);
			_tree.AppendColumn(colSysName);
			_tree.AppendColumn(colValuAlign);
			_tree.AppendColumn(colValueBold);
			_tree.AppendColumn(colValueColor);

			// The indexes bound above refer to this model's columns, so the order of the store's
			// columns has to match them.
			_tree.Model = _store;

			format();
			store = _store;
			tree = _tree;
		}

		public void format()
		{
			// колона за опсиание
			colOpisanie.Title = "Описание";
			colOpisanie.MinWidth = 150;
			colOpisanie.Resizable = true;
			
			// колона за подравняване на анотация
			colTitleAlign.Title = "Ант. в дясно";
			colTitleAlign.MinWidth = 50;
			colTitleAlign.Resizable = true;
			cellTitleAlign.Activatable = true;
			cellTitleAlign.Toggled += new ToggledHandler(crt_toggledColl);

			// колона за задаване на ширина
			colWidth.Title = "Ширина";
			colWidth.MinWidth = 50;
			colWidth.Resizable = true;

			// колона за тип
			colSysName.Title = "Тип";
			colSysName.MinWidth = 150;
			colSysName.Resizable = true;

			// контрола за подровняване на стойността
			colValuAlign.Title = "Ст. в дясно";
			colValuAlign.MinWidth = 50;
			colValuAlign.Resizable = true;
			cellValuAlign.Activatable = true;
			cellValuAlign.Toggled += new ToggledHandler(crt_toggledValue);

			// bold или не за стойнистите
			colValueBold.Title = "Повдигане";
			colValueBold.MinWidth = 50;
			colValueBold.Resizable = true;
			cellValueBold.Activatable = true;
			cellValueBold.Toggled += new ToggledHandler(crt_toggledBold);
			
			// колона за цвета
			colValueColor.Title = "Цвят";
			colValueColor.MinWidth = 150;
			colValueColor.Resizable = true;
			
			// описание на клетките
			cellOpisanie.Editable = true;
			cellOpisanie.Edited += new EditedHandler(opisanieCell_Edited);
			cellWidth.Editable = true;
			cellWidth.Edited += new EditedHandler(widthCell_Edited);

			// Replaces a plain "text" binding for the colour column, so each value is drawn in the
			// colour it describes.
			colValueColor.SetCellDataFunc(cellValueColor, RenderColor);
		}

		/// <summary>
		/// Parses column 6 as "Blue#Red#Green", the order TableRowEditor.editColor writes, with
		/// each part a 16-bit number. "0#0#0" gives black and "65535#0#0" full blue; parts after
		/// the third are ignored. A null value, fewer than three parts, or a part that is not a
		/// number from 0 to 65535 lands in the catch and the text is drawn gray. Either way the
		/// cell shows the raw string. It reads store rather than the model argument.
		/// </summary>
		private void RenderColor(TreeViewColumn column, CellRenderer cell, TreeModel model, TreeIter iter)
		{
			Gdk.Color cl = new Gdk.Color();
			try
			{
				string clr = ((string)store.GetValue(iter, 6));
				string[] arClr = clr.Split('#');
				cl.Blue = ushort.Parse(arClr[0]);
				cl.Red = ushort.Parse(arClr[1]);
				cl.Green = ushort.Parse(arClr[2]);
				(cell as CellRendererText).ForegroundGdk = cl;
			}
			catch
			{
				(cell as CellRendererText).Foreground = "Gray";
			}
			(cell as CellRendererText).Text = ((string)store.GetValue(iter, 6));
		}

		// редактиране на текстово поле
		private void opisanieCell_Edited(object o, EditedArgs args)
		{
			TreeIter iter;
			// The renderer reports the edited row as a path string. The description is stored
			// exactly as typed, including an empty string.
			store.GetIter(out iter, new TreePath(args.Path));
			store.SetValue(iter, 0, args.NewText);
		}

		// редактиране на ширна колона
		private void widthCell_Edited(object o, EditedArgs args)
		{
			TreeIter iter;
			store.GetIter(out iter, new TreePath(args.Path));
			int width = 0;
			// Stores the typed text rather than the parsed int, so column 2 stays a string. "25"
			// is saved, while "abc" or "" leaves the old value. TryParse also accepts a sign and
			// surrounding spaces, so "-5" and " 12 " are saved as typed.
			if (int.TryParse(args.NewText, out width))
				store.SetValue(iter, 2, args.NewText);
		}

		// сменяне на alignment на опсиание
		private void crt_toggledColl(object o, ToggledArgs args)
		{
			TreeIter iter;
			// The toggle only reports the click. Flipping the bool in the store is what changes
			// the checkbox, which redraws through its "active" binding. A path that names no row
			// is ignored.
			if (store.GetIter(out iter, new TreePath(args.Path)))
			{
				bool active = (bool)store.GetValue(iter, 1);
				store.SetValue(iter, 1, !active);
			}
		}

		// сменяне на alignment стойнисти
		private void crt_toggledValue(object o, ToggledArgs args)
		{
			TreeIter iter;
			if (store.GetIter(out iter, new TreePath(args.Path)))
			{
				// Same flip as the heading toggle, applied to the value-alignment flag in column
				// 4.
				bool active = (bool)store.GetValue(iter, 4);
				store.SetValue(iter, 4, !active);
			}
		}

		// сменяне на вдигнатост стойнисти - дали се вдигат нагоре
		private void crt_toggledBold(object o, ToggledArgs args)
		{
			TreeIter iter;
			if (store.GetIter(out iter, new TreePath(args.Path)))
			{
				// Same flip, applied to column 5.
				bool active = (bool)store.GetValue(iter, 5);
				store.SetValue(iter, 5, !active);
			}
		}
	}
}
