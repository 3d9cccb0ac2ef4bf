/*
 * Builds the widget tree of the profit dialog. The tree has a header row, then three radio options
 * that share one group, each followed by rows of percent entries, and Cancel and OK buttons in the
 * action area. Build creates every widget, sets its properties and packs it by explicit position.
 * CreatePercentEntry and CreateCaptionLabel make the repeated entries and captions, and PackEntry
 * or PackFixed places them. The second and third options and their entry rows start insensitive,
 * so the user can only work with the overall-percent option. Build ends by showing the dialog and
 * attaching OnResponse, which is defined in the other part of the class.
 */
namespace EstimatorCP01
{
	public partial class profitDialog
	{
		/// <summary>
		/// Main column inside the dialog's own VBox. Its children take positions 0 to 12 in the
		/// order they are packed in Build.
		/// </summary>
		private global::Gtk.VBox vbox5;
		private global::Gtk.HBox hbox1;
		private global::Gtk.Image image29;
		private global::Gtk.Label label3;
		private global::Gtk.HSeparator hseparator5;
		private global::Gtk.RadioButton radiobutton1;
		private global::Gtk.HBox hbox2;
		private global::Gtk.Label label1;
		/// <summary>
		/// Holds the single overall percent. It is created sensitive and its row hbox2 is never
		/// switched off, so it is the percent field the user can edit.
		/// </summary>
		private global::Gtk.Entry entry1;
		private global::Gtk.Label label2;
		private global::Gtk.HSeparator hseparator6;
		private global::Gtk.RadioButton radiobutton2;
		private global::Gtk.HBox hbox3;
		/// <summary>
		/// entry3 to entry6 hold the four percents of the second option, in the caption order of
		/// labour, materials, mechanisation and services.
		/// </summary>
		private global::Gtk.Entry entry3;
		private global::Gtk.Label label4;
		private global::Gtk.Entry entry4;
		private global::Gtk.Label label5;
		private global::Gtk.Entry entry5;
		private global::Gtk.Label label6;
		private global::Gtk.Entry entry6;
		private global::Gtk.Label label7;
		private global::Gtk.HBox hbox6;
		private global::Gtk.HSeparator hseparator7;
		private global::Gtk.RadioButton radiobutton3;
		private global::Gtk.HBox hbox4;
		/// <summary>
		/// entry7 to entry14 hold the eight percents of the third option, split four and four over
		/// hbox4 and hbox5.
		/// </summary>
		private global::Gtk.Entry entry7;
		private global::Gtk.Label label10;
		private global::Gtk.Entry entry8;
		private global::Gtk.Label label11;
		private global::Gtk.Entry entry9;
		private global::Gtk.Label label12;
		private global::Gtk.Entry entry10;
		private global::Gtk.Label label13;
		private global::Gtk.HBox hbox5;
		private global::Gtk.Entry entry11;
		private global::Gtk.Label label14;
		private global::Gtk.Entry entry12;
		private global::Gtk.Label label15;
		private global::Gtk.Entry entry13;
		private global::Gtk.Label label16;
		private global::Gtk.Entry entry14;
		private global::Gtk.Label label17;
		private global::Gtk.HBox hbox7;
		private global::Gtk.Button buttonCancel;
		private global::Gtk.Button buttonOk;

		/// <summary>
		/// Makes one percent entry whose default text "10" goes through the translation catalog.
		/// Passing sensitive false switches the entry off by itself. Passing true leaves the
		/// default, so whether it is usable still depends on its parent row.
		/// </summary>
		private global::Gtk.Entry CreatePercentEntry (string name, int width, bool sensitive)
		{
			global::Gtk.Entry entry = new global::Gtk.Entry ();
			entry.WidthRequest = width;
			if (!sensitive)
				entry.Sensitive = false;
			entry.CanFocus = true;
			entry.Name = name;
			entry.Text = global::Mono.Unix.Catalog.GetString ("10");
			entry.IsEditable = true;
			// The invisible character is only drawn when Visibility is turned off, and no code
			// here turns it off.
			entry.InvisibleChar = '●';
			return entry;
		}

