/*
 * Builds a modal dialog that lists sections and tables from a shared TreeStore and lets the user
 * pick one table. The toolbar buttons delegate row operations to a TableEditor, and TableListView
 * handles the column layout and inline edits. Activating a non-section row opens defTables and
 * writes its name, comment and definition back into the row. The chosen table's path goes into
 * entry1, either typed or set by the select button. On Ok, OnResponse copies that row's column 2
 * into selectedValue and its path into _path, and the caller reads both after the dialog closes.
 */
namespace tableDef
{
	using System;
	using Gdk;
	using Gtk;

	public class Tables : Gtk.Dialog
	{
		private global::Gtk.VBox vbox2;
		private global::Gtk.HBox hbox1;
		private global::Gtk.Button button53;
		private global::Gtk.Button button49;
		private global::Gtk.Button button51;
		private global::Gtk.Button button52;
		private global::Gtk.Button button67;
		private global::Gtk.Button button66;
		private global::Gtk.Entry entry1;
		private global::Gtk.Label label1;
		private global::Gtk.ScrolledWindow GtkScrolledWindow;
		private global::Gtk.TreeView treeview1;
		private global::Gtk.Button buttonCancel;
		private global::Gtk.Button buttonOk;

		/// <summary>
		/// The same store is handed to listView and edit, so changes made by either one appear
		/// here.
		/// </summary>
		public TreeStore store;
		public TableListView listView;
		public TableEditor edit;

