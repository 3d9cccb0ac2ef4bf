/*
 * Drives the main estimate window around one TreeStore whose columns are all strings. The
 * constructor hands that store to the calculation engine, file IO, table-layout renderer, row
 * editor and outline helper, then may open a project named on the command line. Menu, toolbar,
 * popup and cell-edit handlers change rows through _edit or direct SetValue calls, then have calc
 * recalculate and _edit renumber, in that order, and mark the file edited through _io.file.
 * Project settings live in public string fields that go to IOLib on save and are copied back after
 * open. updateRow1 and _updateTable price positions from their analysis and sum sections
 * bottom-up.
 */
using System;
using Gtk;
using calcEngine;
using ValidationLib;
using IOLib;
using EstimatorCP01;
using tableDef;
using tableEdit;
using numerationLib;

// TreeStore columns mapping
// 4  - имена на ресурси
// 5  - мерна единица
// 6  - количество (крайно)
// 7  - коментар
// 8  - норма на труд
// 9  - общ разход за труд, ч/бр
// 10 - преки
// 11 - възнаграждение на труда
// 12 - стойност на материалите
// 13 - стойност на механизацията
// 14 - стойност на услугите
// 15 - доп. разходи  върху вложени средства
// 16 - възнаграждение на труда в доп. разходи
// 17 - стойност на материалите в доп. разходи
// 18 - стойност на механизацията в доп. разходи
// 19 - стойност на услугите в доп. разходи
// 20 - сума на ED (доп + преки / total)
// 21 - преки, сума
// 22 - Труд, възнаграждение
// 23 - Материали, крайна стойност
// 24 - Механизация, крайна стойност
// 25 - Услуги, крайна стойност
// 26 - доп. разходи, сума
// 27 - доп. разходи за труд, крайна стойност
// 28 - доп. разходи за материали, крайна стойност
// 29 - доп. разходи за механизация, крайна стойност
// 30 - доп. разходи за услуги, крайна стойност
// 31 - обща стойност
// 32 - Печалба, %
// 33 - Печалба за труд, лв
// 34 - Печалба за материали, лв
// 35 - Печалба за механизация, лв
// 36 - Печалба за услуги, лв
// 37 - Печалба за доп. разходи, %
// 38 - Печалба за доп. разходи за труд, лв
// 39 - Печалба за доп. разходи за материали, лв
// 40 - Печалба за доп. разходи за механизация, лв
// 41 - Печалба за доп. разходи за услуги, лв
// 42 - Печалба, сума
// 43 - Само анализ
// 45 - единична цена
// 46 - количество за един час труд
// 47 - количество за осем часа труд

public partial class MainWindow: Gtk.Window
{
  
	/// <summary>
	/// Money, quantities and norms are all stored as text, so every calculation parses a column
	/// with _v.GetDouble and writes back through _v.formatString with two decimals. Forty-eight
	/// columns are declared, indexed 0 to 47. Column 43 also marks the row type: the literal
	/// "раздел" marks a section, and anything else is a position whose value is its saved analysis
	/// source.
	/// </summary>
	public Gtk.TreeStore store = new Gtk.TreeStore (typeof (string), typeof(string), typeof(string),
							typeof (string), typeof (string), typeof (string), typeof (string),
							typeof (string), typeof (string), typeof (string), typeof (string),
							typeof (string), typeof (string), typeof (string), typeof (string),
							typeof (string), typeof (string), typeof (string), typeof (string),
							typeof (string), typeof (string), typeof (string), typeof (string),
							typeof (string), typeof (string), typeof (string), typeof (string),
							typeof (string), typeof (string), typeof (string), typeof (string),
	                        typeof (string), typeof (string), typeof (string), typeof (string),
	                        typeof (string), typeof (string), typeof (string), typeof (string),
	                        typeof (string), typeof (string), typeof (string), typeof (string),
	                        typeof (string), typeof (string), typeof (string), typeof (string),
	                        typeof (string)
		);
	
	/// <summary>
	/// Table-layout entries shown in combobox1. Column 2 holds the column-selection string that
	/// defTable.reformat applies, and only entries whose tree path contains ':' can be chosen.
	/// </summary>
	public Gtk.TreeStore defStore = new Gtk.TreeStore (typeof (string), typeof(string), typeof(string), typeof (string));
	/// <summary>
	/// Current column-selection string, used by defTable.reformat and by the custom export. defPath
	/// is the defStore tree path of the same entry, and both are saved together as 'path|selection'
	/// when the window closes.
	/// </summary>
	public string defSel = "";
	private string defPath ="";
	
	public IOLibClass _io;
	
	/// <summary>
	/// Profit definition passed to calc, profit and IOLib. Its parts are separated by '@' and
	/// '|', and a loaded project replaces it.
	/// </summary>
	public string profitDefiniton = "1@10@10|10|10|10@10|10|10|10|10|10|10|10";
	/// <summary>
	/// Numbering template that _edit.pathRefresh applies after every structural change. dNumeration
	/// edits it.
	/// </summary>
	public string numberDefinition = "Поз ^2%: ^2%.^2%.";
	/// <summary>
	/// Four '|'-separated additional-cost values. _edit.addRow gives them to new positions, and
	/// dDopDef edits them.
	/// </summary>
	public string additionalDefiniton = "10|10|10|10";
	/// <summary>
	/// Shared helper: GetDouble reads a column string as a number, formatString(text, 2) writes it
	/// back with two decimals, and cleanString is applied to edited names.
	/// </summary>
	ValidationLib.myLib _v = new ValidationLib.myLib();
	
	/// <summary>
	/// Renders treeview3 columns from the current selection string and owns the editable name, unit
	/// and quantity cell renderers.
	/// </summary>
	public _defTable defTable;
	/// <summary>
	/// Row editor for add, branch, remove, copy, cut, paste and numbering of the tree.
	/// </summary>
	public main _edit;
	public Tables list;
	
	public libChiffre numLib;
	/// <summary>
	/// Recalculation engine. fullUpdate recomputes the whole tree, updateRow recomputes one row,
	/// and shortUpdate recalculates starting from a given row.
	/// </summary>
	public calcRoot calc;
	public calcEngine.outline _outline;
	/// <summary>
	/// Right-click menu over treeview3. connectPopup wires its items to the same handlers as the
	/// menu and toolbar.
	/// </summary>
	private popupMenu _popup = new popupMenu();
	
	/// <summary>
	/// Descriptive project fields. They are empty until a project is opened or dInfo is confirmed,
	/// and they are saved with the project.
	/// </summary>
	public string projName = "";
	public string projType = "";
	public string projRZP = "";
	public string projDesc = "";
	public string projVaz = "";
	public string projAuth = "";
	
