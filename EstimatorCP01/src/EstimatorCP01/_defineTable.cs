/*
 * Builds and drives an eight-column GTK tree that itemises an estimate. The constructor binds
 * renderers to store columns 0–7 (code, item, unit, RN, K, price, total, type), fills a fixed
 * skeleton of rows and attaches edit handlers to six columns. Rows are told apart only by the text
 * in column 1: six fixed heading texts and six fixed sub-row texts are locked, and every other row
 * counts as an ordinary line. Edits to RN, K or price rerun update, which recomputes line totals,
 * group sums, percentage surcharges and the grand total. update writes these results back into the
 * tree and into public string fields, while the render callbacks only style heading rows bold and
 * grey.
 */
using Gtk;
using ValidationLib;
using numerationLib;
using exportToXLS;

namespace EstimatorCP01
{
	public class _defineTable
	{
		/// <summary>
		/// Assigned only at the very end of the constructor; the edit handlers, _update and update
		/// all read these fields rather than the constructor arguments.
		/// </summary>
		public TreeView	        tree;
		public TreeStore        store;
		
		/// <summary>
		/// Columns and renderers pair one-to-one with store columns 0–7 in the order declared, and
		/// the constructor binds each renderer's text to the store index of the same position.
		/// </summary>
		public TreeViewColumn colShifar      = new TreeViewColumn();
		public TreeViewColumn colOpisanie    = new TreeViewColumn();
		public TreeViewColumn colMka         = new TreeViewColumn();
		public TreeViewColumn colRN          = new TreeViewColumn();
		public TreeViewColumn colK           = new TreeViewColumn();
		public TreeViewColumn colPrice       = new TreeViewColumn();
		public TreeViewColumn colSum         = new TreeViewColumn();
		public TreeViewColumn colType        = new TreeViewColumn();
		
		public CellRendererText cellShifar   = new CellRendererText();
		public CellRendererText cellOpisanie = new CellRendererText();
		public CellRendererText cellMka      = new CellRendererText();
		public CellRendererText cellRN       = new CellRendererText();
		public CellRendererText cellK        = new CellRendererText();
		public CellRendererText cellPrice    = new CellRendererText();
		public CellRendererText cellSum      = new CellRendererText();
		public CellRendererText cellType     = new CellRendererText();

		myLib  _v  = new myLib();

		/// <summary>
		/// These hold the results of the latest update, as strings from formatString with 2. TRD,
		/// MTR, MHN and USL are the four group sums, the underscored ones their surcharges, PRK the
		/// sum of the groups, DOP the sum of surcharges, SUM their total and NVR the labour RN sum.
		/// They stay empty until update first runs.
		/// </summary>
		public string TRD = "",MTR = "" ,MHN = "" ,USL = "",
		_TRD= "" ,_MTR= "" ,_MHN= "" ,_USL= "",
		PRK= "",DOP= "", SUM="", NVR="";
		
		
		
