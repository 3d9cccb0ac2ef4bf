/*
 * Keeps the amounts in a GTK tree of rows up to date. Each row holds a serialized analysis model
 * in column 43 and its amounts as text in fixed columns. updateAn runs anValues on the model and
 * writes per-unit figures; updateRow scales them by the quantity in column 6 and adds the figures
 * returned by profit. shortUpdate and the recursive _fullUpdate fill each parent's columns 9 and
 * 21 to 42 with the sums of its children: fullUpdate walks the whole tree, while shortUpdate walks
 * only the ancestors of one row. Every amount is written through formatString with 2 and read back
 * with GetDouble, so each step works from the stored text.
 */
using System;
using Gtk;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using ValidationLib;


namespace calcEngine
{
	public class calcRoot
	{
		/// <summary>
		/// _main is the store every method reads and writes; _view is used only by the
		/// parameterless updateAn to find the selected row.
		/// </summary>
		TreeStore _main;
		TreeView  _view;
		Statusbar _status;
		myLib _lib = new myLib();
		/*constructor*/
		public calcRoot(TreeStore main,TreeView view,Statusbar status)
		{
			_main = main;
			_status = status;
			_view = view;
		}	
		/*update current row anakiz with new data and model*/
		public bool updateAn()
		{
			try
			{
			  // Works only on the row selected in _view; with no selection it returns false and
			  // pushes no message.
			  TreeIter _sel;
			  if(_view.Selection.GetSelected(out _sel))
			  {
			  	// Column 43 holds the serialized analysis model; anValues parses and computes it
			  	// during construction, so calcStatus already shows whether it both parsed and
			  	// computed without error.
			  	anValues _anstring = new anValues((string)_main.GetValue(_sel, 43),_status);
			  	// When calcStatus is false the row is left unchanged; a parse failure has already
			  	// pushed its own status message, but a calculation failure pushes none.
			  	if(_anstring.calcStatus)
			  	{
			  		// Per-unit results go to fixed columns: 10 gets _preki, 11 to 14 get trd, mtr,
			  		// mhn and usl, 15 gets _dopalnielni, 16 to 19 get _trd to _usl, 20 gets _sum
			  		// and 8 gets nvr; updateRow later multiplies these by the quantity.
			  		_main.SetValue(_sel,10, _lib.formatString(_anstring._preki.ToString(),2));
	                _main.SetValue(_sel,11, _lib.formatString(_anstring.trd.ToString(),2));
	                _main.SetValue(_sel,12, _lib.formatString(_anstring.mtr.ToString(),2));
	                _main.SetValue(_sel,13, _lib.formatString(_anstring.mhn.ToString(),2));
	                _main.SetValue(_sel,14, _lib.formatString(_anstring.usl.ToString(),2));

	                _main.SetValue(_sel,15, _lib.formatString(_anstring._dopalnielni.ToString(),2));
	                _main.SetValue(_sel,16, _lib.formatString(_anstring._trd.ToString(),2));
	                _main.SetValue(_sel,17, _lib.formatString(_anstring._mtr.ToString(),2));
	                _main.SetValue(_sel,18, _lib.formatString(_anstring._mhn.ToString(),2));
	                _main.SetValue(_sel,19, _lib.formatString(_anstring._usl.ToString(),2));
	                
	                _main.SetValue(_sel,20, _lib.formatString(_anstring._sum.ToString(),2));
	                _main.SetValue(_sel,8, _lib.formatString(_anstring.nvr.ToString(),2));

	                // ni1 and ni8 go to columns 46 and 47, which updateRow never scales or reads.
	                _main.SetValue(_sel,46, _lib.formatString(_anstring.ni1.ToString(),2));
	                _main.SetValue(_sel,47, _lib.formatString(_anstring.ni8.ToString(),2));

					return true;			  		
			  	}
			  }
			}
			catch
			{
				_status.Push(0,"Грешка при изпълнението на анализ");
			}
			return false;
		}
		
