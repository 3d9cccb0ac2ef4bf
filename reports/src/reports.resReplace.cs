/*
 * Builds the resource-replace dialog's widgets in code: a header with an icon and a bold caption,
 * a separator, a three-row table, and Cancel and Ok buttons. The table's top row names the four
 * fields. Its middle row holds labels for the current values, and its bottom row holds the entries
 * for the new ones. The constructor must call Build first, because it then writes into the labels
 * and entries that Build creates. Build ends by connecting Response to OnResponse, which copies
 * the entries' text only on an Ok response.
 */
namespace reports
{
	public partial class resReplace
	{
		private global::Gtk.VBox vbox1;
		private global::Gtk.HBox hbox1;
		private global::Gtk.Image image1;
		private global::Gtk.Label label1;
		private global::Gtk.HSeparator hseparator1;
		private global::Gtk.Table table1;
		private global::Gtk.Label label2;
		private global::Gtk.Label label3;
		private global::Gtk.Label label4;
		private global::Gtk.Label label5;
		private global::Gtk.Label label10;
		private global::Gtk.Label label6;
		private global::Gtk.Label label7;
		private global::Gtk.Label label8;
		private global::Gtk.Label label9;
		private global::Gtk.Label label11;
		private global::Gtk.Entry entry1;
		private global::Gtk.Entry entry2;
		private global::Gtk.Entry entry3;
		private global::Gtk.Entry entry4;
		private global::Gtk.Button buttonCancel;
		private global::Gtk.Button buttonOk;

		/// <summary>
		/// Makes a label with its text at the left edge. Attach gives each cell Fill, so the label
		/// spans its whole cell and Xalign decides where the text sits within it.
		/// </summary>
		private global::Gtk.Label CreateLabel (string name, string text)
		{
			global::Gtk.Label label = new global::Gtk.Label ();
			label.Name = name;
			label.Xalign = 0F;
			label.LabelProp = text;
			return label;
		}

		/// <summary>
		/// Makes an editable entry with a fixed requested width in pixels. Build passes 76, 200, 45
		/// and 69, so the name entry is the widest.
		/// </summary>
		private global::Gtk.Entry CreateEntry (string name, int width)
		{
			global::Gtk.Entry entry = new global::Gtk.Entry ();
			entry.WidthRequest = width;
			entry.CanFocus = true;
			entry.Name = name;
			entry.IsEditable = true;
			entry.InvisibleChar = '●';
			return entry;
		}

		/// <summary>
		/// Places the widget in exactly one cell of table1, at the given row and column, with Fill
		/// but no Expand. Cells therefore widen to fit their content but take no spare space. For
		/// example, row 0 and column 1 give TopAttach 0, BottomAttach 1, LeftAttach 1 and
		/// RightAttach 2.
		/// </summary>
		private void Attach (global::Gtk.Widget widget, uint row, uint column)
		{
			this.table1.Add (widget);
			// The table's indexer returns the packing properties only for a child that is already
			// added, so Add must come first.
			global::Gtk.Table.TableChild child = ((global::Gtk.Table.TableChild)(this.table1 [widget]));
			child.TopAttach = row;
			child.BottomAttach = row + 1;
			child.LeftAttach = column;
			child.RightAttach = column + 1;
			child.XOptions = global::Gtk.AttachOptions.Fill;
			child.YOptions = global::Gtk.AttachOptions.Fill;
		}

