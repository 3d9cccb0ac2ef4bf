/*
 * Builds a read-only GTK grid of cost figures with 7 rows and 6 columns. Row 0 holds header labels
 * across columns 1–5 and column 0 holds row labels. Rows 1, 2, 3, 5 and 6 each hold five value
 * entries, while row 4 holds only a "-" label. Build creates the table first, then places every
 * entry and label through CreateValueEntry or CreateLabel, both of which pass the widget to
 * AttachToTable. The finished table is added to the widget and its contents shown, but the widget
 * itself is left hidden.
 */
namespace EstimatorCP01
{
	public partial class edcWidget
	{
		/// <summary>
		/// Grid that every cell is placed in; it must be created before any Create helper runs,
		/// because AttachToTable adds into it.
		/// </summary>
		private global::Gtk.Table table2;
		/// <summary>
		/// Entries run left to right, five per filled row: ey1–ey5 in row 1, ey6–ey10 in row 2,
		/// ey11–ey15 in row 3, ey16–ey20 in row 5 and ey21–ey25 in row 6, with the first of each
		/// five in column 1.
		/// </summary>
		private global::Gtk.Entry ey1;
		private global::Gtk.Entry ey10;
		private global::Gtk.Entry ey11;
		private global::Gtk.Entry ey12;
		private global::Gtk.Entry ey13;
		private global::Gtk.Entry ey14;
		private global::Gtk.Entry ey15;
		private global::Gtk.Entry ey16;
		private global::Gtk.Entry ey17;
		private global::Gtk.Entry ey18;
		private global::Gtk.Entry ey19;
		private global::Gtk.Entry ey2;
		private global::Gtk.Entry ey20;
		private global::Gtk.Entry ey21;
		private global::Gtk.Entry ey22;
		private global::Gtk.Entry ey23;
		private global::Gtk.Entry ey24;
		private global::Gtk.Entry ey25;
		private global::Gtk.Entry ey3;
		private global::Gtk.Entry ey4;
		private global::Gtk.Entry ey5;
		private global::Gtk.Entry ey6;
		private global::Gtk.Entry ey7;
		private global::Gtk.Entry ey8;
		private global::Gtk.Entry ey9;
		/// <summary>
		/// lb1–lb6 sit in column 0 of rows 1–6, and lb7–lb11 form the header in row 0 across
		/// columns 1–5.
		/// </summary>
		private global::Gtk.Label lb1;
		private global::Gtk.Label lb10;
		private global::Gtk.Label lb11;
		private global::Gtk.Label lb2;
		private global::Gtk.Label lb3;
		private global::Gtk.Label lb4;
		private global::Gtk.Label lb5;
		private global::Gtk.Label lb6;
		private global::Gtk.Label lb7;
		private global::Gtk.Label lb8;
		private global::Gtk.Label lb9;

		/// <summary>
		/// Makes a display-only value cell that can take focus but not edits, is right-aligned, and
		/// shows the translated "0.00" until a setter replaces it. The four bounds are grid edges,
		/// so (1, 2, 1, 2) covers the single cell at row 1, column 1.
		/// </summary>
		private global::Gtk.Entry CreateValueEntry (string name, uint top, uint bottom, uint left, uint right)
		{
			global::Gtk.Entry entry = new global::Gtk.Entry ();
			entry.CanFocus = true;
			entry.Name = name;
			entry.Text = global::Mono.Unix.Catalog.GetString ("0.00");
			entry.IsEditable = false;
			entry.WidthChars = 14;
			entry.InvisibleChar = '●';
			entry.Xalign = 1F;
			this.AttachToTable (entry, top, bottom, left, right);
			return entry;
		}

		/// <summary>
		/// A null xalign keeps GTK's default alignment; header labels pass null, the two cost rows
		/// pass 0 (left), and the two total rows pass 1 (right).
		/// </summary>
		private global::Gtk.Label CreateLabel (string name, string text, bool useMarkup, float? xalign, uint top, uint bottom, uint left, uint right)
		{
			global::Gtk.Label label = new global::Gtk.Label ();
			label.Name = name;
			if (xalign.HasValue)
				label.Xalign = xalign.Value;
			label.LabelProp = text;
			// Without this the <b> tags in the header and total texts would appear literally
			// instead of as bold.
			if (useMarkup)
				label.UseMarkup = true;
			this.AttachToTable (label, top, bottom, left, right);
			return label;
		}

		private void AttachToTable (global::Gtk.Widget widget, uint top, uint bottom, uint left, uint right)
		{
			// The widget has to be added before the indexer lookup, because table2[widget] only
			// yields a child record for a widget already in the table.
			this.table2.Add (widget);
			global::Gtk.Table.TableChild child = ((global::Gtk.Table.TableChild)(this.table2 [widget]));
			child.TopAttach = top;
			child.BottomAttach = bottom;
			child.LeftAttach = left;
			child.RightAttach = right;
			// Fill makes the widget occupy its whole cell, but without Expand its row and column
			// take no extra space when the table grows.
			child.XOptions = global::Gtk.AttachOptions.Fill;
			child.YOptions = global::Gtk.AttachOptions.Fill;
		}