		/*update row by iter*/
		public bool updateAn(TreeIter _sel)
		{
			try
			{
			  // Unlike the selection overload, this one checks that the iter belongs to _main, and
			  // it also writes the path and shifar; both overloads share the column layout
			  // described above.
			  if(_main.IterIsValid(_sel))
			  {
			  	anValues _anstring = new anValues((string)_main.GetValue(_sel, 43),_status);
			  	if(_anstring.calcStatus)
			  	{
			  		_main.SetValue(_sel,10, _lib.formatString(_anstring._preki.ToString(),2));
	                _main.SetValue(_sel,11, _lib.formatString(_anstring.trd.ToString(),2));
	                _main.SetValue(_sel,12, _lib.formatString(_anstring.mtr.ToString(),2));
	                _main.SetValue(_sel,13, _lib.formatString(_anstring.mhn.ToString(),2));
	                _main.SetValue(_sel,14, _lib.formatString(_anstring.usl.ToString(),2));
	                
	                _main.SetValue(_sel,15, _lib.formatString(_anstring._dopalnielni.ToString(),2));
	                _main.SetValue(_sel,16, _lib.formatString(_anstring._trd.ToString(),2));
	                _main.SetValue(_sel,17, _lib.formatString(_anstring._mtr.ToString(),2));
	                _main.SetValue(_sel,18, _lib.formatString(_anstring._mhn.ToString(),2));
	                _main.SetValue(_sel,19, _lib.formatString(_anstring._usl.ToString(),2));
	                
	                _main.SetValue(_sel,20, _lib.formatString(_anstring._sum.ToString(),2));
	                _main.SetValue(_sel,8, _lib.formatString(_anstring.nvr.ToString(),2));
	                
	                _main.SetValue(_sel,46, _lib.formatString(_anstring.ni1.ToString(),2));
	                _main.SetValue(_sel,47, _lib.formatString(_anstring.ni8.ToString(),2));
	                
	                // Column 44 holds the row's path as text, e.g. "0:2:1", as it was at the time
	                // of this update.
	                _main.SetValue(_sel,44,_main.GetPath(_sel).ToString());
	                _main.SetValue(_sel,3,_anstring.shifar);
					return true;			  		
			  	}
			  }
			}
			catch
			{
				_status.Push(0,"Грешка при изпълнението на анализ");
			}
			return false;
		}