		public _defineTable(TreeStore _store, TreeView _tree)
		{	
			colShifar.PackStart(cellShifar, true);
			colOpisanie.PackStart(cellOpisanie, true);
			colMka.PackStart(cellMka, true);
			colRN.PackStart(cellRN, true);
			colK.PackStart(cellK, true);
			colPrice.PackStart(cellPrice, true);
			colSum.PackStart(cellSum, true);
			colType.PackStart(cellType, true);
			
			// Attribute index n binds store column n. The handlers, _update and update use the
			// same indices (3 RN, 4 K, 5 price, 6 total, 7 type), so reordering the bindings here
			// means changing all of them.
			colShifar.AddAttribute(cellShifar, "text", 0);
			colOpisanie.AddAttribute(cellOpisanie, "text", 1);
			colMka.AddAttribute(cellMka, "text", 2);
			colRN.AddAttribute(cellRN, "text", 3);
			colK.AddAttribute(cellK, "text", 4);
			colPrice.AddAttribute(cellPrice, "text", 5);
			colSum.AddAttribute(cellSum, "text", 6);
			colType.AddAttribute(cellType, "text", 7);

			_tree.AppendColumn(colShifar);
			_tree.AppendColumn(colOpisanie);
			_tree.AppendColumn(colMka);
			_tree.AppendColumn(colRN);
			_tree.AppendColumn(colK);
			_tree.AppendColumn(colPrice);
			_tree.AppendColumn(colSum);
			_tree.AppendColumn(colType);

			_tree.Model = _store;

			// Only description, RN and total get callbacks that set the text themselves; _render,
			// used for the other five columns, only styles the cell and leaves the text to the
			// attributes bound above.
			colOpisanie.SetCellDataFunc(cellOpisanie, new TreeCellDataFunc(RenderKlon));
			colRN.SetCellDataFunc(cellRN, new TreeCellDataFunc(RenderRN));
			colSum.SetCellDataFunc(cellSum, new TreeCellDataFunc(RenderSum));
			
			colShifar.SetCellDataFunc(cellShifar, new TreeCellDataFunc(_render));
			colMka.SetCellDataFunc(cellMka, new TreeCellDataFunc(_render));
			colK.SetCellDataFunc(cellK, new TreeCellDataFunc(_render));
			colPrice.SetCellDataFunc(cellPrice, new TreeCellDataFunc(_render));
			colType.SetCellDataFunc(cellType, new TreeCellDataFunc(_render));

			// formatTable and _model take the arguments because the fields are set only at the
			// end. update is not called, so total cells stay blank and the public total strings
			// stay empty until the first RN, K or price edit.
			formatTable();
			_model(_store);
			
			// ExpandAll shows the surcharge and unit-price sub-rows, which are the only child rows
			// at this point.
			_tree.ExpandAll();

			tree 	 = _tree;
			store		 = _store;


		}
		
		
		/// <summary>
		/// Sets titles, widths and right alignment for the numeric columns, then makes six columns
		/// editable. Total and type get no Edited handler, so they change only through code.
		/// </summary>
		public void formatTable(){
			
			colShifar.Title = "Шифър";
			colShifar.MinWidth = 100;
			cellShifar.CellBackground = "#EEEEEE";
			
			colOpisanie.Title = "Позиция";
			colOpisanie.Resizable = true;
			colOpisanie.MinWidth = 300;
			
			colMka.Title = "м-ка";
			colMka.Resizable = true;
			colMka.MinWidth = 40;
			
			colRN.Title = "РН";
			colRN.Resizable = true;
			colRN.MinWidth = 55;
			cellRN.Xalign = 1f;
			
			colK.Title = "К";
			colK.Resizable = true;
			colK.MinWidth = 55;
			cellK.Xalign = 1f;
			
			colPrice.Title = "Цена";
			colPrice.Resizable = true;
			colPrice.MinWidth = 55;
			cellPrice.Xalign = 1f;
			
			colSum.Title = "Общо";
			colSum.Resizable = true;
			colSum.MinWidth = 55;
			cellSum.CellBackground = "#EEEEEE";
			cellSum.Xalign = 1f;
			
			colType.Title = "Тип";
			colType.Alignment= 1f;
			cellType.Xalign = 1f;
			cellType.Foreground = "Gray";
			
			cellShifar.Editable  = true; cellShifar.Edited += new EditedHandler(cellShifar_Edited);                           
			cellOpisanie.Editable = true; cellOpisanie.Edited += new EditedHandler(cellOpisanie_Edited);                    
			cellMka.Editable = true; cellMka.Edited += new EditedHandler(cellMka_Edited);                                    
			cellRN.Editable  = true; cellRN.Edited += new EditedHandler(cellRN_Edited);                                      
			cellK.Editable  = true; cellK.Edited += new EditedHandler(cellK_Edited);                                         
			cellPrice.Editable  = true; cellPrice.Edited += new EditedHandler(cellPrice_Edited);                             
		


		}
		/// <summary>
		/// Rebuilds the fixed skeleton. Top rows 0–3 are the four cost groups whose children are
		/// the lines update sums, and row 4 holds one percentage surcharge per group in the same
		/// order. Row 5 holds the direct and surcharge totals. update finds all of these by
		/// position, so adding or reordering top rows here shifts what it reads and writes. The
		/// twelve texts used here are exactly the ones the edit handlers lock.
		/// </summary>
		public void _model(TreeStore _store){
			
			_store.Clear();
			
			TreeIter it;
			
			_store.AppendValues("","Труд","","","","","","");
			_store.AppendValues("","Материали","","","","","","");
			_store.AppendValues("","Механизация","","","","","","");
			_store.AppendValues("","Услуги","","","","","","");
			_store.AppendValues("","Допълнителни разходи","","","","","","");
			// IterNthChild without a parent counts top-level rows, so index 4 is the surcharge
			// heading just appended.
			_store.IterNthChild(out it, 4);
			// Each surcharge starts at 10 in the RN column, which update reads as a percentage of
			// the matching group sum.
			_store.AppendValues(it,"",  " - върху Труд", "%","10","","","");
			_store.AppendValues(it,"",  " - върху Материали (ДСР)", "%","10","","","");
			_store.AppendValues(it,"",  " - върху Механизация", "%","10","","","");
			_store.AppendValues(it,"",  " - върху Услуги", "%","10","","","");
			
			_store.AppendValues("","Едицинична цена","","","","","","");
			// Index 5 is the unit-price heading, whose two children update fills with the direct
			// sum and the surcharge sum.
			_store.IterNthChild(out it, 5);
			_store.AppendValues(it,"",  " - преки разходи","лв","","","","");
			_store.AppendValues(it,"",  " - допълнителни разходи","лв","","","","");
			
			
		}

