/*
 * Builds the project-information dialog as a six-row, two-column table of captions and fields
 * inside the content box from dialogParts.Content. It then hands OnResponse and the Cancel and OK
 * buttons to dialogParts.Finish. Five rows hold single-line entries, and the description row holds
 * a text view inside a scrolled window. The dInfo constructor fills these fields and OnResponse
 * reads them back.
 */
namespace EstimatorCP01
{
	public partial class dInfo
	{
		private global::Gtk.Table table1;
		private global::Gtk.Entry entry1;
		private global::Gtk.Entry entry2;
		private global::Gtk.Entry entry3;
		private global::Gtk.TextView textview1;
		private global::Gtk.Entry entry4;
		private global::Gtk.Entry entry5;

		/// <summary>
		/// Puts a caption in column 0 and the field in column 1 of the given row.
		/// </summary>
		private T AddRow<T> (uint row, string caption, T field) where T : global::Gtk.Widget
		{
			global::Gtk.Label label = dialogParts.Text (caption);
			// Top alignment keeps each caption level with the first line of a taller field, such
			// as the description box.
			label.Yalign = 0F;
			// The caption cell only fills its space, while the field uses the Attach defaults, so
			// extra width goes to column 1.
			this.table1.Attach (label, 0, 1, row, row + 1, global::Gtk.AttachOptions.Fill, global::Gtk.AttachOptions.Fill, 0, 0);
			field.CanFocus = true;
			this.table1.Attach (field, 1, 2, row, row + 1);
			return field;
		}

		protected virtual void Build ()
		{
			global::Gtk.VBox w1 = dialogParts.Content (this, "EstimatorCP01.dInfo", "Информация за обекта", "gtk-info",
				"<b>Информация за обекта</b>\nДанните се пазят заедно с проекта.");
			this.table1 = new global::Gtk.Table (6, 2, false);
			this.table1.Name = "table1";
			this.table1.RowSpacing = 6;
			this.table1.ColumnSpacing = 6;
			this.entry1 = AddRow (0, "Обект:", new global::Gtk.Entry ());
			this.entry2 = AddRow (1, "Вид:", new global::Gtk.Entry ());
			this.entry3 = AddRow (2, "РЗП:", new global::Gtk.Entry ());
			global::Gtk.ScrolledWindow w2 = new global::Gtk.ScrolledWindow ();
			w2.ShadowType = global::Gtk.ShadowType.In;
			w2.HeightRequest = 100;
			this.textview1 = new global::Gtk.TextView ();
			this.textview1.Name = "textview1";
			w2.Add (this.textview1);
			// The text view is the field that is kept, so the scrolled window that AddRow returns
			// is dropped.
			AddRow (3, "Описание:", w2);
			this.entry4 = AddRow (4, "Възложител:", new global::Gtk.Entry ());
			this.entry5 = AddRow (5, "Съставил:", new global::Gtk.Entry ());
			w1.PackStart (this.table1, true, true, 0);
			this.DefaultWidth = 480;
			dialogParts.Finish (this, new global::Gtk.ResponseHandler (this.OnResponse),
				"gtk-cancel", global::Gtk.ResponseType.Cancel, "gtk-ok", global::Gtk.ResponseType.Ok);
		}
	}
}
