/*
 * Shows a dialog for editing a table definition: a name, a comment and a tree of column rows, each
 * row held as seven values in store. The constructor runs Build, hands store and treeview1 to a
 * TableDefinitionView and a TableRowEditor, then loads the input string with setDefiniton. Add,
 * delete, color and type controls pass row changes to the TableRowEditor. Moving the cursor copies
 * the selected row's color and type back into those controls. Any response serializes the rows
 * with getDefiniton into public fields, along with the name and comment.
 */
using System;
using Gtk;
using Gdk;

namespace tableDef
{

public class defTables : Gtk.Dialog
{
	private Gtk.VBox vbox2;
	private Gtk.HBox hbox2;
	private Gtk.Label label1;
	private Gtk.Entry entry1;
	private Gtk.Label label2;
	private Gtk.Entry entry2;
	private Gtk.HBox hbox1;
	private Gtk.Button button17;
	private Gtk.Button button20;
	private Gtk.ComboBox combobox1;
	private Gtk.Label label4;
	private Gtk.ColorButton colorbutton1;
	private Gtk.Label label3;
	private Gtk.ScrolledWindow GtkScrolledWindow;
	private Gtk.TreeView treeview1;
	private Gtk.Button buttonCancel;
	private Gtk.Button buttonOk;

	public TableDefinitionView Columns;
	/// <summary>
	/// Receives every row change requested by the buttons, the color button and the combo box. It
	/// is null while Build runs and is set by the constructor right after.
	/// </summary>
	public TableRowEditor edit;

