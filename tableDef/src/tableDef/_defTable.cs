/*
 * Builds the column layout of a GTK tree view from a stored text pattern and edits the definitions
 * behind those patterns. The constructor ties 48 pre-built column and renderer pairs to fixed
 * model column indices 0 to 47, gives them default titles and attaches one shared colouring
 * callback. reformat is the usual entry point. It strips every column from the view, then for each
 * entry in the pattern it inserts the matching column at that entry's position (reorderColumns)
 * and applies the entry's title, widths, alignment, weight and colour (setColumntFormat). The
 * renderTree flag switches the colouring callback between a dark tree style and a plain style with
 * grey group rows. editCurrentTable opens a defTables dialog on one row of a separate definitions
 * store and writes the result back to it.
 */
using System;
using Gtk;

namespace tableDef {
    public class _defTable {
	    // ---------------------------------------------------
		// tree elements;
		private TreeStore store;
		private TreeView  tree;
		// tableVisibility columns
		public TreeViewColumn chkCol = new TreeViewColumn();
		public TreeViewColumn indCol = new TreeViewColumn();
		public TreeViewColumn nmrCol = new TreeViewColumn();
		public TreeViewColumn opiCol = new TreeViewColumn();
		public TreeViewColumn nmeCol = new TreeViewColumn();
		public TreeViewColumn mkaCol = new TreeViewColumn();
		public TreeViewColumn kvoCol = new TreeViewColumn();
		public TreeViewColumn belCol = new TreeViewColumn();
        public TreeViewColumn _nvrCol = new TreeViewColumn();
		public TreeViewColumn nvrCol = new TreeViewColumn();
		
		public TreeViewColumn _prkCol = new TreeViewColumn();
		public TreeViewColumn _trdCol = new TreeViewColumn();
		public TreeViewColumn _mtrCol = new TreeViewColumn();
		public TreeViewColumn _mhnCol = new TreeViewColumn();
		public TreeViewColumn _uslCol = new TreeViewColumn();
		public TreeViewColumn _dopCol = new TreeViewColumn();
		public TreeViewColumn _trdDCol = new TreeViewColumn();
		public TreeViewColumn _mtrDCol = new TreeViewColumn();
		public TreeViewColumn _mhnDCol = new TreeViewColumn();
		public TreeViewColumn _uslDCol = new TreeViewColumn();
		public TreeViewColumn _sumCol = new TreeViewColumn();
		
		public TreeViewColumn prkCol = new TreeViewColumn();
		public TreeViewColumn trdCol = new TreeViewColumn();
		public TreeViewColumn mtrCol = new TreeViewColumn();
		public TreeViewColumn mhnCol = new TreeViewColumn();
		public TreeViewColumn uslCol = new TreeViewColumn();
		public TreeViewColumn dopCol = new TreeViewColumn();
		public TreeViewColumn trdDCol = new TreeViewColumn();
		public TreeViewColumn mtrDCol = new TreeViewColumn();
		public TreeViewColumn mhnDCol = new TreeViewColumn();
		public TreeViewColumn uslDCol = new TreeViewColumn();
		public TreeViewColumn sumCol = new TreeViewColumn();

		public TreeViewColumn prkPCol = new TreeViewColumn();
		public TreeViewColumn trdPCol = new TreeViewColumn();
		public TreeViewColumn mtrPCol = new TreeViewColumn();
		public TreeViewColumn mhnPCol = new TreeViewColumn();
		public TreeViewColumn uslPCol = new TreeViewColumn();
		public TreeViewColumn dopPCol = new TreeViewColumn();
		public TreeViewColumn trdDPCol = new TreeViewColumn();
		public TreeViewColumn mtrDPCol = new TreeViewColumn();
		public TreeViewColumn mhnDPCol = new TreeViewColumn();
		public TreeViewColumn uslDPCol = new TreeViewColumn();
		public TreeViewColumn sumPCol = new TreeViewColumn();

        public TreeViewColumn analizCol = new TreeViewColumn();

		public TreeViewColumn pathCol = new TreeViewColumn();
		
		public TreeViewColumn edcPCol = new TreeViewColumn();

		public TreeViewColumn NI1Col = new TreeViewColumn();
		public TreeViewColumn NI8Col = new TreeViewColumn();
	    // ---------------------------------------------------
		// tableVisibility cells;
		public CellRendererText chkCell = new CellRendererText();  
		public CellRendererText indCell = new CellRendererText();
		public CellRendererText nmrCell = new CellRendererText();
		public CellRendererText opiCell = new CellRendererText();
		public CellRendererText nmeCell = new CellRendererText();
		public CellRendererText mkaCell = new CellRendererText();
		public CellRendererText kvoCell = new CellRendererText();
		public CellRendererText belCell = new CellRendererText(); 
		public CellRendererText _nvrCell = new CellRendererText();
		public CellRendererText nvrCell = new CellRendererText();
		
		public CellRendererText _prkCell = new CellRendererText();
		public CellRendererText _trdCell = new CellRendererText();
		public CellRendererText _mtrCell = new CellRendererText();
		public CellRendererText _mhnCell = new CellRendererText();
		public CellRendererText _uslCell = new CellRendererText();
		public CellRendererText _dopCell = new CellRendererText();
		public CellRendererText _trdDCell = new CellRendererText();
		public CellRendererText _mtrDCell = new CellRendererText();
		public CellRendererText _mhnDCell = new CellRendererText();
		public CellRendererText _uslDCell = new CellRendererText();
		public CellRendererText _sumCell = new CellRendererText();
		
