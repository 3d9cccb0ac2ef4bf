/*
 * Dialog that collects the settings for an export to an Excel file: target folder, file name,
 * author, title, whether to open the file afterwards, and whether to export every field or follow
 * a table template. Build creates every widget and attaches OnResponse before either constructor
 * fills the entries. The first constructor binds the template combo box to the caller's tree store
 * and selects a default row. The second constructor hides the template section. The caller reads
 * the public fields after the dialog responds.
 */
using System;
using Gtk;

namespace exportToXLS
{
	public class MainExport : Gtk.Dialog
	{
		/// <summary>
		/// Caller-supplied model that the template combo box shows; column 2 of each row holds the
		/// pattern string. It stays null when the second constructor is used.
		/// </summary>
		TreeStore tables;
		VBox vbox2;
		HBox hbox2;
		Gtk.Image image742;
		Label label9;
		HSeparator hseparator1;
		HBox hbox5;
		Label label4;
		HBox hbox4;
		Label label3;
		FileChooserButton filechooserbutton1;
		Label label6;
		Entry entry3;
		Label label7;
		Fixed fixed1;
		HBox hbox6;
		Label label5;
		HBox hbox1;
		Label label1;
		Entry entry1;
		Label label2;
		Entry entry2;
		HBox hbox8;
		CheckButton checkbutton1;
		HSeparator hseparator2;
		HBox hbox3;
		Label label8;
		HBox hbox7;
		RadioButton radiobutton1;
		ComboBox combobox1;
		RadioButton radiobutton2;
		Button buttonCancel;
		Button buttonOk;
		/// <summary>
		/// These public fields are the dialog's output; OnResponse overwrites them from the
		/// widgets, so before a response they hold only the constructor values and these defaults.
		/// </summary>
		public string author = "";
		public string title = "";
		public string path = "";
		public string fileName = "";
		/// <summary>
		/// True when the all-fields radio button is active, which is the default because it starts
		/// the radio group.
		/// </summary>
		public bool full = true;
		public bool execute = false;
		/// <summary>
		/// Pattern text taken from the selected template row, or empty when no row is active.
		/// </summary>
		public string pattern = "";

		/// <summary>
		/// defPath is a tree path string such as "0" or "1:2", and it chooses which template row
		/// starts out selected.
		/// </summary>
		public MainExport (TreeStore _tables, string _author, string _title, string defPath)
		{
			// Build must come first because it creates entry1, entry2 and combobox1, which the
			// following lines use.
			this.Build ();
			tables = _tables;
			author = _author;
			title = _title;
			entry1.Text = author;
			entry2.Text = title;
			
			TreeIter _type;
			TreePath _path = new TreePath (defPath);
			// GetIter leaves the iterator unset and returns false when defPath names no row; the
			// return value is not checked before SetActiveIter.
			tables.GetIter (out _type, _path);
			
			// Replacing the model drops the empty text model that ComboBox.NewText set up in
			// Build, so the template rows become the choices.
			combobox1.Model = tables;
			combobox1.SetActiveIter (_type);
		}
		
		/// <summary>
		/// The report export writes its own columns, so the table-template choice is left out.
		/// </summary>
		public MainExport (string _author, string _title)
		{
			// Build also wires OnResponse here, so this dialog still fills the output fields; only
			// the template rows are hidden.
			this.Build ();
			author = _author;
			title = _title;
			entry1.Text = author;
			entry2.Text = title;
			this.hseparator2.Hide ();
			this.hbox3.Hide ();
			// combobox1 keeps its empty text model, so later GetActiveIter finds no active row and
			// the null tables field is never read.
			this.hbox7.Hide ();
		}
		
		/// <summary>
		/// Returns the string in column 2 of the active template row, or an empty string when no
		/// row is active.
		/// </summary>
		string getPatern ()
		{
			TreeIter _type;
			string pattern = "";
			if (this.combobox1.GetActiveIter (out _type)) {
				// The cast assumes column 2 of the caller's store holds strings.
				pattern = (string)tables.GetValue (_type, 2);
			}
			return pattern;
		}
		
		/// <summary>
		/// Attached to Response in Build, so it runs for every response, Cancel included; callers
		/// must check the response type before using the fields.
		/// </summary>
		protected virtual void OnResponse (object o, Gtk.ResponseArgs args)
		{
			this.author = entry1.Text;
			this.title = entry2.Text;
			// The chooser starts at the home folder, so path holds a folder even when the user
			// chose none.
			this.path = filechooserbutton1.Filename;
			// Replace removes every ".xls" in the text, not only a trailing one: "data.xls"
			// becomes "data" and "a.xls.b" becomes "a.b". The extension is left to the code that
			// writes the file, as the ".xls" label beside the entry shows.
			this.fileName = entry3.Text.Replace (".xls", "");
			// Only one radio button in the group is active, so false here means the template
			// choice was selected.
			this.full = radiobutton1.Active;
			this.execute = checkbutton1.Active;
			// The pattern is read even when the all-fields option is active; callers tell the two
			// cases apart with full.
			this.pattern = getPatern ();
		}