	/// <summary>
	/// Build must run first so that treeview3, statusbar1 and the panels exist before calc, _io and
	/// defTable capture them. _edit and the cell handlers are ready before a command-line file is
	/// opened, because opening recalculates and renumbers.
	/// </summary>
	public MainWindow (string[] args): base (Gtk.WindowType.Toplevel)
	{
		Build ();
		// F10 shows and hides the analysis pane (Action10), so GTK must not take it for the menu bar.
		Gtk.Settings.Default.SetStringProperty("gtk-menu-bar-accel", "", "");
		calc = new calcEngine.calcRoot(store, treeview3, statusbar1);
		
		// _io receives the current defaults. After any open, the values it loaded are read back
		// from _io.file.
		_io = new IOLibClass(this, store, treeview3, numberDefinition, profitDefiniton, projName, projType,
		                     projRZP, projDesc, projVaz, projAuth,additionalDefiniton);
		// A new window starts unedited, so closing it without changes skips the save in
		// OnDeleteEvent.
		_io.file.editStatus(false);
		
		// The analysis pane stays hidden and its editor disabled until the user opens it or
		// selects a position.
		showAna(false);
		anawidget2.enable(false);
		
		defTable = new _defTable(store, treeview3);
		
		// Only the name, unit and quantity cells are user-editable. Each edit is checked in its
		// handler before it reaches the store.
		defTable.nmeCell.Editable = true;
		defTable.nmeCell.Edited+= new EditedHandler(this.nameCell_Edited);
		
		defTable.mkaCell.Editable = true;
		defTable.mkaCell.Edited+= new EditedHandler(this.mkaCell_Edited);
		
		defTable.kvoCell.Editable = true;
		defTable.kvoCell.Edited+= new EditedHandler(this.kvoCell_Edited);
		
		
		// openDef fills defStore and returns 'path|selection'. The string must contain '|',
		// because element 1 of the split is read; a '|' typed into the layout stays in the
		// selection. The path part restores the combobox entry and the selection part formats
		// the columns.
		defSel = _io.defIO.openDef(defStore);
		defPath = defSel.Split('|')[0];
		defSel = defSel.Split(new char[] {'|'}, 2)[1];
		defTable.reformat(defSel);
		
		// Setting the active entry can fire OnCombobox1Changed, which re-accepts the same entry
		// only when its path contains ':'.
		TreePath path = new TreePath (defPath);
		TreeIter iter;
		defStore.GetIter (out iter, path);
		combobox1.Model = defStore; 
		combobox1.SetActiveIter(iter);
		
		_edit = new main(store, treeview3, this);
		
		// The table-selection bar stays hidden until the table toggle action is turned on.
		hbox4.Visible = false;
		
		// The first argument is taken as a project file path. Any exception while opening or
		// recalculating is swallowed, so only the fields copied before the failure take the file's
		// values.
		if (args.Length > 0 ){
			try{
				_io.file.open(args[0]); 
			
			// The loaded definitions replace the defaults so that later saves and recalculations
			// use the file's settings.
			profitDefiniton = _io.file.projProfit;
			numberDefinition = _io.file.projNumb;
			
			projName = _io.file.projName;
			projType = _io.file.projType;
			projRZP = _io.file.projRZP;
			projDesc = _io.file.projDesc;
			projVaz = _io.file.projVaz;
			projAuth = _io.file.projAuth;
			additionalDefiniton = _io.file.projDop;
			
			
			// Recalculate first, then renumber, the same order every structural handler uses.
			calc.fullUpdate(profitDefiniton);
			_edit.pathRefresh(numberDefinition);
			}catch {}
		}
		
		// These actions are created in Build but hidden from menus and toolbar.
		dialogInfoAction.Visible = false;
		dialogQuestionAction.Visible = false;
        homeAction.Visible = false;
        preferencesAction.Visible = false;
        undoAction.Visible = false;
        redoAction.Visible = false;
        findAction.Visible = false;
        selectColorAction.Visible = false;
        Action5.Visible = false;
        
        // Tabs are hidden, and the four togglebuttons switch notebook2 pages through selectTabs.
        notebook2.ShowTabs = false;
        
        // The report and export bars start hidden and are opened by their toggle actions.
        hbox6.Visible = false;
        hbox7.Visible = false;
        
        numLib = new libChiffre();
        
        showOutline(false);
        
        connectPopup();
        
        _outline = new outline(store, treeview3, statusbar1);
	}
	
	
	/// <summary>
	/// Popup items reuse the menu and toolbar handlers, so both paths share the same recalculation
	/// and numbering steps. Calling this twice would attach every handler twice.
	/// </summary>
	public void connectPopup(){
		
		_popup.addClone.Activated += new EventHandler (this.OnUnindentActionActivated);
		_popup.addRow.Activated += new EventHandler (this.OnAddActionActivated);
		_popup.removeRow.Activated += new EventHandler (this.OnRemoveAction1Activated);
		
		_popup.cutRow.Activated += new EventHandler (this.OnCutActionActivated);
		_popup.copyRow.Activated += new EventHandler (this.OnCopyActionActivated);
		_popup.copyAna.Activated += new EventHandler (this.OnAction20Activated);
		_popup.pasteRow.Activated += new EventHandler (this.OnPasteActionActivated);
		
		_popup.updateAna.Activated += new EventHandler (this.OnButton10Clicked);
		_popup.updateTable.Activated += new EventHandler (this.OnExecuteActionActivated);
		_popup.unselectAll.Activated += new EventHandler (this.OnAction33Activated);
	}
	
	/// <summary>
	/// The edited name goes through _v.cleanString. An edit that cleans to an empty string is
	/// dropped and leaves the row and edit status unchanged.
	/// </summary>
	protected void nameCell_Edited (object o, EditedArgs args)
	{
		TreeIter iter;
		
		store.GetIter (out iter, new TreePath (args.Path));
		
		string name = _v.cleanString(args.NewText);
		if(name.Length>0)
		{
		store.SetValue (iter, 4, name);
		_io.file.editStatus(true);
		}
		
	}
	/// <summary>
	/// The unit is replaced only when the row already has one, so a row with an empty column 5
	/// cannot gain a unit here. The file is marked edited even when nothing was stored.
	/// </summary>
	protected void mkaCell_Edited (object o, EditedArgs args)
	{
		TreeIter iter;
		store.GetIter (out iter, new TreePath (args.Path));
		
		if(((string)store.GetValue(iter, 5))!="")
		store.SetValue (iter, 5, args.NewText);
		
		_io.file.editStatus(true);
		
	}
	/// <summary>
	/// A quantity is accepted only when the row already has one in column 6 and the text parses as
	/// a double. It is stored with two decimals, calc.updateRow reprices the row, and shortUpdate
	/// carries the change on from that row. Exceptions are swallowed.
	/// </summary>
	protected void kvoCell_Edited (object o, EditedArgs args)
	{
		try{
			
		TreeIter iter;
		
		store.GetIter (out iter, new TreePath (args.Path));
		
		double k = 0;
		
		if(((string)store.GetValue(iter, 6))!="" && double.TryParse(args.NewText, out k))
		{
		store.SetValue (iter, 6, _v.formatString(args.NewText,2));
		calc.updateRow(iter, profitDefiniton, false);
		calc.shortUpdate(iter);
			
		_io.file.editStatus(true);
		}
		}catch {}
		
	}
	