		/// <summary>
		/// Heading texts get bold weight and a grey background, and all other rows normal weight
		/// and white. The choice goes by the description text alone, so an ordinary line whose
		/// description is edited to a heading's text is styled, and by the handlers locked, like
		/// that heading.
		/// </summary>
		void RenderKlon (TreeViewColumn column, CellRenderer cell, TreeModel model, TreeIter iter)
		{
			
			string opisanie = (string)model.GetValue (iter, 1);
								
			if (opisanie == "Труд"
			    || opisanie == "Материали"
			    || opisanie == "Механизация"
			    || opisanie == "Услуги"
			    || opisanie == "Допълнителни разходи"
			    || opisanie == "Едицинична цена") {
				
				(cell as CellRendererText).Weight = 700;
				(cell as CellRendererText).CellBackground = "#D1D1D1";

			}else {
				(cell as CellRendererText).Weight = 400;
				(cell as CellRendererText).CellBackground = "White";
			}
			
			(cell as CellRendererText).Text = opisanie;
		
		}
		/// <summary>
		/// Same styling rule as RenderKlon, with the cell text taken from column 3.
		/// </summary>
		void RenderRN (TreeViewColumn column, CellRenderer cell, TreeModel model, TreeIter iter)
		{
			string opisanie = (string)model.GetValue (iter, 1);
			string cel   = (string)model.GetValue (iter, 3);
			
			if (opisanie == "Труд"
			    || opisanie == "Материали"
			    || opisanie == "Механизация"
			    || opisanie == "Услуги"
			    || opisanie == "Допълнителни разходи"
			    || opisanie == "Едицинична цена") {
				
				(cell as CellRendererText).Weight = 700;
				(cell as CellRendererText).CellBackground = "#D1D1D1";

			}else {
				(cell as CellRendererText).Weight = 400;
				(cell as CellRendererText).CellBackground = "White";
			}
			
			(cell as CellRendererText).Text = cel;
		}
		/// <summary>
		/// Same styling rule, with the text from column 6, which only update and _update write.
		/// </summary>
		void RenderSum (TreeViewColumn column, CellRenderer cell, TreeModel model, TreeIter iter)
		{
			string opisanie = (string)model.GetValue (iter, 1);
			string cel   = (string)model.GetValue (iter, 6);
			
			if (opisanie == "Труд"
			    || opisanie == "Материали"
			    || opisanie == "Механизация"
			    || opisanie == "Услуги"
			    || opisanie == "Допълнителни разходи"
			    || opisanie == "Едицинична цена") {
				
				(cell as CellRendererText).Weight = 700;
				(cell as CellRendererText).CellBackground = "#D1D1D1";

			}else {
				(cell as CellRendererText).Weight = 400;
				(cell as CellRendererText).CellBackground = "White";
			}
			
			(cell as CellRendererText).Text = cel;
		}
		/// <summary>
		/// Styling only; the text shown comes from the attribute binding set in the constructor.
		/// </summary>
		void _render(TreeViewColumn column, CellRenderer cell, TreeModel model, TreeIter iter){
			string opisanie = (string)model.GetValue (iter, 1);
								
			if (opisanie == "Труд"
			    || opisanie == "Материали"
			    || opisanie == "Механизация"
			    || opisanie == "Услуги"
			    || opisanie == "Допълнителни разходи"
			    || opisanie == "Едицинична цена") {
				
				(cell as CellRendererText).Weight = 700;
				(cell as CellRendererText).CellBackground = "#D1D1D1";

			}else {
				(cell as CellRendererText).Weight = 400;
				(cell as CellRendererText).CellBackground = "White";
			}
		
		}
		