	/// <summary>
	/// Creates and packs the widgets, shows the dialog, and attaches the event handlers last.
	/// Because of that order, property changes made while building, such as combobox1.Active = 1,
	/// reach no handler while edit is still null.
	/// </summary>
	protected virtual void Build ()
	{
		Stetic.Gui.Initialize (this);
		this.Name = "tableDef.defTables";
		this.Title = Mono.Unix.Catalog.GetString ("Дефиниране на таблици");
		this.WindowPosition = Gtk.WindowPosition.CenterOnParent;
		Gtk.VBox dialogBox = this.VBox;
		dialogBox.Name = "dialog1_VBox";
		dialogBox.BorderWidth = 2;

		this.vbox2 = new Gtk.VBox ();
		this.vbox2.Name = "vbox2";
		this.vbox2.Spacing = 6;
		this.vbox2.BorderWidth = 3;

		this.hbox2 = new Gtk.HBox ();
		this.hbox2.Name = "hbox2";
		this.hbox2.Spacing = 6;

		this.label1 = new Gtk.Label ();
		this.label1.Name = "label1";
		this.label1.LabelProp = Mono.Unix.Catalog.GetString ("Име на таблицата: ");
		this.hbox2.Add (this.label1);
		// Indexing a box by one of its children returns that child's packing record; setting
		// Position, Expand and Fill on it rearranges the child after Add.
		Gtk.Box.BoxChild label1Child = (Gtk.Box.BoxChild)this.hbox2 [this.label1];
		label1Child.Position = 0;
		label1Child.Expand = false;
		label1Child.Fill = false;

		this.entry1 = new Gtk.Entry ();
		// The name entry keeps a fixed width of 167 pixels and does not expand. The comment entry
		// keeps Add's default packing, so it takes the rest of the row.
		this.entry1.WidthRequest = 167;
		this.entry1.CanFocus = true;
		this.entry1.Name = "entry1";
		this.entry1.IsEditable = true;
		this.entry1.InvisibleChar = '●';
		this.hbox2.Add (this.entry1);
		Gtk.Box.BoxChild entry1Child = (Gtk.Box.BoxChild)this.hbox2 [this.entry1];
		entry1Child.Position = 1;
		entry1Child.Expand = false;

		this.label2 = new Gtk.Label ();
		this.label2.Name = "label2";
		this.label2.LabelProp = Mono.Unix.Catalog.GetString ("Коментар: ");
		this.hbox2.Add (this.label2);
		Gtk.Box.BoxChild label2Child = (Gtk.Box.BoxChild)this.hbox2 [this.label2];
		label2Child.Position = 2;
		label2Child.Expand = false;
		label2Child.Fill = false;

		this.entry2 = new Gtk.Entry ();
		this.entry2.CanFocus = true;
		this.entry2.Name = "entry2";
		this.entry2.IsEditable = true;
		this.entry2.InvisibleChar = '●';
		this.hbox2.Add (this.entry2);
		Gtk.Box.BoxChild entry2Child = (Gtk.Box.BoxChild)this.hbox2 [this.entry2];
		entry2Child.Position = 3;

		this.vbox2.Add (this.hbox2);
		Gtk.Box.BoxChild hbox2Child = (Gtk.Box.BoxChild)this.vbox2 [this.hbox2];
		hbox2Child.Position = 0;
		hbox2Child.Expand = false;
		hbox2Child.Fill = false;

		this.hbox1 = new Gtk.HBox ();
		this.hbox1.Name = "hbox1";
		this.hbox1.Spacing = 6;

		this.button17 = new Gtk.Button ();
		this.button17.CanFocus = true;
		this.button17.Name = "button17";
		this.button17.UseUnderline = true;
		this.button17.Relief = Gtk.ReliefStyle.None;
		// The button's content is a centered, non-stretching alignment around an icon-and-label
		// box, so the image and text sit side by side.
		Gtk.Alignment addAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
		Gtk.HBox addBox = new Gtk.HBox ();
		addBox.Spacing = 2;
		Gtk.Image addImage = new Gtk.Image ();
		addImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-add", Gtk.IconSize.Menu);
		addBox.Add (addImage);
		Gtk.Label addLabel = new Gtk.Label ();
		addLabel.LabelProp = Mono.Unix.Catalog.GetString (" Нова колона");
		addLabel.UseUnderline = true;
		addBox.Add (addLabel);
		addAlignment.Add (addBox);
		this.button17.Add (addAlignment);
		this.hbox1.Add (this.button17);
		Gtk.Box.BoxChild button17Child = (Gtk.Box.BoxChild)this.hbox1 [this.button17];
		button17Child.Position = 0;
		button17Child.Expand = false;
		button17Child.Fill = false;

		this.button20 = new Gtk.Button ();
		this.button20.CanFocus = true;
		this.button20.Name = "button20";
		this.button20.UseUnderline = true;
		this.button20.Relief = Gtk.ReliefStyle.None;
		Gtk.Alignment removeAlignment = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
		Gtk.HBox removeBox = new Gtk.HBox ();
		removeBox.Spacing = 2;
		Gtk.Image removeImage = new Gtk.Image ();
		removeImage.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-cancel", Gtk.IconSize.Menu);
		removeBox.Add (removeImage);
		Gtk.Label removeLabel = new Gtk.Label ();
		removeLabel.LabelProp = Mono.Unix.Catalog.GetString (" Изтрий");
		removeLabel.UseUnderline = true;
		removeBox.Add (removeLabel);
		removeAlignment.Add (removeBox);
		this.button20.Add (removeAlignment);
		this.hbox1.Add (this.button20);
		Gtk.Box.BoxChild button20Child = (Gtk.Box.BoxChild)this.hbox1 [this.button20];
		button20Child.Position = 1;
		button20Child.Expand = false;
		button20Child.Fill = false;

		// NewText builds a model with one string column, which OnTreeview1CursorChanged reads as
		// column 0. The 46 entries are compared with a row's column 3 exactly, case included.
		this.combobox1 = Gtk.ComboBox.NewText ();
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("nmr"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("opi"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("nme"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("mka"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("kvo"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("bel"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("_nvr"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("nvr"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("_prk"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("_trd"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("_mtr"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("_mhn"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("_usl"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("_dop"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("_trdD"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("_mtrD"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("_mhnD"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("_uslD"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("_sum"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("prk"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("trd"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("mtr"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("mhn"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("usl"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("dop"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("trdD"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("mtrD"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("mhnD"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("uslD"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("sum"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("prkP"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("trdP"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("mtrP"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("mhnP"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("uslP"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("dopP"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("trdDP"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("mtrDP"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("mhnDP"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("uslDP"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("sumP"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("analiz"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("path"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("edcp"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("ni1"));
		this.combobox1.AppendText (Mono.Unix.Catalog.GetString ("ni8"));
		this.combobox1.Name = "combobox1";
		// Selects the second entry; index 0 is the one the cursor handler falls back to. Changed
		// is not attached yet, so no row is edited.
		this.combobox1.Active = 1;
		this.hbox1.Add (this.combobox1);
		Gtk.Box.BoxChild combobox1Child = (Gtk.Box.BoxChild)this.hbox1 [this.combobox1];
		// End-packed children line up from the right edge in list order. Reading left to right,
		// the row shows the two buttons, then label3, colorbutton1, label4 and combobox1.
		combobox1Child.PackType = Gtk.PackType.End;
		combobox1Child.Position = 6;
		combobox1Child.Expand = false;
		combobox1Child.Fill = false;

		this.label4 = new Gtk.Label ();
		this.label4.Name = "label4";
		this.label4.LabelProp = Mono.Unix.Catalog.GetString ("Тип на колоната:");
		this.hbox1.Add (this.label4);
		Gtk.Box.BoxChild label4Child = (Gtk.Box.BoxChild)this.hbox1 [this.label4];
		label4Child.PackType = Gtk.PackType.End;
		label4Child.Position = 7;
		label4Child.Expand = false;
		label4Child.Fill = false;

		this.colorbutton1 = new Gtk.ColorButton ();
		this.colorbutton1.CanFocus = true;
		this.colorbutton1.Events = Gdk.EventMask.ButtonMotionMask | Gdk.EventMask.ButtonPressMask | Gdk.EventMask.ButtonReleaseMask;
		this.colorbutton1.Name = "colorbutton1";
		this.colorbutton1.Title = Mono.Unix.Catalog.GetString ("Избиране на цвят за текста");
		this.colorbutton1.Relief = Gtk.ReliefStyle.None;
		this.hbox1.Add (this.colorbutton1);
		Gtk.Box.BoxChild colorbutton1Child = (Gtk.Box.BoxChild)this.hbox1 [this.colorbutton1];
		colorbutton1Child.PackType = Gtk.PackType.End;
		colorbutton1Child.Position = 8;
		colorbutton1Child.Expand = false;
		colorbutton1Child.Fill = false;

		this.label3 = new Gtk.Label ();
		this.label3.Name = "label3";
		this.label3.LabelProp = Mono.Unix.Catalog.GetString ("Задаване на цвят за текста: ");
		this.hbox1.Add (this.label3);
		Gtk.Box.BoxChild label3Child = (Gtk.Box.BoxChild)this.hbox1 [this.label3];
		label3Child.PackType = Gtk.PackType.End;
		label3Child.Position = 9;
		label3Child.Expand = false;
		label3Child.Fill = false;

		this.vbox2.Add (this.hbox1);
		Gtk.Box.BoxChild hbox1Child = (Gtk.Box.BoxChild)this.vbox2 [this.hbox1];
		hbox1Child.Position = 1;
		hbox1Child.Expand = false;
		hbox1Child.Fill = false;

		this.GtkScrolledWindow = new Gtk.ScrolledWindow ();
		this.GtkScrolledWindow.Name = "GtkScrolledWindow";
		this.GtkScrolledWindow.ShadowType = Gtk.ShadowType.In;
		this.treeview1 = new Gtk.TreeView ();
		this.treeview1.CanFocus = true;
		this.treeview1.Name = "treeview1";
		// Dragging rows changes their order, and getDefiniton writes every row in that order, a row
		// dropped onto another right after it.
		this.treeview1.Reorderable = true;
		this.GtkScrolledWindow.Add (this.treeview1);
		this.vbox2.Add (this.GtkScrolledWindow);
		Gtk.Box.BoxChild scrolledChild = (Gtk.Box.BoxChild)this.vbox2 [this.GtkScrolledWindow];
		// Position is set, but Expand and Fill keep their defaults, so the tree view takes the
		// height left over by the two non-expanding rows above.
		scrolledChild.Position = 2;

		dialogBox.Add (this.vbox2);
		Gtk.Box.BoxChild vbox2Child = (Gtk.Box.BoxChild)dialogBox [this.vbox2];
		vbox2Child.Position = 0;

		Gtk.HButtonBox actionArea = this.ActionArea;
		actionArea.Name = "dialog1_ActionArea";
		actionArea.Spacing = 10;
		actionArea.BorderWidth = 5;
		actionArea.LayoutStyle = Gtk.ButtonBoxStyle.End;

		this.buttonCancel = new Gtk.Button ();
		this.buttonCancel.CanDefault = true;
		this.buttonCancel.CanFocus = true;
		this.buttonCancel.Name = "buttonCancel";
		this.buttonCancel.UseStock = true;
		this.buttonCancel.UseUnderline = true;
		this.buttonCancel.Label = "gtk-cancel";
		// AddActionWidget makes a click emit Response with Cancel, just as the Ok button below
		// emits Ok; both reach OnResponse.
		this.AddActionWidget (this.buttonCancel, Gtk.ResponseType.Cancel);
		Gtk.ButtonBox.ButtonBoxChild cancelChild = (Gtk.ButtonBox.ButtonBoxChild)actionArea [this.buttonCancel];
		cancelChild.Expand = false;
		cancelChild.Fill = false;

		this.buttonOk = new Gtk.Button ();
		this.buttonOk.CanDefault = true;
		this.buttonOk.CanFocus = true;
		this.buttonOk.Name = "buttonOk";
		this.buttonOk.UseStock = true;
		this.buttonOk.UseUnderline = true;
		this.buttonOk.Label = "gtk-ok";
		this.AddActionWidget (this.buttonOk, Gtk.ResponseType.Ok);
		Gtk.ButtonBox.ButtonBoxChild okChild = (Gtk.ButtonBox.ButtonBoxChild)actionArea [this.buttonOk];
		okChild.Position = 1;
		okChild.Expand = false;
		okChild.Fill = false;

		// ShowAll makes every nested widget visible. The default size is set before Show, so the
		// first mapping uses 743 by 580.
		if (this.Child != null) {
			this.Child.ShowAll ();
		}
		this.DefaultWidth = 743;
		this.DefaultHeight = 580;
		this.Show ();
		this.Response += new Gtk.ResponseHandler (this.OnResponse);
		this.button17.Clicked += new System.EventHandler (this.OnButton17Clicked);
		this.button20.Clicked += new System.EventHandler (this.OnButton20Clicked);
		this.colorbutton1.ColorSet += new System.EventHandler (this.OnColorbutton1ColorSet);
		this.combobox1.Changed += new System.EventHandler (this.OnCombobox1Changed);
		this.treeview1.CursorChanged += new System.EventHandler (this.OnTreeview1CursorChanged);
	}
	
	/// <summary>
	/// Field initializers run before this body, so store already exists here. Build must come first
	/// because the view and the editor also need treeview1.
	/// </summary>
	public defTables (string input)
	{
		this.Build ();
		
		Columns = new TableDefinitionView (store,treeview1);
		edit = new TableRowEditor (store,treeview1);
		
		// Keeps the input string unchanged until OnResponse replaces it with the serialized rows.
		definiton = input;
		
		this.setDefiniton (input);
	}
	

	/// <summary>
	/// Column 3 holds the type text matched against combobox1's entries, and column 6 a color as
	/// Blue#Red#Green. Columns 1, 4 and 5 are booleans. getDefiniton writes and setDefiniton reads
	/// the columns in this same order.
	/// </summary>
	public Gtk.TreeStore store = new Gtk.TreeStore (typeof (string),typeof (bool),typeof (string),typeof (string),typeof (bool),typeof(bool),typeof(string));
	
	/// <summary>
	/// OnResponse sets these from the entries; they stay empty until a response arrives.
	/// </summary>
	public string tableName = "";
	public string tableComment = "";
	public string definiton = ""; 
	
	/// <summary>
	/// Adding, deleting, recoloring and retyping rows are all done by edit; these handlers only
	/// forward the request.
	/// </summary>
	protected virtual void OnButton17Clicked (object sender, System.EventArgs e)
	{
		edit.addRow ();
	}
	
	protected virtual void OnColorbutton1ColorSet (object sender, System.EventArgs e)
	{
		edit.editColor (colorbutton1);
	}
	
	/// <summary>
	/// Copies the selected row's color into colorbutton1 and its type into combobox1. With no
	/// selection, GetSelected returns false and nothing changes.
	/// </summary>
	protected virtual void OnTreeview1CursorChanged (object sender, System.EventArgs e)
	{
		Gtk.TreeIter it;
		
		if (treeview1.Selection.GetSelected (out it))
		{
			try {
				// Column 6 splits on '#' into Blue, Red and Green, in that order: "0#65535#0"
				// gives a pure red. A null value, fewer than three parts, or a part outside 0 to
				// 65535 throws. The catch then leaves both controls as they were.
				string[] color = ((string)store.GetValue (it,6)).Split ('#');
				Gdk.Color cl = new Gdk.Color ();
				cl.Blue =  ushort.Parse (color[0]);
				cl.Red = ushort.Parse (color[1]);
				cl.Green = ushort.Parse (color[2]);
				colorbutton1.Color = cl;
				
				// Stays 0 when no entry equals the row's type, so an unknown type selects the
				// first entry, "nmr".
				int ac = 0;
			
				string type = (string)store.GetValue(it,3);
                // Walks the combo model by index, comparing each entry's text with column 3. The
                // entries are distinct, so at most one matches.
                for (int i = 0; i < combobox1.Model.IterNChildren(); i++)
                { 
                    Gtk.TreeIter cit; 
                    combobox1.Model.IterNthChild(out cit, i); 
                    if ( (string)combobox1.Model.GetValue(cit,0) == type)  
                        ac = i; 
                }
				
				// When the index differs from the current one, this raises Changed.
				// OnCombobox1Changed then passes the combo box to edit.editType with this row
				// selected.
				combobox1.Active = ac ;
			}
			catch {
				;
			}
		}
	}
	
	protected virtual void OnCombobox1Changed (object sender, System.EventArgs e)
	{
		edit.editType (combobox1);
	}
	
	protected virtual void OnButton20Clicked (object sender, System.EventArgs e)
	{
		edit.removeRow ();
	}
	
	
	
	/// <summary>
	/// Format is name '$' comment '@', then each row's seven fields joined by '^' and ended by '$'.
	/// One row gives "T$C@a^True^b^nmr^False^False^0#0#0$". Booleans are written as "True"/"False",
	/// which Convert.ToBoolean reads back. A '$', '@' or '^' typed into any text is written as its
	/// full-width form, so it does not split that field when loaded.
	/// </summary>
	public string getDefiniton ()
	{
		// This local shadows the definiton field, so calling getDefiniton leaves the field as it
		// is; only OnResponse assigns the field.
		string definiton = ""; 
		
		definiton = definiton + field (entry1.Text) + "$" + field (entry2.Text) + "@";
		
		// Reads every row in the order shown; a row dragged onto another, and so made its child,
		// is written right after it.
		store.Foreach ((model, path, it) =>
		{
			// Columns 0 and 2 are escaped through field, while columns 3 and 6 are written as
			// stored.
			definiton = definiton + field ((string)store.GetValue(it,0)) + "^" + ((bool)store.GetValue(it,1)).ToString()
					+ "^" + field ((string)store.GetValue(it,2)) + "^" + ((string)store.GetValue (it,3)) + "^" + ((bool)store.GetValue(it,4)).ToString()
					+ "^" + ((bool)store.GetValue (it,5)).ToString() + "^" + (string)store.GetValue(it,6) + "$";
			// Returning false keeps Foreach going; true would stop after this row.
			return false;
		});
		return definiton;
	}
	
	// '$', '@' and '^' separate the parts of a definition, so typed ones go in as '＄', '＠' and '＾'.
	static string field (string text)
	{
		// Each Replace swaps every occurrence of one character. setDefiniton does not map the
		// full-width forms back, so reloaded text keeps them.
		return text.Replace ('$', '＄').Replace ('@', '＠').Replace ('^', '＾');
	}
	
	public void setDefiniton (string input)
	{
		try {
			// The part before the first '@' splits on '$' into name and comment: "T$C@..." gives
			// "T" and "C". With no '$' there, id[1] throws, and the outer catch ends loading with
			// only entry1 filled. A null input throws at once and loads nothing.
			string[] id = input.Split ('@')[0].Split ('$');
			entry1.Text = id[0];
			entry2.Text = id[1];
			
			// The trailing '$' written by getDefiniton leaves an empty last element. Reading its
			// fields throws, and the catch inside the loop skips it. A row with fewer than seven
			// fields, or a non-boolean in fields 1, 4 or 5, is skipped the same way, and the rows
			// after it still load.
			string[] dt = input.Split ('@')[1].Split ('$');
			for (int i=0;i < dt.Length;i++)
			{
				try {
					// AppendValues with no parent adds each row at the top level, so rows nested
					// by dragging come back flat, in the order they were written. Fields past the
					// seventh are ignored.
					store.AppendValues (	dt[i].Split ('^')[0] , Convert.ToBoolean (dt[i].Split ('^')[1]) ,
						dt[i].Split ('^')[2] , dt[i].Split ('^')[3] , Convert.ToBoolean (dt[i].Split ('^')[4]) , Convert.ToBoolean (dt[i].Split ('^')[5]) , dt[i].Split ('^')[6] );
				} catch {}
			}
		}
		catch {
			;
		}
	}
	
	/// <summary>
	/// Runs for every response, whether Ok, Cancel or closing the window, and records the dialog's
	/// current name, comment and rows each time.
	/// </summary>
	protected virtual void OnResponse (object o, Gtk.ResponseArgs args)
	{
		definiton = getDefiniton();
		tableName = entry1.Text;
		tableComment = entry2.Text;
	}
	
}

}