		protected virtual void Build ()
		{
			global::Stetic.Gui.Initialize (this);
			// Widget reports.resReplace
			this.Name = "reports.resReplace";
			this.Title = global::Mono.Unix.Catalog.GetString ("Заместване на ресурс");
			this.Icon = global::Stetic.IconLoader.LoadIcon (this, "gtk-find-and-replace", global::Gtk.IconSize.Menu);
			this.WindowPosition = global::Gtk.WindowPosition.CenterOnParent;
			this.Modal = true;
			this.Resizable = false;
			this.AllowGrow = false;
			// Internal child reports.resReplace.VBox
			global::Gtk.VBox w1 = this.VBox;
			w1.Name = "dialog1_VBox";
			w1.BorderWidth = 2;
			// Container child dialog1_VBox.Gtk.Box+BoxChild
			this.vbox1 = new global::Gtk.VBox ();
			this.vbox1.Name = "vbox1";
			this.vbox1.Spacing = 6;
			this.vbox1.BorderWidth = 6;
			// Container child vbox1.Gtk.Box+BoxChild
			this.hbox1 = new global::Gtk.HBox ();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 12;
			this.image1 = new global::Gtk.Image ();
			this.image1.Name = "image1";
			this.image1.Yalign = 0F;
			this.image1.Pixbuf = global::Stetic.IconLoader.LoadIcon (this, "gtk-find-and-replace", global::Gtk.IconSize.LargeToolbar);
			this.hbox1.Add (this.image1);
			global::Gtk.Box.BoxChild w2 = ((global::Gtk.Box.BoxChild)(this.hbox1 [this.image1]));
			w2.Position = 0;
			w2.Expand = false;
			w2.Fill = false;
			this.label1 = new global::Gtk.Label ();
			this.label1.Name = "label1";
			this.label1.LabelProp = global::Mono.Unix.Catalog.GetString ("<b>Заместване на ресурс</b>\nРесурсът се замества във всички анализи, които го използват.");
			this.label1.UseMarkup = true;
			this.hbox1.Add (this.label1);
			global::Gtk.Box.BoxChild w3 = ((global::Gtk.Box.BoxChild)(this.hbox1 [this.label1]));
			w3.Position = 1;
			w3.Expand = false;
			w3.Fill = false;
			this.vbox1.Add (this.hbox1);
			global::Gtk.Box.BoxChild w4 = ((global::Gtk.Box.BoxChild)(this.vbox1 [this.hbox1]));
			w4.Position = 0;
			w4.Expand = false;
			w4.Fill = false;
			this.hseparator1 = new global::Gtk.HSeparator ();
			this.hseparator1.Name = "hseparator1";
			this.vbox1.Add (this.hseparator1);
			global::Gtk.Box.BoxChild w5 = ((global::Gtk.Box.BoxChild)(this.vbox1 [this.hseparator1]));
			w5.Position = 1;
			w5.Expand = false;
			w5.Fill = false;
			// Container child vbox1.Gtk.Box+BoxChild
			this.table1 = new global::Gtk.Table (3, 5, false);
			this.table1.Name = "table1";
			this.table1.RowSpacing = 6;
			this.table1.ColumnSpacing = 6;
			this.label2 = CreateLabel ("label2", global::Mono.Unix.Catalog.GetString ("Шифър"));
			Attach (this.label2, 0, 1);
			this.label3 = CreateLabel ("label3", global::Mono.Unix.Catalog.GetString ("Име"));
			Attach (this.label3, 0, 2);
			this.label4 = CreateLabel ("label4", global::Mono.Unix.Catalog.GetString ("м-ка"));
			Attach (this.label4, 0, 3);
			this.label5 = CreateLabel ("label5", global::Mono.Unix.Catalog.GetString ("Единична цена"));
			Attach (this.label5, 0, 4);
			this.label10 = CreateLabel ("label10", global::Mono.Unix.Catalog.GetString ("Сега:"));
			Attach (this.label10, 1, 0);
			// The current-value labels start empty. The constructor fills them, together with the
			// matching entries, after Build returns.
			this.label6 = CreateLabel ("label6", "");
			Attach (this.label6, 1, 1);
			this.label7 = CreateLabel ("label7", "");
			Attach (this.label7, 1, 2);
			this.label8 = CreateLabel ("label8", "");
			Attach (this.label8, 1, 3);
			this.label9 = CreateLabel ("label9", "");
			Attach (this.label9, 1, 4);
			this.label11 = CreateLabel ("label11", global::Mono.Unix.Catalog.GetString ("Ново:"));
			Attach (this.label11, 2, 0);
			this.entry1 = CreateEntry ("entry1", 76);
			Attach (this.entry1, 2, 1);
			this.entry2 = CreateEntry ("entry2", 200);
			Attach (this.entry2, 2, 2);
			this.entry3 = CreateEntry ("entry3", 45);
			Attach (this.entry3, 2, 3);
			this.entry4 = CreateEntry ("entry4", 69);
			Attach (this.entry4, 2, 4);
			this.vbox1.Add (this.table1);
			global::Gtk.Box.BoxChild w6 = ((global::Gtk.Box.BoxChild)(this.vbox1 [this.table1]));
			w6.Position = 2;
			w6.Expand = false;
			w6.Fill = false;
			w1.Add (this.vbox1);
			global::Gtk.Box.BoxChild w7 = ((global::Gtk.Box.BoxChild)(w1 [this.vbox1]));
			w7.Position = 0;
			// Internal child reports.resReplace.ActionArea
			global::Gtk.HButtonBox w8 = this.ActionArea;
			w8.Name = "dialog1_ActionArea";
			w8.Spacing = 10;
			w8.BorderWidth = 5;
			w8.LayoutStyle = global::Gtk.ButtonBoxStyle.End;
			// Container child dialog1_ActionArea.Gtk.ButtonBox+ButtonBoxChild
			this.buttonCancel = new global::Gtk.Button ();
			this.buttonCancel.CanDefault = true;
			this.buttonCancel.CanFocus = true;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseStock = true;
			this.buttonCancel.UseUnderline = true;
			this.buttonCancel.Label = "gtk-cancel";
			// AddActionWidget packs the button into the action area and makes a click end Run with
			// this response.
			this.AddActionWidget (this.buttonCancel, global::Gtk.ResponseType.Cancel);
			global::Gtk.ButtonBox.ButtonBoxChild w9 = ((global::Gtk.ButtonBox.ButtonBoxChild)(w8 [this.buttonCancel]));
			w9.Expand = false;
			w9.Fill = false;
			// Container child dialog1_ActionArea.Gtk.ButtonBox+ButtonBoxChild
			this.buttonOk = new global::Gtk.Button ();
			this.buttonOk.CanDefault = true;
			this.buttonOk.CanFocus = true;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseStock = true;
			this.buttonOk.UseUnderline = true;
			this.buttonOk.Label = "gtk-ok";
			this.AddActionWidget (this.buttonOk, global::Gtk.ResponseType.Ok);
			global::Gtk.ButtonBox.ButtonBoxChild w10 = ((global::Gtk.ButtonBox.ButtonBoxChild)(w8 [this.buttonOk]));
			// Position 1 puts Ok after Cancel in the end-aligned button box.
			w10.Position = 1;
			w10.Expand = false;
			w10.Fill = false;
			// ShowAll on the content makes every widget built above visible before the dialog
			// itself is shown.
			if ((this.Child != null)) {
				this.Child.ShowAll ();
			}
			this.DefaultWidth = 560;
			this.DefaultHeight = 200;
			this.Show ();
			// OnResponse is connected last, after every entry it reads has been created.
			this.Response += new global::Gtk.ResponseHandler (this.OnResponse);
		}
	}
}