		public CellRendererText prkCell = new CellRendererText();
		public CellRendererText trdCell = new CellRendererText();
		public CellRendererText mtrCell = new CellRendererText();
		public CellRendererText mhnCell = new CellRendererText();
		public CellRendererText uslCell = new CellRendererText();
		public CellRendererText dopCell = new CellRendererText();
		public CellRendererText trdDCell = new CellRendererText();
		public CellRendererText mtrDCell = new CellRendererText();
		public CellRendererText mhnDCell = new CellRendererText();
		public CellRendererText uslDCell = new CellRendererText();
		public CellRendererText sumCell = new CellRendererText();

		public CellRendererText prkPCell = new CellRendererText();
		public CellRendererText trdPCell = new CellRendererText();
		public CellRendererText mtrPCell = new CellRendererText();
		public CellRendererText mhnPCell = new CellRendererText();
		public CellRendererText uslPCell = new CellRendererText();
		public CellRendererText dopPCell = new CellRendererText();
		public CellRendererText trdDPCell = new CellRendererText();
		public CellRendererText mtrDPCell = new CellRendererText();
		public CellRendererText mhnDPCell = new CellRendererText();
		public CellRendererText uslDPCell = new CellRendererText();
		public CellRendererText sumPCell = new CellRendererText();

        public CellRendererText analizCell = new CellRendererText();
        public CellRendererText pathCell = new CellRendererText();

		public CellRendererText edcPCell = new CellRendererText();

		public CellRendererText NI1Cell = new CellRendererText();
		public CellRendererText NI8Cell = new CellRendererText();

	    // ---------------------------------------------------
		public bool renderTree = false;