	/// <summary>
	/// Prices one position locally and leaves section rows untouched. Per-unit values from an
	/// analysis widget go to columns 10-19, and the category amounts times the column 6 quantity go
	/// to 22-30. Sums go to 21, 26 and 31, and profit fills 32-42. With auto true, the row's
	/// saved analysis in column 43 is loaded first. In either case the widget's resulting source is
	/// written back to column 43.
	/// </summary>
	public void updateRow1(TreeIter _it, bool auto){
		// A new widget per call, so no analysis state carries over from one row to the next.
		anaWidget tw = new anaWidget();
		
		if((string)store.GetValue(_it, 43) != "раздел"){
		
		if(auto == true){
		// An empty saved source loads nothing, and the widget's own state is used.
		string source = (string)store.GetValue(_it, 43);
		if(source != "")
		tw.setSource(source);
		}
		
		// refresh runs before trd, mtr and the other per-unit values are read below.
		tw.refresh();
		
		store.SetValue(_it, 43, tw.getSource());
		
		double KON_T, KON_MA, KON_MHN, KON_USL, KON_DOP, KON_DOP_DOP_TOTAL, KON_DOP_TOTAL, KON_TOTAL;
		double PTR_T, PTR_MA, PTR_MHN, PTR_USL, PTR_DOP, PTR_DOP_T, PTR_DOP_MA, PTR_DOP_MHN, PTR_DOP_USL, _NVR;
		double POSV, CMKA, POZ_TOTAL;
		double PTR_DOP_T0, PTR_DOP_MA0, PTR_DOP_MHN0, PTR_DOP_USL0;
		
		KON_T = KON_MA = KON_MHN = KON_USL = KON_DOP = KON_DOP_DOP_TOTAL = KON_DOP_TOTAL = KON_TOTAL = 0;
		
		PTR_T = PTR_MA = PTR_MHN = PTR_USL = PTR_DOP = PTR_DOP_T = PTR_DOP_MA = 
			PTR_DOP_MHN = PTR_DOP_USL = _NVR = 0;
		
		POSV = CMKA = POZ_TOTAL = 0;
		PTR_DOP_T0 = PTR_DOP_MA0 = PTR_DOP_MHN0 = PTR_DOP_USL0 = 0;
		
		// Final quantity of the position. Every per-unit amount below is multiplied by it.
		KON_TOTAL = _v.GetDouble((string)store.GetValue(_it, 6));
		
		//ИНФОРМАЦИОННИ СТОЙНОСТИ
		
		store.SetValue(_it, 11, _v.formatString( tw.trd ,2));
		KON_T = _v.GetDouble(tw.trd);
		
		store.SetValue(_it, 12, _v.formatString( tw.mtr ,2));
		KON_MA = _v.GetDouble(tw.mtr);
		
		store.SetValue(_it, 13, _v.formatString( tw.mhn ,2));
		KON_MHN = _v.GetDouble(tw.mhn);
		
		store.SetValue(_it, 14, _v.formatString( tw.usl ,2));
		KON_USL = _v.GetDouble(tw.usl);
		
		// Per-unit additional costs by category go to columns 16-19 and are kept for scaling by
		// quantity below.
		store.SetValue(_it, 16, _v.formatString( tw._trd ,2));
		PTR_DOP_T0 = _v.GetDouble(tw._trd);
		
		store.SetValue(_it, 17, _v.formatString( tw._mtr ,2));
		PTR_DOP_MA0 = _v.GetDouble(tw._mtr);
		
		store.SetValue(_it, 18, _v.formatString( tw._mhn ,2));
		PTR_DOP_MHN0 = _v.GetDouble(tw._mhn);
		
		store.SetValue(_it, 19, _v.formatString( tw._usl ,2));
		PTR_DOP_USL0 = _v.GetDouble(tw._usl);
		
		// Combined per-unit direct cost (10), additional cost (15) and their sum (20) are stored
		// for the unit-value panel.
		store.SetValue(_it, 10, _v.formatString( tw.prk ,2));
		KON_DOP = _v.GetDouble(tw.prk);
		
		store.SetValue(_it, 15, _v.formatString( tw.dop ,2));
		KON_DOP_DOP_TOTAL = _v.GetDouble(tw.dop);
		
		store.SetValue(_it, 20, _v.formatString( tw.sum ,2));
		KON_DOP_TOTAL = _v.GetDouble(tw.sum);
		
		// Basis text and comment come from the analysis unchanged.
		store.SetValue(_it, 3, tw.osnovanie);
		
		store.SetValue(_it, 7, tw.komentar);
		
		// The labour norm is kept for the hour-based columns 9, 46 and 47.
		store.SetValue(_it, 8, _v.formatString(tw.Nvr, 2));
		_NVR = _v.GetDouble(tw.Nvr);
		
		// Example: per-unit labour 12.50 with quantity 4 gives 50.00 in column 22. The other
		// categories and their additional costs scale the same way into 23-25 and 27-30.
		PTR_T = (KON_T) * KON_TOTAL;
		store.SetValue(_it, 22, _v.formatString(PTR_T.ToString(),2 )  );
		
		PTR_MA = (KON_MA) * KON_TOTAL;
		store.SetValue(_it, 23, _v.formatString(PTR_MA.ToString(),2 )  );
		
		PTR_MHN = (KON_MHN) * KON_TOTAL;
		store.SetValue(_it, 24, _v.formatString(PTR_MHN.ToString(),2 )  );
		
		PTR_USL = (KON_USL) * KON_TOTAL;
		store.SetValue(_it, 25, _v.formatString(PTR_USL.ToString(),2 )  );
		
		PTR_DOP_T = (PTR_DOP_T0) * KON_TOTAL;
		store.SetValue(_it, 27, _v.formatString(PTR_DOP_T.ToString(),2 )  );
		
		PTR_DOP_MA = (PTR_DOP_MA0) * KON_TOTAL;
		store.SetValue(_it, 28, _v.formatString(PTR_DOP_MA.ToString(),2 )  );
		
		PTR_DOP_MHN = (PTR_DOP_MHN0) * KON_TOTAL;
		store.SetValue(_it, 29, _v.formatString(PTR_DOP_MHN.ToString(),2 )  );
		
		PTR_DOP_USL = (PTR_DOP_USL0) * KON_TOTAL;
		store.SetValue(_it, 30, _v.formatString(PTR_DOP_USL.ToString(),2 )  );
		
		// Column 21 sums the four direct finals, 26 sums the four additional ones, and 31 holds
		// both. For example, 50 + 30 + 0 + 20 = 100 direct plus 10 additional gives 110.
		POSV = PTR_T + PTR_MA + PTR_MHN + PTR_USL;
		store.SetValue(_it, 21, _v.formatString(POSV.ToString(),2 )  );
		
		PTR_DOP = PTR_DOP_T + PTR_DOP_MA + PTR_DOP_MHN + PTR_DOP_USL;
		store.SetValue(_it, 26, _v.formatString(PTR_DOP.ToString(),2 )  );
		
		POZ_TOTAL = POSV + PTR_DOP;
		store.SetValue(_it, 31, _v.formatString(POZ_TOTAL.ToString(),2 )  );
		
		// Total labour hours are norm times quantity: 0.5 × 4 gives 2.00 in column 9.
		CMKA = _NVR * KON_TOTAL;
		store.SetValue(_it, 9, _v.formatString(CMKA.ToString(),2 )  );
		
		// profit applies profitDefiniton to the eight final amounts. Profits on direct
		// categories fill 33-36, profits on additional categories fill 38-41, and prk, dop and sum
		// fill 32, 37 and 42.
		profit prf = new profit();
		
		prf.update(profitDefiniton,PTR_T.ToString(), PTR_MA.ToString(), PTR_MHN.ToString(), 
				   PTR_USL.ToString(), PTR_DOP_T.ToString(), PTR_DOP_MA.ToString(), 
				   PTR_DOP_MHN.ToString(), PTR_DOP_USL.ToString());
		
		//КАЛКУЛАЦИЯ
		store.SetValue(_it, 33, _v.formatString( prf.trd ,2));
		
		store.SetValue(_it, 34, _v.formatString( prf.mtr ,2));
		
		store.SetValue(_it, 35, _v.formatString( prf.mhn ,2));
		
		store.SetValue(_it, 36, _v.formatString( prf.usl ,2));
		
		//По доп разходи
		store.SetValue(_it, 38, _v.formatString( prf.trdD ,2));
		
		store.SetValue(_it, 39, _v.formatString( prf.mtrD ,2));
		
		store.SetValue(_it, 40, _v.formatString( prf.mhnD ,2));
		
		store.SetValue(_it, 41, _v.formatString( prf.uslD ,2));
		
		store.SetValue(_it, 32, _v.formatString( prf.prk ,2));
		
		store.SetValue(_it, 37, _v.formatString( prf.dop ,2));
		
		store.SetValue(_it, 42, _v.formatString( prf.sum ,2));
		
		// The unit price is the profit-inclusive sum divided by the quantity: 132.00 over 4 gives
		// 33.00.
		store.SetValue(_it, 45, _v.formatString((KON_TOTAL != 0 ? _v.GetDouble(prf.sum)/KON_TOTAL : 0).ToString(),2 )  );
		
		// Quantity per hour is 1/norm and per eight-hour shift is 8/norm, so norm 0.5 gives 2.00
		// and 16.00. A norm of zero or below writes zero to both.
		if(_NVR>0){
		store.SetValue(_it, 46, _v.formatString(((1/_NVR)).ToString(),2 )  );
		store.SetValue(_it, 47, _v.formatString(((8/_NVR)).ToString(),2 )  );
		}else{
		store.SetValue(_it, 46, _v.formatString(("0"),2 )  );
		store.SetValue(_it, 47, _v.formatString(("0"),2 )  );
		}
		
		}
	}
	
	/// <summary>
	/// Visits only the top-level rows. Positions are priced by updateRow1 from their saved
	/// analysis, and sections go to _updateTable, which prices every descendant before summing its
	/// parent. An exception ends the walk silently, and numbering is refreshed afterwards in every
	/// case.
	/// </summary>
	public void updateTable1(){
		
		try{
		TreeIter iter;
		store.GetIterFirst(out iter);
		do{
			if((string)store.GetValue(iter, 43) != "раздел") updateRow1(iter, true);
			else _updateTable(iter);
		}while(store.IterNext(ref iter));
		}catch {}
		
		_edit.pathRefresh(numberDefinition);
	}
	