		/// <summary>
		/// Makes a left-aligned caption (Xalign 0) with a fixed requested width. The first three
		/// widths (57, 89, 100) repeat in hbox3, hbox4 and hbox5, so the entries after them fall
		/// into matching columns.
		/// </summary>
		private global::Gtk.Label CreateCaptionLabel (string name, int width, string text)
		{
			global::Gtk.Label label = new global::Gtk.Label ();
			label.WidthRequest = width;
			label.Name = name;
			label.Xalign = 0F;
			label.LabelProp = text;
			return label;
		}

		/// <summary>
		/// Adds the widget first, because the BoxChild lookup by widget only exists after Add. It
		/// then sets the slot and turns off expansion. Fill keeps its default, unlike PackFixed.
		/// </summary>
		private static void PackEntry (global::Gtk.Box box, global::Gtk.Widget widget, int position)
		{
			box.Add (widget);
			global::Gtk.Box.BoxChild child = ((global::Gtk.Box.BoxChild)(box [widget]));
			child.Position = position;
			child.Expand = false;
		}

		/// <summary>
		/// Same as PackEntry but also turns Fill off, so the widget keeps its natural size inside
		/// its slot.
		/// </summary>
		private static void PackFixed (global::Gtk.Box box, global::Gtk.Widget widget, int position)
		{
			box.Add (widget);
			global::Gtk.Box.BoxChild child = ((global::Gtk.Box.BoxChild)(box [widget]));
			child.Position = position;
			child.Expand = false;
			child.Fill = false;
		}

