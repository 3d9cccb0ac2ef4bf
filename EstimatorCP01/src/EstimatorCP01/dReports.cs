/*
 * Builds a flat summary of one resource kind from a hierarchical estimate tree and lets the user
 * swap resources or unit prices in that tree. The constructor walks every row of the parent store
 * and unpacks the resource list held in column 43. Resources that match on code, name, unit and
 * unit price are merged into one row of a private eight-column store, with scaled quantities and
 * costs summed. _defineReport binds that store to treeview1 and colours rows for two check modes,
 * which the toolbar toggles switch on and off. Selecting a row fills entry fields on two notebook
 * pages. Their buttons pass the entry values to tableEdit.main.replace, which edits the parent
 * tree, and the summary is then cleared and rebuilt from it.
 */
namespace EstimatorCP01 {
using System;
using Gtk;
/// <summary>
/// The dialog owns the flat store and the tableEdit.main instance, but only reads the parent store,
/// except through replacements. The type code given at construction picks the title, which
/// resources are kept, and which percentage slot of each record is applied.
/// </summary>
public class dReports : Gtk.Dialog
{ 
	/// <summary>
	/// Source tree for the summary. Each row carries a scale factor in column 6 and a packed
	/// resource record in column 43. The same store is handed to tableEdit.main, so a replacement
	/// changes it and the next rebuild picks the change up.
	/// </summary>
	Gtk.TreeStore parentStore;
	/// <summary>
	/// One top-level row per distinct resource. Columns 0, 1, 2 and 4 hold a resource's fields 0,
	/// 1, 2 and 5 and together form the merge key. Columns 3, 5, 6 and 7 hold running amounts.
	/// Every column is a string, so each merge parses the old text with _ml and writes the sum back
	/// formatted.
	/// </summary>
	TreeStore store=new TreeStore (typeof(string),typeof(string),typeof(string),typeof(string),
	                               typeof(string),typeof(string),typeof(string),typeof(string));
	/// <summary>
	/// Text-to-number and number-to-text helper. Every amount read from a record or from this store
	/// passes through GetDouble, and every amount written goes through formatString with 2 as its
	/// second argument.
	/// </summary>
	ValidationLib.myLib _ml=new ValidationLib.myLib();
	/// <summary>
	/// Performs resource and price replacements on the parent store and tree. It is created with
	/// the same store this dialog reads, which is what lets a rebuild show the result.
	/// </summary>
	public tableEdit.main _edit;
	private dReports._defineReport defReport;
	/// <summary>
	/// Resource kind code. The initial value is overwritten by the constructor, and the code is
	/// reused by every rebuild after a replacement.
	/// </summary>
	string type="trd";
	Gtk.Window mainWindow;

	private Gtk.VBox vbox2;
	private Gtk.HBox hbox1;
	private Gtk.ToggleButton togglebutton5;
	private Gtk.ToggleButton togglebutton6;
	private Gtk.Button button57;
	private Gtk.ToggleButton togglebutton4;
	/// <summary>
	/// Bar with the two check-mode radio buttons. It stays hidden until togglebutton4 is active.
	/// </summary>
	private Gtk.HBox hbox2;
	private Gtk.Image image84;
	private Gtk.Label label1;
	private Gtk.RadioButton radiobutton1;
	private Gtk.RadioButton radiobutton2;
	private Gtk.Button button21;
	private Gtk.ScrolledWindow GtkScrolledWindow;
	private Gtk.TreeView treeview1;
	/// <summary>
	/// Warning bar shown after each successful replacement and hidden again by button280.
	/// </summary>
	private Gtk.HBox hbox7;
	private Gtk.Button button280;
	private Gtk.Label label4;
	private Gtk.Image image1056;
	/// <summary>
	/// Holds the resource-replacement page (0) and the unit-price page (1). Its tabs are hidden, so
	/// togglebutton5 and togglebutton6 are the only way to pick a page.
	/// </summary>
	private Gtk.Notebook notebook1;
	private Gtk.VBox vbox3;
	private Gtk.HBox hbox3;
	private Gtk.Label label5;
	/// <summary>
	/// entry1 to entry4 hold the code, name, unit and unit price of the resource to be replaced.
	/// They are filled from the selected row or typed by hand.
	/// </summary>
	private Gtk.Entry entry1;
	private Gtk.Label label6;
	private Gtk.Entry entry2;
	private Gtk.Label label7;
	private Gtk.Entry entry3;
	private Gtk.Label label8;
	private Gtk.Entry entry4;
	private Gtk.Button button102;
	private Gtk.Button button101;
	private Gtk.HBox hbox4;
	private Gtk.Label label9;
	/// <summary>
	/// entry5 to entry8 hold the code, name, unit and unit price that replace the resource in
	/// entry1 to entry4.
	/// </summary>
	private Gtk.Entry entry5;
	private Gtk.Label label10;
	private Gtk.Entry entry6;
	private Gtk.Label label11;
	private Gtk.Entry entry7;
	private Gtk.Label label12;
	private Gtk.Entry entry8;
	private Gtk.Button button104;
	private Gtk.HBox hbox5;
	private Gtk.Button button106;
	private Gtk.Button button105;
	private Gtk.Label label2;
	private Gtk.VBox vbox4;
	private Gtk.Label label18;
	private Gtk.HBox hbox8;
	private Gtk.Button button109;
	private Gtk.Button button110;
	private Gtk.HBox hbox6;
	private Gtk.Label label13;
	/// <summary>
	/// entry9 to entry12 are read-only (see Build) and are filled only from the selected row.
	/// entry13 is the one editable field on the price page and holds the new unit price.
	/// </summary>
	private Gtk.Entry entry9;
	private Gtk.Label label14;
	private Gtk.Entry entry10;
	private Gtk.Label label15;
	private Gtk.Entry entry11;
	private Gtk.Label label16;
	private Gtk.Entry entry12;
	private Gtk.Label label17;
	private Gtk.Entry entry13;
	private Gtk.Button button107;
	private Gtk.Label label3;
	private Gtk.Button buttonCancel;