		/*update row in treeview*/
		public bool updateRow(TreeIter _row,string profitModel,bool fast)
		{
			try
			{
				if(!fast)
				{
					// When fast is true the unit values already in columns 8 to 20 are trusted as
					// they stand; otherwise they are recomputed from the model first, and a model
					// with lines that fails to parse or compute fails the row. Sections have
					// nothing to compute.
					if(!updateAn(_row) && ((string)_main.GetValue(_row,43)).Contains("^"))
						return false;
				}
				double count = 0;
				// Column 6 is the quantity that every per-unit column below is multiplied by; a
				// quantity of 0 makes every scaled column 0.
				count = _lib.GetDouble((string)_main.GetValue(_row,6));
				double nvr       = 0;
				double _trd      = 0;
				double _mtr      = 0;
				double _mhn      = 0;
				double _usl      = 0;
				double _mKushti  = 0;
				double _ot_trd   = 0;
				double _ot_mtr   = 0;
				double _ot_mhn   = 0;
				double _ot_usl   = 0;
				double _dop      = 0;
				double _plan_prt = 0;
				double _sum      = 0;
				nvr          = _lib.GetDouble((string)_main.GetValue(_row,8));
				_trd         = _lib.GetDouble((string)_main.GetValue(_row,11));
				_mtr         = _lib.GetDouble((string)_main.GetValue(_row,12));
				_mhn         = _lib.GetDouble((string)_main.GetValue(_row,13));
				_usl         = _lib.GetDouble((string)_main.GetValue(_row,14));
				_ot_trd      = _lib.GetDouble((string)_main.GetValue(_row,16));
				_ot_mtr      = _lib.GetDouble((string)_main.GetValue(_row,17));
				_ot_mhn      = _lib.GetDouble((string)_main.GetValue(_row,18));
				_ot_usl      = _lib.GetDouble((string)_main.GetValue(_row,19));
				_mKushti     = _lib.GetDouble((string)_main.GetValue(_row,10));
				_dop         = _lib.GetDouble((string)_main.GetValue(_row,15));
				_sum         = _lib.GetDouble((string)_main.GetValue(_row,20));
				double final_dop = 0;
				double final_trd = 0;
				double final_mtr = 0;
				double final_mhn = 0; 
				double final_usl = 0;
				double final_ot_trd = 0; 
				double final_ot_mtr = 0;
				double final_ot_mhn = 0;
				double final_ot_usl = 0;
				double final_mKushti = 0;

				double t_nvr = nvr*count;

				// With quantity 3 and column 11 holding 10, final_trd is 30 and lands in column
				// 22.
				final_dop = _dop*count;
				final_trd = _trd*count;
				final_mtr = _mtr*count;
				final_mhn = _mhn*count;
				final_usl = _usl*count;
				final_mKushti = _mKushti*count;
				final_ot_trd = _ot_trd*count;
				final_ot_mtr = _ot_mtr*count;
				final_ot_mhn = _ot_mhn*count;
				final_ot_usl = _ot_usl*count;
				_plan_prt    = _sum*count;        /*план приход*/
				
				// profit receives profitModel, the per-unit amounts and the quantity as text; its
				// string fields are read back as numbers and written to columns 32 to 42.
				profit pb = new profit();
				pb.update(profitModel,_mKushti.ToString(),_trd.ToString(),_mtr.ToString(),_mhn.ToString(),_usl.ToString(),_dop.ToString(),_ot_trd.ToString(),_ot_mtr.ToString(),_ot_mhn.ToString(),_ot_usl.ToString(),_sum.ToString(),count.ToString());
			    double sum = 0;
			    double trd = 0;
			    double mtr = 0;
			    double mhn = 0;
			    double usl = 0;
			    double prk = 0;
			    double trdD = 0;
			    double mtrD = 0;
			    double mhnD = 0;
			    double uslD = 0;
			    double dop = 0;
			    sum = _lib.GetDouble(pb.sum);
			    trd = _lib.GetDouble(pb.trd);
			    mtr = _lib.GetDouble(pb.mtr);
			    mhn = _lib.GetDouble(pb.mhn);
			    usl = _lib.GetDouble(pb.usl);
			    prk = _lib.GetDouble(pb.prk);
			    trdD = _lib.GetDouble(pb.trdD);
			    mtrD = _lib.GetDouble(pb.mtrD);
			    mhnD = _lib.GetDouble(pb.mhnD);
			    uslD = _lib.GetDouble(pb.uslD);
			    dop  = _lib.GetDouble(pb.dop);

				// The unit price is zero when the quantity is zero, which avoids a division by
				// zero.
				double final_profit = count != 0 ? sum/count : 0;
				
				t_nvr                = nvr*count;

				// Scaled values land in column 9 (from 8), 21 (from 10), 22 to 25 (from 11 to 14),
				// 26 (from 15), 27 to 30 (from 16 to 19) and 31 (from 20).
				_main.SetValue(_row,9,_lib.formatString(t_nvr.ToString(),2));
                
                _main.SetValue(_row,21,_lib.formatString(final_mKushti.ToString(),2));
                _main.SetValue(_row,22,_lib.formatString(final_trd.ToString(),2));
                _main.SetValue(_row,23,_lib.formatString(final_mtr.ToString(),2));
                _main.SetValue(_row,24,_lib.formatString(final_mhn.ToString(),2));
                _main.SetValue(_row,25,_lib.formatString(final_usl.ToString(),2));
                _main.SetValue(_row,26,_lib.formatString(final_dop.ToString(),2));
                _main.SetValue(_row,27,_lib.formatString(final_ot_trd.ToString(),2));
                _main.SetValue(_row,28,_lib.formatString(final_ot_mtr.ToString(),2));
                _main.SetValue(_row,29,_lib.formatString(final_ot_mhn.ToString(),2));
                _main.SetValue(_row,30,_lib.formatString(final_ot_usl.ToString(),2));
                
                _main.SetValue(_row,32,_lib.formatString(prk.ToString(),2));
                _main.SetValue(_row,33,_lib.formatString(trd.ToString(),2));
                _main.SetValue(_row,34,_lib.formatString(mtr.ToString(),2));
                _main.SetValue(_row,35,_lib.formatString(mhn.ToString(),2));
                _main.SetValue(_row,36,_lib.formatString(usl.ToString(),2));
                _main.SetValue(_row,37,_lib.formatString(dop.ToString(),2));
                _main.SetValue(_row,38,_lib.formatString(trdD.ToString(),2));
                _main.SetValue(_row,39,_lib.formatString(mtrD.ToString(),2));
                _main.SetValue(_row,40,_lib.formatString(mhnD.ToString(),2));
                _main.SetValue(_row,41,_lib.formatString(uslD.ToString(),2));
                _main.SetValue(_row,31,_lib.formatString(_plan_prt.ToString(),2));
                _main.SetValue(_row,42,_lib.formatString(sum.ToString(),2));
                // Column 45 is pb.sum per unit of quantity, e.g. 150 with quantity 3 gives 50.
                _main.SetValue(_row,45,_lib.formatString(final_profit.ToString(),2));
                _main.SetValue(_row,44,_main.GetPath(_row).ToString());
				
				return true;
				
			}
			catch
			{
				// Any exception while reading, computing or writing ends here with false, and the
				// columns already written keep their new values.
				_status.Push(0,"Грешка при актуализацията на ред");
				System.Console.WriteLine("");
				System.Console.WriteLine("Грешла при актуализацията на ред");
				System.Console.WriteLine("");
			}
			return false;
		}
		/*short update*/
		public bool shortUpdate(TreeIter _row)
		{
			try
			{
				// Re-sums only the ancestors of _row, never the row itself, so the row must
				// already hold current values, such as after updateRow.
				double preki_trd = 0; 
				double preki_mtr = 0;
				double preki_mhn = 0;
				double preki_usl = 0;
				double preki_prk = 0;
				double ot_trd = 0;
				double ot_mtr = 0;
				double ot_mhn = 0;
				double ot_usl = 0;
				double plan_prk = 0;
				double intern_prk = 0;
				double prk_trd = 0;
				double prk_mtr = 0;
				double prk_mhn = 0;
				double prk_usl = 0;
				double prk_plan = 0;
				double trdD = 0;
				double mtrD = 0;
				double mhnD = 0;
				double uslD = 0;
				double prk_sum = 0;
			   double dop = 0;
			   double nvr = 0;
			   TreePath _path = _main.GetPath(_row);
			   TreeIter _iter;
			   TreeIter _parent;
			   int pathDepth = _path.Depth ;
			   // Depth counts the row itself, so the loop starts at 1 and calls IterParent once
			   // for every level above it.
			   _status.Push(0,"Depth: " + pathDepth.ToString() );
			   _parent = _row;
			   int childrenCount = 0;
			   // For a row at path 0:2:1 the loop re-sums 0:2 first and then 0, so each ancestor
			   // adds up children that are already current.
			   for (int i = 1; i < pathDepth; i++)
			   {
			   	_main.IterParent(out _parent, _parent);
			   	childrenCount = _main.IterNChildren(_parent);
			   	// The totals restart at zero for each ancestor because each level sums only its
			   	// own direct children.
			   	preki_trd = 0; 
				preki_mtr = 0;
				preki_mhn = 0;
				preki_usl = 0;
				preki_prk = 0;
				ot_trd = 0;
				ot_mtr = 0;
				ot_mhn = 0;
				ot_usl = 0;
				plan_prk = 0;
				intern_prk = 0;
				prk_trd = 0;
				prk_mtr = 0;
				prk_mhn = 0;
				prk_usl = 0;
				prk_plan = 0;
				trdD = 0;
				mtrD = 0;
				mhnD = 0;
				uslD = 0;
				prk_sum = 0;
			   dop = 0;
			   nvr =0;

			   	for (int j = 0; j < childrenCount; j++)
			   	{
			   		// Pairing is by column: each child's column 21 to 42 and column 9 is added
			   		// into the variable that is written back to the same column of the parent,
			   		// e.g. children holding 30 and 45 in column 22 give the parent 75.
			   		_main.IterNthChild(out _iter, _parent, j);
			   		prk_trd     += _lib.GetDouble((string)_main.GetValue(_iter,21));
					prk_mtr     += _lib.GetDouble((string)_main.GetValue(_iter,22));
					prk_usl     += _lib.GetDouble((string)_main.GetValue(_iter,24));
					prk_mhn     += _lib.GetDouble((string)_main.GetValue(_iter,23));
					preki_trd   += _lib.GetDouble((string)_main.GetValue(_iter,25));
					preki_mtr   += _lib.GetDouble((string)_main.GetValue(_iter,26));
					preki_mhn   += _lib.GetDouble((string)_main.GetValue(_iter,27));
					preki_usl   += _lib.GetDouble((string)_main.GetValue(_iter,28));
					ot_trd      += _lib.GetDouble((string)_main.GetValue(_iter,29));
					ot_mtr      += _lib.GetDouble((string)_main.GetValue(_iter,30));
					ot_mhn      += _lib.GetDouble((string)_main.GetValue(_iter,31));
					ot_usl      += _lib.GetDouble((string)_main.GetValue(_iter,32));
					plan_prk    += _lib.GetDouble((string)_main.GetValue(_iter,33));
					intern_prk  += _lib.GetDouble((string)_main.GetValue(_iter,34));
					prk_plan    += _lib.GetDouble((string)_main.GetValue(_iter,35));
					preki_prk   += _lib.GetDouble((string)_main.GetValue(_iter,36));
					dop         += _lib.GetDouble((string)_main.GetValue(_iter,37));
					trdD        += _lib.GetDouble((string)_main.GetValue(_iter,38));
					mtrD        += _lib.GetDouble((string)_main.GetValue(_iter,39));
					mhnD        += _lib.GetDouble((string)_main.GetValue(_iter,40));
					uslD        += _lib.GetDouble((string)_main.GetValue(_iter,41));
					prk_sum     += _lib.GetDouble((string)_main.GetValue(_iter,42));
				    nvr         += _lib.GetDouble((string)_main.GetValue(_iter,9));
			   	}
			   _main.SetValue(_parent,21,_lib.formatString(prk_trd.ToString(),2));
               _main.SetValue(_parent,22,_lib.formatString(prk_mtr.ToString(),2));
               _main.SetValue(_parent,23,_lib.formatString(prk_mhn.ToString(),2));
               _main.SetValue(_parent,24,_lib.formatString(prk_usl.ToString(),2));
               _main.SetValue(_parent,25,_lib.formatString(preki_trd.ToString(),2));
               System.Console.WriteLine(">>");
               _main.SetValue(_parent,26,_lib.formatString(preki_mtr.ToString(),2));
               _main.SetValue(_parent,27,_lib.formatString(preki_mhn.ToString(),2));
               _main.SetValue(_parent,28,_lib.formatString(preki_usl.ToString(),2));
               _main.SetValue(_parent,29,_lib.formatString(ot_trd.ToString(),2));
               _main.SetValue(_parent,30,_lib.formatString(ot_mtr.ToString(),2));
               _main.SetValue(_parent,31,_lib.formatString(ot_mhn.ToString(),2));
               _main.SetValue(_parent,32,_lib.formatString(ot_usl.ToString(),2));
               _main.SetValue(_parent,33,_lib.formatString(plan_prk.ToString(),2));
               _main.SetValue(_parent,34,_lib.formatString(intern_prk.ToString(),2));
               _main.SetValue(_parent,35,_lib.formatString(prk_plan.ToString(),2));
               _main.SetValue(_parent,36,_lib.formatString(preki_prk.ToString(),2));
               _main.SetValue(_parent,37,_lib.formatString(dop.ToString(),2));
               _main.SetValue(_parent,38,_lib.formatString(trdD.ToString(),2));
               _main.SetValue(_parent,39,_lib.formatString(mtrD.ToString(),2));
               _main.SetValue(_parent,40,_lib.formatString(mhnD.ToString(),2));
               _main.SetValue(_parent,41,_lib.formatString(uslD.ToString(),2));
               _main.SetValue(_parent,42,_lib.formatString(prk_sum.ToString(),2));
               _main.SetValue(_parent,9,_lib.formatString(nvr.ToString(),2)); 
			   }
			    _status.Push(0,"Съкратената актуализация премина успешно");
			    return true;
			}
			catch
			{
				// An exception partway up leaves the lower ancestors already updated and the
				// higher ones with their old sums.
				_status.Push(0,"Грешка при извършването на съкратена актуализация");
			}
			return false;
		}

