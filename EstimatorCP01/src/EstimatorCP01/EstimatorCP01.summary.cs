/*
 * Builds the summary dialog as a table of labels. A header row of cost types comes first, then
 * direct, additional and total rows with five amount cells each, then rows for total with profit
 * and for profit percent. Only the amount labels are stored, in cells, label1 and label2. The
 * dialog has just a Close button and no response handler.
 */
namespace EstimatorCP01
{
	public partial class summary
	{
		private global::Gtk.Table table1;
		private global::Gtk.Label[,] cells = new global::Gtk.Label[3, 5];
		private global::Gtk.Label label1;
		private global::Gtk.Label label2;

		private global::Gtk.Label Cell (uint row, uint column, string text)
		{
			global::Gtk.Label label = dialogParts.Text (text);
			// Column 0 holds the row captions, and the amount columns are right-aligned.
			if (column > 0)
				label.Xalign = 1F;
			this.table1.Attach (label, column, column + 1, row, row + 1);
			return label;
		}

		protected virtual void Build ()
		{
			global::Gtk.VBox w1 = dialogParts.Content (this, "EstimatorCP01.summary", "Обобщение", "gtk-dnd-multiple",
				"<b>Обобщение на обекта</b>\nПреки, допълнителни и общи разходи, стойност с печалба.");
			this.table1 = new global::Gtk.Table (6, 6, false);
			this.table1.Name = "table1";
			this.table1.RowSpacing = 6;
			this.table1.ColumnSpacing = 12;
			string[] columns = { "", "<b>Труд</b>", "<b>Материали</b>", "<b>Механизация</b>", "<b>Услуги</b>", "<b>Общо</b>" };
			string[] rows = { "<b>Преки</b>", "<b>Допълнителни</b>", "<b>Общо</b>" };
			for (uint c = 0; c < columns.Length; c++)
				Cell (0, c, columns[c]);
			for (uint r = 0; r < rows.Length; r++) {
				Cell (r + 1, 0, rows[r]);
				for (uint c = 0; c < 5; c++)
					this.cells[r, c] = Cell (r + 1, c + 1, "0.00");
			}
			Cell (4, 0, "<b>Общо с печалба</b>");
			this.label1 = Cell (4, 5, "0.00");
			Cell (5, 0, "<b>Печалба, %</b>");
			this.label2 = Cell (5, 5, "");
			w1.PackStart (this.table1, true, true, 0);
			dialogParts.Finish (this, null, "gtk-close", global::Gtk.ResponseType.Close);
		}
	}
}