		/// <summary>
		/// The store must have at least 48 columns, because the cells are bound to indices up to
		/// 47. Column 1 must hold strings or null, since RenderShifar casts it to string for every
		/// row.
		/// </summary>
		public _defTable( TreeStore _store, TreeView _tree ) {
			// set all calls for treeview -----------------------
			chkCol.PackStart(chkCell, true);
			indCol.PackStart(indCell, true);
			nmrCol.PackStart(nmrCell, true);
			opiCol.PackStart(opiCell, true);
			nmeCol.PackStart(nmeCell, true); 			
			mkaCol.PackStart(mkaCell, true);
			kvoCol.PackStart(kvoCell, true);
			belCol.PackStart(belCell, true);
			_nvrCol.PackStart(_nvrCell, true);
			nvrCol.PackStart(nvrCell, true);
			
			_prkCol.PackStart(_prkCell, true);
			_trdCol.PackStart(_trdCell, true);
			_mtrCol.PackStart(_mtrCell, true);
			_mhnCol.PackStart(_mhnCell, true);
			_uslCol.PackStart(_uslCell, true);
			_dopCol.PackStart(_dopCell, true);
			_trdDCol.PackStart(_trdDCell, true);
			_mtrDCol.PackStart(_mtrDCell, true);
			_mhnDCol.PackStart(_mhnDCell, true);
			_uslDCol.PackStart(_uslDCell, true);
			_sumCol.PackStart(_sumCell, true);
			
			prkCol.PackStart(prkCell, true);
			trdCol.PackStart(trdCell, true);
			mtrCol.PackStart(mtrCell, true);
			mhnCol.PackStart(mhnCell, true);
			uslCol.PackStart(uslCell, true);
			dopCol.PackStart(dopCell, true);
			trdDCol.PackStart(trdDCell, true);
			mtrDCol.PackStart(mtrDCell, true);
			mhnDCol.PackStart(mhnDCell, true);
			uslDCol.PackStart(uslDCell, true);
			sumCol.PackStart(sumCell, true);
			
			prkPCol.PackStart(prkPCell, true);
			trdPCol.PackStart(trdPCell, true);
			mtrPCol.PackStart(mtrPCell, true);
			mhnPCol.PackStart(mhnPCell, true);
			uslPCol.PackStart(uslPCell, true);
			dopPCol.PackStart(dopPCell, true);
			trdDPCol.PackStart(trdDPCell, true);
			mtrDPCol.PackStart(mtrDPCell, true);
			mhnDPCol.PackStart(mhnDPCell, true);
			uslDPCol.PackStart(uslDPCell, true);
			sumPCol.PackStart(sumPCell, true);
			
            analizCol.PackStart(analizCell, true);
            pathCol.PackStart(pathCell, true);
			
			edcPCol.PackStart(edcPCell, true);

			NI1Col.PackStart(NI1Cell, true);
			NI8Col.PackStart(NI8Cell, true);
			// ------------------------------------------
			chkCol.AddAttribute(chkCell, "text",0);
			indCol.AddAttribute(indCell, "text",1);
			nmrCol.AddAttribute(nmrCell, "text",2);
			opiCol.AddAttribute(opiCell, "text",3);
			nmeCol.AddAttribute(nmeCell, "text",4);
			mkaCol.AddAttribute(mkaCell, "text",5);
			kvoCol.AddAttribute(kvoCell, "text",6);
			belCol.AddAttribute(belCell, "text",7);
			_nvrCol.AddAttribute(_nvrCell, "text",8);
			nvrCol.AddAttribute(nvrCell, "text",9);

			_prkCol.AddAttribute(_prkCell, "text",10);
			_trdCol.AddAttribute(_trdCell, "text",11);
			_mtrCol.AddAttribute(_mtrCell, "text",12);
			_mhnCol.AddAttribute(_mhnCell, "text",13);
			_uslCol.AddAttribute(_uslCell, "text",14);
			_dopCol.AddAttribute(_dopCell, "text",15);
			_trdDCol.AddAttribute(_trdDCell, "text",16);
			_mtrDCol.AddAttribute(_mtrDCell, "text",17);
			_mhnDCol.AddAttribute(_mhnDCell, "text",18);
			_uslDCol.AddAttribute(_uslDCell, "text",19);
			_sumCol.AddAttribute(_sumCell, "text",20);
			
			prkCol.AddAttribute(prkCell, "text",21);
			trdCol.AddAttribute(trdCell, "text",22);
			mtrCol.AddAttribute(mtrCell, "text",23);
			mhnCol.AddAttribute(mhnCell, "text",24);
			uslCol.AddAttribute(uslCell, "text",25);
			dopCol.AddAttribute(dopCell, "text",26);
			trdDCol.AddAttribute(trdDCell, "text",27);
			mtrDCol.AddAttribute(mtrDCell, "text",28);
			mhnDCol.AddAttribute(mhnDCell, "text",29);
			uslDCol.AddAttribute(uslDCell, "text",30);
			sumCol.AddAttribute(sumCell, "text",31);
			
			prkPCol.AddAttribute(prkPCell, "text",32);
			trdPCol.AddAttribute(trdPCell, "text",33);
			mtrPCol.AddAttribute(mtrPCell, "text",34);
			mhnPCol.AddAttribute(mhnPCell, "text",35);
			uslPCol.AddAttribute(uslPCell, "text",36);
			dopPCol.AddAttribute(dopPCell, "text",37);
			trdDPCol.AddAttribute(trdDPCell, "text",38);
			mtrDPCol.AddAttribute(mtrDPCell, "text",39);
			mhnDPCol.AddAttribute(mhnDPCell, "text",40);
			uslDPCol.AddAttribute(uslDPCell, "text",41);
			sumPCol.AddAttribute(sumPCell, "text",42);
			
            analizCol.AddAttribute(analizCell, "text",43);
            pathCol.AddAttribute(pathCell, "text",44);

			edcPCol.AddAttribute(edcPCell, "text",45);

			NI1Col.AddAttribute(NI1Cell, "text",46);
			NI8Col.AddAttribute(NI8Cell, "text",47);
			
			// -------------------------------------------
			_tree.Model = _store;
			this.formatTable();
			store = _store;
			tree = _tree;
			
			// Every column except chkCol and indCol gets the colouring callback, so those two
			// always draw with their renderer's own settings.
			nmrCol.SetCellDataFunc(nmrCell, this.RenderShifar);
			opiCol.SetCellDataFunc(opiCell, this.RenderShifar); 
			nmeCol.SetCellDataFunc(nmeCell, this.RenderShifar);
			mkaCol.SetCellDataFunc(mkaCell, this.RenderShifar);
			kvoCol.SetCellDataFunc(kvoCell, this.RenderShifar);
			belCol.SetCellDataFunc(belCell, this.RenderShifar);
			_nvrCol.SetCellDataFunc(_nvrCell, this.RenderShifar);
			nvrCol.SetCellDataFunc(nvrCell, this.RenderShifar);
			
			_prkCol.SetCellDataFunc(_prkCell, this.RenderShifar);
			_trdCol.SetCellDataFunc(_trdCell, this.RenderShifar);
			_mtrCol.SetCellDataFunc(_mtrCell, this.RenderShifar);
			_mhnCol.SetCellDataFunc(_mhnCell, this.RenderShifar);
			_uslCol.SetCellDataFunc(_uslCell, this.RenderShifar);
			_dopCol.SetCellDataFunc(_dopCell, this.RenderShifar);
			_trdDCol.SetCellDataFunc(_trdDCell, this.RenderShifar);
			_mtrDCol.SetCellDataFunc(_mtrDCell, this.RenderShifar);
			_mhnDCol.SetCellDataFunc(_mhnDCell, this.RenderShifar);
			_uslDCol.SetCellDataFunc(_uslDCell, this.RenderShifar);
			_sumCol.SetCellDataFunc(_sumCell, this.RenderShifar);
			
			prkCol.SetCellDataFunc(prkCell, this.RenderShifar);
			trdCol.SetCellDataFunc(trdCell, this.RenderShifar);
			mtrCol.SetCellDataFunc(mtrCell, this.RenderShifar);
			mhnCol.SetCellDataFunc(mhnCell, this.RenderShifar);
			uslCol.SetCellDataFunc(uslCell, this.RenderShifar);
			dopCol.SetCellDataFunc(dopCell, this.RenderShifar);
			trdDCol.SetCellDataFunc(trdDCell, this.RenderShifar);
			mtrDCol.SetCellDataFunc(mtrDCell, this.RenderShifar);
			mhnDCol.SetCellDataFunc(mhnDCell, this.RenderShifar);
			uslDCol.SetCellDataFunc(uslDCell, this.RenderShifar);
			sumCol.SetCellDataFunc(sumCell, this.RenderShifar);
			
			prkPCol.SetCellDataFunc(prkPCell, this.RenderShifar);
			trdPCol.SetCellDataFunc(trdPCell, this.RenderShifar);
			mtrPCol.SetCellDataFunc(mtrPCell, this.RenderShifar);
			mhnPCol.SetCellDataFunc(mhnPCell, this.RenderShifar);
			uslPCol.SetCellDataFunc(uslPCell, this.RenderShifar);
			dopPCol.SetCellDataFunc(dopPCell, this.RenderShifar);
			trdDPCol.SetCellDataFunc(trdDPCell, this.RenderShifar);
			mtrDPCol.SetCellDataFunc(mtrDPCell, this.RenderShifar);
			mhnDPCol.SetCellDataFunc(mhnDPCell, this.RenderShifar);
			uslDPCol.SetCellDataFunc(uslDPCell, this.RenderShifar);
			sumPCol.SetCellDataFunc(sumPCell, this.RenderShifar);

            analizCol.SetCellDataFunc(analizCell, this.RenderShifar);
            pathCol.SetCellDataFunc(pathCell, this.RenderShifar);
			
			edcPCol.SetCellDataFunc(edcPCell, this.RenderShifar);

			NI1Col.SetCellDataFunc(NI1Cell, this.RenderShifar);
			NI8Col.SetCellDataFunc(NI8Cell, this.RenderShifar);
		}
		