	/// <summary>
	/// Build must run first because it creates treeview1 and the other widgets used below.
	/// _defineReport attaches columns and the model to treeview1, and getInfo fills the store it
	/// shows. A type code other than the four listed leaves the title as Build set it.
	/// </summary>
	public dReports (Gtk.TreeStore _parentStore,Gtk.TreeView _parrentTree, String _type,Gtk.Window _main)
	{
		this.Build ();
		this.parentStore=_parentStore;
		if(_type=="trd")
{
this.Title="Справка Труд";
}
if(_type=="mtr")
{
this.Title="Справка Материали";
}
if(_type=="mhn")
{
this.Title="Справка Механизация";
}
if(_type=="usl")
{
this.Title="Справка Услуги";
}

this.mainWindow=_main;
// Given the same parent store and tree as this dialog, so replacements land where getInfo reads.
_edit=new tableEdit.main(_parentStore,_parrentTree, this.mainWindow);		
this.defReport=new _defineReport(store,treeview1);

		
		type=_type;
		// getInfo adds onto rows already present, so the store is emptied first to start the sums
		// at zero.
		store.Clear();
		getInfo(type);
		// Build ends with ShowAll, which makes every widget visible. The check bar, the notebook
		// and the warning bar are hidden only here, after Build, so the dialog opens showing the
		// toolbar and table alone.
		hbox2.Visible=false;
		notebook1.ShowTabs=false;
		notebook1.Visible=false;
		hbox7.Visible=false;
	}
	/// <summary>
	/// Visits each top-level row of the parent store and lets _getInfo handle its whole subtree. An
	/// exception from the iteration itself is swallowed, and the rows merged so far remain in the
	/// store.
	/// </summary>
	public void getInfo(string tp)
	{
		try
		{
		TreeIter it;

			parentStore.GetIterFirst (out it);
			do{
				_getInfo(it,tp);
				
			}while (parentStore.IterNext (ref it));
		
		}
		catch
		{
			
		}
	}
	/// <summary>
	/// Depth-first walk that merges the row's own resources, then recurses into each child, so
	/// every row at any depth is visited once. An exception while parsing a row jumps to the catch
	/// and skips that row's children as well. Resources merged before the failure stay, and the
	/// caller's sibling loop carries on with the next row.
	/// </summary>
	public void _getInfo(TreeIter _it, string tp)
	{
		try
		{
			TreeIter it;
		// The record is split on '@'. Part 1 is the resource list, with entries separated by '$'.
		// Part 2 holds four percentages separated by '|', one per resource kind.
		string record=(string)parentStore.GetValue(_it, 43);
		// Scale factor that multiplies every amount taken from this row's record.
		string shkala=(string)parentStore.GetValue(_it, 6);
		// Rows whose record is exactly "раздел" carry no resource list. They are not parsed, but
		// their children are still walked below.
		if(record!="раздел")
		{
			string allN=record.Split('@')[1];
			string[] allL=new string[0];
				// A list with no '$' is a single resource and becomes a one-element array.
				if(allN.Contains("$"))
				{
					allL=allN.Split('$');
				}
				else
				{
					allL=new string[] {allN}; 

				}
				// Picks the percentage slot for the kind being summarised: "trd" uses 0, "mtr" 1,
				// "mhn" 2 and "usl" 3. For any other code sh stays empty.
				string sh="";
				if(tp=="trd")
				{
					sh=record.Split('@')[2].Split('|')[0];
				}
				if(tp=="mtr")
				{
					sh=record.Split('@')[2].Split('|')[1];
				}
				if(tp=="mhn")
				{
					sh=record.Split('@')[2].Split('|')[2];
				}
				if(tp=="usl")
				{
					sh=record.Split('@')[2].Split('|')[3];
				}
				// Each resource in the row is merged into the store or appended to it, in list
				// order.
				for(int i=0;i<allL.Length;i++)
	  			{
					// Fields are split on '^'. An entry with fewer than eight fields throws at
					// arg[7], and the catch then ends this row and skips its children. Fields 0,
					// 1, 2 and 5 form the key, fields 3 and 6 are scaled amounts, and field 7 is
					// the kind code.
					string[]arg=allL[i].Split('^');
					// A resource of the wanted kind whose key already has a row: its amounts are
					// added to that row.
					if(arg[7]==tp&&find(arg[0],arg[1],arg[2],arg[5])>-1)
					{
						// Example with shkala 2, arg[3] 1.5, arg[6] 10 and sh 20: pr is 3, kv is
						// 20, skkv is 4 and prs is 24. An existing row holding 3, 24, 20 and 4 in
						// columns 3, 5, 6 and 7 then becomes 6, 48, 40 and 8.
						double pr=_ml.GetDouble(shkala)*_ml.GetDouble(arg[3]);
						double kv=_ml.GetDouble(shkala)*_ml.GetDouble(arg[6]);
						double skkv=kv*_ml.GetDouble(sh)/100;
						double prs=kv+skkv;
						// find is run again to get the row index, and IterNthChild on the top
						// level turns it into an iterator.
						store.IterNthChild (out it, find(arg[0],arg[1],arg[2],arg[5]));
						// Old sums are re-read from the text written last time, so each addition
						// starts from the formatted value, not from an unrounded double.
						double prOld=_ml.GetDouble((string)store.GetValue(it, 3));
						double prsOld=_ml.GetDouble((string)store.GetValue(it, 5));
						double kvOld=_ml.GetDouble((string)store.GetValue(it, 6));
						double skOld=_ml.GetDouble((string)store.GetValue(it, 7));
						store.SetValue (it,3,_ml.formatString((pr+prOld).ToString(),2));
						store.SetValue (it,5,_ml.formatString((prs+prsOld).ToString(),2));
						store.SetValue (it,6,_ml.formatString((kv+kvOld).ToString(),2));
						store.SetValue (it,7,_ml.formatString((skkv+skOld).ToString(),2));


					}
					// The first branch adds no rows, so for one resource at most one of the two
					// conditions holds.
					if(arg[7]==tp&&find(arg[0],arg[1],arg[2],arg[5])==-1)
					{
						double pr=_ml.GetDouble(shkala)*_ml.GetDouble(arg[3]);
						double kv=_ml.GetDouble(shkala)*_ml.GetDouble(arg[6]);
						double skkv=kv*_ml.GetDouble(sh)/100;
						// Values are appended in column order: key fields in 0, 1, 2 and 4, pr in
						// 3, kv plus skkv in 5, kv in 6 and skkv in 7. These are the same slots
						// the merge branch updates.
						store.AppendValues(arg[0],arg[1],arg[2],_ml.formatString(pr.ToString(),2),arg[5],_ml.formatString((kv+skkv).ToString(),2),
						                                    _ml.formatString(kv.ToString(),2),_ml.formatString(skkv.ToString(),2));
					}
				}

		}
		
			// Leaf rows return here, and the recursion stops at them.
			if(!parentStore.IterChildren (out it, _it))return;

		do
		{
			_getInfo(it, tp);
		}
		while (parentStore.IterNext (ref it));
		}
		catch
		{
			
		}
	}
	/// <summary>
	/// Linear scan of the top-level rows comparing columns 0, 1, 2 and 4. It returns the index of
	/// the last match, or -1 when none matches. A row is appended only after find returns -1, so
	/// the key stays unique in the store and the last match is the only one. Any exception also
	/// gives -1, which makes _getInfo append a new row.
	/// </summary>
	public int find(string _shifar, string _name,string _mka,string _edc)
	{
		int res=-1;
		try
		{
			TreeIter it;
			string shifar="";
			string name="";
			string mka="";
			string edc="";
			for(int i=0;i<store.IterNChildren ();i++)
			{
				store.IterNthChild (out it,i);
				shifar=(string)store.GetValue (it,0);
				name=(string)store.GetValue (it,1);
				mka=(string)store.GetValue (it,2);
				edc=(string)store.GetValue (it,4);
				if(shifar==_shifar&&name==_name&&mka==_mka&&edc==_edc)res=i;

			}
		}
		catch
		{
			res=-1;
		}
		return res;
	}
	
	virtual protected void OnButton185Clicked (object sender, System.EventArgs e)
	{
	}

	/// <summary>
	/// Shows or hides the check bar. Turning it on starts in duplicate mode, and turning it off
	/// clears both modes and the selection.
	/// </summary>
	virtual protected void OnTogglebutton4Toggled (object sender, System.EventArgs e)
	{
		hbox2.Visible=togglebutton4.Active;
		if(togglebutton4.Active)
		{
			// Selects the first radio button so the shown mode matches the flags set next. The
			// flags are set here directly, without waiting on the radio handler.
			radiobutton1.Active=true;
			defReport.showDublicate=true;
			defReport.showPriceDublicate=false;
			// Hiding and showing the view makes it redraw, so the cell data functions run again
			// with the new flags. Without this, old colours stay until something else redraws the
			// rows.
			treeview1.Visible=false;
			treeview1.Visible=true;
			

		}
		else
		{
			defReport.showDublicate=false;
			defReport.showPriceDublicate=false;
			// Clears the selection so that, with colouring off, no row stays highlighted.
			treeview1.Selection.UnselectAll();
			treeview1.Visible=false;
			treeview1.Visible=true;
		}
	}

	/// <summary>
	/// Close button of the check bar. Making togglebutton4 inactive fires its Toggled handler when
	/// the state changes. The reset below repeats that work so it also holds when the toggle was
	/// already off.
	/// </summary>
	virtual protected void OnButton21Clicked (object sender, System.EventArgs e)
	{
		this.togglebutton4.Active=false;
		defReport.showDublicate=false;
		defReport.showPriceDublicate=false;
		treeview1.Selection.UnselectAll();
		treeview1.Visible=false;
		treeview1.Visible=true;
	}

	/// <summary>
	/// The Active check makes the handler act only when this button ends up selected. It then
	/// switches colouring to the code-or-name duplicate test.
	/// </summary>
	virtual protected void OnRadiobutton1Clicked (object sender, System.EventArgs e)
	{
		if(radiobutton1.Active)
		{
			defReport.showDublicate=true;
			defReport.showPriceDublicate=false;
			treeview1.Visible=false;
			treeview1.Visible=true;

		}
	}

	/// <summary>
	/// Switches colouring to the same-resource, different-price test, again only when this button
	/// ends up selected.
	/// </summary>
	virtual protected void OnRadiobutton2Clicked (object sender, System.EventArgs e)
	{
		if(radiobutton2.Active)
		{
			defReport.showDublicate=false;
			defReport.showPriceDublicate=true;
			treeview1.Visible=false;
			treeview1.Visible=true;

		}
	}

	/// <summary>
	/// Page toggles are exclusive. Activating 5 deactivates 6, whose handler runs first, hides the
	/// notebook and selects page 1. Control then returns here, the notebook is shown again and page
	/// 0 is selected. Deactivating 5 on its own hides the notebook.
	/// </summary>
	virtual protected void OnTogglebutton5Toggled (object sender, System.EventArgs e)
	{
		if(this.togglebutton5.Active) this.togglebutton6.Active=false;
		this.notebook1.Visible=this.togglebutton5.Active;
		this.notebook1.Page=0;
	}

	/// <summary>
	/// Close button of the replacement page. Deactivating togglebutton5 hides the notebook through
	/// its handler.
	/// </summary>
	virtual protected void OnButton106Clicked (object sender, System.EventArgs e)
	{
		togglebutton5.Active=false;
	
	}

	/// <summary>
	/// Mirror of OnTogglebutton5Toggled for the unit-price page, which is page 1.
	/// </summary>
	virtual protected void OnTogglebutton6Toggled (object sender, System.EventArgs e)
	{
		if(this.togglebutton6.Active) this.togglebutton5.Active=false;
		this.notebook1.Visible=this.togglebutton6.Active;
		this.notebook1.Page=1;
	}

	/// <summary>
	/// Close button of the unit-price page. It works through togglebutton6's handler.
	/// </summary>
	virtual protected void OnButton109Clicked (object sender, System.EventArgs e)
	{
		togglebutton6.Active=false;
	}

	/// <summary>
	/// Replaces the resource in entry1 to entry4 with the one in entry5 to entry8 throughout the
	/// parent tree, then rebuilds the summary so the change shows.
	/// </summary>
	virtual protected void OnButton105Clicked (object sender, System.EventArgs e)
	{
		try
		{
		_edit.replace(entry1.Text,entry2.Text, entry3.Text,entry4.Text,entry5.Text,entry6.Text,entry7.Text,entry8.Text);
		// Cleared before getInfo, because getInfo adds onto existing rows and would otherwise
		// double every sum.
		store.Clear();
		getInfo(type);
		// Shown only after the replacement and the rebuild both complete.
		hbox7.Visible=true;
		}
		catch
		{
			// On failure the error goes into the dialog title, the store is left as it was, and
			// the warning bar is not shown.
			this.Title="Грешка при заместване на ресурс !!!";
		}
	}