		/// <summary>
		/// Must run before any widget field is read. The constructor in the other part calls it
		/// before loading the definition.
		/// </summary>
		protected virtual void Build ()
		{
			global::Stetic.Gui.Initialize (this);
			// Widget EstimatorCP01.profitDialog
			this.Name = "EstimatorCP01.profitDialog";
			this.Title = global::Mono.Unix.Catalog.GetString ("Дефиниране на печалба");
			this.Icon = global::Stetic.IconLoader.LoadIcon (this, "gtk-properties", global::Gtk.IconSize.Menu);
			this.WindowPosition = global::Gtk.WindowPosition.CenterOnParent;
			this.Resizable = false;
			this.AllowGrow = false;
			// Internal child EstimatorCP01.profitDialog.VBox
			global::Gtk.VBox w1 = this.VBox;
			w1.Name = "dialog1_VBox";
			w1.BorderWidth = 2;
			// Container child dialog1_VBox.Gtk.Box+BoxChild
			this.vbox5 = new global::Gtk.VBox ();
			this.vbox5.Name = "vbox5";
			this.vbox5.Spacing = 6;
			this.vbox5.BorderWidth = 6;
			// Container child vbox5.Gtk.Box+BoxChild
			this.hbox1 = new global::Gtk.HBox ();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 12;
			this.image29 = new global::Gtk.Image ();
			this.image29.Name = "image29";
			this.image29.Yalign = 0F;
			this.image29.Pixbuf = global::Stetic.IconLoader.LoadIcon (this, "gtk-jump-to", global::Gtk.IconSize.LargeToolbar);
			// Packed at natural size and top-aligned (Yalign 0), so the icon sits beside the first
			// line of the two-line header.
			PackFixed (this.hbox1, this.image29, 0);
			this.label3 = new global::Gtk.Label ();
			this.label3.Name = "label3";
			// UseMarkup below makes the <b> tags render as bold rather than as literal text.
			this.label3.LabelProp = global::Mono.Unix.Catalog.GetString ("<b>Дефиниране на печалба</b>\nДиалог за дефиниране на печалба с изброени три варианта за това.");
			this.label3.UseMarkup = true;
			PackFixed (this.hbox1, this.label3, 1);
			PackFixed (this.vbox5, this.hbox1, 0);
			this.hseparator5 = new global::Gtk.HSeparator ();
			this.hseparator5.Name = "hseparator5";
			PackFixed (this.vbox5, this.hseparator5, 1);
			this.radiobutton1 = new global::Gtk.RadioButton (global::Mono.Unix.Catalog.GetString ("Общ процент"));
			this.radiobutton1.CanFocus = true;
			this.radiobutton1.Name = "radiobutton1";
			this.radiobutton1.DrawIndicator = true;
			this.radiobutton1.UseUnderline = true;
			// A new SList from a null pointer starts a fresh radio group. radiobutton2 and
			// radiobutton3 join it through radiobutton1.Group, so GTK keeps exactly one of the
			// three active, which is radiobutton1 until something else is set.
			this.radiobutton1.Group = new global::GLib.SList (global::System.IntPtr.Zero);
			PackFixed (this.vbox5, this.radiobutton1, 2);
			this.hbox2 = new global::Gtk.HBox ();
			this.hbox2.Name = "hbox2";
			this.hbox2.Spacing = 6;
			this.label1 = new global::Gtk.Label ();
			this.label1.Name = "label1";
			this.label1.LabelProp = global::Mono.Unix.Catalog.GetString ("Общ процент: ");
			PackFixed (this.hbox2, this.label1, 0);
			this.entry1 = CreatePercentEntry ("entry1", 59, true);
			PackEntry (this.hbox2, this.entry1, 1);
			this.label2 = new global::Gtk.Label ();
			this.label2.Name = "label2";
			this.label2.LabelProp = global::Mono.Unix.Catalog.GetString ("%");
			PackFixed (this.hbox2, this.label2, 2);
			PackFixed (this.vbox5, this.hbox2, 3);
			this.hseparator6 = new global::Gtk.HSeparator ();
			this.hseparator6.Name = "hseparator6";
			PackFixed (this.vbox5, this.hseparator6, 4);
			this.radiobutton2 = new global::Gtk.RadioButton (global::Mono.Unix.Catalog.GetString ("Отделни проценти за труд, материали, механизация и услуги"));
			// The second option starts insensitive, so it can only become active when
			// readDefiniton sets it from a definition string.
			this.radiobutton2.Sensitive = false;
			this.radiobutton2.CanFocus = true;
			this.radiobutton2.Name = "radiobutton2";
			this.radiobutton2.DrawIndicator = true;
			this.radiobutton2.UseUnderline = true;
			this.radiobutton2.Group = this.radiobutton1.Group;
			PackFixed (this.vbox5, this.radiobutton2, 5);
			this.hbox3 = new global::Gtk.HBox ();
			// The whole row is switched off. GTK treats a child as usable only when every ancestor
			// is sensitive, so these entries stay locked whatever their own flag says.
			this.hbox3.Sensitive = false;
			this.hbox3.Name = "hbox3";
			this.hbox3.Spacing = 6;
			this.entry3 = CreatePercentEntry ("entry3", 39, false);
			PackEntry (this.hbox3, this.entry3, 0);
			this.label4 = CreateCaptionLabel ("label4", 57, global::Mono.Unix.Catalog.GetString ("% х [труд]"));
			PackFixed (this.hbox3, this.label4, 1);
			this.entry4 = CreatePercentEntry ("entry4", 39, false);
			PackEntry (this.hbox3, this.entry4, 2);
			this.label5 = CreateCaptionLabel ("label5", 89, global::Mono.Unix.Catalog.GetString ("% х [материали]"));
			PackFixed (this.hbox3, this.label5, 3);
			this.entry5 = CreatePercentEntry ("entry5", 39, false);
			PackEntry (this.hbox3, this.entry5, 4);
			this.label6 = CreateCaptionLabel ("label6", 100, global::Mono.Unix.Catalog.GetString ("% х [механизация]"));
			PackFixed (this.hbox3, this.label6, 5);
			this.entry6 = CreatePercentEntry ("entry6", 39, false);
			PackEntry (this.hbox3, this.entry6, 6);
			this.label7 = CreateCaptionLabel ("label7", 68, global::Mono.Unix.Catalog.GetString ("% х [услуги]"));
			PackFixed (this.hbox3, this.label7, 7);
			PackFixed (this.vbox5, this.hbox3, 6);
			this.hbox6 = new global::Gtk.HBox ();
			this.hbox6.Name = "hbox6";
			this.hbox6.Spacing = 6;
			// hbox6 is empty and added with plain Add, so it keeps the default expand and fill and
			// takes any spare vertical space at position 7.
			this.vbox5.Add (this.hbox6);
			global::Gtk.Box.BoxChild w2 = ((global::Gtk.Box.BoxChild)(this.vbox5 [this.hbox6]));
			w2.Position = 7;
			this.hseparator7 = new global::Gtk.HSeparator ();
			this.hseparator7.Name = "hseparator7";
			PackFixed (this.vbox5, this.hseparator7, 8);
			this.radiobutton3 = new global::Gtk.RadioButton (global::Mono.Unix.Catalog.GetString ("Отделен процент за преки и допълнителни разходи"));
			this.radiobutton3.Sensitive = false;
			this.radiobutton3.CanFocus = true;
			this.radiobutton3.Name = "radiobutton3";
			this.radiobutton3.DrawIndicator = true;
			this.radiobutton3.UseUnderline = true;
			// Joins the same group as the first two options, so activating it deactivates them.
			this.radiobutton3.Group = this.radiobutton1.Group;
			PackFixed (this.vbox5, this.radiobutton3, 9);
			this.hbox4 = new global::Gtk.HBox ();
			this.hbox4.Sensitive = false;
			this.hbox4.Name = "hbox4";
			this.hbox4.Spacing = 6;
			this.entry7 = CreatePercentEntry ("entry7", 39, false);
			PackEntry (this.hbox4, this.entry7, 0);
			this.label10 = CreateCaptionLabel ("label10", 57, global::Mono.Unix.Catalog.GetString ("% х [труд]"));
			PackFixed (this.hbox4, this.label10, 1);
			this.entry8 = CreatePercentEntry ("entry8", 39, false);
			PackEntry (this.hbox4, this.entry8, 2);
			this.label11 = CreateCaptionLabel ("label11", 89, global::Mono.Unix.Catalog.GetString ("% х [материали]"));
			PackFixed (this.hbox4, this.label11, 3);
			this.entry9 = CreatePercentEntry ("entry9", 39, false);
			PackEntry (this.hbox4, this.entry9, 4);
			this.label12 = CreateCaptionLabel ("label12", 100, global::Mono.Unix.Catalog.GetString ("% х [механизация]"));
			PackFixed (this.hbox4, this.label12, 5);
			// entry10 is created sensitive but sits in the insensitive hbox4, so it stays locked
			// while that row is off.
			this.entry10 = CreatePercentEntry ("entry10", 39, true);
			PackEntry (this.hbox4, this.entry10, 6);
			this.label13 = CreateCaptionLabel ("label13", 68, global::Mono.Unix.Catalog.GetString ("% х [услуги]"));
			PackFixed (this.hbox4, this.label13, 7);
			PackFixed (this.vbox5, this.hbox4, 10);
			this.hbox5 = new global::Gtk.HBox ();
			// Second row of the third option, also off. Its entry11 to entry14 carry the last four
			// of the eight values that writeDefiniton joins.
			this.hbox5.Sensitive = false;
			this.hbox5.Name = "hbox5";
			this.hbox5.Spacing = 6;
			this.entry11 = CreatePercentEntry ("entry11", 39, false);
			PackEntry (this.hbox5, this.entry11, 0);
			this.label14 = CreateCaptionLabel ("label14", 57, global::Mono.Unix.Catalog.GetString ("% х [доп т]"));
			PackFixed (this.hbox5, this.label14, 1);
			this.entry12 = CreatePercentEntry ("entry12", 39, false);
			PackEntry (this.hbox5, this.entry12, 2);
			this.label15 = CreateCaptionLabel ("label15", 89, global::Mono.Unix.Catalog.GetString ("% х [ДСР]"));
			PackFixed (this.hbox5, this.label15, 3);
			this.entry13 = CreatePercentEntry ("entry13", 39, true);
			PackEntry (this.hbox5, this.entry13, 4);
			this.label16 = CreateCaptionLabel ("label16", 100, global::Mono.Unix.Catalog.GetString ("% х [доп. мех.]"));
			PackFixed (this.hbox5, this.label16, 5);
			this.entry14 = CreatePercentEntry ("entry14", 39, true);
			PackEntry (this.hbox5, this.entry14, 6);
			this.label17 = CreateCaptionLabel ("label17", 79, global::Mono.Unix.Catalog.GetString ("% х [доп. усл.]"));
			PackFixed (this.hbox5, this.label17, 7);
			PackFixed (this.vbox5, this.hbox5, 11);
			this.hbox7 = new global::Gtk.HBox ();
			this.hbox7.Name = "hbox7";
			this.hbox7.Spacing = 6;
			// Another empty row with default packing, closing vbox5 at position 12.
			this.vbox5.Add (this.hbox7);
			global::Gtk.Box.BoxChild w3 = ((global::Gtk.Box.BoxChild)(this.vbox5 [this.hbox7]));
			w3.Position = 12;
			w1.Add (this.vbox5);
			global::Gtk.Box.BoxChild w4 = ((global::Gtk.Box.BoxChild)(w1 [this.vbox5]));
			w4.Position = 0;
			// Internal child EstimatorCP01.profitDialog.ActionArea
			global::Gtk.HButtonBox w5 = this.ActionArea;
			w5.Name = "dialog1_ActionArea";
			w5.Spacing = 10;
			w5.BorderWidth = 5;
			// LayoutStyle End pushes both buttons to the right edge of the action area.
			w5.LayoutStyle = global::Gtk.ButtonBoxStyle.End;
			// Container child dialog1_ActionArea.Gtk.ButtonBox+ButtonBoxChild
			this.buttonCancel = new global::Gtk.Button ();
			this.buttonCancel.CanDefault = true;
			this.buttonCancel.CanFocus = true;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseStock = true;
			this.buttonCancel.UseUnderline = true;
			this.buttonCancel.Label = "gtk-cancel";
			// AddActionWidget ties the button to the Cancel response, so clicking it emits
			// Response with that code.
			this.AddActionWidget (this.buttonCancel, global::Gtk.ResponseType.Cancel);
			global::Gtk.ButtonBox.ButtonBoxChild w6 = ((global::Gtk.ButtonBox.ButtonBoxChild)(w5 [this.buttonCancel]));
			w6.Expand = false;
			w6.Fill = false;
			// Container child dialog1_ActionArea.Gtk.ButtonBox+ButtonBoxChild
			this.buttonOk = new global::Gtk.Button ();
			this.buttonOk.CanDefault = true;
			this.buttonOk.CanFocus = true;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseStock = true;
			this.buttonOk.UseUnderline = true;
			this.buttonOk.Label = "gtk-ok";
			// OK emits ResponseType.Ok, and Position 1 places it after Cancel.
			this.AddActionWidget (this.buttonOk, global::Gtk.ResponseType.Ok);
			global::Gtk.ButtonBox.ButtonBoxChild w7 = ((global::Gtk.ButtonBox.ButtonBoxChild)(w5 [this.buttonOk]));
			w7.Position = 1;
			w7.Expand = false;
			w7.Fill = false;
			// ShowAll on the child makes every widget built above visible. Without it, only the
			// dialog frame and action area would show.
			if ((this.Child != null)) {
				this.Child.ShowAll ();
			}
			this.DefaultWidth = 553;
			this.DefaultHeight = 393;
			// The dialog is shown here, inside the constructor's Build call, before readDefiniton
			// fills the entries from the definition.
			this.Show ();
			// OnResponse runs for every response, Cancel included, so profitDefiniton is rebuilt
			// from the widgets however the dialog closes.
			this.Response += new global::Gtk.ResponseHandler (this.OnResponse);
		}
	}
}