		/// <summary>
		/// Called by GTK for each visible cell, just before that cell is drawn. It only changes the
		/// renderer's weight and colours, never its text. In plain mode only the background is
		/// written, so weight and foreground stay at whatever was last set on the renderer, for
		/// example by setColumntFormat.
		/// </summary>
		void RenderShifar(TreeViewColumn column, CellRenderer cell, TreeModel model, TreeIter iter) {
			// Column 1 holds the row marker. A null value simply fails the "[frow]" comparisons
			// and is drawn as an ordinary row.
			string shifar = (string) model.GetValue(iter, 1);
			
			if(renderTree) {
				// In tree mode, rows with children are group rows and get the darkest background.
				// Child counts come from the stored TreeStore field, not from the model argument.
				if(store.IterNChildren(iter) > 0) {
				    ((CellRendererText)cell).Weight = 400;
                    ((CellRendererText)cell).Foreground = "#D1D1D1";
                    ((CellRendererText)cell).CellBackground = "#111111";
				}
				else {
					// A marker leaf only gets its foreground set here. Its yellow background is
					// set by the marker check at the end of this method.
					if(shifar == "[frow]") {
						((CellRendererText)cell).Foreground = "#D1D1D1";
					}
					else {
						((CellRendererText)cell).Weight = 400;
                        ((CellRendererText)cell).Foreground = "#D1D1D1";
						((CellRendererText)cell).CellBackground = "#2E3436";
					}
				}
			}
			else ((CellRendererText)cell).CellBackground = "White";
			
			// These two checks run after the mode-specific branch: the grey group background in
			// plain mode only, the marker colour in both modes. A marker row that also has
			// children ends up yellow, because the marker check comes last.
			if(!renderTree && store.IterNChildren(iter) > 0)
				((CellRendererText)cell).CellBackground = "#D1D1D1";

			if(shifar == "[frow]")
				((CellRendererText)cell).CellBackground = "#FFFF85"; 
		}
		