	/// <summary>
	/// Copies the selected row's columns 0, 1, 2 and 4 into the source entries. Without a selection
	/// nothing changes.
	/// </summary>
	virtual protected void OnButton102Clicked (object sender, System.EventArgs e)
	{
		Gtk.TreeIter iter;
		if(treeview1.Selection.GetSelected(out iter))
		{
			entry1.Text=(string)store.GetValue(iter,0);
			entry2.Text=(string)store.GetValue(iter,1);
			entry3.Text=(string)store.GetValue(iter,2);
			entry4.Text=(string)store.GetValue(iter,4);
		}
	}

	/// <summary>
	/// Copies the selected row's key columns into the replacement entries, entry5 to entry8.
	/// </summary>
	virtual protected void OnButton104Clicked (object sender, System.EventArgs e)
	{
		Gtk.TreeIter iter;
		if(treeview1.Selection.GetSelected(out iter))
		{
			entry5.Text=(string)store.GetValue(iter,0);
			entry6.Text=(string)store.GetValue(iter,1);
			entry7.Text=(string)store.GetValue(iter,2);
			entry8.Text=(string)store.GetValue(iter,4);
		}
	}


	/// <summary>
	/// Fills source and replacement entries with the same row, as a starting point for editing only
	/// some of the replacement fields.
	/// </summary>
	virtual protected void OnButton101Clicked (object sender, System.EventArgs e)
	{
		Gtk.TreeIter iter;
		if(treeview1.Selection.GetSelected(out iter))
		{
			entry1.Text=(string)store.GetValue(iter,0);
			entry2.Text=(string)store.GetValue(iter,1);
			entry3.Text=(string)store.GetValue(iter,2);
			entry4.Text=(string)store.GetValue(iter,4);
			entry5.Text=(string)store.GetValue(iter,0);
			entry6.Text=(string)store.GetValue(iter,1);
			entry7.Text=(string)store.GetValue(iter,2);
			entry8.Text=(string)store.GetValue(iter,4);
		}

	}

	/// <summary>
	/// Dismisses the warning bar.
	/// </summary>
	virtual protected void OnButton280Clicked (object sender, System.EventArgs e)
	{
		hbox7.Visible=false;
	}

	/// <summary>
	/// Refills the read-only price-page entries from the selected row.
	/// </summary>
	virtual protected void OnButton107Clicked (object sender, System.EventArgs e)
	{
		Gtk.TreeIter iter;
		if(treeview1.Selection.GetSelected(out iter))
		{
			entry9.Text=(string)store.GetValue(iter,0);
			entry10.Text=(string)store.GetValue(iter,1);
			entry11.Text=(string)store.GetValue(iter,2);
			entry12.Text=(string)store.GetValue(iter,4);
		}
	}

	/// <summary>
	/// Follows the selection into the source entries and the price-page entries. The replacement
	/// entries, entry5 to entry8, are left alone so a typed target survives moving through the
	/// table.
	/// </summary>
	virtual protected void OnTreeview1CursorChanged (object sender, System.EventArgs e)
	{
		Gtk.TreeIter iter;
		if(treeview1.Selection.GetSelected(out iter))
		{
			entry1.Text=(string)store.GetValue(iter,0);
			entry2.Text=(string)store.GetValue(iter,1);
			entry3.Text=(string)store.GetValue(iter,2);
			entry4.Text=(string)store.GetValue(iter,4);
			entry9.Text=(string)store.GetValue(iter,0);
			entry10.Text=(string)store.GetValue(iter,1);
			entry11.Text=(string)store.GetValue(iter,2);
			entry12.Text=(string)store.GetValue(iter,4);
		}
	}

	/// <summary>
	/// Passes entry9 to entry11 as both source and target code, name and unit, with entry12 as the
	/// old unit price and entry13 as the new one. Only the unit price of the matching resource
	/// changes. Rebuild and error handling are the same as OnButton105Clicked.
	/// </summary>
	virtual protected void OnButton110Clicked (object sender, System.EventArgs e)
	{
		try
		{
		_edit.replace(entry9.Text,entry10.Text, entry11.Text,entry12.Text,entry9.Text,entry10.Text,entry11.Text,entry13.Text);
		store.Clear();
		getInfo(type);
		hbox7.Visible=true;
		}
		catch
		{
			this.Title="Грешка при заместване на ресурс !!!";
		}
	}

	/// <summary>
	/// Hands the whole flat store to the export helper, including every row and all eight columns.
	/// </summary>
	virtual protected void OnButton57Clicked (object sender, System.EventArgs e)
	{
		exportToXLS.ExportContainer x=new exportToXLS.ExportContainer();	
		x.reports.RunExport(store,"Project Estimator","Експорт на КСС");

	}

