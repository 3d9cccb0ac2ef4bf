/*
 * Builds the additional-cost dialog. Build takes a content box from dialogParts.Content and fills
 * one row with four narrow entries for labour, materials, machinery and services, each followed by
 * its caption. It then hands OnResponse and the Cancel and OK buttons to dialogParts.Finish. The
 * constructor and OnResponse in dDopDef read and write these entry fields.
 */
namespace EstimatorCP01
{
	public partial class dDopDef
	{
		private global::Gtk.HBox hbox1;
		private global::Gtk.Entry entry1;
		private global::Gtk.Entry entry2;
		private global::Gtk.Entry entry3;
		private global::Gtk.Entry entry4;

		/// <summary>
		/// The entry is packed before its caption, so each caption sits to the right of its field,
		/// and hbox1 must exist before the first call.
		/// </summary>
		private global::Gtk.Entry AddPercent (string name, string caption)
		{
			global::Gtk.Entry entry = new global::Gtk.Entry ();
			entry.Name = name;
			entry.CanFocus = true;
			entry.WidthChars = 5;
			dialogParts.Pack (this.hbox1, entry);
			dialogParts.Pack (this.hbox1, dialogParts.Text (caption));
			return entry;
		}

		protected virtual void Build ()
		{
			global::Gtk.VBox w1 = dialogParts.Content (this, "EstimatorCP01.dDopDef", "Допълнителни разходи", "gtk-jump-to",
				"<b>Допълнителни разходи</b>\nПроценти за всички позиции и за новите; „-“ запазва стойността на позицията.");
			this.hbox1 = new global::Gtk.HBox ();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 6;
			this.entry1 = AddPercent ("entry1", "% х [труд]");
			this.entry2 = AddPercent ("entry2", "% х [материали]");
			this.entry3 = AddPercent ("entry3", "% х [механизация]");
			this.entry4 = AddPercent ("entry4", "% х [услуги]");
			dialogParts.Pack (w1, this.hbox1);
			dialogParts.Finish (this, new global::Gtk.ResponseHandler (this.OnResponse),
				"gtk-cancel", global::Gtk.ResponseType.Cancel, "gtk-ok", global::Gtk.ResponseType.Ok);
		}
	}
}