		/// <summary>
		/// Every edit handler acts on the row currently selected in the tree, not on the path
		/// carried in args. It writes only when that row's description is none of the twelve fixed
		/// texts from _model.
		/// </summary>
		void cellShifar_Edited(object o, EditedArgs args)   
		{
	        TreeIter it;
	
            tree.Selection.GetSelected(out it);
	
            if ((string)store.GetValue(it,1) != "Труд"
            && (string)store.GetValue(it,1) != "Материали"
            && (string)store.GetValue(it,1) != "Механизация"
			&& (string)store.GetValue(it,1) != "Услуги"
            && (string)store.GetValue(it,1) != "Допълнителни разходи"
            && (string)store.GetValue(it,1) != " - върху Труд"
            && (string)store.GetValue(it,1) != " - върху Материали (ДСР)"
            && (string)store.GetValue(it,1) != " - върху Механизация"
            && (string)store.GetValue(it,1) != " - върху Услуги"
            && (string)store.GetValue(it,1) != "Едицинична цена"
            && (string)store.GetValue(it,1) != " - преки разходи"
            && (string)store.GetValue(it,1) != " - допълнителни разходи"){
            // Code column 0 receives the text after cleanString; no update follows, since update
            // reads only columns 3, 4, 5 and 7.
            store.SetValue(it, 0,_v.cleanString(args.NewText));              
			}
    	}
		/// <summary>
		/// Description edits are not followed by update. Because the lock checks this very column,
		/// an ordinary line renamed to one of the fixed texts can no longer be edited through any
		/// handler.
		/// </summary>
		void cellOpisanie_Edited(object o, EditedArgs args) {
			TreeIter it;

			tree.Selection.GetSelected(out it);

			if ((string) store.GetValue(it, 1) != "Труд"
			    && (string) store.GetValue(it, 1) != "Материали"
			    && (string) store.GetValue(it, 1) != "Механизация"
			    && (string) store.GetValue(it, 1) != "Услуги"
			    && (string) store.GetValue(it, 1) != "Допълнителни разходи"
			    && (string) store.GetValue(it, 1) != " - върху Труд"
			    && (string) store.GetValue(it, 1) != " - върху Материали (ДСР)"
			    && (string) store.GetValue(it, 1) != " - върху Механизация"
			    && (string) store.GetValue(it, 1) != " - върху Услуги"
			    && (string) store.GetValue(it, 1) != "Едицинична цена"
			    && (string) store.GetValue(it, 1) != " - преки разходи"
			    && (string) store.GetValue(it, 1) != " - допълнителни разходи")
				store.SetValue(it, 1, _v.cleanString(args.NewText));
		}
		/// <summary>
		/// Unit column 2 takes part in no total, so, as with code and description, no update runs.
		/// </summary>
		void cellMka_Edited(object o, EditedArgs args) {
			TreeIter it;

			tree.Selection.GetSelected(out it);

			if ((string) store.GetValue(it, 1) != "Труд"
			    && (string) store.GetValue(it, 1) != "Материали"
			    && (string) store.GetValue(it, 1) != "Механизация"
			    && (string) store.GetValue(it, 1) != "Услуги"
			    && (string) store.GetValue(it, 1) != "Допълнителни разходи"
			    && (string) store.GetValue(it, 1) != " - върху Труд"
			    && (string) store.GetValue(it, 1) != " - върху Материали (ДСР)"
			    && (string) store.GetValue(it, 1) != " - върху Механизация"
			    && (string) store.GetValue(it, 1) != " - върху Услуги"
			    && (string) store.GetValue(it, 1) != "Едицинична цена"
			    && (string) store.GetValue(it, 1) != " - преки разходи"
			    && (string) store.GetValue(it, 1) != " - допълнителни разходи")
				store.SetValue(it, 2, _v.cleanString(args.NewText));
		}
		/// <summary>
		/// RN is accepted on ordinary lines and also on the four surcharge rows, where it is the
		/// percentage update applies; in both cases the text must pass validateDouble.
		/// </summary>
		void cellRN_Edited(object o, EditedArgs args) {
			TreeIter it;

			tree.Selection.GetSelected(out it);

			bool isLine = (string) store.GetValue(it, 1) != "Труд"
			         && (string) store.GetValue(it, 1) != "Материали"
			         && (string) store.GetValue(it, 1) != "Механизация"
			         && (string) store.GetValue(it, 1) != "Услуги"
			         && (string) store.GetValue(it, 1) != "Допълнителни разходи"
			         && (string) store.GetValue(it, 1) != " - върху Труд"
			         && (string) store.GetValue(it, 1) != " - върху Материали (ДСР)"
			         && (string) store.GetValue(it, 1) != " - върху Механизация"
			         && (string) store.GetValue(it, 1) != " - върху Услуги"
			         && (string) store.GetValue(it, 1) != "Едицинична цена"
			         && (string) store.GetValue(it, 1) != " - преки разходи"
			         && (string) store.GetValue(it, 1) != " - допълнителни разходи";

			bool isSurcharge = (string) store.GetValue(it, 1) == " - върху Труд"
			            || (string) store.GetValue(it, 1) == " - върху Материали (ДСР)"
			            || (string) store.GetValue(it, 1) == " - върху Механизация"
			            || (string) store.GetValue(it, 1) == " - върху Услуги";

			// Ordinary lines store the cleaned text through formatString with 4, and surcharge
			// rows with 0. A heading or unit-price row, or text that fails validateDouble, leaves
			// the cell as it was.
			bool accepted = isLine && _v.validateDouble(args.NewText);
			if (accepted) {
				store.SetValue(it, 3, _v.formatString(_v.cleanString(args.NewText), 4));
				}else {
					accepted = isSurcharge && _v.validateDouble(args.NewText);
					if(accepted)
					store.SetValue(it, 3, _v.formatString(_v.cleanString(args.NewText), 0));

				}	
		// update runs after every RN edit, accepted or not, so all totals are rebuilt from the
		// store each time.
		update();
		}
		