		/// <summary>
		/// Creates every widget and wires every handler. It must run before anything touches
		/// treeview1 or entry1.
		/// </summary>
		protected virtual void Build()
		{
			// Stetic helper set up for this window; the IconLoader calls below use it too.
			global::Stetic.Gui.Initialize(this);
			// прозорец
			this.Name = "tableDef.Tables";
			// Catalog.GetString looks up a translation of the literal.
			this.Title = global::Mono.Unix.Catalog.GetString("Дефинирани таблици");
			this.WindowPosition = global::Gtk.WindowPosition.CenterOnParent;
			global::Gtk.VBox dialogBox = this.VBox;
			dialogBox.Name = "dialog1_VBox";
			dialogBox.BorderWidth = 2u;
			this.vbox2 = new global::Gtk.VBox();
			this.vbox2.Name = "vbox2";
			this.vbox2.Spacing = 6;
			this.vbox2.BorderWidth = 6u;
			this.hbox1 = new global::Gtk.HBox();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 6;

			// нов раздел
			this.button53 = new global::Gtk.Button();
			this.button53.CanFocus = true;
			this.button53.Name = "button53";
			this.button53.UseUnderline = true;
			this.button53.Relief = global::Gtk.ReliefStyle.None;
			// A scale of 0 keeps the icon and label at their natural size, centred inside the
			// button.
			global::Gtk.Alignment sectionAlign = new global::Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
			global::Gtk.HBox sectionBox = new global::Gtk.HBox();
			sectionBox.Spacing = 2;
			global::Gtk.Image sectionImage = new global::Gtk.Image();
			sectionImage.Pixbuf = global::Stetic.IconLoader.LoadIcon(this, "gtk-directory", global::Gtk.IconSize.SmallToolbar);
			sectionBox.Add(sectionImage);
			global::Gtk.Label sectionLabel = new global::Gtk.Label();
			sectionLabel.LabelProp = global::Mono.Unix.Catalog.GetString("Нов раздел");
			sectionLabel.UseUnderline = true;
			sectionBox.Add(sectionLabel);
			sectionAlign.Add(sectionBox);
			this.button53.Add(sectionAlign);
			this.hbox1.Add(this.button53);
			global::Gtk.Box.BoxChild sectionChild = (global::Gtk.Box.BoxChild)this.hbox1[this.button53];
			sectionChild.Position = 0;
			// Start-packed buttons keep their natural width, so the extra toolbar space goes to
			// the entry side.
			sectionChild.Expand = false;
			sectionChild.Fill = false;

			// нова таблица
			this.button49 = new global::Gtk.Button();
			this.button49.CanFocus = true;
			this.button49.Name = "button49";
			this.button49.UseUnderline = true;
			this.button49.Relief = global::Gtk.ReliefStyle.None;
			global::Gtk.Alignment tableAlign = new global::Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
			global::Gtk.HBox tableBox = new global::Gtk.HBox();
			tableBox.Spacing = 2;
			global::Gtk.Image tableImage = new global::Gtk.Image();
			tableImage.Pixbuf = global::Stetic.IconLoader.LoadIcon(this, "gtk-add", global::Gtk.IconSize.SmallToolbar);
			tableBox.Add(tableImage);
			global::Gtk.Label tableLabel = new global::Gtk.Label();
			tableLabel.LabelProp = global::Mono.Unix.Catalog.GetString("Нова таблица");
			tableLabel.UseUnderline = true;
			tableBox.Add(tableLabel);
			tableAlign.Add(tableBox);
			this.button49.Add(tableAlign);
			this.hbox1.Add(this.button49);
			global::Gtk.Box.BoxChild tableChild = (global::Gtk.Box.BoxChild)this.hbox1[this.button49];
			tableChild.Position = 1;
			tableChild.Expand = false;
			tableChild.Fill = false;

			// копиране
			this.button51 = new global::Gtk.Button();
			this.button51.CanFocus = true;
			this.button51.Name = "button51";
			this.button51.UseUnderline = true;
			this.button51.Relief = global::Gtk.ReliefStyle.None;
			global::Gtk.Alignment copyAlign = new global::Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
			global::Gtk.HBox copyBox = new global::Gtk.HBox();
			copyBox.Spacing = 2;
			global::Gtk.Image copyImage = new global::Gtk.Image();
			copyImage.Pixbuf = global::Stetic.IconLoader.LoadIcon(this, "gtk-copy", global::Gtk.IconSize.SmallToolbar);
			copyBox.Add(copyImage);
			global::Gtk.Label copyLabel = new global::Gtk.Label();
			// This label gets no text, so the copy button shows only its icon. The same holds for
			// paste and delete below.
			copyBox.Add(copyLabel);
			copyAlign.Add(copyBox);
			this.button51.Add(copyAlign);
			this.hbox1.Add(this.button51);
			global::Gtk.Box.BoxChild copyChild = (global::Gtk.Box.BoxChild)this.hbox1[this.button51];
			copyChild.Position = 2;
			copyChild.Expand = false;
			copyChild.Fill = false;

			// поставяне
			this.button52 = new global::Gtk.Button();
			this.button52.CanFocus = true;
			this.button52.Name = "button52";
			this.button52.UseUnderline = true;
			this.button52.Relief = global::Gtk.ReliefStyle.None;
			global::Gtk.Alignment pasteAlign = new global::Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
			global::Gtk.HBox pasteBox = new global::Gtk.HBox();
			pasteBox.Spacing = 2;
			global::Gtk.Image pasteImage = new global::Gtk.Image();
			pasteImage.Pixbuf = global::Stetic.IconLoader.LoadIcon(this, "gtk-paste", global::Gtk.IconSize.SmallToolbar);
			pasteBox.Add(pasteImage);
			global::Gtk.Label pasteLabel = new global::Gtk.Label();
			pasteBox.Add(pasteLabel);
			pasteAlign.Add(pasteBox);
			this.button52.Add(pasteAlign);
			this.hbox1.Add(this.button52);
			global::Gtk.Box.BoxChild pasteChild = (global::Gtk.Box.BoxChild)this.hbox1[this.button52];
			pasteChild.Position = 3;
			pasteChild.Expand = false;
			pasteChild.Fill = false;

			// премахване
			this.button67 = new global::Gtk.Button();
			this.button67.CanFocus = true;
			this.button67.Name = "button67";
			this.button67.UseUnderline = true;
			this.button67.Relief = global::Gtk.ReliefStyle.None;
			global::Gtk.Alignment deleteAlign = new global::Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
			global::Gtk.HBox deleteBox = new global::Gtk.HBox();
			deleteBox.Spacing = 2;
			global::Gtk.Image deleteImage = new global::Gtk.Image();
			// This icon and the select button's icon use Menu size, the others SmallToolbar.
			deleteImage.Pixbuf = global::Stetic.IconLoader.LoadIcon(this, "gtk-delete", global::Gtk.IconSize.Menu);
			deleteBox.Add(deleteImage);
			global::Gtk.Label deleteLabel = new global::Gtk.Label();
			deleteBox.Add(deleteLabel);
			deleteAlign.Add(deleteBox);
			this.button67.Add(deleteAlign);
			this.hbox1.Add(this.button67);
			global::Gtk.Box.BoxChild deleteChild = (global::Gtk.Box.BoxChild)this.hbox1[this.button67];
			deleteChild.Position = 4;
			deleteChild.Expand = false;
			deleteChild.Fill = false;

			// избор на таблица
			this.button66 = new global::Gtk.Button();
			this.button66.CanFocus = true;
			this.button66.Name = "button66";
			this.button66.UseUnderline = true;
			this.button66.Relief = global::Gtk.ReliefStyle.None;
			global::Gtk.Alignment selectAlign = new global::Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
			global::Gtk.HBox selectBox = new global::Gtk.HBox();
			selectBox.Spacing = 2;
			global::Gtk.Image selectImage = new global::Gtk.Image();
			selectImage.Pixbuf = global::Stetic.IconLoader.LoadIcon(this, "gtk-apply", global::Gtk.IconSize.Menu);
			selectBox.Add(selectImage);
			global::Gtk.Label selectLabel = new global::Gtk.Label();
			selectLabel.LabelProp = global::Mono.Unix.Catalog.GetString("Избери таблица");
			selectLabel.UseUnderline = true;
			selectBox.Add(selectLabel);
			selectAlign.Add(selectBox);
			this.button66.Add(selectAlign);
			this.hbox1.Add(this.button66);
			global::Gtk.Box.BoxChild selectChild = (global::Gtk.Box.BoxChild)this.hbox1[this.button66];
			// End-packed children fill from the right edge in list order. The select button is
			// therefore rightmost, with the entry and then the label to its left.
			selectChild.PackType = global::Gtk.PackType.End;
			selectChild.Position = 6;
			selectChild.Expand = false;
			selectChild.Fill = false;

			// път на избраната таблица
			this.entry1 = new global::Gtk.Entry();
			this.entry1.WidthRequest = 55;
			this.entry1.CanFocus = true;
			this.entry1.Name = "entry1";
			// The entry is editable, so a path can also be typed in. OnResponse checks it against
			// the store.
			this.entry1.IsEditable = true;
			this.entry1.InvisibleChar = '●';
			this.hbox1.Add(this.entry1);
			global::Gtk.Box.BoxChild entryChild = (global::Gtk.Box.BoxChild)this.hbox1[this.entry1];
			entryChild.PackType = global::Gtk.PackType.End;
			entryChild.Position = 7;
			entryChild.Expand = false;

			this.label1 = new global::Gtk.Label();
			this.label1.Name = "label1";
			this.label1.LabelProp = global::Mono.Unix.Catalog.GetString("Избрана таблица");
			this.hbox1.Add(this.label1);
			global::Gtk.Box.BoxChild labelChild = (global::Gtk.Box.BoxChild)this.hbox1[this.label1];
			labelChild.PackType = global::Gtk.PackType.End;
			labelChild.Position = 8;
			labelChild.Expand = false;
			labelChild.Fill = false;

			this.vbox2.Add(this.hbox1);
			global::Gtk.Box.BoxChild toolbarChild = (global::Gtk.Box.BoxChild)this.vbox2[this.hbox1];
			toolbarChild.Position = 0;
			// The toolbar keeps its natural height, and the scrolled tree below takes the rest of
			// the space.
			toolbarChild.Expand = false;
			toolbarChild.Fill = false;

			// дърво с таблиците
			this.GtkScrolledWindow = new global::Gtk.ScrolledWindow();
			this.GtkScrolledWindow.Name = "GtkScrolledWindow";
			this.GtkScrolledWindow.ShadowType = global::Gtk.ShadowType.In;
			this.treeview1 = new global::Gtk.TreeView();
			this.treeview1.CanFocus = true;
			this.treeview1.Name = "treeview1";
			this.GtkScrolledWindow.Add(this.treeview1);
			this.vbox2.Add(this.GtkScrolledWindow);
			global::Gtk.Box.BoxChild scrollChild = (global::Gtk.Box.BoxChild)this.vbox2[this.GtkScrolledWindow];
			scrollChild.Position = 1;
			dialogBox.Add(this.vbox2);
			global::Gtk.Box.BoxChild contentChild = (global::Gtk.Box.BoxChild)dialogBox[this.vbox2];
			contentChild.Position = 0;

			// бутони на диалога
			global::Gtk.HButtonBox actionArea = this.ActionArea;
			actionArea.Name = "dialog1_ActionArea";
			actionArea.Spacing = 10;
			actionArea.BorderWidth = 5u;
			actionArea.LayoutStyle = global::Gtk.ButtonBoxStyle.End;
			this.buttonCancel = new global::Gtk.Button();
			this.buttonCancel.CanDefault = true;
			this.buttonCancel.CanFocus = true;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseStock = true;
			this.buttonCancel.UseUnderline = true;
			this.buttonCancel.Label = "gtk-cancel";
			// AddActionWidget makes a click emit Response with Cancel. Ok below does the same with
			// Ok, and both reach OnResponse.
			this.AddActionWidget(this.buttonCancel, global::Gtk.ResponseType.Cancel);
			global::Gtk.ButtonBox.ButtonBoxChild cancelChild = (global::Gtk.ButtonBox.ButtonBoxChild)actionArea[this.buttonCancel];
			cancelChild.Expand = false;
			cancelChild.Fill = false;
			this.buttonOk = new global::Gtk.Button();
			this.buttonOk.CanDefault = true;
			this.buttonOk.CanFocus = true;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseStock = true;
			this.buttonOk.UseUnderline = true;
			this.buttonOk.Label = "gtk-ok";
			this.AddActionWidget(this.buttonOk, global::Gtk.ResponseType.Ok);
			global::Gtk.ButtonBox.ButtonBoxChild okChild = (global::Gtk.ButtonBox.ButtonBoxChild)actionArea[this.buttonOk];
			okChild.Position = 1;
			okChild.Expand = false;
			okChild.Fill = false;
			if (this.Child != null)
			{
				// Child widgets are shown here and the window itself just below. The handlers are
				// attached only afterwards.
				this.Child.ShowAll();
			}
			this.DefaultWidth = 723;
			this.DefaultHeight = 555;
			this.Show();
			this.Response += new global::Gtk.ResponseHandler(this.OnResponse);
			this.button53.Clicked += new global::System.EventHandler(this.OnButton53Clicked);
			this.button49.Clicked += new global::System.EventHandler(this.OnButton49Clicked);
			this.button51.Clicked += new global::System.EventHandler(this.OnButton51Clicked);
			this.button52.Clicked += new global::System.EventHandler(this.OnButton52Clicked);
			this.button67.Clicked += new global::System.EventHandler(this.OnButton67Clicked);
			this.button66.Clicked += new global::System.EventHandler(this.OnButton66Clicked);
			this.treeview1.RowActivated += new global::Gtk.RowActivatedHandler(this.OnTreeview1RowActivated);
		}