	/// <summary>
	/// Creates and packs every widget, shows the dialog, and connects the handlers last. Signals
	/// are attached only after widget states have been set, so setting them during building runs no
	/// handler.
	/// </summary>
	protected virtual void Build ()
	{
		Stetic.Gui.Initialize (this);
		this.Name = "EstimatorCP01.dReports";
		this.WindowPosition = Gtk.WindowPosition.CenterOnParent;
		Gtk.VBox w1 = this.VBox;
		w1.Name = "dialog1_VBox";
		w1.BorderWidth = 2;
		this.vbox2 = new Gtk.VBox ();
		this.vbox2.Name = "vbox2";
		this.vbox2.Spacing = 6;
		this.hbox1 = new Gtk.HBox ();
		this.hbox1.Name = "hbox1";
		this.hbox1.Spacing = 6;
		this.togglebutton5 = new Gtk.ToggleButton ();
		this.togglebutton5.CanFocus = true;
		this.togglebutton5.Name = "togglebutton5";
		this.togglebutton5.UseUnderline = true;
		this.togglebutton5.Relief = Gtk.ReliefStyle.None;
		Gtk.Alignment w2 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
		Gtk.HBox w3 = new Gtk.HBox ();
		w3.Spacing = 2;
		Gtk.Image w4 = new Gtk.Image ();
		w4.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-find-and-replace", Gtk.IconSize.SmallToolbar);
		w3.Add (w4);
		Gtk.Label w5 = new Gtk.Label ();
		w5.LabelProp = Mono.Unix.Catalog.GetString (" Заместване на ресурс");
		w5.UseUnderline = true;
		w3.Add (w5);
		w2.Add (w3);
		this.togglebutton5.Add (w2);
		this.hbox1.Add (this.togglebutton5);
		// Box child settings: Position is the order within the box, and Expand/Fill off keep the
		// button at its natural size.
		Gtk.Box.BoxChild w6 = ((Gtk.Box.BoxChild)(this.hbox1 [this.togglebutton5]));
		w6.Position = 0;
		w6.Expand = false;
		w6.Fill = false;
		this.togglebutton6 = new Gtk.ToggleButton ();
		this.togglebutton6.CanFocus = true;
		this.togglebutton6.Name = "togglebutton6";
		this.togglebutton6.UseUnderline = true;
		this.togglebutton6.Relief = Gtk.ReliefStyle.None;
		Gtk.Alignment w7 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
		Gtk.HBox w8 = new Gtk.HBox ();
		w8.Spacing = 2;
		Gtk.Image w9 = new Gtk.Image ();
		w9.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-edit", Gtk.IconSize.SmallToolbar);
		w8.Add (w9);
		Gtk.Label w10 = new Gtk.Label ();
		w10.LabelProp = Mono.Unix.Catalog.GetString ("Промяна на единична цена");
		w10.UseUnderline = true;
		w8.Add (w10);
		w7.Add (w8);
		this.togglebutton6.Add (w7);
		this.hbox1.Add (this.togglebutton6);
		Gtk.Box.BoxChild w11 = ((Gtk.Box.BoxChild)(this.hbox1 [this.togglebutton6]));
		w11.Position = 1;
		w11.Expand = false;
		w11.Fill = false;
		this.button57 = new Gtk.Button ();
		this.button57.CanFocus = true;
		this.button57.Name = "button57";
		this.button57.UseUnderline = true;
		this.button57.Relief = Gtk.ReliefStyle.None;
		Gtk.Alignment w12 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
		Gtk.HBox w13 = new Gtk.HBox ();
		w13.Spacing = 2;
		Gtk.Image w14 = new Gtk.Image ();
		w14.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-convert", Gtk.IconSize.SmallToolbar);
		w13.Add (w14);
		Gtk.Label w15 = new Gtk.Label ();
		w15.LabelProp = Mono.Unix.Catalog.GetString (" Експортиране към Excel");
		w15.UseUnderline = true;
		w13.Add (w15);
		w12.Add (w13);
		this.button57.Add (w12);
		this.hbox1.Add (this.button57);
		Gtk.Box.BoxChild w16 = ((Gtk.Box.BoxChild)(this.hbox1 [this.button57]));
		w16.Position = 2;
		w16.Expand = false;
		w16.Fill = false;
		this.togglebutton4 = new Gtk.ToggleButton ();
		this.togglebutton4.CanFocus = true;
		this.togglebutton4.Name = "togglebutton4";
		this.togglebutton4.UseUnderline = true;
		this.togglebutton4.Relief = Gtk.ReliefStyle.None;
		Gtk.Alignment w17 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
		Gtk.HBox w18 = new Gtk.HBox ();
		w18.Spacing = 2;
		Gtk.Image w19 = new Gtk.Image ();
		w19.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-select-color", Gtk.IconSize.SmallToolbar);
		w18.Add (w19);
		Gtk.Label w20 = new Gtk.Label ();
		w20.LabelProp = Mono.Unix.Catalog.GetString ("Проверки");
		w20.UseUnderline = true;
		w18.Add (w20);
		w17.Add (w18);
		this.togglebutton4.Add (w17);
		this.hbox1.Add (this.togglebutton4);
		Gtk.Box.BoxChild w21 = ((Gtk.Box.BoxChild)(this.hbox1 [this.togglebutton4]));
		// Packed from the end, so the check toggle sits at the far right of the toolbar.
		w21.PackType = Gtk.PackType.End;
		w21.Position = 4;
		w21.Expand = false;
		w21.Fill = false;
		this.vbox2.Add (this.hbox1);
		Gtk.Box.BoxChild w22 = ((Gtk.Box.BoxChild)(this.vbox2 [this.hbox1]));
		w22.Position = 0;
		w22.Expand = false;
		w22.Fill = false;
		this.hbox2 = new Gtk.HBox ();
		this.hbox2.Name = "hbox2";
		this.hbox2.Spacing = 6;
		this.image84 = new Gtk.Image ();
		this.image84.Name = "image84";
		this.image84.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-select-color", Gtk.IconSize.SmallToolbar);
		this.hbox2.Add (this.image84);
		Gtk.Box.BoxChild w23 = ((Gtk.Box.BoxChild)(this.hbox2 [this.image84]));
		w23.Position = 0;
		w23.Expand = false;
		w23.Fill = false;
		this.label1 = new Gtk.Label ();
		this.label1.Name = "label1";
		this.label1.LabelProp = Mono.Unix.Catalog.GetString ("Режим на проверка:");
		this.hbox2.Add (this.label1);
		Gtk.Box.BoxChild w24 = ((Gtk.Box.BoxChild)(this.hbox2 [this.label1]));
		w24.Position = 1;
		w24.Expand = false;
		w24.Fill = false;
		this.radiobutton1 = new Gtk.RadioButton (Mono.Unix.Catalog.GetString ("за дублирани ресурси"));
		this.radiobutton1.CanFocus = true;
		this.radiobutton1.Name = "radiobutton1";
		this.radiobutton1.DrawIndicator = true;
		this.radiobutton1.UseUnderline = true;
		// An empty list starts a new radio group. radiobutton2 joins it below, so the two buttons
		// are exclusive.
		this.radiobutton1.Group = new GLib.SList (System.IntPtr.Zero);
		this.hbox2.Add (this.radiobutton1);
		Gtk.Box.BoxChild w25 = ((Gtk.Box.BoxChild)(this.hbox2 [this.radiobutton1]));
		w25.Position = 2;
		w25.Expand = false;
		this.radiobutton2 = new Gtk.RadioButton (Mono.Unix.Catalog.GetString ("за различни единични цени"));
		this.radiobutton2.CanFocus = true;
		this.radiobutton2.Name = "radiobutton2";
		this.radiobutton2.DrawIndicator = true;
		this.radiobutton2.UseUnderline = true;
		// Shares radiobutton1's group, so selecting one deselects the other.
		this.radiobutton2.Group = this.radiobutton1.Group;
		this.hbox2.Add (this.radiobutton2);
		Gtk.Box.BoxChild w26 = ((Gtk.Box.BoxChild)(this.hbox2 [this.radiobutton2]));
		w26.Position = 3;
		w26.Expand = false;
		this.button21 = new Gtk.Button ();
		this.button21.CanFocus = true;
		this.button21.Name = "button21";
		this.button21.UseUnderline = true;
		this.button21.Relief = Gtk.ReliefStyle.None;
		Gtk.Alignment w27 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
		Gtk.HBox w28 = new Gtk.HBox ();
		w28.Spacing = 2;
		Gtk.Image w29 = new Gtk.Image ();
		w29.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-close", Gtk.IconSize.Menu);
		w28.Add (w29);
		Gtk.Label w30 = new Gtk.Label ();
		w28.Add (w30);
		w27.Add (w28);
		this.button21.Add (w27);
		this.hbox2.Add (this.button21);
		Gtk.Box.BoxChild w31 = ((Gtk.Box.BoxChild)(this.hbox2 [this.button21]));
		w31.PackType = Gtk.PackType.End;
		w31.Position = 6;
		w31.Expand = false;
		w31.Fill = false;
		this.vbox2.Add (this.hbox2);
		Gtk.Box.BoxChild w32 = ((Gtk.Box.BoxChild)(this.vbox2 [this.hbox2]));
		w32.Position = 1;
		w32.Expand = false;
		w32.Fill = false;
		// The table gets the only Expand-enabled slot in vbox2, so it takes the spare height.
		this.GtkScrolledWindow = new Gtk.ScrolledWindow ();
		this.GtkScrolledWindow.Name = "GtkScrolledWindow";
		this.GtkScrolledWindow.ShadowType = Gtk.ShadowType.In;
		this.treeview1 = new Gtk.TreeView ();
		this.treeview1.CanFocus = true;
		this.treeview1.Name = "treeview1";
		this.GtkScrolledWindow.Add (this.treeview1);
		this.vbox2.Add (this.GtkScrolledWindow);
		Gtk.Box.BoxChild w33 = ((Gtk.Box.BoxChild)(this.vbox2 [this.GtkScrolledWindow]));
		w33.Position = 2;
		this.hbox7 = new Gtk.HBox ();
		this.hbox7.Name = "hbox7";
		this.hbox7.Spacing = 6;
		this.button280 = new Gtk.Button ();
		this.button280.CanFocus = true;
		this.button280.Name = "button280";
		this.button280.UseUnderline = true;
		this.button280.Relief = Gtk.ReliefStyle.None;
		Gtk.Alignment w34 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
		Gtk.HBox w35 = new Gtk.HBox ();
		w35.Spacing = 2;
		Gtk.Image w36 = new Gtk.Image ();
		w36.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-cancel", Gtk.IconSize.SmallToolbar);
		w35.Add (w36);
		Gtk.Label w37 = new Gtk.Label ();
		w35.Add (w37);
		w34.Add (w35);
		this.button280.Add (w34);
		this.hbox7.Add (this.button280);
		Gtk.Box.BoxChild w38 = ((Gtk.Box.BoxChild)(this.hbox7 [this.button280]));
		w38.Position = 0;
		w38.Expand = false;
		w38.Fill = false;
		this.label4 = new Gtk.Label ();
		this.label4.Name = "label4";
		// Uses markup, so the bold tag is rendered and not shown as text.
		this.label4.LabelProp = Mono.Unix.Catalog.GetString ("<b>ВНИМАНИЕ: </b>За да се актуализират стойностите във формата трябва да рестартирате диалога!");
		this.label4.UseMarkup = true;
		this.hbox7.Add (this.label4);
		Gtk.Box.BoxChild w39 = ((Gtk.Box.BoxChild)(this.hbox7 [this.label4]));
		w39.PackType = Gtk.PackType.End;
		w39.Position = 1;
		w39.Expand = false;
		w39.Fill = false;
		this.image1056 = new Gtk.Image ();
		this.image1056.Name = "image1056";
		this.image1056.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-dialog-warning", Gtk.IconSize.LargeToolbar);
		this.hbox7.Add (this.image1056);
		Gtk.Box.BoxChild w40 = ((Gtk.Box.BoxChild)(this.hbox7 [this.image1056]));
		w40.PackType = Gtk.PackType.End;
		w40.Position = 2;
		w40.Expand = false;
		w40.Fill = false;
		this.vbox2.Add (this.hbox7);
		Gtk.Box.BoxChild w41 = ((Gtk.Box.BoxChild)(this.vbox2 [this.hbox7]));
		w41.Position = 3;
		w41.Expand = false;
		w41.Fill = false;
		// Tabs go at the bottom. The constructor hides them anyway, and the toggles choose the
		// page.
		this.notebook1 = new Gtk.Notebook ();
		this.notebook1.CanFocus = true;
		this.notebook1.Name = "notebook1";
		this.notebook1.CurrentPage = 0;
		this.notebook1.TabPos = Gtk.PositionType.Bottom;
		this.notebook1.ShowBorder = false;
		this.vbox3 = new Gtk.VBox ();
		this.vbox3.Name = "vbox3";
		this.vbox3.Spacing = 6;
		this.vbox3.BorderWidth = 3;
		this.hbox3 = new Gtk.HBox ();
		this.hbox3.Name = "hbox3";
		this.hbox3.Spacing = 6;
		this.label5 = new Gtk.Label ();
		this.label5.Name = "label5";
		this.label5.LabelProp = Mono.Unix.Catalog.GetString ("Шифър");
		this.hbox3.Add (this.label5);
		Gtk.Box.BoxChild w42 = ((Gtk.Box.BoxChild)(this.hbox3 [this.label5]));
		w42.Position = 0;
		w42.Expand = false;
		w42.Fill = false;
		this.entry1 = new Gtk.Entry ();
		this.entry1.WidthRequest = 76;
		this.entry1.CanFocus = true;
		this.entry1.Name = "entry1";
		this.entry1.IsEditable = true;
		this.entry1.InvisibleChar = '●';
		this.hbox3.Add (this.entry1);
		Gtk.Box.BoxChild w43 = ((Gtk.Box.BoxChild)(this.hbox3 [this.entry1]));
		w43.Position = 1;
		w43.Expand = false;
		this.label6 = new Gtk.Label ();
		this.label6.Name = "label6";
		this.label6.LabelProp = Mono.Unix.Catalog.GetString ("Име");
		this.hbox3.Add (this.label6);
		Gtk.Box.BoxChild w44 = ((Gtk.Box.BoxChild)(this.hbox3 [this.label6]));
		w44.Position = 2;
		w44.Expand = false;
		w44.Fill = false;
		this.entry2 = new Gtk.Entry ();
		this.entry2.WidthRequest = 138;
		this.entry2.CanFocus = true;
		this.entry2.Name = "entry2";
		this.entry2.IsEditable = true;
		this.entry2.InvisibleChar = '●';
		this.hbox3.Add (this.entry2);
		Gtk.Box.BoxChild w45 = ((Gtk.Box.BoxChild)(this.hbox3 [this.entry2]));
		w45.Position = 3;
		w45.Expand = false;
		this.label7 = new Gtk.Label ();
		this.label7.Name = "label7";
		this.label7.LabelProp = Mono.Unix.Catalog.GetString ("м-ка");
		this.hbox3.Add (this.label7);
		Gtk.Box.BoxChild w46 = ((Gtk.Box.BoxChild)(this.hbox3 [this.label7]));
		w46.Position = 4;
		w46.Expand = false;
		w46.Fill = false;
		this.entry3 = new Gtk.Entry ();
		this.entry3.WidthRequest = 45;
		this.entry3.CanFocus = true;
		this.entry3.Name = "entry3";
		this.entry3.IsEditable = true;
		this.entry3.InvisibleChar = '●';
		this.hbox3.Add (this.entry3);
		Gtk.Box.BoxChild w47 = ((Gtk.Box.BoxChild)(this.hbox3 [this.entry3]));
		w47.Position = 5;
		w47.Expand = false;
		this.label8 = new Gtk.Label ();
		this.label8.Name = "label8";
		this.label8.LabelProp = Mono.Unix.Catalog.GetString ("Единична цена");
		this.hbox3.Add (this.label8);
		Gtk.Box.BoxChild w48 = ((Gtk.Box.BoxChild)(this.hbox3 [this.label8]));
		w48.Position = 6;
		w48.Expand = false;
		w48.Fill = false;
		this.entry4 = new Gtk.Entry ();
		this.entry4.WidthRequest = 69;
		this.entry4.CanFocus = true;
		this.entry4.Name = "entry4";
		this.entry4.IsEditable = true;
		this.entry4.InvisibleChar = '●';
		this.hbox3.Add (this.entry4);
		Gtk.Box.BoxChild w49 = ((Gtk.Box.BoxChild)(this.hbox3 [this.entry4]));
		w49.Position = 7;
		w49.Expand = false;
		this.button102 = new Gtk.Button ();
		this.button102.CanFocus = true;
		this.button102.Name = "button102";
		this.button102.UseUnderline = true;
		this.button102.Relief = Gtk.ReliefStyle.None;
		Gtk.Alignment w50 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
		Gtk.HBox w51 = new Gtk.HBox ();
		w51.Spacing = 2;
		Gtk.Image w52 = new Gtk.Image ();
		w52.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-go-down", Gtk.IconSize.SmallToolbar);
		w51.Add (w52);
		Gtk.Label w53 = new Gtk.Label ();
		w51.Add (w53);
		w50.Add (w51);
		this.button102.Add (w50);
		this.hbox3.Add (this.button102);
		Gtk.Box.BoxChild w54 = ((Gtk.Box.BoxChild)(this.hbox3 [this.button102]));
		w54.PackType = Gtk.PackType.End;
		w54.Position = 9;
		w54.Expand = false;
		w54.Fill = false;
		this.button101 = new Gtk.Button ();
		this.button101.CanFocus = true;
		this.button101.Name = "button101";
		this.button101.UseUnderline = true;
		this.button101.Relief = Gtk.ReliefStyle.None;
		Gtk.Alignment w55 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
		Gtk.HBox w56 = new Gtk.HBox ();
		w56.Spacing = 2;
		Gtk.Image w57 = new Gtk.Image ();
		w57.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-goto-bottom", Gtk.IconSize.SmallToolbar);
		w56.Add (w57);
		Gtk.Label w58 = new Gtk.Label ();
		w56.Add (w58);
		w55.Add (w56);
		this.button101.Add (w55);
		this.hbox3.Add (this.button101);
		Gtk.Box.BoxChild w59 = ((Gtk.Box.BoxChild)(this.hbox3 [this.button101]));
		w59.PackType = Gtk.PackType.End;
		w59.Position = 10;
		w59.Expand = false;
		w59.Fill = false;
		this.vbox3.Add (this.hbox3);
		Gtk.Box.BoxChild w60 = ((Gtk.Box.BoxChild)(this.vbox3 [this.hbox3]));
		w60.Position = 0;
		w60.Expand = false;
		w60.Fill = false;
		this.hbox4 = new Gtk.HBox ();
		this.hbox4.Name = "hbox4";
		this.hbox4.Spacing = 6;
		this.label9 = new Gtk.Label ();
		this.label9.Name = "label9";
		this.label9.LabelProp = Mono.Unix.Catalog.GetString ("Шифър");
		this.hbox4.Add (this.label9);
		Gtk.Box.BoxChild w61 = ((Gtk.Box.BoxChild)(this.hbox4 [this.label9]));
		w61.Position = 0;
		w61.Expand = false;
		w61.Fill = false;
		this.entry5 = new Gtk.Entry ();
		this.entry5.WidthRequest = 76;
		this.entry5.CanFocus = true;
		this.entry5.Name = "entry5";
		this.entry5.IsEditable = true;
		this.entry5.InvisibleChar = '●';
		this.hbox4.Add (this.entry5);
		Gtk.Box.BoxChild w62 = ((Gtk.Box.BoxChild)(this.hbox4 [this.entry5]));
		w62.Position = 1;
		w62.Expand = false;
		this.label10 = new Gtk.Label ();
		this.label10.Name = "label10";
		this.label10.LabelProp = Mono.Unix.Catalog.GetString ("Име");
		this.hbox4.Add (this.label10);
		Gtk.Box.BoxChild w63 = ((Gtk.Box.BoxChild)(this.hbox4 [this.label10]));
		w63.Position = 2;
		w63.Expand = false;
		w63.Fill = false;
		this.entry6 = new Gtk.Entry ();
		this.entry6.WidthRequest = 138;
		this.entry6.CanFocus = true;
		this.entry6.Name = "entry6";
		this.entry6.IsEditable = true;
		this.entry6.InvisibleChar = '●';
		this.hbox4.Add (this.entry6);
		Gtk.Box.BoxChild w64 = ((Gtk.Box.BoxChild)(this.hbox4 [this.entry6]));
		w64.Position = 3;
		w64.Expand = false;
		this.label11 = new Gtk.Label ();
		this.label11.Name = "label11";
		this.label11.LabelProp = Mono.Unix.Catalog.GetString ("м-ка");
		this.hbox4.Add (this.label11);
		Gtk.Box.BoxChild w65 = ((Gtk.Box.BoxChild)(this.hbox4 [this.label11]));
		w65.Position = 4;
		w65.Expand = false;
		w65.Fill = false;
		this.entry7 = new Gtk.Entry ();
		this.entry7.WidthRequest = 45;
		this.entry7.CanFocus = true;
		this.entry7.Name = "entry7";
		this.entry7.IsEditable = true;
		this.entry7.InvisibleChar = '●';
		this.hbox4.Add (this.entry7);
		Gtk.Box.BoxChild w66 = ((Gtk.Box.BoxChild)(this.hbox4 [this.entry7]));
		w66.Position = 5;
		w66.Expand = false;
		this.label12 = new Gtk.Label ();
		this.label12.Name = "label12";
		this.label12.LabelProp = Mono.Unix.Catalog.GetString ("Единична цена");
		this.hbox4.Add (this.label12);
		Gtk.Box.BoxChild w67 = ((Gtk.Box.BoxChild)(this.hbox4 [this.label12]));
		w67.Position = 6;
		w67.Expand = false;
		w67.Fill = false;
		this.entry8 = new Gtk.Entry ();
		this.entry8.WidthRequest = 69;
		this.entry8.CanFocus = true;
		this.entry8.Name = "entry8";
		this.entry8.IsEditable = true;
		this.entry8.InvisibleChar = '●';
		this.hbox4.Add (this.entry8);
		Gtk.Box.BoxChild w68 = ((Gtk.Box.BoxChild)(this.hbox4 [this.entry8]));
		w68.Position = 7;
		w68.Expand = false;
		this.button104 = new Gtk.Button ();
		this.button104.CanFocus = true;
		this.button104.Name = "button104";
		this.button104.UseUnderline = true;
		this.button104.Relief = Gtk.ReliefStyle.None;
		Gtk.Alignment w69 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
		Gtk.HBox w70 = new Gtk.HBox ();
		w70.Spacing = 2;
		Gtk.Image w71 = new Gtk.Image ();
		w71.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-go-down", Gtk.IconSize.SmallToolbar);
		w70.Add (w71);
		Gtk.Label w72 = new Gtk.Label ();
		w70.Add (w72);
		w69.Add (w70);
		this.button104.Add (w69);
		this.hbox4.Add (this.button104);
		Gtk.Box.BoxChild w73 = ((Gtk.Box.BoxChild)(this.hbox4 [this.button104]));
		w73.PackType = Gtk.PackType.End;
		w73.Position = 10;
		w73.Expand = false;
		w73.Fill = false;
		this.vbox3.Add (this.hbox4);
		Gtk.Box.BoxChild w74 = ((Gtk.Box.BoxChild)(this.vbox3 [this.hbox4]));
		w74.Position = 1;
		w74.Expand = false;
		w74.Fill = false;
		this.hbox5 = new Gtk.HBox ();
		this.hbox5.Name = "hbox5";
		this.hbox5.Spacing = 6;
		this.button106 = new Gtk.Button ();
		this.button106.CanFocus = true;
		this.button106.Name = "button106";
		this.button106.UseUnderline = true;
		this.button106.Relief = Gtk.ReliefStyle.None;
		Gtk.Alignment w75 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
		Gtk.HBox w76 = new Gtk.HBox ();
		w76.Spacing = 2;
		Gtk.Image w77 = new Gtk.Image ();
		w77.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-close", Gtk.IconSize.SmallToolbar);
		w76.Add (w77);
		Gtk.Label w78 = new Gtk.Label ();
		w76.Add (w78);
		w75.Add (w76);
		this.button106.Add (w75);
		this.hbox5.Add (this.button106);
		Gtk.Box.BoxChild w79 = ((Gtk.Box.BoxChild)(this.hbox5 [this.button106]));
		w79.Position = 0;
		w79.Expand = false;
		w79.Fill = false;
		this.button105 = new Gtk.Button ();
		this.button105.CanFocus = true;
		this.button105.Name = "button105";
		this.button105.UseUnderline = true;
		this.button105.Relief = Gtk.ReliefStyle.None;
		Gtk.Alignment w80 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
		Gtk.HBox w81 = new Gtk.HBox ();
		w81.Spacing = 2;
		Gtk.Image w82 = new Gtk.Image ();
		w82.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-find-and-replace", Gtk.IconSize.SmallToolbar);
		w81.Add (w82);
		Gtk.Label w83 = new Gtk.Label ();
		w83.LabelProp = Mono.Unix.Catalog.GetString (" Заместване на ресурса");
		w83.UseUnderline = true;
		w81.Add (w83);
		w80.Add (w81);
		this.button105.Add (w80);
		this.hbox5.Add (this.button105);
		Gtk.Box.BoxChild w84 = ((Gtk.Box.BoxChild)(this.hbox5 [this.button105]));
		w84.PackType = Gtk.PackType.End;
		w84.Position = 9;
		w84.Expand = false;
		w84.Fill = false;
		this.vbox3.Add (this.hbox5);
		Gtk.Box.BoxChild w85 = ((Gtk.Box.BoxChild)(this.vbox3 [this.hbox5]));
		w85.Position = 2;
		w85.Expand = false;
		w85.Fill = false;
		// vbox3 becomes page 0, the page OnTogglebutton5Toggled selects.
		this.notebook1.Add (this.vbox3);
		this.label2 = new Gtk.Label ();
		this.label2.Name = "label2";
		this.label2.LabelProp = Mono.Unix.Catalog.GetString ("Заместване");
		this.notebook1.SetTabLabel (this.vbox3, this.label2);
		this.label2.ShowAll ();
		this.vbox4 = new Gtk.VBox ();
		this.vbox4.Name = "vbox4";
		this.vbox4.Spacing = 6;
		this.vbox4.BorderWidth = 3;
		this.label18 = new Gtk.Label ();
		this.label18.Name = "label18";
		this.label18.Xalign = 0F;
		this.label18.Yalign = 1F;
		this.label18.LabelProp = Mono.Unix.Catalog.GetString ("<b>Замяна на:</b>");
		this.label18.UseMarkup = true;
		this.vbox4.Add (this.label18);
		Gtk.Box.BoxChild w86 = ((Gtk.Box.BoxChild)(this.vbox4 [this.label18]));
		w86.Position = 0;
		this.hbox8 = new Gtk.HBox ();
		this.hbox8.Name = "hbox8";
		this.hbox8.Spacing = 6;
		this.button109 = new Gtk.Button ();
		this.button109.CanFocus = true;
		this.button109.Name = "button109";
		this.button109.UseUnderline = true;
		this.button109.Relief = Gtk.ReliefStyle.None;
		Gtk.Alignment w87 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
		Gtk.HBox w88 = new Gtk.HBox ();
		w88.Spacing = 2;
		Gtk.Image w89 = new Gtk.Image ();
		w89.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-close", Gtk.IconSize.SmallToolbar);
		w88.Add (w89);
		Gtk.Label w90 = new Gtk.Label ();
		w88.Add (w90);
		w87.Add (w88);
		this.button109.Add (w87);
		this.hbox8.Add (this.button109);
		Gtk.Box.BoxChild w91 = ((Gtk.Box.BoxChild)(this.hbox8 [this.button109]));
		w91.Position = 0;
		w91.Expand = false;
		w91.Fill = false;
		this.button110 = new Gtk.Button ();
		this.button110.CanFocus = true;
		this.button110.Name = "button110";
		this.button110.UseUnderline = true;
		this.button110.Relief = Gtk.ReliefStyle.None;
		Gtk.Alignment w92 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
		Gtk.HBox w93 = new Gtk.HBox ();
		w93.Spacing = 2;
		Gtk.Image w94 = new Gtk.Image ();
		w94.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-find-and-replace", Gtk.IconSize.SmallToolbar);
		w93.Add (w94);
		Gtk.Label w95 = new Gtk.Label ();
		w93.Add (w95);
		w92.Add (w93);
		this.button110.Add (w92);
		this.hbox8.Add (this.button110);
		Gtk.Box.BoxChild w96 = ((Gtk.Box.BoxChild)(this.hbox8 [this.button110]));
		w96.PackType = Gtk.PackType.End;
		w96.Position = 9;
		w96.Expand = false;
		w96.Fill = false;
		this.vbox4.Add (this.hbox8);
		Gtk.Box.BoxChild w97 = ((Gtk.Box.BoxChild)(this.vbox4 [this.hbox8]));
		w97.PackType = Gtk.PackType.End;
		w97.Position = 1;
		w97.Expand = false;
		w97.Fill = false;
		this.hbox6 = new Gtk.HBox ();
		this.hbox6.Name = "hbox6";
		this.hbox6.Spacing = 6;
		this.label13 = new Gtk.Label ();
		this.label13.Name = "label13";
		this.label13.LabelProp = Mono.Unix.Catalog.GetString ("Шифър");
		this.hbox6.Add (this.label13);
		Gtk.Box.BoxChild w98 = ((Gtk.Box.BoxChild)(this.hbox6 [this.label13]));
		w98.Position = 0;
		w98.Expand = false;
		w98.Fill = false;
		this.entry9 = new Gtk.Entry ();
		this.entry9.WidthRequest = 76;
		this.entry9.CanFocus = true;
		this.entry9.Name = "entry9";
		// Not editable. entry9 to entry12 are filled only from the selected row, so the price
		// replacement always targets an existing resource.
		this.entry9.IsEditable = false;
		this.entry9.InvisibleChar = '●';
		this.hbox6.Add (this.entry9);
		Gtk.Box.BoxChild w99 = ((Gtk.Box.BoxChild)(this.hbox6 [this.entry9]));
		w99.Position = 1;
		w99.Expand = false;
		this.label14 = new Gtk.Label ();
		this.label14.Name = "label14";
		this.label14.LabelProp = Mono.Unix.Catalog.GetString ("Име");
		this.hbox6.Add (this.label14);
		Gtk.Box.BoxChild w100 = ((Gtk.Box.BoxChild)(this.hbox6 [this.label14]));
		w100.Position = 2;
		w100.Expand = false;
		w100.Fill = false;
		this.entry10 = new Gtk.Entry ();
		this.entry10.WidthRequest = 138;
		this.entry10.CanFocus = true;
		this.entry10.Name = "entry10";
		this.entry10.IsEditable = false;
		this.entry10.InvisibleChar = '●';
		this.hbox6.Add (this.entry10);
		Gtk.Box.BoxChild w101 = ((Gtk.Box.BoxChild)(this.hbox6 [this.entry10]));
		w101.Position = 3;
		w101.Expand = false;
		this.label15 = new Gtk.Label ();
		this.label15.Name = "label15";
		this.label15.LabelProp = Mono.Unix.Catalog.GetString ("м-ка");
		this.hbox6.Add (this.label15);
		Gtk.Box.BoxChild w102 = ((Gtk.Box.BoxChild)(this.hbox6 [this.label15]));
		w102.Position = 4;
		w102.Expand = false;
		w102.Fill = false;
		this.entry11 = new Gtk.Entry ();
		this.entry11.WidthRequest = 45;
		this.entry11.CanFocus = true;
		this.entry11.Name = "entry11";
		this.entry11.IsEditable = false;
		this.entry11.InvisibleChar = '●';
		this.hbox6.Add (this.entry11);
		Gtk.Box.BoxChild w103 = ((Gtk.Box.BoxChild)(this.hbox6 [this.entry11]));
		w103.Position = 5;
		w103.Expand = false;
		this.label16 = new Gtk.Label ();
		this.label16.Name = "label16";
		this.label16.LabelProp = Mono.Unix.Catalog.GetString ("Единична цена");
		this.hbox6.Add (this.label16);
		Gtk.Box.BoxChild w104 = ((Gtk.Box.BoxChild)(this.hbox6 [this.label16]));
		w104.Position = 6;
		w104.Expand = false;
		w104.Fill = false;
		this.entry12 = new Gtk.Entry ();
		this.entry12.WidthRequest = 69;
		this.entry12.CanFocus = true;
		this.entry12.Name = "entry12";
		this.entry12.IsEditable = false;
		this.entry12.InvisibleChar = '●';
		this.hbox6.Add (this.entry12);
		Gtk.Box.BoxChild w105 = ((Gtk.Box.BoxChild)(this.hbox6 [this.entry12]));
		w105.Position = 7;
		w105.Expand = false;
		this.label17 = new Gtk.Label ();
		this.label17.Name = "label17";
		this.label17.LabelProp = Mono.Unix.Catalog.GetString (" с ");
		this.hbox6.Add (this.label17);
		Gtk.Box.BoxChild w106 = ((Gtk.Box.BoxChild)(this.hbox6 [this.label17]));
		w106.Position = 8;
		w106.Expand = false;
		w106.Fill = false;
		this.entry13 = new Gtk.Entry ();
		this.entry13.WidthRequest = 69;
		this.entry13.CanFocus = true;
		this.entry13.Name = "entry13";
		this.entry13.IsEditable = true;
		this.entry13.InvisibleChar = '●';
		this.hbox6.Add (this.entry13);
		Gtk.Box.BoxChild w107 = ((Gtk.Box.BoxChild)(this.hbox6 [this.entry13]));
		w107.Position = 9;
		w107.Expand = false;
		this.button107 = new Gtk.Button ();
		this.button107.CanFocus = true;
		this.button107.Name = "button107";
		this.button107.UseUnderline = true;
		this.button107.Relief = Gtk.ReliefStyle.None;
		Gtk.Alignment w108 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
		Gtk.HBox w109 = new Gtk.HBox ();
		w109.Spacing = 2;
		Gtk.Image w110 = new Gtk.Image ();
		w110.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-go-down", Gtk.IconSize.SmallToolbar);
		w109.Add (w110);
		Gtk.Label w111 = new Gtk.Label ();
		w109.Add (w111);
		w108.Add (w109);
		this.button107.Add (w108);
		this.hbox6.Add (this.button107);
		Gtk.Box.BoxChild w112 = ((Gtk.Box.BoxChild)(this.hbox6 [this.button107]));
		w112.PackType = Gtk.PackType.End;
		w112.Position = 10;
		w112.Expand = false;
		w112.Fill = false;
		this.vbox4.Add (this.hbox6);
		Gtk.Box.BoxChild w113 = ((Gtk.Box.BoxChild)(this.vbox4 [this.hbox6]));
		w113.PackType = Gtk.PackType.End;
		w113.Position = 2;
		w113.Expand = false;
		w113.Fill = false;
		this.notebook1.Add (this.vbox4);
		// vbox4 is fixed at page 1, the page OnTogglebutton6Toggled selects.
		Gtk.Notebook.NotebookChild w114 = ((Gtk.Notebook.NotebookChild)(this.notebook1 [this.vbox4]));
		w114.Position = 1;
		this.label3 = new Gtk.Label ();
		this.label3.Name = "label3";
		this.label3.LabelProp = Mono.Unix.Catalog.GetString ("Заместване на единични цени");
		this.notebook1.SetTabLabel (this.vbox4, this.label3);
		this.label3.ShowAll ();
		this.vbox2.Add (this.notebook1);
		Gtk.Box.BoxChild w115 = ((Gtk.Box.BoxChild)(this.vbox2 [this.notebook1]));
		w115.Position = 4;
		w115.Expand = false;
		w1.Add (this.vbox2);
		Gtk.Box.BoxChild w116 = ((Gtk.Box.BoxChild)(w1 [this.vbox2]));
		w116.Position = 0;
		Gtk.HButtonBox w117 = this.ActionArea;
		w117.Name = "dialog1_ActionArea";
		w117.Spacing = 10;
		w117.BorderWidth = 5;
		w117.LayoutStyle = Gtk.ButtonBoxStyle.End;
		this.buttonCancel = new Gtk.Button ();
		this.buttonCancel.CanDefault = true;
		this.buttonCancel.CanFocus = true;
		this.buttonCancel.Name = "buttonCancel";
		this.buttonCancel.UseStock = true;
		this.buttonCancel.UseUnderline = true;
		this.buttonCancel.Label = "gtk-close";
		// Added as an action widget, so clicking it ends the dialog with ResponseType.Close.
		this.AddActionWidget (this.buttonCancel, Gtk.ResponseType.Close);
		Gtk.ButtonBox.ButtonBoxChild w118 = ((Gtk.ButtonBox.ButtonBoxChild)(w117 [this.buttonCancel]));
		w118.Expand = false;
		w118.Fill = false;
		// Shows the whole tree. The constructor hides the optional bars afterwards.
		if ((this.Child != null)) {
			this.Child.ShowAll ();
		}
		this.DefaultWidth = 713;
		this.DefaultHeight = 472;
		// The dialog is shown here, before the constructor fills the store.
		this.Show ();
		this.togglebutton5.Toggled += new System.EventHandler (this.OnTogglebutton5Toggled);
		this.togglebutton6.Toggled += new System.EventHandler (this.OnTogglebutton6Toggled);
		this.button57.Clicked += new System.EventHandler (this.OnButton57Clicked);
		this.togglebutton4.Toggled += new System.EventHandler (this.OnTogglebutton4Toggled);
		this.radiobutton1.Clicked += new System.EventHandler (this.OnRadiobutton1Clicked);
		this.radiobutton2.Clicked += new System.EventHandler (this.OnRadiobutton2Clicked);
		this.button21.Clicked += new System.EventHandler (this.OnButton21Clicked);
		this.treeview1.CursorChanged += new System.EventHandler (this.OnTreeview1CursorChanged);
		this.button280.Clicked += new System.EventHandler (this.OnButton280Clicked);
		this.button101.Clicked += new System.EventHandler (this.OnButton101Clicked);
		this.button102.Clicked += new System.EventHandler (this.OnButton102Clicked);
		this.button104.Clicked += new System.EventHandler (this.OnButton104Clicked);
		this.button106.Clicked += new System.EventHandler (this.OnButton106Clicked);
		this.button105.Clicked += new System.EventHandler (this.OnButton105Clicked);
		this.button107.Clicked += new System.EventHandler (this.OnButton107Clicked);
		this.button109.Clicked += new System.EventHandler (this.OnButton109Clicked);
		this.button110.Clicked += new System.EventHandler (this.OnButton110Clicked);
	}