	/// <summary>
	/// Post-order roll-up: each child is updated first, then column 9 and every column from 21 to
	/// 42 of the children are summed column for column into the section. For example, children with
	/// 110 and 40 in column 31 give the section 150. Each call catches its own exceptions, so a
	/// failure inside one child's subtree stays there while the parent keeps summing.
	/// </summary>
	public void _updateTable( TreeIter _it) {
		try {
		double LSK_NVR0 = 0;
		
		double LSK_PTR_T, LSK_PTR_ZJ, LSK_PTR_MA, LSK_PTR_MHN, LSK_PTR_USL, LSK_POSV;
		double LSK_PTR_DOP_MA, LSK_PTR_DOP_MHN, LSK_PTR_DOP_USL, LSK_OB, LSK_TOTAL;
		double LSK_PP_T, LSK_PP_DOP_T, LSK_PP_DOP_MA, LSK_PP_DOP_MHN, LSK_PP_DOP_USL, LSK_PP_DOP, LSK_PP_TOTAL;
		double LSK_P_MA, LSK_P_MHN, LSK_P_USL, LSK_P_T;
		
		LSK_PTR_T = LSK_PTR_ZJ = LSK_PTR_MA = LSK_PTR_MHN = LSK_PTR_USL = LSK_POSV = 0;
		LSK_PTR_DOP_MA = LSK_PTR_DOP_MHN = LSK_PTR_DOP_USL = LSK_OB = LSK_TOTAL = 0;
		LSK_PP_T = LSK_PP_DOP_T =  LSK_PP_DOP_MA = LSK_PP_DOP_MHN = LSK_PP_DOP_USL = LSK_PP_DOP = LSK_PP_TOTAL = 0;
		LSK_P_MA = LSK_P_MHN = LSK_P_USL = LSK_P_T = 0;
		
		TreeIter iter;
		
		// A position passed in directly is priced from its saved analysis, and nothing is summed.
		if((string)store.GetValue(_it, 43) != "раздел"){
			updateRow1(_it, true);
		}else{
		
		if(store.IterNthChild(out iter, _it, 0)){
		
		do{
		
		// Recursing before reading makes sure a nested section's totals are current when they are
		// added here.
		_updateTable(iter);
		
		LSK_NVR0 += _v.GetDouble((string)store.GetValue(iter, 9));
		
		LSK_PTR_T += _v.GetDouble((string)store.GetValue(iter, 22));
		LSK_PTR_ZJ += _v.GetDouble((string)store.GetValue(iter, 23));
		LSK_PTR_MA += _v.GetDouble((string)store.GetValue(iter, 24));
		LSK_PTR_MHN += _v.GetDouble((string)store.GetValue(iter, 25));
		LSK_PTR_USL += _v.GetDouble((string)store.GetValue(iter, 26));
		
		LSK_PTR_DOP_MA += _v.GetDouble((string)store.GetValue(iter, 28));
		LSK_PTR_DOP_MHN += _v.GetDouble((string)store.GetValue(iter, 29));
		LSK_PTR_DOP_USL += _v.GetDouble((string)store.GetValue(iter, 30));
		
		LSK_POSV += _v.GetDouble((string)store.GetValue(iter, 21));
		
		LSK_OB += _v.GetDouble((string)store.GetValue(iter, 27));
		
		LSK_TOTAL += _v.GetDouble((string)store.GetValue(iter, 31));
		
		LSK_P_T += _v.GetDouble((string)store.GetValue(iter, 33));
		LSK_P_MA += _v.GetDouble((string)store.GetValue(iter, 34));
		LSK_P_MHN += _v.GetDouble((string)store.GetValue(iter, 35));
		LSK_P_USL += _v.GetDouble((string)store.GetValue(iter, 36));
		
		LSK_PP_DOP_T += _v.GetDouble((string)store.GetValue(iter, 38));
		LSK_PP_DOP_MA += _v.GetDouble((string)store.GetValue(iter, 39));
		LSK_PP_DOP_MHN += _v.GetDouble((string)store.GetValue(iter, 40));
		LSK_PP_DOP_USL += _v.GetDouble((string)store.GetValue(iter, 41));
		
		LSK_PP_T += _v.GetDouble((string)store.GetValue(iter, 32));
		LSK_PP_DOP += _v.GetDouble((string)store.GetValue(iter, 37));
		LSK_PP_TOTAL += _v.GetDouble((string)store.GetValue(iter, 42));
		
		} while(store.IterNext(ref iter));
		}else{
			// A section with no children gets zero in every summed column, so old totals do not
			// remain after its rows are removed.
			LSK_NVR0 = 0;
		
		LSK_PTR_T = 0;
		LSK_PTR_ZJ = 0;
		LSK_PTR_MA = 0;
		LSK_PTR_MHN = 0;
		LSK_PTR_USL = 0;
		
		LSK_PTR_DOP_MA = 0;
		LSK_PTR_DOP_MHN = 0;
		LSK_PTR_DOP_USL = 0;
		
		LSK_POSV = 0;
		
		LSK_OB = 0;
		
		LSK_TOTAL = 0;
		
		LSK_P_T = 0;
		LSK_P_MA = 0;
		LSK_P_MHN = 0;
		LSK_P_USL = 0;
		
		LSK_PP_DOP_T = 0;
		LSK_PP_DOP_MA = 0;
		LSK_PP_DOP_MHN = 0;
		LSK_PP_DOP_USL = 0;
		
		LSK_PP_T = 0;
		}
		
		// Totals are written back with two decimals to the same columns they were read from.
		store.SetValue(_it, 9, _v.formatString(LSK_NVR0.ToString(), 2));
		
		store.SetValue(_it, 22 ,_v.formatString(LSK_PTR_T.ToString(),2 )  );
		store.SetValue(_it, 23 ,_v.formatString(LSK_PTR_ZJ.ToString(),2 )  );
		store.SetValue(_it, 24 ,_v.formatString(LSK_PTR_MA.ToString(),2 )  );
		store.SetValue(_it, 25 ,_v.formatString(LSK_PTR_MHN.ToString(),2 )  );
		store.SetValue(_it, 26 ,_v.formatString(LSK_PTR_USL.ToString(),2 )  );
		
		store.SetValue(_it, 27 ,_v.formatString(LSK_OB.ToString(),2 )  );
		
		store.SetValue(_it, 28 ,_v.formatString(LSK_PTR_DOP_MA.ToString(),2 )  );
		store.SetValue(_it, 29 ,_v.formatString(LSK_PTR_DOP_MHN.ToString(),2 )  );
		store.SetValue(_it, 30 ,_v.formatString(LSK_PTR_DOP_USL.ToString(),2 )  );
		
		store.SetValue(_it, 21 ,_v.formatString(LSK_POSV.ToString(),2 )  );
		store.SetValue(_it, 31 ,_v.formatString(LSK_TOTAL.ToString(),2 )  );
		
		store.SetValue(_it, 33 ,_v.formatString(LSK_P_T.ToString(),2 )  );
		store.SetValue(_it, 34 ,_v.formatString(LSK_P_MA.ToString(),2 )  );
		store.SetValue(_it, 35 ,_v.formatString(LSK_P_MHN.ToString(),2 )  );
		store.SetValue(_it, 36 ,_v.formatString(LSK_P_USL.ToString(),2 )  );
		
		store.SetValue(_it, 38 ,_v.formatString(LSK_PP_DOP_T.ToString(),2 )  );
		store.SetValue(_it, 39 ,_v.formatString(LSK_PP_DOP_MA.ToString(),2 )  );
		store.SetValue(_it, 40 ,_v.formatString(LSK_PP_DOP_MHN.ToString(),2 )  );
		store.SetValue(_it, 41 ,_v.formatString(LSK_PP_DOP_USL.ToString(),2 )  );
		
		store.SetValue(_it, 32 ,_v.formatString(LSK_PP_T.ToString(),2 )  );
		store.SetValue(_it, 37 ,_v.formatString(LSK_PP_DOP.ToString(),2 )  );
		store.SetValue(_it, 42 ,_v.formatString(LSK_PP_TOTAL.ToString(),2 )  );
		
		
		}
		} catch {}
		
	}
	
	/// <summary>
	/// Stores the table layout as 'path|selection' for openDef at the next start, and saves the
	/// project only when it was edited. RetVal true marks the delete event as handled, so GTK does
	/// not destroy the window itself while Application.Quit ends the main loop.
	/// </summary>
	protected void OnDeleteEvent (object sender, DeleteEventArgs a)
	{
		_io.defIO.saveDef(defStore, defPath+"|"+defSel);
		
		if(_io.file.IsEdit) _io.file.save(profitDefiniton, numberDefinition, projName, projType, projRZP, projDesc, projVaz, projAuth,additionalDefiniton);
		
		Gtk.Application.Quit ();
		a.RetVal = true;
	}
	
	//oooooooooooooooooooooooooooooooooo _FUNCTIONS __________________________________________
	public void showOutline(bool show){
		hbox5.Visible = show;
	}

	/// <summary>
	/// button1 (show) and button2 (hide) are never visible together. The apply, refresh and tab
	/// buttons appear only while the lower pane is shown.
	/// </summary>
	public void showAna(bool show){
		
		if(show == true) {
			vpaned1.Child2.Visible = true;
			button1.Visible = false;
			button2.Visible = true;
			
			togglebutton1.Visible = true;
        	togglebutton2.Visible = true;
        	togglebutton3.Visible = true;
        	togglebutton4.Visible = true;
        	
        	button10.Visible = true;
			button501.Visible = true;
			}
		if(show == false) {
			vpaned1.Child2.Visible = false;
			button1.Visible = true;
			button2.Visible = false;
			
			togglebutton1.Visible = false;
        	togglebutton2.Visible = false;
        	togglebutton3.Visible = false;
        	togglebutton4.Visible = false;
        	
        	button10.Visible = false;
			button501.Visible = false;
		}
	}
	