		/// <summary>
		/// Column 2 of the chosen row, set in OnResponse. It stays "" when no valid row was ever
		/// chosen.
		/// </summary>
		public string selectedValue = "";
		/// <summary>
		/// Starts as the path passed in. It keeps the previous choice on Cancel or when an invalid
		/// path was entered.
		/// </summary>
		public string _path = "";
		/// <summary>
		/// _in must be the table-list store. _s is the path of the table chosen before, in TreePath
		/// string form such as "0:2".
		/// </summary>
		public Tables(TreeStore _in,string _s)
		{
			// начално на елементите за прозореца
			this.Build();

			store = _in;
			listView = new TableListView(store, treeview1);
			edit = new TableEditor(store, treeview1);
			
			// зареждане на структурата на файла в прозореца
			treeview1.Model = store;
			_path = _s;
			entry1.Text = _s;
			// ExpandAll is run once at opening. Rows added later start collapsed.
			treeview1.ExpandAll();
		}
		// след затваряне на прозореца
		protected virtual void OnResponse (object o, Gtk.ResponseArgs args)
		{
			// взимаме path на избраната таблица
			TreeIter iter;
			// The path comes from free text in entry1. Cancel, or a path that names no row, keeps
			// the table chosen before. When that table was deleted, nothing is chosen and
			// selectedValue stays empty.
			if (args.ResponseId == ResponseType.Ok && store.GetIter(out iter, new Gtk.TreePath(entry1.Text)))
				_path = entry1.Text;
			// Checks _path again, so a stored path that no longer names a row returns without
			// setting anything.
			if (!store.GetIter(out iter, new Gtk.TreePath(_path)))
				return;
			this.selectedValue = (string)store.GetValue(iter,2);
			// Rewrites _path from the iter, giving it the string form the store produces.
			_path = store.GetPath(iter).ToString();
		}
		// нов реда
		protected virtual void OnButton49Clicked (object sender, System.EventArgs e)
		{
			// Each toolbar handler only forwards to the TableEditor built in the constructor.
			edit.addRow();
		}
		// нов раздел
		protected virtual void OnButton53Clicked (object sender, System.EventArgs e)
		{
			edit.addClone();
		}
		// копира реда
		protected virtual void OnButton51Clicked (object sender, System.EventArgs e)
		{
			edit.copyRow();
		}
		// поставя реда
		protected virtual void OnButton52Clicked (object sender, System.EventArgs e)
		{
			edit.pasteRow();
		}
		// премахва реда
		protected virtual void OnButton67Clicked (object sender, System.EventArgs e)
		{
			edit.removeItem();
		}
		// определя дали път е валиден за избор
		protected virtual void OnButton66Clicked (object sender, System.EventArgs e)
		{
			// иде ли за делектиран елемент
			TreeIter iter;
			// Only fills entry1. The choice becomes final when the dialog gets Ok.
			if (treeview1.Selection.GetSelected(out iter))
			{
				// проверка дали е от тип талица - нея може да изберат
				if((string)store.GetValue(iter,2) != "раздел"){
					// Path string such as "1:0", the first child of the second top-level row.
					entry1.Text = store.GetPath(iter).ToString();
				}
			}
		}

		// двойно кликлане на елемент - да се добавят или редактират параметрите му
		protected virtual void OnTreeview1RowActivated (object o, Gtk.RowActivatedArgs args)
		{
			// иде ли за делектиран елемент
			TreeIter iter;
			// Uses the current selection, not args.Path. Activating a row normally selects it
			// first.
			if (treeview1.Selection.GetSelected(out iter))
			{
				if((string)store.GetValue(iter,2) != "раздел")
				{
					// For table rows, column 2 holds the definition passed to defTables, and it is
					// replaced from there on Ok.
					defTables defT = new defTables((string)store.GetValue(iter,2));
					try
					{
						// Run blocks in a modal loop until defTables sends a response.
						Gtk.ResponseType rt = (Gtk.ResponseType)defT.Run();
						if(rt == ResponseType.Ok)
						{
							store.SetValue(iter, 0, defT.tableName);
							store.SetValue(iter, 1, defT.tableComment);
							// Name, comment and definition are written only on Ok. Any other
							// response leaves the row unchanged.
							store.SetValue(iter, 2, defT.definiton);
						}
						defT.Destroy();
					}catch{defT.Destroy();}
				}
			}
		}
	}
}