	/// <summary>
	/// Binds the flat store to the tree view as eight text columns. It also holds the two mode
	/// flags that the cell data functions of the code, name and unit-price columns read on every
	/// redraw.
	/// </summary>
	public class _defineReport
	{
		TreeStore store;
		TreeView tree;
		
		public TreeViewColumn colShifar=new TreeViewColumn ();
		public TreeViewColumn colName=new TreeViewColumn ();    
		public TreeViewColumn colMka=new TreeViewColumn (); 
		public TreeViewColumn colKvo=new TreeViewColumn (); 
		public TreeViewColumn colEd=new TreeViewColumn ();  
		public TreeViewColumn colObsto=new TreeViewColumn ();
		public TreeViewColumn colPreki=new TreeViewColumn ();
		public TreeViewColumn colDop=new TreeViewColumn ();


	public CellRendererText cellShifar = new Gtk.CellRendererText();	
	public CellRendererText cellName = new Gtk.CellRendererText();
	public CellRendererText cellMka = new Gtk.CellRendererText();
	public CellRendererText cellKvo= new Gtk.CellRendererText();
	public CellRendererText cellEd= new Gtk.CellRendererText();
	public CellRendererText cellObsto = new Gtk.CellRendererText();
	public CellRendererText cellPreki = new Gtk.CellRendererText();
	public CellRendererText cellDop = new Gtk.CellRendererText();
	/// <summary>
	/// Mode flags are set by the dialog's handlers, which never leave both true at once.
	/// </summary>
	public bool showDublicate=false;
	public bool showPriceDublicate=false;
	