	/// <summary>
	/// Makes the four togglebuttons behave as a radio group: the chosen button stays active, the
	/// others are cleared, and notebook2 shows page 0-3. Clearing a button re-enters its Toggled
	/// handler, which does nothing because that button is no longer active. Unknown keys change
	/// nothing.
	/// </summary>
	public void selectTabs(String tab){
		
		if(tab=="an") {togglebutton2.Active = false; togglebutton3.Active = false; togglebutton4.Active = false; notebook2.Page=0;}
		if(tab=="ed") {togglebutton1.Active = false; togglebutton3.Active = false; togglebutton4.Active = false; notebook2.Page=1;}
		if(tab=="kr") {togglebutton1.Active = false; togglebutton2.Active = false; togglebutton4.Active = false; notebook2.Page=2;}
		if(tab=="ob") {togglebutton1.Active = false; togglebutton2.Active = false; togglebutton3.Active = false; notebook2.Page=3;}
		
	}
	
	
//oooooooooooooooooooooooooooooooooo _WINDOWS_CLICKS_______________________________________
	
	protected virtual void OnButton1Clicked (object sender, System.EventArgs e)
	{
		showAna(true);
		
	}
	
	protected virtual void OnButton2Clicked (object sender, System.EventArgs e)
	{
		showAna(false);
	}
	
	protected void OnAction10Activated (object sender, System.EventArgs e)
	{
		showAna(!vpaned1.Child2.Visible);
	}
	
	/// <summary>
	/// Refreshes the analysis editor so its source reflects current edits, and writes it to column
	/// 43 of the selected row. The row is then recalculated and shortUpdate continues from it. With
	/// no selection only the widget is refreshed.
	/// </summary>
	protected virtual void OnButton10Clicked (object sender, System.EventArgs e)
	{
		TreeIter iter;
		
		anawidget2.refresh();
		
		// Sections have no analysis of their own and keep their "раздел" marker.
		if(treeview3.Selection.GetSelected(out iter) && (string)store.GetValue(iter, 43) != "раздел"){
			
			store.SetValue(iter, 43, anawidget2.getSource());
			calc.updateRow(iter, profitDefiniton, false);
			calc.shortUpdate(iter);
			
			_io.file.editStatus(true);
		}
		
	}
	
	/// <summary>
	/// Both states keep the analysis pane shown. Active hides the table pane so the analysis fills
	/// the window, and inactive brings the table back.
	/// </summary>
	protected virtual void OnFullscreenActionToggled (object sender, System.EventArgs e)
	{
	
	//Анализ
		
		if(fullscreenAction.Active == true){
		
		showAna(true);
		vpaned1.Child1.Visible=false;
		
		}else{
		
		showAna(true);
		vpaned1.Child1.Visible=true;
		
		}
	}
	
	protected virtual void OnIndexActionToggled (object sender, System.EventArgs e)
	{
		defTable.showChk(dialogInfoAction.Active);
	}
	
	protected virtual void OnDialogQuestionActionToggled (object sender, System.EventArgs e)
	{
		defTable.showInd(dialogQuestionAction.Active);
	}
	
		/// <summary>
		/// Runs the table manager modally. On OK its selection and path become current and the
		/// columns are reformatted. The dialog is destroyed on every path, including after an
		/// exception.
		/// </summary>
		protected virtual void OnAction9Activated (object sender, System.EventArgs e)
	{
			Tables list = new Tables(defStore, defPath);
		try{
			// With no table chosen, as after deleting the one in use, the shown columns stay.
			if ((ResponseType)list.Run () == ResponseType.Ok && list.selectedValue != "")
			{
			
				defTable.reformat(list.selectedValue);
				defSel = list.selectedValue;
			
				defPath = list._path;
			}
			list.Destroy();
		} catch{
			list.Destroy();
		}
	}
	
	protected virtual void OnAddActionActivated (object sender, System.EventArgs e)
	{
	//Добавяне на ред
	_edit.addRow(additionalDefiniton);
	// A new row changes only the numbering, so unlike remove, cut and paste no recalculation runs
	// here.
	_edit.pathRefresh(numberDefinition);
	_io.file.editStatus(true);
	}
	
	
	protected virtual void OnUnindentActionActivated (object sender, System.EventArgs e)
	{
	//Добавяне на клон
	_edit.addClone();
	// A new branch is renumbered like a new row, without a recalculation.
	_edit.pathRefresh(numberDefinition);
	_io.file.editStatus(true);
	}
	
	protected virtual void OnRemoveAction1Activated (object sender, System.EventArgs e)
	{
	//Премахване на ред
	_edit.removeRow();
	// Removing a row changes its ancestors' totals, so a full recalculation runs before numbers
	// are refreshed.
	calc.fullUpdate(profitDefiniton);
	_edit.pathRefresh(numberDefinition);
	_io.file.editStatus(true);
	}
	
	protected virtual void OnCopyActionActivated (object sender, System.EventArgs e)
	{
	//Копиране на ред
	_edit.copyRow();
	// Copy leaves the store as it is but still marks the project edited.
	_io.file.editStatus(true);
	}
	
	protected virtual void OnPasteActionActivated (object sender, System.EventArgs e)
	{
	//Вмъкване на ред
	_edit.pasteRow();
	// Pasted rows bring their own values, so totals are recomputed and the numbering redone.
	calc.fullUpdate(profitDefiniton);
	_edit.pathRefresh(numberDefinition);
	_io.file.editStatus(true);
	}
	
	protected virtual void OnCutActionActivated (object sender, System.EventArgs e)
	{
	//Изрязване на ред
	_edit.cutRow();
	// Cutting removes rows from their parents, so totals and numbering are rebuilt just as after
	// removal.
	calc.fullUpdate(profitDefiniton);
	_edit.pathRefresh(numberDefinition);
	_io.file.editStatus(true);	
	}
	
	protected virtual void OnTreeview1CursorChanged (object sender, System.EventArgs e)
	{
		// Panels follow the new selection, and the status message in context 0 is cleared.
		selectRow();
		statusbar1.Pop(0);
	}


