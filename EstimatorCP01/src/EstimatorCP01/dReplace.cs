/*
 * Builds a fixed-size dialog with two identical rows of four text fields and passes all eight
 * field texts to tableEdit.main.replace when its replace button is clicked. The constructor runs
 * Build first, then keeps the store, tree and window it is given and creates _edit from them.
 * _edit therefore exists before any button can call it. Two paste buttons fill the first or the
 * second row from clipboard text that carries the marker "[an:row]". The text is split on '#' to
 * do this. The dialog changes no table data itself; everything goes through the single replace
 * call.
 */
using System;
using Gdk;
using Gtk;
using Mono.Unix;
using tableEdit;
using tableDef;

namespace EstimatorCP01
{
	/// <summary>
	/// Modal-style dialog whose widgets are laid out in code by Build and whose only table work is
	/// delegated to _edit.
	/// </summary>
	public class dReplace : Gtk.Dialog
	{
		/// <summary>
		/// Holds both rows of fields; row order inside it is fixed by the Position values set in
		/// Build.
		/// </summary>
		private Gtk.VBox vbox3;
		private Gtk.HBox hbox3;
		private Gtk.Label label5;
		private Gtk.Entry entry1;
		private Gtk.Label label6;
		private Gtk.Entry entry2;
		private Gtk.Label label7;
		private Gtk.Entry entry3;
		private Gtk.Label label8;
		private Gtk.Entry entry4;
		/// <summary>
		/// Icon-only paste button that fills entry1 to entry4.
		/// </summary>
		private Gtk.Button button106;
		private Gtk.HBox hbox4;
		private Gtk.Label label9;
		private Gtk.Entry entry5;
		private Gtk.Label label10;
		private Gtk.Entry entry6;
		private Gtk.Label label11;
		private Gtk.Entry entry7;
		private Gtk.Label label12;
		private Gtk.Entry entry8;
		/// <summary>
		/// Icon-only paste button that fills entry5 to entry8.
		/// </summary>
		private Gtk.Button button107;
		/// <summary>
		/// Starts the replace with the texts of all eight fields.
		/// </summary>
		private Gtk.Button button105;
		private Gtk.Button buttonOk;
		/// <summary>
		/// The next three fields are only kept to build _edit; nothing else in this class reads
		/// them.
		/// </summary>
		private Gtk.TreeStore mainStore;
		private Gtk.TreeView mainTree;
		private Gtk.Window mainWindow;
		/// <summary>
		/// Created in the constructor after Build, so it is null only while Build is still running.
		/// </summary>
		public tableEdit.main _edit;
		