		/// <summary>
		/// K goes to column 4 of ordinary lines only; unlike RN, the raw edit text is passed to
		/// formatString without cleanString.
		/// </summary>
		void cellK_Edited(object o, EditedArgs args) {
			TreeIter it;

			tree.Selection.GetSelected(out it);

			if ((string) store.GetValue(it, 1) != "Труд"
			    && (string) store.GetValue(it, 1) != "Материали"
			    && (string) store.GetValue(it, 1) != "Механизация"
			    && (string) store.GetValue(it, 1) != "Услуги"
			    && (string) store.GetValue(it, 1) != "Допълнителни разходи"
			    && (string) store.GetValue(it, 1) != " - върху Труд"
			    && (string) store.GetValue(it, 1) != " - върху Материали (ДСР)"
			    && (string) store.GetValue(it, 1) != " - върху Механизация"
			    && (string) store.GetValue(it, 1) != " - върху Услуги"
			    && (string) store.GetValue(it, 1) != "Едицинична цена"
			    && (string) store.GetValue(it, 1) != " - преки разходи"
			    && (string) store.GetValue(it, 1) != " - допълнителни разходи"
			    && _v.validateDouble(args.NewText))
				store.SetValue(it, 4, _v.formatString(args.NewText,2));
		
			// update runs whether or not the value was stored.
			update();
		}
		
		/// <summary>
		/// Price follows the same rules as K and is written to column 5 through formatString with
		/// 2.
		/// </summary>
		void cellPrice_Edited(object o, EditedArgs args) {
			TreeIter it;

			tree.Selection.GetSelected(out it);

			if ((string) store.GetValue(it, 1) != "Труд"
			    && (string) store.GetValue(it, 1) != "Материали"
			    && (string) store.GetValue(it, 1) != "Механизация"
			    && (string) store.GetValue(it, 1) != "Услуги"
			    && (string) store.GetValue(it, 1) != "Допълнителни разходи"
			    && (string) store.GetValue(it, 1) != " - върху Труд"
			    && (string) store.GetValue(it, 1) != " - върху Материали (ДСР)"
			    && (string) store.GetValue(it, 1) != " - върху Механизация"
			    && (string) store.GetValue(it, 1) != " - върху Услуги"
			    && (string) store.GetValue(it, 1) != "Едицинична цена"
			    && (string) store.GetValue(it, 1) != " - преки разходи"
			    && (string) store.GetValue(it, 1) != " - допълнителни разходи"
			    && _v.validateDouble(args.NewText))
				store.SetValue(it, 5, _v.formatString(args.NewText,2));
		
		update();
		}
		
		
		