		/// <summary>
		/// def packs the renderers into the columns and sets the model. The cell data functions are
		/// attached afterwards, on the renderers packed there.
		/// </summary>
		public _defineReport(TreeStore _store, TreeView _tree)
		{
			this.store=_store;
			this.tree=_tree;
			def ();
			format();
			colName.SetCellDataFunc(cellName, new Gtk.TreeCellDataFunc(RenderName));
			colEd.SetCellDataFunc(cellEd, new Gtk.TreeCellDataFunc(RenderPrice));
			colShifar.SetCellDataFunc(cellShifar, new Gtk.TreeCellDataFunc(RenderShifar));
		}
		
		/// <summary>
		/// The tree view reuses one renderer for every row of a column, so each branch sets both
		/// colours. The price test runs second and would decide the colours if both flags were on.
		/// </summary>
		private void RenderPrice(TreeViewColumn column, CellRenderer cell,     
		                         TreeModel model, TreeIter iter)     
		{     
			// With both check modes off the cell goes back to its own colours.
			(cell as Gtk.CellRendererText).Foreground = null;
			(cell as Gtk.CellRendererText).CellBackground = null;
			if(showDublicate)
			{
			// Counts include the row itself, so more than one means another row shares the code or
			// the name.
			if (IsDublicate(iter)>1)
				{
				(cell as Gtk.CellRendererText).Weight= 400;
				(cell as Gtk.CellRendererText).Foreground = "#EEEEEE";
				(cell as Gtk.CellRendererText).CellBackground = "#EF2929";
								
				}
				else 
				{
				(cell as Gtk.CellRendererText).Weight= 400;
				(cell as Gtk.CellRendererText).Foreground = "#2E3436";
				(cell as Gtk.CellRendererText).CellBackground = "White";
				}
			}
			// More than one means another row has the same code, name and unit, which by the
			// store's key can only differ in unit price.
			if(showPriceDublicate)
			{
				if (IsPriceDublicate(iter)>1)
					{
					(cell as Gtk.CellRendererText).Weight= 400;
					(cell as Gtk.CellRendererText).Foreground = "#15181A";
					(cell as Gtk.CellRendererText).CellBackground = "#FCE94F";
									
					}
					else 
					{
					(cell as Gtk.CellRendererText).Weight= 400;
					(cell as Gtk.CellRendererText).Foreground = "#2E3436";
					(cell as Gtk.CellRendererText).CellBackground = "White";
					}
			}
			
		}
		/// <summary>
		/// Same colouring rules as RenderPrice, applied to the code column.
		/// </summary>
		private void RenderShifar(TreeViewColumn column, CellRenderer cell,     
		                          TreeModel model, TreeIter iter)     
		{     
			// With both check modes off the cell goes back to its own colours.
			(cell as Gtk.CellRendererText).Foreground = null;
			(cell as Gtk.CellRendererText).CellBackground = null;
			
			if(showDublicate)
			{
				if (IsDublicate(iter)>1)
					{
					(cell as Gtk.CellRendererText).Weight= 400;
					(cell as Gtk.CellRendererText).Foreground = "#EEEEEE";
					(cell as Gtk.CellRendererText).CellBackground = "#EF2929";
									
					}
					else 
					{
					(cell as Gtk.CellRendererText).Weight= 400;
					(cell as Gtk.CellRendererText).Foreground = "#2E3436";
					(cell as Gtk.CellRendererText).CellBackground = "White";
					}
			}
			if(showPriceDublicate)
			{
				if (IsPriceDublicate(iter)>1)
					{
					(cell as Gtk.CellRendererText).Weight= 400;
					(cell as Gtk.CellRendererText).Foreground = "#15181A";
					(cell as Gtk.CellRendererText).CellBackground = "#FCE94F";
									
					}
					else 
					{
					(cell as Gtk.CellRendererText).Weight= 400;
					(cell as Gtk.CellRendererText).Foreground = "#2E3436";
					(cell as Gtk.CellRendererText).CellBackground = "White";
					}
			}
		}
		/// <summary>
		/// Same colouring rules as RenderPrice, applied to the name column.
		/// </summary>
		private void RenderName(TreeViewColumn column, CellRenderer cell,     
		                        TreeModel model, TreeIter iter)     
		{     
			// With both check modes off the cell goes back to its own colours.
			(cell as Gtk.CellRendererText).Foreground = null;
			(cell as Gtk.CellRendererText).CellBackground = null;
			if(showDublicate)
			{
			if (IsDublicate(iter)>1)
				{
				(cell as Gtk.CellRendererText).Weight= 400;
				(cell as Gtk.CellRendererText).Foreground = "#EEEEEE";
				(cell as Gtk.CellRendererText).CellBackground = "#EF2929";
								
				}
				else 
				{
				(cell as Gtk.CellRendererText).Weight= 400;
				(cell as Gtk.CellRendererText).Foreground = "#2E3436";
				(cell as Gtk.CellRendererText).CellBackground = "White";
				}
			}
			if(showPriceDublicate)
			{
				if (IsPriceDublicate(iter)>1)
					{
					(cell as Gtk.CellRendererText).Weight= 400;
					(cell as Gtk.CellRendererText).Foreground = "#15181A";
					(cell as Gtk.CellRendererText).CellBackground = "#FCE94F";
									
					}
					else 
					{
					(cell as Gtk.CellRendererText).Weight= 400;
					(cell as Gtk.CellRendererText).Foreground = "#2E3436";
					(cell as Gtk.CellRendererText).CellBackground = "White";
					}
			}
		}
		