		/// <summary>
		/// Sets the default header titles and makes every column except chkCol and indCol
		/// resizable. setColumntFormat later replaces the title of any column a pattern names with
		/// the pattern's own text.
		/// </summary>
		public void formatTable() {
			// configure column titles
			chkCol.Title = "Check"; 
			indCol.Title = "Индикатори"; 
			nmrCol.Title = "Номер";
			opiCol.Title = "Основание"; 
			nmeCol.Title = "Име";
			mkaCol.Title = "м-ка";
			kvoCol.Title = "к-во";
			belCol.Title = "бележка";
			_nvrCol.Title = "Нвр";
			nvrCol.Title = "Фонд труд";

			_prkCol.Title = "ЕД Преки"; 
			_trdCol.Title = "ЕД ПР Труд"; 
			_mtrCol.Title = "ЕД ПР Мат"; 
			_mhnCol.Title = "ЕД ПР Мех"; 
			_uslCol.Title = "ЕД ПР Усл"; 
			_dopCol.Title = "ЕД ДР";
			_trdDCol.Title = "ЕД ДР Труд";
			_mtrDCol.Title = "ЕД ДР Мат";
			_mhnDCol.Title = "ЕД ДР Мех";
			_uslDCol.Title = "ЕД ДР Усл";
			_sumCol.Title = "Общо";
			
			prkCol.Title = "Преки разходи"; 
			trdCol.Title = "труд"; 
			mtrCol.Title = "материали"; 
			mhnCol.Title = "механизация"; 
			uslCol.Title = "услуги"; 
			dopCol.Title = "Допълнителни разходи";
			trdDCol.Title = "труд";
			mtrDCol.Title = "материали";
			mhnDCol.Title = "механизация";
			uslDCol.Title = "услуги";
			sumCol.Title = "Общо";
			
			prkPCol.Title = "Преки разходи"; 
			trdPCol.Title = "труд"; 
			mtrPCol.Title = "материали"; 
			mhnPCol.Title = "механизация"; 
			uslPCol.Title = "услуги"; 
			dopPCol.Title = "Допълнителни разходи";
			trdDPCol.Title = "труд";
			mtrDPCol.Title = "материали";
			mhnDPCol.Title = "механизация";
			uslDPCol.Title = "услуги";
			sumPCol.Title = "Общо";
			
            analizCol.Title = "Архив на анализ"; 
            pathCol.Title = "Path"; 

			edcPCol.Title = "ед. ц. п.";

			NI1Col.Title = "НИ 1ч";
			NI8Col.Title = "ни 8ч";

			
			// resizable rules
			nmrCol.Resizable = true;
			opiCol.Resizable = true; 
			nmeCol.Resizable = true;
			mkaCol.Resizable = true;
			kvoCol.Resizable = true;
			belCol.Resizable = true;
			_nvrCol.Resizable = true;
			nvrCol.Resizable = true;
			
			_prkCol.Resizable = true;
			_trdCol.Resizable = true;
			_mtrCol.Resizable = true;
			_mhnCol.Resizable = true;
			_uslCol.Resizable = true;
			_dopCol.Resizable = true;
			_trdDCol.Resizable = true;
			_mtrDCol.Resizable = true;
			_mhnDCol.Resizable = true;
			_uslDCol.Resizable = true;
			_sumCol.Resizable = true;
			
			prkCol.Resizable = true;
			trdCol.Resizable = true;
			mtrCol.Resizable = true;
			mhnCol.Resizable = true;
			uslCol.Resizable = true;
			dopCol.Resizable = true;
			trdDCol.Resizable = true;
			mtrDCol.Resizable = true;
			mhnDCol.Resizable = true;
			uslDCol.Resizable = true;
			sumCol.Resizable = true;
			
			prkPCol.Resizable = true;
			trdPCol.Resizable = true;
			mtrPCol.Resizable = true;
			mhnPCol.Resizable = true;
			uslPCol.Resizable = true;
			dopPCol.Resizable = true;
			trdDPCol.Resizable = true;
			mtrDPCol.Resizable = true;
			mhnDPCol.Resizable = true;
			uslDPCol.Resizable = true;
			sumPCol.Resizable = true;

            analizCol.Resizable = true;
            pathCol.Resizable = true;

			edcPCol.Resizable = true;

			NI1Col.Resizable = true;
			NI8Col.Resizable = true;

		}
		
		/// <summary>
		/// Only changes visibility. No pattern key maps to chkCol or indCol, so reformat never
		/// inserts them, and this has a visible effect only if the column has been added to the
		/// view elsewhere.
		/// </summary>
		public void showChk( bool show ) {
			chkCol.Visible = show;
		}
		
		public void showInd( bool show ) {
			indCol.Visible = show;
		}
		
		/// <summary>
		/// Resets the view to an empty layout. reformat relies on this before it inserts the
		/// columns named in a pattern.
		/// </summary>
		public void clearFormat() {
			// Columns are removed from the last index down to 0, so each remaining index stays
			// valid while the loop removes columns.
			if(tree.Columns.Length > 0)
				for(int c = tree.Columns.Length - 1; c >= 0; c--)
					tree.RemoveColumn(tree.GetColumn(c));
					
			// Every column is also hidden, so a column inserted later stays invisible until
			// setColumntFormat succeeds in setting Visible for it.
			chkCol.Visible = false;
			indCol.Visible = false;
			nmrCol.Visible = false;
			opiCol.Visible = false;
			nmeCol.Visible = false;
			mkaCol.Visible = false;
			kvoCol.Visible = false;
			belCol.Visible = false;
			_nvrCol.Visible = false;
			nvrCol.Visible = false;
			
			_prkCol.Visible = false;
			_trdCol.Visible = false;
			_mtrCol.Visible = false;
			_mhnCol.Visible = false;
			_uslCol.Visible = false;
			_dopCol.Visible = false;
			_trdDCol.Visible = false;
			_mtrDCol.Visible = false;
			_mhnDCol.Visible = false;
			_uslDCol.Visible = false;
			_sumCol.Visible = false;
			
			prkCol.Visible = false;
			trdCol.Visible = false;
			mtrCol.Visible = false;
			mhnCol.Visible = false;
			uslCol.Visible = false;
			dopCol.Visible = false;
			trdDCol.Visible = false;
			mtrDCol.Visible = false;
			mhnDCol.Visible = false;
			uslDCol.Visible = false;
			sumCol.Visible = false;
			
			prkPCol.Visible = false;
			trdPCol.Visible = false;
			mtrPCol.Visible = false;
			mhnPCol.Visible = false;
			uslPCol.Visible = false;
			dopPCol.Visible = false;
			trdDPCol.Visible = false;
			mtrDPCol.Visible = false;
			mhnDPCol.Visible = false;
			uslDPCol.Visible = false;
			sumPCol.Visible = false;

            analizCol.Visible = false;
            pathCol.Visible = false;

			edcPCol.Visible = false;

			NI1Col.Visible = false;
			NI8Col.Visible = false;
		}
			