		/*full update*/
		public bool fullUpdate(string profitModel)
		{
			try
			{
				// An empty store counts as a successful update and pushes no status message.
				if(_main.IterNChildren() == 0)return true;
				
				bool ok = true;
				TreeIter _t;
				_main.GetIterFirst(out _t);
				do 
				{
					// Each top-level row is recomputed recursively; a false result from one row
					// does not stop the remaining rows, but the whole update then fails.
					if(_fullUpdate(_t,profitModel))
					{
						// Prints column 44 of each successful top-level row; only leaf rows get
						// that column set during this pass, so a top-level row with children
						// prints whatever it already held.
						System.Console.WriteLine((string)_main.GetValue(_t,44));
					}
					else
						ok = false;
				}
				while(_main.IterNext(ref _t));
				_status.Push(0,ok ? "Пълното преизчисляване на данните премина успешно" : "Грешка при извършването на пълна актуализация");
				return ok;
			}
			catch
			{
				System.Console.WriteLine("Грешка при извършването на пълна актуализация");
				_status.Push(0,"Грешка при извършването на пълна актуализация");
			}
			return false;
		}
		/*rekurentni */
		public bool _fullUpdate(TreeIter _it,string profitModel)
		{
			try
			{
			    TreeIter _child;
			    double preki_trd = 0; 
				double preki_mtr = 0;
				double preki_mhn = 0;
				double preki_usl = 0;
				double preki_prk = 0;
				double ot_trd = 0;
				double ot_mtr = 0;
				double ot_mhn = 0;
				double ot_usl = 0;
				double _plan = 0;
				double _intern = 0;
				double prk_trd = 0;
				double prk_mtr = 0;
				double prk_mhn = 0;
				double prk_usl = 0;
				double prk_plan = 0;
				double trdD = 0;
				double mtrD = 0;
				double mhnD = 0;
				double uslD = 0;
				double prk_sum = 0;
			   double dop = 0;
			   double nvr =0;
			   bool ok = true;
			   // A row without children is recomputed from its own model by updateRow with fast
			   // false; a row with children is never recomputed itself and only receives sums.
			   if(!_main.IterChildren(out _child,_it))
			   {
			   	return updateRow(_it,profitModel,false);
			   }
			   do
			   {
			   	// The child is recomputed before its columns are read, so the sums always come
			   	// from fresh values at every depth; a failed child fails this row too.
			   	if(!_fullUpdate(_child,profitModel))
			   		ok = false;
				// Children are summed by column exactly as in shortUpdate; only columns 9 and 21
				// to 42 are set on _it, so its columns 8, 10 to 20 and 43 to 47 keep their earlier
				// values.
				prk_trd     += _lib.GetDouble((string)_main.GetValue(_child,21));
			    prk_mtr     += _lib.GetDouble((string)_main.GetValue(_child,22));
			    prk_mhn     += _lib.GetDouble((string)_main.GetValue(_child,23));
			    prk_usl     += _lib.GetDouble((string)_main.GetValue(_child,24));
			    preki_trd   += _lib.GetDouble((string)_main.GetValue(_child,25));
			    preki_mtr   += _lib.GetDouble((string)_main.GetValue(_child,26));
			    preki_mhn   += _lib.GetDouble((string)_main.GetValue(_child,27));
			    preki_usl   += _lib.GetDouble((string)_main.GetValue(_child,28));
			    ot_trd      += _lib.GetDouble((string)_main.GetValue(_child,29));
			    ot_mtr      += _lib.GetDouble((string)_main.GetValue(_child,30));
			    ot_mhn      += _lib.GetDouble((string)_main.GetValue(_child,31));
			    ot_usl      += _lib.GetDouble((string)_main.GetValue(_child,32));
			    _plan       += _lib.GetDouble((string)_main.GetValue(_child,33));
			    _intern     += _lib.GetDouble((string)_main.GetValue(_child,34));
			    prk_plan    += _lib.GetDouble((string)_main.GetValue(_child,35));
			    preki_prk   += _lib.GetDouble((string)_main.GetValue(_child,36));
			    dop         += _lib.GetDouble((string)_main.GetValue(_child,37));
			    trdD        += _lib.GetDouble((string)_main.GetValue(_child,38));
			    mtrD        += _lib.GetDouble((string)_main.GetValue(_child,39));
			    mhnD        += _lib.GetDouble((string)_main.GetValue(_child,40));
			    uslD        += _lib.GetDouble((string)_main.GetValue(_child,41));
			    prk_sum     += _lib.GetDouble((string)_main.GetValue(_child,42));
			    nvr         += _lib.GetDouble((string)_main.GetValue(_child,9));
			   }
			   while(_main.IterNext(ref _child));
			    //запишии резултаттата в нашитее
               _main.SetValue(_it,21,_lib.formatString(prk_trd.ToString(),2));
               _main.SetValue(_it,22,_lib.formatString(prk_mtr.ToString(),2));
               _main.SetValue(_it,23,_lib.formatString(prk_mhn.ToString(),2));
               _main.SetValue(_it,24,_lib.formatString(prk_usl.ToString(),2));
               _main.SetValue(_it,25,_lib.formatString(preki_trd.ToString(),2));
               _main.SetValue(_it,26,_lib.formatString(preki_mtr.ToString(),2));
               _main.SetValue(_it,27,_lib.formatString(preki_mhn.ToString(),2));
               _main.SetValue(_it,28,_lib.formatString(preki_usl.ToString(),2));
               _main.SetValue(_it,29,_lib.formatString(ot_trd.ToString(),2));
               _main.SetValue(_it,30,_lib.formatString(ot_mtr.ToString(),2));
               _main.SetValue(_it,31,_lib.formatString(ot_mhn.ToString(),2));
               _main.SetValue(_it,32,_lib.formatString(ot_usl.ToString(),2));
               _main.SetValue(_it,33,_lib.formatString(_plan.ToString(),2));
               _main.SetValue(_it,34,_lib.formatString(_intern.ToString(),2));
               _main.SetValue(_it,35,_lib.formatString(prk_plan.ToString(),2));
               _main.SetValue(_it,36,_lib.formatString(preki_prk.ToString(),2));
               _main.SetValue(_it,37,_lib.formatString(dop.ToString(),2));
               _main.SetValue(_it,38,_lib.formatString(trdD.ToString(),2));
               _main.SetValue(_it,39,_lib.formatString(mtrD.ToString(),2));
               _main.SetValue(_it,40,_lib.formatString(mhnD.ToString(),2));
               _main.SetValue(_it,41,_lib.formatString(uslD.ToString(),2));
               _main.SetValue(_it,42,_lib.formatString(prk_sum.ToString(),2));
               _main.SetValue(_it,9,_lib.formatString(nvr.ToString(),2)); 
			    // ok is false if any descendant failed, yet the sums are still written from
			    // whatever the children hold.
			    return ok;
			}
			catch
			{
				// Errors are printed to the console here and returned as false, and the caller
				// keeps going with the remaining siblings.
				System.Console.WriteLine("Грешка при изичисляването на анализ");
			}
			return false;
		}
	}

}