		/// <summary>
		/// Counts rows matching this row's columns 0, 1 and 2, itself included. For example, rows
		/// with the same three fields and unit prices 5.00 and 6.00 are separate store rows, and
		/// each counts 2 and is highlighted. Every call scans the whole store, once per drawn cell.
		/// </summary>
		private int IsPriceDublicate(TreeIter _iter)
		{
			int res=0;
			TreeIter iter;
			string shifar=(string)store.GetValue(_iter,0);
			string name=(string)store.GetValue(_iter,1);
			string mka=(string)store.GetValue(_iter,2);
			
			string _shifar="";
			string _name="";
			string _mka="";
			for(int i=0;i<store.IterNChildren();i++)
			{
				store.IterNthChild(out iter,i);
				
				_shifar=(string)store.GetValue(iter,0);
				_name=(string)store.GetValue(iter,1);
				_mka=(string)store.GetValue(iter,2);
				if(shifar==_shifar&&name==_name&&mka==_mka)
				{
					res++;
					
				}
			}
				return res;		
		}
		/// <summary>
		/// Counts rows whose code or name equals this row's, itself included. With rows (10, A),
		/// (10, B) and (20, A), the first counts 3: itself, the shared code and the shared name.
		/// Rows flagged by the price test are flagged here too, since they share the code.
		/// </summary>
		private int IsDublicate(TreeIter _iter)
		{
			int res=0;
			TreeIter iter;
			string shifar=(string)store.GetValue(_iter,0);
			string name=(string)store.GetValue(_iter,1);
			string mka=(string)store.GetValue(_iter,2);
			
			string _shifar="";
			string _name="";
			string _mka="";
			for(int i=0;i<store.IterNChildren();i++)
			{
				store.IterNthChild(out iter,i);
				
				_shifar=(string)store.GetValue(iter,0);
				_name=(string)store.GetValue(iter,1);
				_mka=(string)store.GetValue(iter,2);
				if(shifar==_shifar||name==_name)
				{
					res++;
					
				}
			}
				return res;		
		}
		