		/// <summary>
		/// Creates the widget tree top to bottom, opens the dialog and then attaches the response
		/// handler. Both constructors call it before touching any widget field.
		/// </summary>
		protected virtual void Build ()
		{
			// Widget construction must start after Stetic.Gui.Initialize.
			Stetic.Gui.Initialize (this);
			this.Name = "exportToXLS.MainExport";
			this.Title = Mono.Unix.Catalog.GetString ("Експортиране на основна таблица в Excel");
			// Uses the same floppy icon as the header image and the export button, at menu size.
			this.Icon = Stetic.IconLoader.LoadIcon (this, "gtk-floppy", IconSize.Menu);
			this.WindowPosition = WindowPosition.CenterOnParent;
			this.Resizable = false;
			this.AllowGrow = false;

			// The dialog's own content box; vbox2 is added to it at the end so that it holds every
			// section.
			VBox dialogBox = this.VBox;
			dialogBox.Name = "dialog1_VBox";
			dialogBox.BorderWidth = 2;

			this.vbox2 = new VBox ();
			this.vbox2.Name = "vbox2";
			this.vbox2.Spacing = 6;
			this.vbox2.BorderWidth = 6;

			this.hbox2 = new HBox ();
			this.hbox2.Name = "hbox2";
			this.hbox2.Spacing = 6;
			this.hbox2.BorderWidth = 6;

			this.image742 = new Gtk.Image ();
			this.image742.Name = "image742";
			this.image742.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-floppy", IconSize.LargeToolbar);
			this.hbox2.Add (this.image742);
			// Every child gets the same pattern: add it to the box, then fetch its packing record
			// to set its position and turn off expand and fill so the row keeps its natural size.
			Box.BoxChild child1 = (Box.BoxChild)this.hbox2 [this.image742];
			child1.Position = 0;
			child1.Expand = false;
			child1.Fill = false;

			this.label9 = new Label ();
			this.label9.Name = "label9";
			this.label9.LabelProp = Mono.Unix.Catalog.GetString ("<b>Експортиране в Excel</b>\nЗа да премине експортирането в Excel успешно моля попълнете полетата в диалога.");
			this.label9.UseMarkup = true;
			this.hbox2.Add (this.label9);
			Box.BoxChild child2 = (Box.BoxChild)this.hbox2 [this.label9];
			child2.Position = 1;
			child2.Expand = false;
			child2.Fill = false;

			this.vbox2.Add (this.hbox2);
			Box.BoxChild child3 = (Box.BoxChild)this.vbox2 [this.hbox2];
			child3.Position = 0;
			child3.Expand = false;
			child3.Fill = false;

			this.hseparator1 = new HSeparator ();
			this.hseparator1.Name = "hseparator1";
			this.vbox2.Add (this.hseparator1);
			Box.BoxChild child4 = (Box.BoxChild)this.vbox2 [this.hseparator1];
			child4.Position = 1;
			child4.Expand = false;
			child4.Fill = false;

			this.hbox5 = new HBox ();
			this.hbox5.Name = "hbox5";
			this.hbox5.Spacing = 6;

			this.label4 = new Label ();
			this.label4.Name = "label4";
			this.label4.LabelProp = Mono.Unix.Catalog.GetString ("<b>Място и име на запис</b>");
			this.label4.UseMarkup = true;
			this.hbox5.Add (this.label4);
			Box.BoxChild child5 = (Box.BoxChild)this.hbox5 [this.label4];
			child5.Position = 0;
			child5.Expand = false;
			child5.Fill = false;

			this.vbox2.Add (this.hbox5);
			Box.BoxChild child6 = (Box.BoxChild)this.vbox2 [this.hbox5];
			child6.Position = 2;
			child6.Expand = false;
			child6.Fill = false;

			this.hbox4 = new HBox ();
			this.hbox4.Name = "hbox4";
			this.hbox4.Spacing = 6;

			this.label3 = new Label ();
			this.label3.Name = "label3";
			this.label3.LabelProp = Mono.Unix.Catalog.GetString ("Директория:");
			this.hbox4.Add (this.label3);
			Box.BoxChild child7 = (Box.BoxChild)this.hbox4 [this.label3];
			child7.Position = 0;
			child7.Expand = false;
			child7.Fill = false;

			// SelectFolder mode lets the user pick only a directory; the file name comes from
			// entry3.
			this.filechooserbutton1 = new FileChooserButton (Mono.Unix.Catalog.GetString ("Select A File"), FileChooserAction.SelectFolder);
			this.filechooserbutton1.WidthRequest = 240;
			this.filechooserbutton1.Name = "filechooserbutton1";
			// Starts the chooser at the user's personal folder.
			this.filechooserbutton1.SetCurrentFolder (Environment.GetFolderPath (Environment.SpecialFolder.Personal));
			this.hbox4.Add (this.filechooserbutton1);
			Box.BoxChild child8 = (Box.BoxChild)this.hbox4 [this.filechooserbutton1];
			child8.Position = 1;
			child8.Expand = false;

			this.label6 = new Label ();
			this.label6.Name = "label6";
			this.label6.LabelProp = Mono.Unix.Catalog.GetString ("Име на файла:");
			this.hbox4.Add (this.label6);
			Box.BoxChild child9 = (Box.BoxChild)this.hbox4 [this.label6];
			child9.Position = 2;
			child9.Expand = false;
			child9.Fill = false;

			this.entry3 = new Entry ();
			this.entry3.WidthRequest = 88;
			this.entry3.CanFocus = true;
			this.entry3.Name = "entry3";
			// Default file name shown to the user; the ".xls" label after it shows the extension.
			this.entry3.Text = Mono.Unix.Catalog.GetString ("test");
			this.entry3.IsEditable = true;
			this.entry3.InvisibleChar = '●';
			this.hbox4.Add (this.entry3);
			Box.BoxChild child10 = (Box.BoxChild)this.hbox4 [this.entry3];
			child10.Position = 3;
			child10.Expand = false;

			this.label7 = new Label ();
			this.label7.Name = "label7";
			this.label7.LabelProp = Mono.Unix.Catalog.GetString (".xls");
			this.hbox4.Add (this.label7);
			Box.BoxChild child11 = (Box.BoxChild)this.hbox4 [this.label7];
			child11.Position = 4;
			child11.Expand = false;
			child11.Fill = false;

			this.vbox2.Add (this.hbox4);
			Box.BoxChild child12 = (Box.BoxChild)this.vbox2 [this.hbox4];
			child12.Position = 3;
			child12.Expand = false;
			child12.Fill = false;

			this.fixed1 = new Fixed ();
			// An empty 5-pixel spacer between the location section and the file information
			// section.
			this.fixed1.HeightRequest = 5;
			this.fixed1.Name = "fixed1";
			this.fixed1.HasWindow = false;
			this.vbox2.Add (this.fixed1);
			Box.BoxChild child13 = (Box.BoxChild)this.vbox2 [this.fixed1];
			child13.Position = 4;
			child13.Expand = false;
			child13.Fill = false;

			this.hbox6 = new HBox ();
			this.hbox6.Name = "hbox6";
			this.hbox6.Spacing = 6;

			this.label5 = new Label ();
			this.label5.Name = "label5";
			this.label5.LabelProp = Mono.Unix.Catalog.GetString ("<b>Информация за файла</b>");
			this.label5.UseMarkup = true;
			this.hbox6.Add (this.label5);
			Box.BoxChild child14 = (Box.BoxChild)this.hbox6 [this.label5];
			child14.Position = 0;
			child14.Expand = false;
			child14.Fill = false;

			this.vbox2.Add (this.hbox6);
			Box.BoxChild child15 = (Box.BoxChild)this.vbox2 [this.hbox6];
			child15.Position = 5;
			child15.Expand = false;
			child15.Fill = false;

			this.hbox1 = new HBox ();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 6;

			this.label1 = new Label ();
			this.label1.Name = "label1";
			this.label1.LabelProp = Mono.Unix.Catalog.GetString ("Автор");
			this.hbox1.Add (this.label1);
			Box.BoxChild child16 = (Box.BoxChild)this.hbox1 [this.label1];
			child16.Position = 0;
			child16.Expand = false;
			child16.Fill = false;

			this.entry1 = new Entry ();
			this.entry1.CanFocus = true;
			this.entry1.Name = "entry1";
			this.entry1.IsEditable = true;
			this.entry1.InvisibleChar = '●';
			this.hbox1.Add (this.entry1);
			Box.BoxChild child17 = (Box.BoxChild)this.hbox1 [this.entry1];
			// Without the expand and fill settings of the other children, the author and title
			// entries share the row's leftover width.
			child17.Position = 1;

			this.label2 = new Label ();
			this.label2.Name = "label2";
			this.label2.LabelProp = Mono.Unix.Catalog.GetString ("Наимеонование");
			this.hbox1.Add (this.label2);
			Box.BoxChild child18 = (Box.BoxChild)this.hbox1 [this.label2];
			child18.Position = 2;
			child18.Expand = false;
			child18.Fill = false;

			this.entry2 = new Entry ();
			this.entry2.CanFocus = true;
			this.entry2.Name = "entry2";
			this.entry2.IsEditable = true;
			this.entry2.InvisibleChar = '●';
			this.hbox1.Add (this.entry2);
			Box.BoxChild child19 = (Box.BoxChild)this.hbox1 [this.entry2];
			child19.Position = 3;

			this.vbox2.Add (this.hbox1);
			Box.BoxChild child20 = (Box.BoxChild)this.vbox2 [this.hbox1];
			child20.Position = 6;
			child20.Expand = false;
			child20.Fill = false;

			this.hbox8 = new HBox ();
			this.hbox8.Name = "hbox8";
			this.hbox8.Spacing = 6;

			this.checkbutton1 = new CheckButton ();
			this.checkbutton1.CanFocus = true;
			this.checkbutton1.Name = "checkbutton1";
			this.checkbutton1.Label = Mono.Unix.Catalog.GetString ("Стартиране на файла след експортиране");
			this.checkbutton1.DrawIndicator = true;
			this.checkbutton1.UseUnderline = true;
			this.hbox8.Add (this.checkbutton1);
			Box.BoxChild child21 = (Box.BoxChild)this.hbox8 [this.checkbutton1];
			// Packed from the end, so the check box sits at the right edge of its row.
			child21.PackType = PackType.End;
			child21.Position = 2;
			child21.Expand = false;

			this.vbox2.Add (this.hbox8);
			Box.BoxChild child22 = (Box.BoxChild)this.vbox2 [this.hbox8];
			child22.Position = 7;
			child22.Expand = false;
			child22.Fill = false;

			this.hseparator2 = new HSeparator ();
			this.hseparator2.Name = "hseparator2";
			this.vbox2.Add (this.hseparator2);
			Box.BoxChild child23 = (Box.BoxChild)this.vbox2 [this.hseparator2];
			child23.Position = 8;
			child23.Expand = false;
			child23.Fill = false;

			this.hbox3 = new HBox ();
			this.hbox3.Name = "hbox3";
			this.hbox3.Spacing = 6;

			this.label8 = new Label ();
			this.label8.Name = "label8";
			this.label8.LabelProp = Mono.Unix.Catalog.GetString ("<b>Експортирани данни</b>");
			this.label8.UseMarkup = true;
			this.hbox3.Add (this.label8);
			Box.BoxChild child24 = (Box.BoxChild)this.hbox3 [this.label8];
			child24.Position = 0;
			child24.Expand = false;
			child24.Fill = false;

			this.vbox2.Add (this.hbox3);
			Box.BoxChild child25 = (Box.BoxChild)this.vbox2 [this.hbox3];
			child25.Position = 9;
			child25.Expand = false;
			child25.Fill = false;

			this.hbox7 = new HBox ();
			this.hbox7.Name = "hbox7";
			this.hbox7.Spacing = 6;

			this.radiobutton1 = new RadioButton (Mono.Unix.Catalog.GetString ("Всички полета"));
			this.radiobutton1.CanFocus = true;
			this.radiobutton1.Name = "radiobutton1";
			this.radiobutton1.DrawIndicator = true;
			this.radiobutton1.UseUnderline = true;
			// An empty list starts a new radio group with radiobutton1 as its first member.
			this.radiobutton1.Group = new GLib.SList (IntPtr.Zero);
			this.hbox7.Add (this.radiobutton1);
			Box.BoxChild child26 = (Box.BoxChild)this.hbox7 [this.radiobutton1];
			child26.Position = 0;
			child26.Expand = false;

			// NewText gives the combo box its own empty text model; the first constructor replaces
			// it with the template store.
			this.combobox1 = ComboBox.NewText ();
			this.combobox1.WidthRequest = 213;
			this.combobox1.Name = "combobox1";
			this.hbox7.Add (this.combobox1);
			Box.BoxChild child27 = (Box.BoxChild)this.hbox7 [this.combobox1];
			// Both the combo box and radiobutton2 are packed from the end, so they sit at the
			// right of the row, after the all-fields option.
			child27.PackType = PackType.End;
			child27.Position = 2;
			child27.Expand = false;
			child27.Fill = false;

			this.radiobutton2 = new RadioButton (Mono.Unix.Catalog.GetString ("По шаблон от таблица:"));
			this.radiobutton2.CanFocus = true;
			this.radiobutton2.Name = "radiobutton2";
			this.radiobutton2.DrawIndicator = true;
			this.radiobutton2.UseUnderline = true;
			// Joining radiobutton1's group makes the two buttons mutually exclusive, which
			// OnResponse relies on when it reads only radiobutton1.
			this.radiobutton2.Group = this.radiobutton1.Group;
			this.hbox7.Add (this.radiobutton2);
			Box.BoxChild child28 = (Box.BoxChild)this.hbox7 [this.radiobutton2];
			child28.PackType = PackType.End;
			child28.Position = 3;
			child28.Expand = false;

			this.vbox2.Add (this.hbox7);
			Box.BoxChild child29 = (Box.BoxChild)this.vbox2 [this.hbox7];
			child29.Position = 10;
			child29.Expand = false;
			child29.Fill = false;

			dialogBox.Add (this.vbox2);
			Box.BoxChild child30 = (Box.BoxChild)dialogBox [this.vbox2];
			child30.Position = 0;
			child30.Expand = false;
			child30.Fill = false;

			// The built-in button row of the dialog; its end layout places the buttons on the
			// right.
			HButtonBox actionArea = this.ActionArea;
			actionArea.Name = "dialog1_ActionArea";
			actionArea.Spacing = 10;
			actionArea.BorderWidth = 5;
			actionArea.LayoutStyle = ButtonBoxStyle.End;

			this.buttonCancel = new Button ();
			this.buttonCancel.CanDefault = true;
			this.buttonCancel.CanFocus = true;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseUnderline = true;
			// Each button holds a centred icon-and-label box instead of plain text, so the icon
			// and mnemonic label stay together.
			Alignment cancelAlign = new Alignment (0.5f, 0.5f, 0f, 0f);
			HBox cancelBox = new HBox ();
			cancelBox.Spacing = 2;
			Gtk.Image cancelImage = new Gtk.Image ();
			cancelImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-close", IconSize.SmallToolbar);
			cancelBox.Add (cancelImage);
			Label cancelLabel = new Label ();
			cancelLabel.LabelProp = Mono.Unix.Catalog.GetString (" _Откажи");
			cancelLabel.UseUnderline = true;
			cancelBox.Add (cancelLabel);
			cancelAlign.Add (cancelBox);
			this.buttonCancel.Add (cancelAlign);
			// Registering the button as an action widget makes a click raise Response with Cancel.
			this.AddActionWidget (this.buttonCancel, ResponseType.Cancel);
			ButtonBox.ButtonBoxChild child31 = (ButtonBox.ButtonBoxChild)actionArea [this.buttonCancel];
			child31.Expand = false;
			child31.Fill = false;

			this.buttonOk = new Button ();
			this.buttonOk.CanDefault = true;
			this.buttonOk.CanFocus = true;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseUnderline = true;
			Alignment okAlign = new Alignment (0.5f, 0.5f, 0f, 0f);
			HBox okBox = new HBox ();
			okBox.Spacing = 2;
			Gtk.Image okImage = new Gtk.Image ();
			okImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-floppy", IconSize.SmallToolbar);
			okBox.Add (okImage);
			Label okLabel = new Label ();
			okLabel.LabelProp = Mono.Unix.Catalog.GetString (" _Експортирай");
			okLabel.UseUnderline = true;
			okBox.Add (okLabel);
			okAlign.Add (okBox);
			this.buttonOk.Add (okAlign);
			// A click on this button raises Response with Ok, which the caller treats as the
			// signal to export.
			this.AddActionWidget (this.buttonOk, ResponseType.Ok);
			ButtonBox.ButtonBoxChild child32 = (ButtonBox.ButtonBoxChild)actionArea [this.buttonOk];
			// Position 1 puts the export button after Cancel.
			child32.Position = 1;
			child32.Expand = false;
			child32.Fill = false;

			// ShowAll makes the content widgets visible; the hidden rows in the second constructor
			// are hidden only after this runs.
			if (this.Child != null) {
				this.Child.ShowAll ();
			}
			// Resizable is off, so this default size is the size the dialog keeps.
			this.DefaultWidth = 586;
			this.DefaultHeight = 338;
			this.Show ();
			// The handler is attached last, after the dialog is shown, so no response fires before
			// every widget it reads exists.
			this.Response += new ResponseHandler (this.OnResponse);
		}
	}
}
