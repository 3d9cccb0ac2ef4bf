/*
 * Builds the question dialog that FileSystem.open and newFile run when there are unsaved edits.
 * Its three buttons return ResponseType.Yes, Help and Cancel. FileSystem saves on Yes, goes ahead
 * without saving on Help, and stops on Cancel. Build places an icon and a markup label in a
 * horizontal box above the action area and loads every icon through Stetic.IconLoader.
 */
using Gtk;

namespace IOLib
{
	public class prompt : Gtk.Dialog
	{
		private Gtk.HBox hbox2;
		private Gtk.Image image89;
		private Gtk.Label label2;
		/// <summary>
		/// buttonCancel is the button that returns ResponseType.Yes; button81 returns Help and
		/// button79 returns Cancel.
		/// </summary>
		private Gtk.Button buttonCancel;
		private Gtk.Button button81;
		private Gtk.Button button79;

		public prompt()
		{
			// Build is virtual and called here, so an override in a derived class runs before that
			// class's constructor body.
			this.Build();
		}

		protected virtual void Build()
		{
			// Initialize only sets a flag in Stetic.Gui.
			Stetic.Gui.Initialize(this);
			// Widget IOLib.prompt
			this.Name = "IOLib.prompt";
			// GetString looks up a translation of each text and returns the text unchanged when
			// none exists.
			this.Title = Mono.Unix.Catalog.GetString("Запис на данни");
			this.Icon = Stetic.IconLoader.LoadIcon(this,"gtk-floppy",Gtk.IconSize.Menu);
			this.WindowPosition = Gtk.WindowPosition.CenterOnParent;
			this.Resizable = false;
			this.AllowGrow = false;
			// Internal child IOLib.prompt.VBox
			Gtk.VBox w1 = this.VBox;
			w1.Name = "dialog1_VBox";
			w1.Spacing = 2;
			w1.BorderWidth = 5;
			// Container child dialog1_VBox.Gtk.Box+BoxChild
			this.hbox2 = new Gtk.HBox();
			this.hbox2.Name = "hbox2";
			this.hbox2.Spacing = 6;
			// Container child hbox2.Gtk.Box+BoxChild
			this.image89 = new Gtk.Image();
			this.image89.Name = "image89";
			// The question icon uses the larger Dialog size; the button icons use Menu size.
			this.image89.Pixbuf = Stetic.IconLoader.LoadIcon(this,"gtk-dialog-question",Gtk.IconSize.Dialog);
			this.hbox2.Add(this.image89);
			Gtk.Box.BoxChild w2 = ((Gtk.Box.BoxChild)(this.hbox2[this.image89]));
			w2.Position = 0;
			w2.Expand = false;
			w2.Fill = false;
			// Container child hbox2.Gtk.Box+BoxChild
			this.label2 = new Gtk.Label();
			this.label2.Name = "label2";
			// UseMarkup is set next so the bold tags are rendered rather than shown; the embedded
			// newlines split the message over three lines.
			this.label2.LabelProp = Mono.Unix.Catalog.GetString("<b>Внимание:</b>\nВ настоящия файл има нанесени корекции. Искате ли да ги запаметите преди да се\nи" +
				"зпълни зададената команда?");
			this.label2.UseMarkup = true;
			this.hbox2.Add(this.label2);
			Gtk.Box.BoxChild w3 = ((Gtk.Box.BoxChild)(this.hbox2[this.label2]));
			w3.Position = 1;
			w3.Expand = false;
			w3.Fill = false;
			w1.Add(this.hbox2);
			Gtk.Box.BoxChild w4 = ((Gtk.Box.BoxChild)(w1[this.hbox2]));
			w4.Position = 0;
			w4.Expand = false;
			w4.Fill = false;
			// Internal child IOLib.prompt.ActionArea
			Gtk.HButtonBox w5 = this.ActionArea;
			w5.Name = "dialog1_ActionArea";
			w5.Spacing = 10;
			w5.BorderWidth = 3;
			w5.LayoutStyle = Gtk.ButtonBoxStyle.End;
			// Container child dialog1_ActionArea.Gtk.ButtonBox+ButtonBoxChild
			this.buttonCancel = new Gtk.Button();
			this.buttonCancel.CanDefault = true;
			this.buttonCancel.CanFocus = true;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseUnderline = true;
			// Container child buttonCancel.Gtk.Container+ContainerChild
			Gtk.Alignment w6 = new Gtk.Alignment(0.5F, 0.5F, 0F, 0F);
			// Container child GtkAlignment.Gtk.Container+ContainerChild
			Gtk.HBox w7 = new Gtk.HBox();
			w7.Spacing = 2;
			// Container child GtkHBox.Gtk.Container+ContainerChild
			Gtk.Image w8 = new Gtk.Image();
			w8.Pixbuf = Stetic.IconLoader.LoadIcon(this,"gtk-ok",Gtk.IconSize.Menu);
			w7.Add(w8);
			// Container child GtkHBox.Gtk.Container+ContainerChild
			Gtk.Label w10 = new Gtk.Label();
			w10.LabelProp = Mono.Unix.Catalog.GetString("   _Запиши");
			w10.UseUnderline = true;
			w7.Add(w10);
			w6.Add(w7);
			this.buttonCancel.Add(w6);
			// AddActionWidget makes a click end Run with this response id, which FileSystem treats
			// as save first.
			this.AddActionWidget(this.buttonCancel,Gtk.ResponseType.Yes);
			Gtk.ButtonBox.ButtonBoxChild w14 = ((Gtk.ButtonBox.ButtonBoxChild)(w5[this.buttonCancel]));
			w14.Expand = false;
			w14.Fill = false;
			// Container child dialog1_ActionArea.Gtk.ButtonBox+ButtonBoxChild
			this.button81 = new Gtk.Button();
			this.button81.CanFocus = true;
			this.button81.Name = "button81";
			this.button81.UseUnderline = true;
			// Container child button81.Gtk.Container+ContainerChild
			Gtk.Alignment w15 = new Gtk.Alignment(0.5F, 0.5F, 0F, 0F);
			// Container child GtkAlignment.Gtk.Container+ContainerChild
			Gtk.HBox w16 = new Gtk.HBox();
			w16.Spacing = 2;
			// Container child GtkHBox.Gtk.Container+ContainerChild
			Gtk.Image w17 = new Gtk.Image();
			w17.Pixbuf = Stetic.IconLoader.LoadIcon(this,"gtk-close",Gtk.IconSize.Menu);
			w16.Add(w17);
			// Container child GtkHBox.Gtk.Container+ContainerChild
			Gtk.Label w19 = new Gtk.Label();
			w19.LabelProp = Mono.Unix.Catalog.GetString("   _Без запис");
			w19.UseUnderline = true;
			w16.Add(w19);
			w15.Add(w16);
			this.button81.Add(w15);
			// FileSystem treats Help as going ahead without saving: newFile clears the store, and
			// open runs the file chooser.
			this.AddActionWidget(this.button81,Gtk.ResponseType.Help);
			Gtk.ButtonBox.ButtonBoxChild w23 = ((Gtk.ButtonBox.ButtonBoxChild)(w5[this.button81]));
			w23.Position = 1;
			w23.Expand = false;
			w23.Fill = false;
			// Container child dialog1_ActionArea.Gtk.ButtonBox+ButtonBoxChild
			this.button79 = new Gtk.Button();
			this.button79.CanFocus = true;
			this.button79.Name = "button79";
			this.button79.UseUnderline = true;
			// Container child button79.Gtk.Container+ContainerChild
			Gtk.Alignment w24 = new Gtk.Alignment(0.5F, 0.5F, 0F, 0F);
			// Container child GtkAlignment.Gtk.Container+ContainerChild
			Gtk.HBox w25 = new Gtk.HBox();
			w25.Spacing = 2;
			// Container child GtkHBox.Gtk.Container+ContainerChild
			Gtk.Image w26 = new Gtk.Image();
			w26.Pixbuf = Stetic.IconLoader.LoadIcon(this,"gtk-cancel",Gtk.IconSize.Menu);
			w25.Add(w26);
			// Container child GtkHBox.Gtk.Container+ContainerChild
			Gtk.Label w28 = new Gtk.Label();
			w28.LabelProp = Mono.Unix.Catalog.GetString("   _Отмяна");
			w28.UseUnderline = true;
			w25.Add(w28);
			w24.Add(w25);
			this.button79.Add(w24);
			// On Cancel, FileSystem.open only destroys the chooser, and newFile leaves the project
			// as it is.
			this.AddActionWidget(this.button79,Gtk.ResponseType.Cancel);
			Gtk.ButtonBox.ButtonBoxChild w32 = ((Gtk.ButtonBox.ButtonBoxChild)(w5[this.button79]));
			w32.Position = 2;
			w32.Expand = false;
			w32.Fill = false;
			// ShowAll on the child makes every widget built above visible; the dialog itself is
			// shown separately below.
			if ((this.Child != null)) {
				this.Child.ShowAll();
			}
			this.DefaultWidth = 516;
			this.DefaultHeight = 119;
			// Show runs during construction, so the dialog is already visible when the caller
			// calls Run.
			this.Show();
		}
	}
}