		/// <summary>
		/// Applies one '^'-separated entry to its column. The fields are: [0] title, [1] header
		/// right-aligned (bool), [2] minimum width (int), [3] column key, [4] cell text
		/// right-aligned (bool), [5] bold (bool), [6] colour as blue#red#green. For example,
		/// "Номер^false^60^nmr^true^false^0#0#0" gives nmrCol a left-aligned header, a minimum
		/// width of 60, right-aligned normal-weight text and a black foreground.
		/// </summary>
		public void setColumntFormat ( string _def, int index) {
			string[] def = _def.Split('^');
			
			// These placeholders are only replaced when a key matches. An unknown key leaves
			// findCell false, and the method then does nothing.
			TreeViewColumn nwCol = new TreeViewColumn();
			CellRendererText nwCell = new CellRendererText();
			bool findCell = false;
			
			// The checks are separate ifs, but the keys are all distinct, so at most one matches.
			// Matching is case-sensitive. An entry with fewer than four fields throws an
			// IndexOutOfRangeException to the caller here, because this lookup is outside the try.
			if(def[3] == "nmr") { nwCol = nmrCol; nwCell = nmrCell; findCell = true; }
			if(def[3] == "opi") { nwCol = opiCol; nwCell = opiCell; findCell = true; } 
			if(def[3] == "nme") { nwCol = nmeCol; nwCell = nmeCell; findCell = true; } 
			if(def[3] == "mka") { nwCol = mkaCol; nwCell = mkaCell; findCell = true; } 
			if(def[3] == "kvo") { nwCol = kvoCol; nwCell = kvoCell; findCell = true; } 
			if(def[3] == "bel") { nwCol = belCol; nwCell = belCell; findCell = true; } 
			if(def[3] == "_nvr") { nwCol = _nvrCol; nwCell = _nvrCell; findCell = true; } 
			if(def[3] == "nvr") { nwCol = nvrCol; nwCell = nvrCell; findCell = true; } 
			
			if(def[3] == "_prk") { nwCol = _prkCol; nwCell = _prkCell; findCell = true; } 
			if(def[3] == "_trd") { nwCol = _trdCol; nwCell = _trdCell; findCell = true; } 
			if(def[3] == "_mtr") { nwCol = _mtrCol; nwCell = _mtrCell; findCell = true; } 
			if(def[3] == "_mhn") { nwCol = _mhnCol; nwCell = _mhnCell; findCell = true; } 
			if(def[3] == "_usl") { nwCol = _uslCol; nwCell = _uslCell; findCell = true; } 
			if(def[3] == "_dop") { nwCol = _dopCol; nwCell = _dopCell; findCell = true; }
			if(def[3] == "_trdD") { nwCol = _trdDCol; nwCell = _trdDCell; findCell = true; }
			if(def[3] == "_mtrD") { nwCol = _mtrDCol; nwCell = _mtrDCell; findCell = true; }
			if(def[3] == "_mhnD") { nwCol = _mhnDCol; nwCell = _mhnDCell; findCell = true; }
			if(def[3] == "_uslD") { nwCol = _uslDCol; nwCell = _uslDCell; findCell = true; }
			if(def[3] == "_sum") { nwCol = _sumCol; nwCell = _sumCell; findCell = true; }
			
			if(def[3] == "prk") { nwCol = prkCol; nwCell = prkCell; findCell = true; } 
			if(def[3] == "trd") { nwCol = trdCol; nwCell = trdCell; findCell = true; } 
			if(def[3] == "mtr") { nwCol = mtrCol; nwCell = mtrCell; findCell = true; } 
			if(def[3] == "mhn") { nwCol = mhnCol; nwCell = mhnCell; findCell = true; } 
			if(def[3] == "usl") { nwCol = uslCol; nwCell = uslCell; findCell = true; } 
			if(def[3] == "dop") { nwCol = dopCol; nwCell = dopCell; findCell = true; }
			if(def[3] == "trdD") { nwCol = trdDCol; nwCell = trdDCell; findCell = true; }
			if(def[3] == "mtrD") { nwCol = mtrDCol; nwCell = mtrDCell; findCell = true; }
			if(def[3] == "mhnD") { nwCol = mhnDCol; nwCell = mhnDCell; findCell = true; }
			if(def[3] == "uslD") { nwCol = uslDCol; nwCell = uslDCell; findCell = true; }
			if(def[3] == "sum") { nwCol = sumCol; nwCell = sumCell; findCell = true; }
			
			if(def[3] == "prkP") { nwCol = prkPCol; nwCell = prkPCell; findCell = true; } 
			if(def[3] == "trdP") { nwCol = trdPCol; nwCell = trdPCell; findCell = true; } 
			if(def[3] == "mtrP") { nwCol = mtrPCol; nwCell = mtrPCell; findCell = true; } 
			if(def[3] == "mhnP") { nwCol = mhnPCol; nwCell = mhnPCell; findCell = true; } 
			if(def[3] == "uslP") { nwCol = uslPCol; nwCell = uslPCell; findCell = true; } 
			if(def[3] == "dopP") { nwCol = dopPCol; nwCell = dopPCell; findCell = true; }
			if(def[3] == "trdDP") { nwCol = trdDPCol; nwCell = trdDPCell; findCell = true; }
			if(def[3] == "mtrDP") { nwCol = mtrDPCol; nwCell = mtrDPCell; findCell = true; }
			if(def[3] == "mhnDP") { nwCol = mhnDPCol; nwCell = mhnDPCell; findCell = true; }
			if(def[3] == "uslDP") { nwCol = uslDPCol; nwCell = uslDPCell; findCell = true; }
			if(def[3] == "sumP") { nwCol = sumPCol; nwCell = sumPCell; findCell = true; }

			if(def[3] == "analiz") { nwCol = analizCol; nwCell = analizCell; findCell = true; }
			if(def[3] == "path") { nwCol = pathCol; nwCell = pathCell; findCell = true; }
			
			if(def[3] == "edcp") { nwCol = edcPCol; nwCell = edcPCell; findCell = true; }

			if(def[3] == "ni1") { nwCol = NI1Col; nwCell = NI1Cell; findCell = true; }
			if(def[3] == "ni8") { nwCol = NI8Col; nwCell = NI8Cell; findCell = true; }
			
			// Any parse or index failure below is swallowed. Properties already set before the
			// failing step stay applied: a bad colour still leaves the title, visibility, widths,
			// alignment and weight in place.
			if(findCell) {
				try {
					nwCol.Title = def[0];
					nwCol.Visible = true;
                    // Convert.ToBoolean accepts "true" or "false" in any letter case. Any other
                    // text throws and stops the formatting at this step.
                    if(Convert.ToBoolean(def[1])) nwCol.Alignment = 1f;
                    else nwCol.Alignment = 0f;
					nwCol.MinWidth = Convert.ToInt32(def[2]);
					
					if(Convert.ToBoolean(def[4])) nwCell.Xalign = 1f;
					else nwCell.Xalign = 0f;
					if(Convert.ToBoolean(def[5])) nwCell.Weight = 700;
					else nwCell.Weight = 400;
					// The parts are read in blue, red, green order, and each must fit a ushort (0
					// to 65535). For example, "0#65535#0" gives blue 0, red 65535 and green 0,
					// which is pure red. Fewer than three parts, or a value above 65535, throws
					// and leaves the previous foreground in place.
					Gdk.Color colr = new Gdk.Color();
					string[] color = def[6].Split('#');
					colr.Blue = ushort.Parse(color[0]);
					colr.Red = ushort.Parse(color[1]);
					colr.Green = ushort.Parse(color[2]);				
					nwCell.ForegroundGdk = colr;
					// Moves the renderer within its own column's list of cells. It does not move
					// the column within the view.
					nwCol.Reorder(nwCell, index);
				}
				catch {}
			}
		}
		