		/// <summary>
		/// Computes RN × K × price for the row _it and writes it to column 6; for example, RN 2, K
		/// 3 and price 10 give 60. The heading check runs on the selected row, not on _it, so _it
		/// is written only when the selected row is an ordinary line. Group and grand totals are
		/// left untouched.
		/// </summary>
		public void _update(TreeIter _it){
		 
			 double RN = _v.GetDouble((string)store.GetValue(_it,3));
			 double Kol = _v.GetDouble((string)store.GetValue(_it,4));
			 double Price = _v.GetDouble((string)store.GetValue(_it,5));
			 
			 double Sum = RN * Kol * Price  ;

			TreeIter itt;
			tree.Selection.GetSelected(out itt);

			bool isLine = (string) store.GetValue(itt, 1) != "Труд"
			            && (string) store.GetValue(itt, 1) != "Материали"
			            && (string) store.GetValue(itt, 1) != "Механизация"
			            && (string) store.GetValue(itt, 1) != "Услуги"
			            && (string) store.GetValue(itt, 1) != "Допълнителни разходи"
			            && (string) store.GetValue(itt, 1) != " - върху Труд"
			            && (string) store.GetValue(itt, 1) != " - върху Материали (ДСР)"
			            && (string) store.GetValue(itt, 1) != " - върху Механизация"
			            && (string) store.GetValue(itt, 1) != " - върху Услуги"
			            && (string) store.GetValue(itt, 1) != "Едицинична цена"
			            && (string) store.GetValue(itt, 1) != " - преки разходи"
			            && (string) store.GetValue(itt, 1) != " - допълнителни разходи";

			if (isLine) store.SetValue(_it,6, _v.formatString(Sum.ToString(),2));
			
		}