		/// <summary>
		/// Creates every widget, packs the two rows into vbox3, adds the close button, shows the
		/// dialog and finally wires the three click handlers.
		/// </summary>
		protected virtual void Build ()
		{
			// Stetic needs this initialization before any of its icons are loaded below.
			Stetic.Gui.Initialize (this);
			this.Name = "EstimatorCP01.dReplace";
			this.Title = Catalog.GetString ("Заместване на ресурс за труд, материал, механизация или услуга");
			this.Icon = Stetic.IconLoader.LoadIcon (this, "gtk-find-and-replace", Gtk.IconSize.Menu);
			this.WindowPosition = Gtk.WindowPosition.CenterOnParent;
			// With resizing and growing turned off, the dialog keeps the width that the fixed
			// field widths and the default size give it.
			this.Resizable = false;
			this.AllowGrow = false;
			
			Gtk.VBox dialogBox = this.VBox;
			dialogBox.Name = "dialog1_VBox";
			dialogBox.BorderWidth = 2;
			
			this.vbox3 = new Gtk.VBox ();
			this.vbox3.Name = "vbox3";
			this.vbox3.Spacing = 6;
			this.vbox3.BorderWidth = 3;
			
			this.hbox3 = new Gtk.HBox ();
			this.hbox3.Name = "hbox3";
			this.hbox3.Spacing = 6;
			
			this.label5 = new Gtk.Label ();
			this.label5.Name = "label5";
			this.label5.LabelProp = Catalog.GetString ("Шифър");
			this.hbox3.Add (this.label5);
			// Expand and Fill false keep each label at its natural width instead of sharing spare
			// space in the row.
			Gtk.Box.BoxChild w1 = (Gtk.Box.BoxChild)this.hbox3 [this.label5];
			w1.Position = 0;
			w1.Expand = false;
			w1.Fill = false;
			
			this.entry1 = new Gtk.Entry ();
			// The second row repeats the widths 76, 138, 45 and 69, so the fields of the two rows
			// line up as columns.
			this.entry1.WidthRequest = 76;
			this.entry1.CanFocus = true;
			this.entry1.Name = "entry1";
			this.entry1.IsEditable = true;
			this.entry1.InvisibleChar = '●';
			this.hbox3.Add (this.entry1);
			Gtk.Box.BoxChild w2 = (Gtk.Box.BoxChild)this.hbox3 [this.entry1];
			w2.Position = 1;
			w2.Expand = false;
			
			this.label6 = new Gtk.Label ();
			this.label6.Name = "label6";
			this.label6.LabelProp = Catalog.GetString ("Име");
			this.hbox3.Add (this.label6);
			Gtk.Box.BoxChild w3 = (Gtk.Box.BoxChild)this.hbox3 [this.label6];
			w3.Position = 2;
			w3.Expand = false;
			w3.Fill = false;
			
			this.entry2 = new Gtk.Entry ();
			this.entry2.WidthRequest = 138;
			this.entry2.CanFocus = true;
			this.entry2.Name = "entry2";
			this.entry2.IsEditable = true;
			this.entry2.InvisibleChar = '●';
			this.hbox3.Add (this.entry2);
			Gtk.Box.BoxChild w4 = (Gtk.Box.BoxChild)this.hbox3 [this.entry2];
			w4.Position = 3;
			w4.Expand = false;
			
			this.label7 = new Gtk.Label ();
			this.label7.Name = "label7";
			this.label7.LabelProp = Catalog.GetString ("м-ка");
			this.hbox3.Add (this.label7);
			Gtk.Box.BoxChild w5 = (Gtk.Box.BoxChild)this.hbox3 [this.label7];
			w5.Position = 4;
			w5.Expand = false;
			w5.Fill = false;
			
			this.entry3 = new Gtk.Entry ();
			this.entry3.WidthRequest = 45;
			this.entry3.CanFocus = true;
			this.entry3.Name = "entry3";
			this.entry3.IsEditable = true;
			this.entry3.InvisibleChar = '●';
			this.hbox3.Add (this.entry3);
			Gtk.Box.BoxChild w6 = (Gtk.Box.BoxChild)this.hbox3 [this.entry3];
			w6.Position = 5;
			w6.Expand = false;
			
			this.label8 = new Gtk.Label ();
			this.label8.Name = "label8";
			this.label8.LabelProp = Catalog.GetString ("Единична цена");
			this.hbox3.Add (this.label8);
			Gtk.Box.BoxChild w7 = (Gtk.Box.BoxChild)this.hbox3 [this.label8];
			w7.Position = 6;
			w7.Expand = false;
			w7.Fill = false;
			
			this.entry4 = new Gtk.Entry ();
			this.entry4.WidthRequest = 69;
			this.entry4.CanFocus = true;
			this.entry4.Name = "entry4";
			this.entry4.IsEditable = true;
			this.entry4.InvisibleChar = '●';
			this.hbox3.Add (this.entry4);
			Gtk.Box.BoxChild w8 = (Gtk.Box.BoxChild)this.hbox3 [this.entry4];
			w8.Position = 7;
			w8.Expand = false;
			
			this.button106 = new Gtk.Button ();
			this.button106.CanFocus = true;
			this.button106.Name = "button106";
			this.button106.UseUnderline = true;
			this.button106.Relief = Gtk.ReliefStyle.None;
			// Alignment scale 0 keeps the icon at its own size, centred in the button.
			Gtk.Alignment w9 = new Gtk.Alignment (0.5f, 0.5f, 0f, 0f);
			Gtk.HBox w10 = new Gtk.HBox ();
			w10.Spacing = 2;
			Gtk.Image w11 = new Gtk.Image ();
			w11.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-paste", Gtk.IconSize.SmallToolbar);
			w10.Add (w11);
			// This label is left without text, so the button shows only the paste icon.
			Gtk.Label w12 = new Gtk.Label ();
			w10.Add (w12);
			w9.Add (w10);
			this.button106.Add (w9);
			this.hbox3.Add (this.button106);
			Gtk.Box.BoxChild w13 = (Gtk.Box.BoxChild)this.hbox3 [this.button106];
			w13.Position = 8;
			w13.Expand = false;
			w13.Fill = false;
			
			this.vbox3.Add (this.hbox3);
			Gtk.Box.BoxChild w14 = (Gtk.Box.BoxChild)this.vbox3 [this.hbox3];
			w14.Position = 0;
			w14.Expand = false;
			w14.Fill = false;
			
			this.hbox4 = new Gtk.HBox ();
			this.hbox4.Name = "hbox4";
			this.hbox4.Spacing = 6;
			
			this.label9 = new Gtk.Label ();
			this.label9.Name = "label9";
			this.label9.LabelProp = Catalog.GetString ("Шифър");
			this.hbox4.Add (this.label9);
			Gtk.Box.BoxChild w15 = (Gtk.Box.BoxChild)this.hbox4 [this.label9];
			w15.Position = 0;
			w15.Expand = false;
			w15.Fill = false;
			
			this.entry5 = new Gtk.Entry ();
			this.entry5.WidthRequest = 76;
			this.entry5.CanFocus = true;
			this.entry5.Name = "entry5";
			this.entry5.IsEditable = true;
			this.entry5.InvisibleChar = '●';
			this.hbox4.Add (this.entry5);
			Gtk.Box.BoxChild w16 = (Gtk.Box.BoxChild)this.hbox4 [this.entry5];
			w16.Position = 1;
			w16.Expand = false;
			
			this.label10 = new Gtk.Label ();
			this.label10.Name = "label10";
			this.label10.LabelProp = Catalog.GetString ("Име");
			this.hbox4.Add (this.label10);
			Gtk.Box.BoxChild w17 = (Gtk.Box.BoxChild)this.hbox4 [this.label10];
			w17.Position = 2;
			w17.Expand = false;
			w17.Fill = false;
			
			this.entry6 = new Gtk.Entry ();
			this.entry6.WidthRequest = 138;
			this.entry6.CanFocus = true;
			this.entry6.Name = "entry6";
			this.entry6.IsEditable = true;
			this.entry6.InvisibleChar = '●';
			this.hbox4.Add (this.entry6);
			Gtk.Box.BoxChild w18 = (Gtk.Box.BoxChild)this.hbox4 [this.entry6];
			w18.Position = 3;
			w18.Expand = false;
			
			this.label11 = new Gtk.Label ();
			this.label11.Name = "label11";
			this.label11.LabelProp = Catalog.GetString ("м-ка");
			this.hbox4.Add (this.label11);
			Gtk.Box.BoxChild w19 = (Gtk.Box.BoxChild)this.hbox4 [this.label11];
			w19.Position = 4;
			w19.Expand = false;
			w19.Fill = false;
			
			this.entry7 = new Gtk.Entry ();
			this.entry7.WidthRequest = 45;
			this.entry7.CanFocus = true;
			this.entry7.Name = "entry7";
			this.entry7.IsEditable = true;
			this.entry7.InvisibleChar = '●';
			this.hbox4.Add (this.entry7);
			Gtk.Box.BoxChild w20 = (Gtk.Box.BoxChild)this.hbox4 [this.entry7];
			w20.Position = 5;
			w20.Expand = false;
			
			this.label12 = new Gtk.Label ();
			this.label12.Name = "label12";
			this.label12.LabelProp = Catalog.GetString ("Единична цена");
			this.hbox4.Add (this.label12);
			Gtk.Box.BoxChild w21 = (Gtk.Box.BoxChild)this.hbox4 [this.label12];
			w21.Position = 6;
			w21.Expand = false;
			w21.Fill = false;
			
			this.entry8 = new Gtk.Entry ();
			this.entry8.WidthRequest = 69;
			this.entry8.CanFocus = true;
			this.entry8.Name = "entry8";
			this.entry8.IsEditable = true;
			this.entry8.InvisibleChar = '●';
			this.hbox4.Add (this.entry8);
			Gtk.Box.BoxChild w22 = (Gtk.Box.BoxChild)this.hbox4 [this.entry8];
			w22.Position = 7;
			w22.Expand = false;
			
			this.button107 = new Gtk.Button ();
			this.button107.CanFocus = true;
			this.button107.Name = "button107";
			this.button107.UseUnderline = true;
			this.button107.Relief = Gtk.ReliefStyle.None;
			Gtk.Alignment w23 = new Gtk.Alignment (0.5f, 0.5f, 0f, 0f);
			Gtk.HBox w24 = new Gtk.HBox ();
			w24.Spacing = 2;
			Gtk.Image w25 = new Gtk.Image ();
			w25.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-paste", Gtk.IconSize.SmallToolbar);
			w24.Add (w25);
			Gtk.Label w26 = new Gtk.Label ();
			w24.Add (w26);
			w23.Add (w24);
			this.button107.Add (w23);
			this.hbox4.Add (this.button107);
			Gtk.Box.BoxChild w27 = (Gtk.Box.BoxChild)this.hbox4 [this.button107];
			w27.Position = 8;
			w27.Expand = false;
			w27.Fill = false;
			
			// The replace button sits in the second row next to the fields it reads.
			this.button105 = new Gtk.Button ();
			this.button105.CanFocus = true;
			this.button105.Name = "button105";
			this.button105.UseUnderline = true;
			this.button105.Relief = Gtk.ReliefStyle.None;
			Gtk.Alignment w28 = new Gtk.Alignment (0.5f, 0.5f, 0f, 0f);
			Gtk.HBox w29 = new Gtk.HBox ();
			w29.Spacing = 2;
			Gtk.Image w30 = new Gtk.Image ();
			w30.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-find-and-replace", Gtk.IconSize.SmallToolbar);
			w29.Add (w30);
			Gtk.Label w31 = new Gtk.Label ();
			w31.LabelProp = Catalog.GetString (" Заместване на ресурса");
			w31.UseUnderline = true;
			w29.Add (w31);
			w28.Add (w29);
			this.button105.Add (w28);
			this.hbox4.Add (this.button105);
			Gtk.Box.BoxChild w32 = (Gtk.Box.BoxChild)this.hbox4 [this.button105];
			// PackType.End places this button against the right edge of the row, apart from the
			// fields packed from the start.
			w32.PackType = Gtk.PackType.End;
			w32.Position = 9;
			w32.Expand = false;
			w32.Fill = false;
			
			this.vbox3.Add (this.hbox4);
			Gtk.Box.BoxChild w33 = (Gtk.Box.BoxChild)this.vbox3 [this.hbox4];
			w33.Position = 1;
			w33.Expand = false;
			w33.Fill = false;
			
			dialogBox.Add (this.vbox3);
			Gtk.Box.BoxChild w34 = (Gtk.Box.BoxChild)dialogBox [this.vbox3];
			w34.Position = 0;
			w34.Expand = false;
			w34.Fill = false;
			
			Gtk.HButtonBox actionArea = this.ActionArea;
			actionArea.Name = "dialog1_ActionArea";
			actionArea.Spacing = 10;
			actionArea.BorderWidth = 5;
			actionArea.LayoutStyle = Gtk.ButtonBoxStyle.End;
			
			// The only button in the action area.
			this.buttonOk = new Gtk.Button ();
			this.buttonOk.CanDefault = true;
			this.buttonOk.CanFocus = true;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseStock = true;
			this.buttonOk.UseUnderline = true;
			this.buttonOk.Label = "gtk-close";
			// Clicking this button makes the dialog emit its Response signal with
			// ResponseType.Close.
			this.AddActionWidget (this.buttonOk, Gtk.ResponseType.Close);
			Gtk.ButtonBox.ButtonBoxChild w35 = (Gtk.ButtonBox.ButtonBoxChild)actionArea [this.buttonOk];
			w35.Expand = false;
			w35.Fill = false;
			
			// Child is the dialog's VBox; ShowAll makes every widget added above visible in one
			// call.
			if (this.Child != null) {
				this.Child.ShowAll ();
			}
			this.DefaultWidth = 814;
			this.DefaultHeight = 122;
			// The dialog is shown inside Build, before the constructor has set the store, tree,
			// window and _edit.
			this.Show ();
			// The handlers are attached last, after all the buttons exist.
			this.button106.Clicked += new System.EventHandler (this.OnButton106Clicked);
			this.button107.Clicked += new System.EventHandler (this.OnButton107Clicked);
			this.button105.Clicked += new System.EventHandler (this.OnButton105Clicked);
		}
		
