/*
 * Shows four read-only values in a two-row Gtk.Table, with a row of markup header labels above a
 * row of right-aligned entries. The constructor calls Build once, which creates table3 before the
 * helpers add widgets to it and AttachCell places them. After that, setValue only writes text into
 * the entries.
 */
using Gtk;

namespace EstimatorCP01
{
	[System.ComponentModel.ToolboxItem(true)]
	public class trudWidget : Gtk.Bin
	{
		private Gtk.Table table3;
		private Gtk.Entry eyt1;
		private Gtk.Entry eyt2;
		private Gtk.Entry eyt3;
		private Gtk.Entry eyt4;
		private Gtk.Label lbt10;
		private Gtk.Label lbt11;
		private Gtk.Label lbt8;
		private Gtk.Label lbt9;

		public trudWidget()
		{
			Build();
		}
		/// <summary>
		/// Copies the four strings into the entries from left to right, with no formatting or
		/// checks.
		/// </summary>
		public void setValue( string Nvr ,
		 string NI1 , string NI8  ,
		  string FT 
		  )
		{
			eyt1.Text = Nvr;
			eyt2.Text = NI1;
			eyt3.Text = NI8;
			eyt4.Text = FT;		
		}
		/// <summary>
		/// Fills the first three entries with "-" and sets only the last one.
		/// </summary>
		public void setValue( string FT 
		  )
		{
			eyt1.Text = "-";
			eyt2.Text = "-";
			eyt3.Text = "-";
			eyt4.Text = FT;		
		}

		protected virtual void Build()
		{
			Stetic.Gui.Initialize(this);
			Stetic.BinContainer.Attach(this);
			this.Name = "EstimatorCP01.trudWidget";

			// The table has two rows and four columns: row 0 holds the headers and row 1 the
			// values.
			table3 = new Gtk.Table(2, 4, false);
			table3.Name = "table3";
			table3.RowSpacing = 6;
			table3.ColumnSpacing = 6;
			table3.BorderWidth = 6;

			eyt1 = CreateValueEntry("eyt1", "0.000", 15);
			AttachCell(eyt1, 0, 1, 1, 2, 0, 0);

			eyt2 = CreateValueEntry("eyt2", "0.00", 15);
			AttachCell(eyt2, 1, 2, 1, 2, 0, 0);

			eyt3 = CreateValueEntry("eyt3", "0.00", 15);
			AttachCell(eyt3, 2, 3, 1, 2, 0, 0);

			eyt4 = CreateValueEntry("eyt4", "0.00", 27);
			AttachCell(eyt4, 3, 4, 1, 2, 0, 0);

			lbt10 = CreateHeaderLabel("lbt10", "<b>[</b>НИ за 8 ч.<b>]</b>");
			AttachCell(lbt10, 2, 3, 0, 1, Gtk.AttachOptions.Fill, Gtk.AttachOptions.Fill);

			lbt11 = CreateHeaderLabel("lbt11", "<b>[</b>Фонд ТРУД<b>]</b>");
			AttachCell(lbt11, 3, 4, 0, 1, Gtk.AttachOptions.Fill, Gtk.AttachOptions.Fill);

			lbt8 = CreateHeaderLabel("lbt8", "<b>[</b>Нвр<b>]</b>");
			AttachCell(lbt8, 0, 1, 0, 1, Gtk.AttachOptions.Fill, Gtk.AttachOptions.Fill);

			lbt9 = CreateHeaderLabel("lbt9", "<b>[</b>НИ за 1 ч.<b>]</b>");
			AttachCell(lbt9, 1, 2, 0, 1, Gtk.AttachOptions.Fill, Gtk.AttachOptions.Fill);

			this.Add(table3);
			if (this.Child != null)
			{
				this.Child.ShowAll();
			}
			// Hides the widget while its children stay shown, so nothing is visible until a caller
			// shows the widget.
			this.Hide();
		}

		private Gtk.Entry CreateValueEntry(string name, string text, int widthChars)
		{
			Gtk.Entry entry = new Gtk.Entry();
			entry.CanFocus = true;
			entry.Name = name;
			entry.Text = Mono.Unix.Catalog.GetString(text);
			entry.IsEditable = false;
			entry.WidthChars = widthChars;
			entry.InvisibleChar = '●';
			entry.Xalign = 1f;
			table3.Add(entry);
			return entry;
		}

		private Gtk.Label CreateHeaderLabel(string name, string markup)
		{
			Gtk.Label label = new Gtk.Label();
			label.Name = name;
			label.LabelProp = Mono.Unix.Catalog.GetString(markup);
			label.UseMarkup = true;
			table3.Add(label);
			return label;
		}

		/// <summary>
		/// Spans run from left to right and from top to bottom, so (3, 4, 1, 2) puts eyt4 in the
		/// last column of the value row.
		/// </summary>
		private void AttachCell(Gtk.Widget widget, uint left, uint right, uint top, uint bottom,
			Gtk.AttachOptions xOptions, Gtk.AttachOptions yOptions)
		{
			// Only works after CreateValueEntry or CreateHeaderLabel has added the widget to
			// table3.
			Gtk.Table.TableChild cell = (Gtk.Table.TableChild)table3[widget];
			cell.LeftAttach = left;
			cell.RightAttach = right;
			cell.TopAttach = top;
			cell.BottomAttach = bottom;
			cell.XOptions = xOptions;
			cell.YOptions = yOptions;
		}
	}
	
	public enum  rowType { trd =1 , mtr =2 , mhn =3 ,usl =4 }
}