		/// <summary>
		/// Attaches each renderer's text to the store column of the same index, 0 to 7, appends the
		/// columns in that order, and sets the model last.
		/// </summary>
		public void def()
		{
						

			colShifar.PackStart (cellShifar, true);
			colName.PackStart (cellName, true);    
			colMka.PackStart (cellMka, true); 
			colKvo.PackStart (cellKvo, true); 
			colEd.PackStart (cellEd, true);  
			colObsto.PackStart (cellObsto, true);
			colPreki.PackStart (cellPreki, true);
			colDop.PackStart (cellDop, true);

			colShifar.AddAttribute(cellShifar, "text", 0);
			colName.AddAttribute(cellName, "text", 1);
			colMka.AddAttribute(cellMka, "text", 2);
			colKvo.AddAttribute(cellKvo, "text", 3);
			colEd.AddAttribute(cellEd, "text", 4);
			colObsto.AddAttribute(cellObsto, "text", 5);
			colPreki.AddAttribute(cellPreki, "text", 6);
			colDop.AddAttribute(cellDop, "text", 7);


			tree.AppendColumn(colShifar);
			tree.AppendColumn (colName);
			tree.AppendColumn (colMka);
			tree.AppendColumn (colKvo);  
			tree.AppendColumn (colEd);   
			tree.AppendColumn (colObsto); 
			tree.AppendColumn (colPreki); 
			tree.AppendColumn (colDop); 

			tree.Model =this.store;
		}
		/// <summary>
		/// Sets titles and minimum widths. The amount columns 3 to 7 get right-aligned cells so
		/// that figures line up.
		/// </summary>
		public void format()
		{

			colShifar.Title="Шифър";
			colShifar.MinWidth=70;

			colName.Title="Наимеонование";
			colName.MinWidth=300;

			colMka.Title="м-ка";
			colMka.MinWidth=30;

			colKvo.Title="к-во";
			colKvo.MinWidth = 80;
			cellKvo.Xalign=1f;

			colEd.Title="ед. ц.";
			colEd.MinWidth = 80;
			cellEd.Xalign=1f;

			colObsto.Title="Общо";
			colObsto.MinWidth = 80;
			cellObsto.Xalign=1f;

			colPreki.Title="Преки";
			colPreki.MinWidth = 80;
			cellPreki.Xalign=1f;

			colDop.Title="Допълнителни";
			colDop.MinWidth = 80;
			cellDop.Xalign=1f;
			
		}
		
	}
}
}