		/// <summary>
		/// Inserts the column named by entry field [3] into the view at the given position. It
		/// returns that column, or a fresh column that was never added to the view when the key is
		/// unknown. Uses the same key table as setColumntFormat.
		/// </summary>
		public TreeViewColumn reorderColumns( string _def, int index) {
			string[] def = _def.Split('^');
			
			// This new column is what the method returns when no key matches, so callers always
			// get a non-null column.
			TreeViewColumn nwCol = new TreeViewColumn();
			CellRendererText nwCell = new CellRendererText();
			bool findCell = false;
			if(def[3] == "nmr") { nwCol = nmrCol; nwCell = nmrCell; findCell = true; }
			if(def[3] == "opi") { nwCol = opiCol; nwCell = opiCell; findCell = true; } 
			if(def[3] == "nme") { nwCol = nmeCol; nwCell = nmeCell; findCell = true; } 
			if(def[3] == "mka") { nwCol = mkaCol; nwCell = mkaCell; findCell = true; } 
			if(def[3] == "kvo") { nwCol = kvoCol; nwCell = kvoCell; findCell = true; } 
			if(def[3] == "bel") { nwCol = belCol; nwCell = belCell; findCell = true; } 
			if(def[3] == "_nvr") { nwCol = _nvrCol; nwCell = _nvrCell; findCell = true; } 
			if(def[3] == "nvr") { nwCol = nvrCol; nwCell = nvrCell; findCell = true; } 
			
			if(def[3] == "_prk") { nwCol = _prkCol; nwCell = _prkCell; findCell = true; } 
			if(def[3] == "_trd") { nwCol = _trdCol; nwCell = _trdCell; findCell = true; } 
			if(def[3] == "_mtr") { nwCol = _mtrCol; nwCell = _mtrCell; findCell = true; } 
			if(def[3] == "_mhn") { nwCol = _mhnCol; nwCell = _mhnCell; findCell = true; } 
			if(def[3] == "_usl") { nwCol = _uslCol; nwCell = _uslCell; findCell = true; } 
			if(def[3] == "_dop") { nwCol = _dopCol; nwCell = _dopCell; findCell = true; }
			if(def[3] == "_trdD") { nwCol = _trdDCol; nwCell = _trdDCell; findCell = true; }
			if(def[3] == "_mtrD") { nwCol = _mtrDCol; nwCell = _mtrDCell; findCell = true; }
			if(def[3] == "_mhnD") { nwCol = _mhnDCol; nwCell = _mhnDCell; findCell = true; }
			if(def[3] == "_uslD") { nwCol = _uslDCol; nwCell = _uslDCell; findCell = true; }
			if(def[3] == "_sum") { nwCol = _sumCol; nwCell = _sumCell; findCell = true; }
			
			if(def[3] == "prk") { nwCol = prkCol; nwCell = prkCell; findCell = true; } 
			if(def[3] == "trd") { nwCol = trdCol; nwCell = trdCell; findCell = true; } 
			if(def[3] == "mtr") { nwCol = mtrCol; nwCell = mtrCell; findCell = true; } 
			if(def[3] == "mhn") { nwCol = mhnCol; nwCell = mhnCell; findCell = true; } 
			if(def[3] == "usl") { nwCol = uslCol; nwCell = uslCell; findCell = true; } 
			if(def[3] == "dop") { nwCol = dopCol; nwCell = dopCell; findCell = true; }
			if(def[3] == "trdD") { nwCol = trdDCol; nwCell = trdDCell; findCell = true; }
			if(def[3] == "mtrD") { nwCol = mtrDCol; nwCell = mtrDCell; findCell = true; }
			if(def[3] == "mhnD") { nwCol = mhnDCol; nwCell = mhnDCell; findCell = true; }
			if(def[3] == "uslD") { nwCol = uslDCol; nwCell = uslDCell; findCell = true; }
			if(def[3] == "sum") { nwCol = sumCol; nwCell = sumCell; findCell = true; }
			
			if(def[3] == "prkP") { nwCol = prkPCol; nwCell = prkPCell; findCell = true; } 
			if(def[3] == "trdP") { nwCol = trdPCol; nwCell = trdPCell; findCell = true; } 
			if(def[3] == "mtrP") { nwCol = mtrPCol; nwCell = mtrPCell; findCell = true; } 
			if(def[3] == "mhnP") { nwCol = mhnPCol; nwCell = mhnPCell; findCell = true; } 
			if(def[3] == "uslP") { nwCol = uslPCol; nwCell = uslPCell; findCell = true; } 
			if(def[3] == "dopP") { nwCol = dopPCol; nwCell = dopPCell; findCell = true; }
			if(def[3] == "trdDP") { nwCol = trdDPCol; nwCell = trdDPCell; findCell = true; }
			if(def[3] == "mtrDP") { nwCol = mtrDPCol; nwCell = mtrDPCell; findCell = true; }
			if(def[3] == "mhnDP") { nwCol = mhnDPCol; nwCell = mhnDPCell; findCell = true; }
			if(def[3] == "uslDP") { nwCol = uslDPCol; nwCell = uslDPCell; findCell = true; }
			if(def[3] == "sumP") { nwCol = sumPCol; nwCell = sumPCell; findCell = true; }

			if(def[3] == "analiz") { nwCol = analizCol; nwCell = analizCell; findCell = true; }
			if(def[3] == "path") { nwCol = pathCol; nwCell = pathCell; findCell = true; }
			
			if(def[3] == "edcp") { nwCol = edcPCol; nwCell = edcPCell; findCell = true; }

			if(def[3] == "ni1") { nwCol = NI1Col; nwCell = NI1Cell; findCell = true; }
			if(def[3] == "ni8") { nwCol = NI8Col; nwCell = NI8Cell; findCell = true; }
			
			if(findCell) {
				try {
					// Inserting before formatting is what lets setColumntFormat's Visible = true
					// show the column. Any exception from the insert is swallowed.
					tree.InsertColumn(nwCol, index);
					// Only the nme column becomes the expander. If a pattern has no nme entry, the
					// expander column stays whatever it was before.
					if(def[3] == "nme") tree.ExpanderColumn = nmeCol;
				}
				catch {}
			}
			// The returned column is not used by reformat.
			return nwCol;
		}
		
