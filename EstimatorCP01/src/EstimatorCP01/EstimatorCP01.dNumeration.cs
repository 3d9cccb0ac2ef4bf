/*
 * Builds the numbering dialog with one 40-character entry for the template, a help text below it,
 * and Cancel and OK buttons that are handed with OnResponse to dialogParts.Finish. The dNumeration
 * constructor fills entry1, and OnResponse reads it on OK.
 */
namespace EstimatorCP01
{
	public partial class dNumeration
	{
		private global::Gtk.Entry entry1;

		protected virtual void Build ()
		{
			global::Gtk.VBox w1 = dialogParts.Content (this, "EstimatorCP01.dNumeration", "Дефиниране на номерация", "gtk-index",
				"<b>Дефиниране на номерация</b>\nШаблон за номерата на позициите и разделите.");
			this.entry1 = new global::Gtk.Entry ();
			this.entry1.Name = "entry1";
			this.entry1.CanFocus = true;
			this.entry1.WidthChars = 40;
			dialogParts.Pack (w1, this.entry1);
			dialogParts.Pack (w1, dialogParts.Text (
				"^N% е номерът на позицията в едно ниво, допълнен с нули до N цифри,\nнапр. ^2% дава 01; текстът между тях се пише както е.\nПо-дълбоките нива повтарят последното ^N%."));
			dialogParts.Finish (this, new global::Gtk.ResponseHandler (this.OnResponse),
				"gtk-cancel", global::Gtk.ResponseType.Cancel, "gtk-ok", global::Gtk.ResponseType.Ok);
		}
	}
}