		protected virtual void Build ()
		{
			global::Stetic.Gui.Initialize (this);
			global::Stetic.BinContainer.Attach (this);
			this.Name = "EstimatorCP01.edcWidget";
			// Non-homogeneous, so each row and column is sized to its own content rather than to
			// the largest cell.
			this.table2 = new global::Gtk.Table (7, 6, false);
			this.table2.Name = "table2";
			this.table2.RowSpacing = 6;
			this.table2.ColumnSpacing = 6;
			this.table2.BorderWidth = 6;

			this.ey1 = this.CreateValueEntry ("ey1", 1, 2, 1, 2);
			this.ey10 = this.CreateValueEntry ("ey10", 2, 3, 5, 6);
			this.ey11 = this.CreateValueEntry ("ey11", 3, 4, 1, 2);
			this.ey12 = this.CreateValueEntry ("ey12", 3, 4, 2, 3);
			this.ey13 = this.CreateValueEntry ("ey13", 3, 4, 3, 4);
			this.ey14 = this.CreateValueEntry ("ey14", 3, 4, 4, 5);
			this.ey15 = this.CreateValueEntry ("ey15", 3, 4, 5, 6);
			this.ey16 = this.CreateValueEntry ("ey16", 5, 6, 1, 2);
			this.ey17 = this.CreateValueEntry ("ey17", 5, 6, 2, 3);
			this.ey18 = this.CreateValueEntry ("ey18", 5, 6, 3, 4);
			this.ey19 = this.CreateValueEntry ("ey19", 5, 6, 4, 5);
			this.ey2 = this.CreateValueEntry ("ey2", 1, 2, 2, 3);
			this.ey20 = this.CreateValueEntry ("ey20", 5, 6, 5, 6);
			this.ey21 = this.CreateValueEntry ("ey21", 6, 7, 1, 2);
			this.ey22 = this.CreateValueEntry ("ey22", 6, 7, 2, 3);
			this.ey23 = this.CreateValueEntry ("ey23", 6, 7, 3, 4);
			this.ey24 = this.CreateValueEntry ("ey24", 6, 7, 4, 5);
			this.ey25 = this.CreateValueEntry ("ey25", 6, 7, 5, 6);
			this.ey3 = this.CreateValueEntry ("ey3", 1, 2, 3, 4);
			this.ey4 = this.CreateValueEntry ("ey4", 1, 2, 4, 5);
			this.ey5 = this.CreateValueEntry ("ey5", 1, 2, 5, 6);
			this.ey6 = this.CreateValueEntry ("ey6", 2, 3, 1, 2);
			this.ey7 = this.CreateValueEntry ("ey7", 2, 3, 2, 3);
			this.ey8 = this.CreateValueEntry ("ey8", 2, 3, 3, 4);
			this.ey9 = this.CreateValueEntry ("ey9", 2, 3, 4, 5);

			this.lb1 = this.CreateLabel ("lb1", global::Mono.Unix.Catalog.GetString ("Преки разходи:"), false, 0F, 1, 2, 0, 1);
			this.lb10 = this.CreateLabel ("lb10", global::Mono.Unix.Catalog.GetString ("<b>[</b>механизация<b>]</b>"), true, null, 0, 1, 4, 5);
			this.lb11 = this.CreateLabel ("lb11", global::Mono.Unix.Catalog.GetString ("<b>[</b>услуги<b>]</b>"), true, null, 0, 1, 5, 6);
			this.lb2 = this.CreateLabel ("lb2", global::Mono.Unix.Catalog.GetString ("Допълнителни разходи:"), false, 0F, 2, 3, 0, 1);
			this.lb3 = this.CreateLabel ("lb3", global::Mono.Unix.Catalog.GetString ("<b>Общо</b> [п + д]:"), true, 1F, 3, 4, 0, 1);
			// Row 4 has no entries, so this label is its only content and it acts as a separator.
			this.lb4 = this.CreateLabel ("lb4", global::Mono.Unix.Catalog.GetString ("-"), false, null, 4, 5, 0, 1);
			this.lb5 = this.CreateLabel ("lb5", global::Mono.Unix.Catalog.GetString ("Печалба:"), false, 0F, 5, 6, 0, 1);
			this.lb6 = this.CreateLabel ("lb6", global::Mono.Unix.Catalog.GetString ("<b>Общо</b> [п + д+ п]:"), true, 1F, 6, 7, 0, 1);
			this.lb7 = this.CreateLabel ("lb7", global::Mono.Unix.Catalog.GetString ("<b>[</b>ОБЩО<b>]</b>"), true, null, 0, 1, 1, 2);
			this.lb8 = this.CreateLabel ("lb8", global::Mono.Unix.Catalog.GetString ("<b>[</b>труд<b>]</b>"), true, null, 0, 1, 2, 3);
			this.lb9 = this.CreateLabel ("lb9", global::Mono.Unix.Catalog.GetString ("<b>[</b>материали<b>]</b>"), true, null, 0, 1, 3, 4);

			this.Add (this.table2);
			// ShowAll makes every cell visible, while Hide on the widget itself keeps the whole
			// control hidden until its owner shows it.
			if ((this.Child != null)) {
				this.Child.ShowAll ();
			}
			this.Hide ();
		}
	}
}