		/// <summary>
		/// Rebuilds the whole layout from a pattern. Its column list is the text between the first
		/// and second '@', with entries separated by '$'. Each entry's position in that list
		/// becomes its insert index.
		/// </summary>
		public void reformat(string pattern) {
			this.clearFormat();
			try {
				// For "x@A^false^60^nmr^true^false^0#0#0$B^false^90^nme^false^true^0#0#0", this
				// gives two entries: nmr is inserted at 0 and nme at 1, and nme also becomes the
				// expander. An unknown key still uses up its index.
				string[] cols = pattern.Split('@')[1].Split('$');
				// Columns are inserted before they are formatted because formatting makes a column
				// visible. A malformed entry is skipped, and later entries are still shown. A
				// pattern with no '@' throws immediately and leaves the table with no columns.
				for(int c = 0; c < cols.Length; c++) {
					try {
						reorderColumns(cols[c], c);
						setColumntFormat(cols[c], c);
					} catch {}
				}
			}
			catch {}
		}
		
		/// <summary>
		/// Edits the row at selPath in a definitions store whose columns 0, 1 and 2 hold a table's
		/// name, comment and definition text. It returns the new definition when the dialog ends
		/// with Ok, and an empty string when it is cancelled.
		/// </summary>
		public string editCurrentTable( string selPath, TreeStore _st ) {
			// -- let us edit definitions
			string ret = "";
			// -- current parameters
		    Gtk.TreeIter iter;
		    // selPath is a path string such as "0" or "2:1", parsed into a TreePath.
		    Gtk.TreePath sel = new Gtk.TreePath(selPath);
		    _st.GetIter(out iter, sel);
            // --
            defTables t = new defTables((string)_st.GetValue(iter, 2));
            // An exception thrown while the dialog runs is caught, and the dialog is still
            // destroyed. ret then keeps whatever it held at that point.
            try {
                
                // Run blocks until the dialog returns a response.
                Gtk.ResponseType result = (ResponseType)t.Run();
                if(result == ResponseType.Ok) {
                    // The row is updated only on Ok, and all three fields are written before the
                    // definition is returned.
                    _st.SetValue(iter, 0, t.tableName);
                    _st.SetValue(iter, 1, t.tableComment);
                    _st.SetValue(iter, 2, t.definiton);
                    ret = t.definiton;
                }
                // The dialog is destroyed on every normal path, whether the response was Ok or
                // not.
                t.Destroy();
            }
            catch {t.Destroy();}
            // --
            return ret;
 		}
	}
}