		/// <summary>
		/// Recomputes everything from the store in a fixed order: line totals and group sums first,
		/// then surcharges, which need the group sums, then the unit-price rows, which need both.
		/// For example, a labour line of 60 and a materials line of 100 with the default 10 percent
		/// give surcharges 6 and 10, so surcharges 16, direct 160 and total 176.
		/// </summary>
		public void update() {
			
			
			double Trd = 0;   double Mtr = 0;
			double Mhn = 0;   double Usl = 0.0;
			double prTrd = 0; double prMtr = 0;
			double prMhn = 0; double prUsl = 0.0;
			
			double pr = 0;
			double dop = 0;
			double total= 0;

			double Nvr = 0;
			
			TreeIter it = new TreeIter();
			TreeIter iter = new TreeIter();
			
			
			
			
			// Only direct children of top rows 0–3 are visited; rows nested deeper and the fixed
			// children of rows 4 and 5 are not recalculated in this loop.
			for(int i = 0; i<4;i++){
				
				store.IterNthChild(out it,i);
				
			
				for(int j = 0; j<store.IterNChildren(it);j++){
					
				store.IterNthChild(out iter, it, j);

                     double RN = _v.GetDouble((string)store.GetValue(iter,3));
                     double Kol = _v.GetDouble((string)store.GetValue(iter,4));
                     double Price = _v.GetDouble((string)store.GetValue(iter,5));
                     
                     string type = (string)store.GetValue(iter,7);
                     
                     // The product is written back for every visited line, whatever its type.
                     double Sum = RN * Kol * Price;

			    store.SetValue(iter,6,_v.formatString(Sum.ToString(),2));
			    
			    // A line counts towards a group only by its type column (index 7), not by the
			    // parent row it sits under. A line whose type is not exactly "trd", "mtr", "mhn"
			    // or "usl" still gets its own total but adds to no group sum.
			    		// Norm hours are the sum of the rate column of labour lines only, without
			    		// multiplying by quantity: two labour lines with rates 1.5 and 2 give 3.5
			    		// whatever their quantities.
			    		if(type == "trd")	{Trd += Sum; Nvr += RN;}
			    		if(type == "mtr"){Mtr += Sum;}
			    		if(type == "mhn"){Mhn += Sum;}
			    		if(type == "usl"){Usl += Sum;}
			    		
				}
	
			}
			
			// Group sums go to the total cell of the four group rows, in the same order the loop
			// visited them.
			store.IterNthChild(out it, 0);
			store.SetValue(it,6,_v.formatString(Trd.ToString(), 2));
			store.IterNthChild(out it, 1);
			store.SetValue(it,6,_v.formatString(Mtr.ToString(), 2));
			store.IterNthChild(out it, 2);
			store.SetValue(it,6,_v.formatString(Mhn.ToString(), 2));
			store.IterNthChild(out it, 3);
			store.SetValue(it,6,_v.formatString(Usl.ToString(), 2));
			
			store.IterNthChild(out it, 4); //- допълнителни разходи
			// Surcharge row i copies group i's sum into its price column and takes RN percent of
			// it as its total. With 10 in RN and a labour sum of 60, price shows 60 and total
			// shows 6.
			store.IterNthChild(out iter, it,0);

			store.SetValue(iter,5, _v.formatString(Trd.ToString(),2));

			double pctTrd = _v.GetDouble((string)store.GetValue(iter,3));
			prTrd = pctTrd / 100 * Trd; 
			
			
			store.SetValue(iter,6, _v.formatString(prTrd.ToString(), 2));
			
			store.IterNthChild(out iter, it,1);
			store.SetValue(iter,5, _v.formatString(Mtr.ToString(),2));
			double pctMtr = _v.GetDouble((string)store.GetValue(iter,3));
			prMtr = pctMtr / 100 * Mtr; 
			
			store.SetValue(iter,6, _v.formatString(prMtr.ToString(), 2));
			
			store.IterNthChild(out iter, it,2);
			store.SetValue(iter,5, _v.formatString(Mhn.ToString(),2));
			double pctMhn = _v.GetDouble((string)store.GetValue(iter,3));
			prMhn = pctMhn / 100 * Mhn; 
			
			store.SetValue(iter,6, _v.formatString(prMhn.ToString(), 2));
			
			store.IterNthChild(out iter, it,3);
			store.SetValue(iter,5, _v.formatString(Usl.ToString(),2));
			double pctUsl = _v.GetDouble((string)store.GetValue(iter,3));
			prUsl = pctUsl / 100 * Usl; 
			
			store.SetValue(iter,6, _v.formatString(prUsl.ToString(), 2));
			
			// The surcharge heading shows the sum of its four rows.
			dop = prTrd + prMtr + prMhn + prUsl;
			store.SetValue(it,6, _v.formatString(dop.ToString(), 2));
			
		    // Row 5's total is direct costs plus surcharges. Its first child repeats the direct
		    // sum and its second the surcharge sum, the same figures as PRK and DOP.
		    store.IterNthChild(out it,5);
		    
		    pr = Trd + Mtr + Mhn + Usl;
		    total = pr + dop;
		    store.SetValue(it,6, _v.formatString(total.ToString(),2));
		    
		    store.IterNthChild(out iter, it,0);
		    store.SetValue(iter,6, _v.formatString(pr.ToString(), 2));
		    store.IterNthChild(out iter, it,1);
		    store.SetValue(iter,6, _v.formatString(dop.ToString(), 2));
		    
		    // The public strings are refreshed last, from the same values just written to the
		    // tree, so they match the table after each call.
		    TRD = _v.formatString(Trd.ToString(),2);
		    MTR = _v.formatString(Mtr.ToString(),2);
		    MHN = _v.formatString(Mhn.ToString(),2);
		    USL = _v.formatString(Usl.ToString(),2);
		    
		    _TRD = _v.formatString(prTrd.ToString(),2);
		    _MTR = _v.formatString(prMtr.ToString(),2);
		    _MHN = _v.formatString(prMhn.ToString(),2);
		    _USL = _v.formatString(prUsl.ToString(),2);
		    
		    PRK = _v.formatString(pr.ToString(),2);
		    DOP = _v.formatString(dop.ToString(), 2);
		    SUM = _v.formatString(total.ToString(),2);
			NVR = _v.formatString(Nvr.ToString(), 2);

		}
	}
}