	/// <summary>
	/// Loads the selected row into the status bar and the four lower panels. Positions fill the
	/// analysis, unit, final and labour panels from their own columns. Sections show zero unit
	/// values, their summed finals and only total hours. Any exception leaves label6 showing a
	/// dash.
	/// </summary>
	public void selectRow(){
	
	try{
		TreeIter iter;
		
		if(treeview3.Selection.GetSelected(out iter)){
			// The status bar shows the row's tree path as text, for example 0:2:1.
			label7.Text = store.GetPath(iter).ToString();
			// Sections keep this label, and positions replace it just below.
			label6.Text = "<b>КЛН   </b>";
			label13.Text = " - ";
			
			if((string)store.GetValue(iter, 43) != "раздел"){
				label6.Text = "<b>ПОЗ   </b>";
				anawidget2.setSource((string)store.GetValue(iter, 43));
				
			anawidget2.refresh();
			
			// The unit-value panel receives column 45 first, then columns 10-19 in order.
			edcwidget1.setValuesInRow( 
					(string)store.GetValue(iter, 45), 
					(string)store.GetValue(iter, 10),
					(string)store.GetValue(iter, 11),
					(string)store.GetValue(iter, 12),
					(string)store.GetValue(iter, 13),
					(string)store.GetValue(iter, 14),
					(string)store.GetValue(iter, 15),
					(string)store.GetValue(iter, 16),
					(string)store.GetValue(iter, 17),
					(string)store.GetValue(iter, 18),
					(string)store.GetValue(iter, 19)
					);
			
			// Each category's profit given last is the sum of its direct and additional profit.
			// For example, 5.00 in column 33 and 1.00 in column 38 give 6.00 for labour.
			edcwidget2.setValuesInNode( 
					(string)store.GetValue(iter, 42),
					(string)store.GetValue(iter, 21),
					(string)store.GetValue(iter, 22),
					(string)store.GetValue(iter, 23),
					(string)store.GetValue(iter, 24),
					(string)store.GetValue(iter, 25),
					(string)store.GetValue(iter, 26),
					(string)store.GetValue(iter, 27),
					(string)store.GetValue(iter, 28),
					(string)store.GetValue(iter, 29),
					(string)store.GetValue(iter, 30),(string)store.GetValue(iter, 42),
		
		_v.formatString(( _v.GetDouble((string)store.GetValue(iter, 33))+  _v.GetDouble((string)store.GetValue(iter, 38)) ).ToString(),2),
		_v.formatString(( _v.GetDouble((string)store.GetValue(iter, 34))+  _v.GetDouble((string)store.GetValue(iter, 39)) ).ToString(),2),
		_v.formatString(( _v.GetDouble((string)store.GetValue(iter, 35))+  _v.GetDouble((string)store.GetValue(iter, 40)) ).ToString(),2),
		_v.formatString(( _v.GetDouble((string)store.GetValue(iter, 36))+  _v.GetDouble((string)store.GetValue(iter, 41)) ).ToString(),2)
					);
			
			// The labour panel gets the norm, quantity per hour, quantity per shift and total
			// hours.
			trudwidget1.setValue(
					(string)store.GetValue(iter, 8),
					(string)store.GetValue(iter, 46),
					(string)store.GetValue(iter, 47),
					(string)store.GetValue(iter, 9)
					);
					
			// Shows the third '@' field of the analysis source with '|' displayed as ' / '. A
			// source with fewer than three '@' fields throws here and ends in the catch.
			label13.Text = ((string)store.GetValue(iter, 43)).Split('@')[2].Replace("|"," / ");
			}else{
			
			// Sections have no own analysis, so the editor is disabled and the unit values are
			// shown as zeros.
			anawidget2.enable(false);
			edcwidget1.setValuesInRow("0.00", "0.00", "0.00", "0.00", "0.00", "0.00", "0.00", "0.00", "0.00", "0.00", "0.00");
			edcwidget2.setValuesInNode( 
					(string)store.GetValue(iter, 42),
					(string)store.GetValue(iter, 21),
					(string)store.GetValue(iter, 22),
					(string)store.GetValue(iter, 23),
					(string)store.GetValue(iter, 24),
					(string)store.GetValue(iter, 25),
					(string)store.GetValue(iter, 26),
					(string)store.GetValue(iter, 27),
					(string)store.GetValue(iter, 28),
					(string)store.GetValue(iter, 29),
					(string)store.GetValue(iter, 30),(string)store.GetValue(iter, 42),
		
		_v.formatString((_v.GetDouble((string)store.GetValue(iter, 33))+_v.GetDouble((string)store.GetValue(iter, 38)) ).ToString(),2),
		_v.formatString(( _v.GetDouble((string)store.GetValue(iter, 34))+  _v.GetDouble((string)store.GetValue(iter, 39)) ).ToString(),2),
		_v.formatString(( _v.GetDouble((string)store.GetValue(iter, 35)) + _v.GetDouble((string)store.GetValue(iter, 40)) ).ToString(),2),
		_v.formatString(( _v.GetDouble((string)store.GetValue(iter, 36))+  _v.GetDouble((string)store.GetValue(iter, 41))  ).ToString(),2)
					);
			
			// For a section only its summed labour hours are shown.
			trudwidget1.setValue(
					(string)store.GetValue(iter, 9)
					);
			}
			
			// Markup is turned on so the bold tags in label6 are rendered.
			label6.UseMarkup=true;
						
		}
		
		}catch{
			
			label6.Text = "<b>-   </b>";
			label6.UseMarkup=true;
		}
	}
	
	/// <summary>
	/// profitDefiniton changes only on OK. The store is recalculated fully and marked edited
	/// whatever the response, including after an exception.
	/// </summary>
	protected virtual void OnJumpToAction1Activated (object sender, System.EventArgs e)
	{
	//МАРЖ Задаване
		
		profitDialog dialog = new profitDialog(profitDefiniton);
		
		try{
			if ((ResponseType)dialog.Run () == ResponseType.Ok)
			{
				profitDefiniton = dialog.profitDefiniton;
			}
			dialog.Destroy();
			
			_io.file.editStatus(true);
			
			calc.fullUpdate(profitDefiniton);
			
			_io.file.editStatus(true);
			
		} catch{
			dialog.Destroy();
			
			_io.file.editStatus(true);
			
			calc.fullUpdate(profitDefiniton);
			
			_io.file.editStatus(true);
		}
	}
	
	protected virtual void OnExecuteActionActivated (object sender, System.EventArgs e)
	{
		calc.fullUpdate(profitDefiniton);
		_edit.pathRefresh(numberDefinition);
	}
	
	/// <summary>
	/// Recalculating and renumbering first keeps saved totals and numbers in step with the tree.
	/// </summary>
	protected virtual void OnSaveActionActivated (object sender, System.EventArgs e)
	{
		calc.fullUpdate(profitDefiniton);
		_edit.pathRefresh(numberDefinition);
		_io.file.save(profitDefiniton, numberDefinition, projName, projType, projRZP, projDesc, projVaz, projAuth,additionalDefiniton);
	}
	
	protected virtual void OnSaveAsActionActivated (object sender, System.EventArgs e)
	{
		calc.fullUpdate(profitDefiniton);
		_edit.pathRefresh(numberDefinition);
		_io.file.saveAs(profitDefiniton, numberDefinition, projName, projType, projRZP, projDesc, projVaz, projAuth,additionalDefiniton);
	}
	
	/// <summary>
	/// The current tree is recalculated before newFile receives the settings.
	/// </summary>
	protected virtual void OnNewActionActivated (object sender, System.EventArgs e)
	{
		calc.fullUpdate(profitDefiniton);
		_edit.pathRefresh(numberDefinition);
		_io.file.newFile(profitDefiniton, numberDefinition, projName, projType, projRZP, projDesc, projVaz, projAuth,additionalDefiniton);
	}
	
	/// <summary>
	/// After open, numbering, profit, descriptive fields and the additional-cost definition are
	/// copied from _io.file. The tree is then recalculated with the loaded profit definition.
	/// </summary>
	protected virtual void OnOpenActionActivated (object sender, System.EventArgs e)
	{
		calc.fullUpdate(profitDefiniton);
		_edit.pathRefresh(numberDefinition);
		_io.file.open(profitDefiniton, numberDefinition, projName, projType, projRZP, projDesc, projVaz, projAuth,additionalDefiniton);
		
		numberDefinition = _io.file.projNumb;
		profitDefiniton = _io.file.projProfit;
		
		projName = _io.file.projName;
		projType = _io.file.projType;
		projRZP = _io.file.projRZP;
		projDesc = _io.file.projDesc;
		projVaz = _io.file.projVaz;
		projAuth = _io.file.projAuth;
		additionalDefiniton = _io.file.projDop;
		
		calc.fullUpdate(profitDefiniton);
		_edit.pathRefresh(numberDefinition);
	}
	
	/// <summary>
	/// Quits as closing the window does, with the layout and edited-project saves of OnDeleteEvent.
	/// </summary>
	protected virtual void OnQuitActionActivated (object sender, System.EventArgs e)
	{
		OnDeleteEvent (sender, new DeleteEventArgs ());
	}
		
	protected virtual void OnDefsToggled (object sender, System.EventArgs e)
	{
		// The table-selection bar follows the toggle action's state.
		hbox4.Visible = indexAction1.Active;

		treeview3.QueueDraw();
	}
		
	/// <summary>
	/// After a report in which a resource was replaced, recalculates and marks the project edited,
	/// as after dReplace.
	/// </summary>
	void reportDone (reports.r rep)
	{
		if (!rep.replaced)
			return;
		calc.fullUpdate(profitDefiniton);
		_io.file.editStatus(true);
	}

	/// <summary>
	/// Menu reports recalculate and renumber first, then build reports.r over the whole store with
	/// a category key. The report object is not kept.
	/// </summary>
	protected virtual void OnAction14Activated (object sender, System.EventArgs e)
	{
		calc.fullUpdate(profitDefiniton);
		_edit.pathRefresh(numberDefinition);

		reports.r rep = new reports.r(store, "trd");
		reportDone(rep);
	}
	
	protected virtual void OnAction13Activated (object sender, System.EventArgs e)
	{
		calc.fullUpdate(profitDefiniton);
		_edit.pathRefresh(numberDefinition);

		reports.r rep = new reports.r(store, "mtr");
		reportDone(rep);
	}

	protected virtual void OnAction15Activated (object sender, System.EventArgs e)
	{
		calc.fullUpdate(profitDefiniton);
		_edit.pathRefresh(numberDefinition);

		reports.r rep = new reports.r(store, "mhn");
		reportDone(rep);
	}