		/// <summary>
		/// The three arguments are handed on unchanged to tableEdit.main; this class does not check
		/// them for null.
		/// </summary>
		public dReplace (TreeStore _store, TreeView _tree, Gtk.Window _win)
		{
			// Build must run first, because it creates the entries that the handlers later read.
			this.Build ();
			
			this.mainStore = _store;
			this.mainTree = _tree;
			this.mainWindow = _win;
			
			// The shared editing helper; the replace button goes through this one instance.
			this._edit = new tableEdit.main (this.mainStore, this.mainTree, this.mainWindow);
		}
		/// <summary>
		/// Passes the raw field texts in order, first row then second, with no parsing or checks;
		/// empty fields arrive as empty strings.
		/// </summary>
		protected virtual void OnButton105Clicked (object sender, System.EventArgs e)
		{
			this._edit.replace (entry1.Text, entry2.Text, entry3.Text, entry4.Text, entry5.Text, entry6.Text, entry7.Text, entry8.Text);
		}
		
		/// <summary>
		/// Fills the first row from the clipboard; OnButton107Clicked does the same for the second
		/// row.
		/// </summary>
		protected virtual void OnButton106Clicked (object sender, System.EventArgs e)
		{
			// Reads the "CLIPBOARD" selection, the one used by copy and paste commands, rather
			// than the primary selection.
			Clipboard clip = Clipboard.Get( Gdk.Atom.Intern ("CLIPBOARD", false) );
			// WaitForText blocks until the clipboard answers and returns null when the clipboard
			// holds no text.
			string str = clip.WaitForText ();
			
			// Text without the marker is ignored and the fields stay as they were.
			if(str != null && str.Contains("[an:row]"))
			{
				// Every occurrence of the marker is removed, not only a leading one.
				str = str.Replace ("[an:row]", "");
				// For "[an:row]A#B#C#D#E#F" the parts are A,B,C,D,E,F, so the row gets A, B, C and
				// F; the text must hold at least six '#'-separated parts for index 5 to exist.
				entry1.Text = str.Split('#') [0];
				entry2.Text = str.Split('#') [1];
				entry3.Text = str.Split('#') [2];
				// Parts 3 and 4 are skipped; the fourth field takes the sixth part.
				entry4.Text = str.Split('#') [5];
			}
		}
		
		/// <summary>
		/// Same parsing as OnButton106Clicked, writing to the second row.
		/// </summary>
		protected virtual void OnButton107Clicked (object sender, System.EventArgs e)
		{
			Clipboard clip = Clipboard.Get( Gdk.Atom.Intern ("CLIPBOARD", false) );
			string str = clip.WaitForText ();
			
			if(str != null && str.Contains("[an:row]"))
			{
				str = str.Replace ("[an:row]", "");
				entry5.Text = str.Split('#') [0];
				entry6.Text = str.Split('#') [1];
				entry7.Text = str.Split('#') [2];
				// Index 5 again, so a marked text with fewer than six parts does not reach this
				// field.
				entry8.Text = str.Split('#') [5];
			}
		}
	}
}
