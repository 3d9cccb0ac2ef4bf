using Gtk;
using Mono.Unix;

namespace EstimatorCP01
{
	/// <summary>
	/// The parts that the settings dialogs (dNumeration, dInfo, dDopDef, summary) share in their
	/// Build: the header with image and text above a separator, the packing and the buttons.
	/// </summary>
	internal static class dialogParts
	{
		public static Gtk.VBox Content (Gtk.Dialog d, string name, string title, string icon, string header)
		{
			Stetic.Gui.Initialize (d);
			d.Name = name;
			d.Title = Catalog.GetString (title);
			d.Icon = Stetic.IconLoader.LoadIcon (d, icon, Gtk.IconSize.Menu);
			d.WindowPosition = Gtk.WindowPosition.CenterOnParent;
			d.Resizable = false;
			d.AllowGrow = false;
			d.VBox.BorderWidth = 2;
			Gtk.VBox box = new Gtk.VBox ();
			box.Spacing = 6;
			box.BorderWidth = 6;
			Gtk.HBox top = new Gtk.HBox ();
			top.Spacing = 12;
			Gtk.Image image = new Gtk.Image ();
			image.Yalign = 0F;
			image.Pixbuf = Stetic.IconLoader.LoadIcon (d, icon, Gtk.IconSize.LargeToolbar);
			Pack (top, image);
			Pack (top, Text (header));
			Pack (box, top);
			Pack (box, new Gtk.HSeparator ());
			d.VBox.PackStart (box, true, true, 0);
			return box;
		}

		public static Gtk.Label Text (string markup)
		{
			Gtk.Label label = new Gtk.Label ();
			label.Xalign = 0F;
			label.LabelProp = Catalog.GetString (markup);
			label.UseMarkup = true;
			return label;
		}

		public static void Pack (Gtk.Box box, Gtk.Widget widget)
		{
			box.PackStart (widget, false, false, 0);
		}

		/// <summary>
		/// Adds the buttons (stock ids with their response ids), shows the dialog and connects
		/// the response handler last, as the other dialogs do.
		/// </summary>
		public static void Finish (Gtk.Dialog d, Gtk.ResponseHandler response, params object[] buttons)
		{
			d.ActionArea.Spacing = 10;
			d.ActionArea.BorderWidth = 5;
			d.ActionArea.LayoutStyle = Gtk.ButtonBoxStyle.End;
			for (int i = 0; i < buttons.Length; i += 2) {
				Gtk.Button button = new Gtk.Button ();
				button.CanDefault = true;
				button.CanFocus = true;
				button.UseStock = true;
				button.UseUnderline = true;
				button.Label = (string)buttons [i];
				d.AddActionWidget (button, (Gtk.ResponseType)buttons [i + 1]);
			}
			if ((d.Child != null)) {
				d.Child.ShowAll ();
			}
			d.Show ();
			if (response != null)
				d.Response += response;
		}
	}
}