	protected virtual void OnAction16Activated (object sender, System.EventArgs e)
	{
		calc.fullUpdate(profitDefiniton);
		_edit.pathRefresh(numberDefinition);

		reports.r rep = new reports.r(store, "usl");
		reportDone(rep);
	}

/// <summary>
/// Summary of the whole project, with direct, additional and profit-inclusive amounts per category.
/// </summary>
protected virtual void OnAction19Activated (object sender, System.EventArgs e)
	{
		calc.fullUpdate(profitDefiniton);
		_edit.pathRefresh(numberDefinition);
		
		double
		POSV = 0, 
		PMAG = 0,
		PDOP = 0, 
		PDOPMAG = 0, 
		PMKA0 = 0, 
		PMKA1 = 0, 
		PMKA2 = 0, 
		PMKA3 = 0, 
		PMKA4 = 0,
		PMKA5 = 0,
		PMKA6 = 0,
		PMKA7 = 0,
		PMKA8 = 0,
		PMKA9 = 0,
		PMKA10 = 0,
		POZ_TOTAL = 0;
		
		string MARGE = "";
		
		// The margin text comes from the '@'-separated field whose index is given by the first
		// field when that is "1", "2" or "3". Otherwise it stays empty.
		if(profitDefiniton.Split('@')[0] == "1") MARGE = profitDefiniton.Split('@')[1]; 
		if(profitDefiniton.Split('@')[0] == "2") MARGE = profitDefiniton.Split('@')[2];
		if(profitDefiniton.Split('@')[0] == "3") MARGE = profitDefiniton.Split('@')[3];
		
		TreeIter iter;
		store.GetIterFirst(out iter);
		int i = 0;
		// Only top-level rows are read. After fullUpdate they already hold their subtree totals,
		// so nested rows are not counted twice.
		while(i<store.IterNChildren()){
		store.IterNthChild(out iter, i);
		
		// Per category, direct finals come from columns 22-25, additional finals from 27-30, and
		// the profit-inclusive total from 42.
		POSV = POSV + _v.GetDouble((string)store.GetValue(iter, 22));
		PMAG = PMAG + _v.GetDouble((string)store.GetValue(iter, 23));
		PDOP = PDOP + _v.GetDouble((string)store.GetValue(iter, 24));
		PDOPMAG = PDOPMAG + _v.GetDouble((string)store.GetValue(iter, 25));
		
		PMKA5 = PMKA5 + _v.GetDouble((string)store.GetValue(iter, 27));
		PMKA6 = PMKA6 + _v.GetDouble((string)store.GetValue(iter, 28));
		PMKA7 = PMKA7 + _v.GetDouble((string)store.GetValue(iter, 29));
		PMKA8 = PMKA8 + _v.GetDouble((string)store.GetValue(iter, 30));
		
		POZ_TOTAL = POZ_TOTAL + _v.GetDouble((string)store.GetValue(iter, 42));
		
		i++;
		}
		
		// Example: labour 100 direct and 10 additional give PMKA1 110. PMKA0 totals direct, PMKA4
		// totals additional, and PMKA10 totals both over all four categories.
		PMKA0 = POSV + PMAG + PDOP + PDOPMAG;
		PMKA4 = PMKA5 + PMKA6 + PMKA7 + PMKA8;
		PMKA1 = POSV + PMKA5;
		PMKA2 = PMAG + PMKA6;
		PMKA3 = PDOP + PMKA7;
		PMKA9 = PDOPMAG + PMKA8;
		PMKA10 = PMKA1 + PMKA2 + PMKA3 + PMKA9;
		
		// The summary dialog runs modally and is destroyed once it closes.
		EstimatorCP01.summary sm = new EstimatorCP01.summary();
		sm.setPreki( _v.formatString(POSV.ToString(),2), _v.formatString(PMAG.ToString(),2), 
			_v.formatString(PDOP.ToString(),2), _v.formatString(PDOPMAG.ToString(),2), _v.formatString(PMKA0.ToString(),2));
		sm.setDop(_v.formatString(PMKA5.ToString(),2), _v.formatString(PMKA6.ToString(),2), 
			_v.formatString(PMKA7.ToString(),2), _v.formatString(PMKA8.ToString(),2), _v.formatString(PMKA4.ToString(),2) );
		sm.setSum(_v.formatString(PMKA1.ToString(),2), _v.formatString(PMKA2.ToString(),2), 
			_v.formatString(PMKA3.ToString(),2), _v.formatString(PMKA9.ToString(),2), _v.formatString(PMKA10.ToString(),2));
		sm.setProfit(_v.formatString(POZ_TOTAL.ToString(),2), MARGE);
		sm.Run();
		sm.Destroy();
	}
	
	protected virtual void OnAction20Activated (object sender, System.EventArgs e)
	{
		_edit.copyAna();
	}	
	
	protected virtual void OnButton137Clicked (object sender, System.EventArgs e)
	{
		// The table editor returns the new selection for the current path, and the columns are
		// reformatted with it. Cancel returns "" and keeps the layout as it was.
		string sel = defTable.editCurrentTable(defPath, defStore);
		if(sel != "") defSel = sel;
		defTable.reformat(defSel);
	}
	
	/// <summary>
	/// Only entries below a group (paths containing ':') become the current layout. Choosing a
	/// top-level entry puts the combobox back on the previous defPath.
	/// </summary>
	protected virtual void OnCombobox1Changed (object sender, System.EventArgs e)
	{
		TreeIter iter;
		if(!combobox1.GetActiveIter (out iter))
			return;
		
		if(defStore.GetPath(iter).ToString().Contains(":"))
		{
		defSel = (string)defStore.GetValue (iter, 2);
		defPath = defStore.GetPath (iter).ToString();
		defTable.reformat(defSel);
		}else{
		
		TreePath path = new TreePath (defPath);
		defStore.GetIter (out iter, path);
		combobox1.SetActiveIter(iter); 
		}
	}
	
	
	
	protected virtual void OnAction21Toggled (object sender, System.EventArgs e)
	{
		// Tree colouring is switched through defTable. Turning it off reformats the columns, and
		// hiding then showing treeview3 forces it to redraw.
		defTable.renderTree = Action21.Active;
		if(defTable.renderTree == false) {defTable.reformat(defSel);}
		treeview3.Visible = false; 
		treeview3.Visible = true; 
	}
	
	protected virtual void OnFindAndReplaceActionActivated (object sender, System.EventArgs e)
	{
		// Recalculates before the replace dialog and again afterwards, because replacing a
		// resource changes prices.
		calc.fullUpdate(profitDefiniton);
		
		dReplace dialog = new dReplace(store, treeview3, this);
		dialog.Run();
		dialog.Destroy();
		calc.fullUpdate(profitDefiniton);
		_io.file.editStatus(true);
	}
	
	/// <summary>
	/// Exports the main table to an .xls file, with all columns or by a table layout. The title
	/// names the sheet, so empty project fields give way to the program's name and "КСС".
	/// </summary>
	protected virtual void OnConvertActionActivated (object sender, System.EventArgs e)
	{
		exportToXLS.ExportContainer export = new exportToXLS.ExportContainer();
		export.mainExport.Run(store, defStore, projAuth != "" ? projAuth : new info().programName,
			projName != "" ? projName : "КСС", defPath);
	}
	
	protected virtual void OnAction23Activated (object sender, System.EventArgs e)
	{
		// The numbering model is taken whatever the dialog returned, and the tree is then
		// recalculated, renumbered and marked edited.
		dNumeration dialog = new dNumeration(numberDefinition);
		dialog.Run();
		
		numberDefinition = dialog.model;
		
		dialog.Destroy();
		calc.fullUpdate(profitDefiniton);
		_edit.pathRefresh(numberDefinition);
		_io.file.editStatus(true);
	}

	/// <summary>
	/// Connected before the default handler, so the right-button press is seen before the tree view
	/// handles it. Only single presses of button 3 open the popup.
	/// </summary>
	[GLib.ConnectBefore]
	protected virtual void OnTreeview3ButtonPressEvent (object o, Gtk.ButtonPressEventArgs args)
	{
	
		if(args.Event.Type == Gdk.EventType.ButtonPress && args.Event.Button == 3) _popup.showPopup();
	}
	
	protected virtual void OnAction33Activated (object sender, System.EventArgs e)
	{
		treeview3.Selection.UnselectAll();
	}
	
	protected virtual void OnButton139Clicked (object sender, System.EventArgs e)
	{
		// Clearing the action lets OnDefsToggled hide the bar, so the action state and the bar
		// stay in sync.
		indexAction1.Active = false;
	}
	
	protected virtual void OnAction35Activated (object sender, System.EventArgs e)
	{
		// Descriptive fields change only on OK. The dialog is destroyed on every path.
		dInfo dialog = new dInfo(projName, projType, projRZP, projDesc, projVaz, projAuth);
		try{
			if ((ResponseType)dialog.Run () == ResponseType.Ok)
			{
				projName = dialog.projName;
				projType = dialog.projType;
				projRZP = dialog.projRZP;
				projDesc = dialog.projDesc;
				projVaz = dialog.projVaz;
				projAuth = dialog.projAuth;
				_io.file.editStatus(true);
			}
			dialog.Destroy();
		} catch{
			dialog.Destroy();
		}
	}
	
	/// <summary>
	/// On OK the four category values are applied to existing rows through
	/// _edit.replaceDopalnitelni, and the combined string is kept for new rows. No recalculation
	/// runs here.
	/// </summary>
	protected virtual void OnJumpToAction2Activated (object sender, System.EventArgs e)
	{
		dDopDef dialog = new dDopDef(additionalDefiniton);
		try{
			if ((ResponseType)dialog.Run () == ResponseType.Ok)
			{
				
				_edit.replaceDopalnitelni(dialog.trd, dialog.mtr, dialog.mhn, dialog.usl);
				
				
				additionalDefiniton = dialog.dop;
				_io.file.editStatus(true);
			}
			dialog.Destroy();
		} catch{
			dialog.Destroy();
		}
	}
	
	/// <summary>
	/// Rows can be reordered by dragging, so a drop can move a row between sections. A full
	/// recalculation and renumbering follow every drag, so the saved paths follow the tree.
	/// </summary>
	[GLib.ConnectBefore]
	protected virtual void OnTreeview3DragEnd (object o, Gtk.DragEndArgs args)
	{
		calc.fullUpdate(profitDefiniton);
		_edit.pathRefresh(numberDefinition);
		_io.file.editStatus(true);
	}
	
	/// <summary>
	/// Applies the analysis as it stands, without refreshing the widget first. The row is
	/// recalculated and selectRow reloads the panels.
	/// </summary>
	protected void OnButton501Clicked (object sender, System.EventArgs e)
	{
		TreeIter iter;
		
		if(treeview3.Selection.GetSelected(out iter) && (string)store.GetValue(iter, 43) != "раздел"){
			
			store.SetValue(iter, 43, anawidget2.getSource());
			calc.updateRow(iter, profitDefiniton, false);
			calc.shortUpdate(iter);
			
			_io.file.editStatus(true);
			selectRow();
		}
	}
	
	protected virtual void OnTogglebutton1Toggled (object sender, System.EventArgs e)
	{
		if(togglebutton1.Active) selectTabs("an");
	}
	
	protected void OnTogglebutton2Toggled (object sender, System.EventArgs e)
	{
		if(togglebutton2.Active) selectTabs("ed");
	}
	
	protected void OnTogglebutton3Toggled (object sender, System.EventArgs e)
	{
		if(togglebutton3.Active) selectTabs("kr");
	}
	
	protected void OnTogglebutton4Toggled (object sender, System.EventArgs e)
	{
		if(togglebutton4.Active) selectTabs("ob");
	}
	
	protected void OnAction36Activated (object sender, System.EventArgs e)
	{
		// Recalculates unit values only.
		calc.updateAn();
	}
	
	protected void OnAction39Activated (object sender, System.EventArgs e)
	{
		TreeIter iter;
		
		if(treeview3.Selection.GetSelected(out iter)){
			
			// Unit values are refreshed first, so the selected row is recomputed from current
			// analysis data.
			calc.updateAn();
			
			calc.updateRow(iter, profitDefiniton, true);
		}
	}
	
	protected void OnAction38Activated (object sender, System.EventArgs e)
	{
		TreeIter iter;
		
		if(treeview3.Selection.GetSelected(out iter)){

			// Recalculation continues from the selected row only.
			calc.shortUpdate(iter);
		}
	}
	
	protected void OnAction37Activated (object sender, System.EventArgs e)
	{
		calc.fullUpdate( profitDefiniton);
	}

	protected void OnButton19Clicked (object sender, System.EventArgs e)
	{
		// The level buttons 0-5 expand the outline to that depth, and button18 (' ... ') passes 6.
		_outline.expandLavel(0);
	}

	protected void OnButton13Clicked (object sender, System.EventArgs e)
	{
		_outline.expandLavel(1);
	}

	protected void OnButton14Clicked (object sender, System.EventArgs e)
	{
		_outline.expandLavel(2);
	}

	protected void OnButton15Clicked (object sender, System.EventArgs e)
	{
		_outline.expandLavel(3);
	}

	protected void OnButton16Clicked (object sender, System.EventArgs e)
	{
		_outline.expandLavel(4);
	}

	protected void OnButton17Clicked (object sender, System.EventArgs e)
	{
		_outline.expandLavel(5);
	}

	protected void OnButton18Clicked (object sender, System.EventArgs e)
	{
		_outline.expandLavel(6);
	}

	protected void OnButton20Clicked (object sender, System.EventArgs e)
	{
		// Jumps to the tree path typed in entry3, which defaults to "0:0".
		_outline.goToPath(entry3.Text);
	}

	protected void OnIndentActionToggled (object sender, System.EventArgs e)
	{
		// Flips the bar rather than reading indentAction.Active. button140 clears the action,
		// which fires this handler again and hides the bar.
		hbox5.Visible = ! hbox5.Visible;
		treeview3.QueueDraw();
		treeview3.GrabFocus();
	}

	protected void OnButton140Clicked (object sender, System.EventArgs e)
	{
		indentAction.Active = false;
	}

	protected void OnDndMultipleAction1Toggled (object sender, System.EventArgs e)
	{
		// The reports bar follows the toggle action, and button141 clears the action to close it.
		hbox6.Visible = dndMultipleAction1.Active;
		treeview3.QueueDraw();
	}

	protected void OnButton141Clicked (object sender, System.EventArgs e)
	{
		dndMultipleAction1.Active = false;
	}

	protected void OnButton21Clicked (object sender, System.EventArgs e)
	{
		// The bar's report buttons build reports without recalculating first, unlike the menu
		// versions.
		reports.r rep = new reports.r(store, "trd");
		reportDone(rep);
	}

	protected void OnConvertAction5Toggled (object sender, System.EventArgs e)
	{
		// Flips the export bar on each toggle of convertAction5.
		hbox7.Visible = !hbox7.Visible;
		treeview3.QueueDraw();
	}

	protected void OnButton29Clicked (object sender, System.EventArgs e)
	{
		// Clearing the action flips the export bar off, as button141 closes the reports bar.
		convertAction5.Active = false;
	}

	protected void OnButton26Clicked (object sender, System.EventArgs e)
	{
		// Exports the analyses from the selected row or branch through copyAnaToExcel.
		reports.copyAnaToExcel rep = new reports.copyAnaToExcel(store, treeview3, statusbar1);
		rep._exportFromSelectedIter();
	}

	protected void OnButton27Clicked (object sender, System.EventArgs e)
	{
		// Exports the analyses of every row.
		reports.copyAnaToExcel rep = new reports.copyAnaToExcel(store, treeview3, statusbar1);
		rep.exportAnaAll();
	}

	protected void OnButton30Clicked (object sender, System.EventArgs e)
	{
		// Copies the estimate with all columns.
		reports.copyCalcToExcel rep = new reports.copyCalcToExcel(store, treeview3, statusbar1);
		rep.exportAllColumns();
	}

	protected void OnButton28Clicked (object sender, System.EventArgs e)
	{
		reports.copyCalcToExcel rep = new reports.copyCalcToExcel(store, treeview3, statusbar1);
		// Copies the estimate with only the columns of the current layout, and writes that
		// selection string to the console.
		rep.customExport(defSel);
		System.Console.WriteLine(defSel);
	}

	protected void OnButton22Clicked (object sender, System.EventArgs e)
	{
		reports.r rep = new reports.r(store, "mtr");
		reportDone(rep);
	}

	protected void OnButton23Clicked (object sender, System.EventArgs e)
	{
		reports.r rep = new reports.r(store, "mhn");
		reportDone(rep);
	}

	protected void OnButton24Clicked (object sender, System.EventArgs e)
	{
		reports.r rep = new reports.r(store, "usl");
		reportDone(rep);
	}
	
	protected void OnHelpActionActivated (object sender, System.EventArgs e)
	{
		// Opens the documentation page in the system's default handler for web addresses.
		System.Diagnostics.Process.Start ("http://helpdesk.example/documentation");
	}
	
	protected void OnAction11Activated (object sender, System.EventArgs e)
	{
		System.Diagnostics.Process.Start ("http://helpdesk.example/");
	}
	
	protected void OnAction47Activated (object sender, System.EventArgs e)
	{
		System.Diagnostics.Process.Start ("http://helpdesk.example/releases/");
	}
	
	protected void OnAction48Activated (object sender, System.EventArgs e)
	{
		System.Diagnostics.Process.Start ("http://helpdesk.example/discussions/");
	}
}
