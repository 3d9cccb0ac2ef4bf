/*
 * Builds a cost report from a tree of analyses and applies search and replace across it.
 * collectReportTable walks every leaf of the source store, and getDataFromIter splits each leaf's
 * packed analysis string in column 43 into components. It appends one 16-column row to the report
 * store for each component whose type field matches the requested type. recap merges report rows
 * that share the key in column 15 into _buffer, and sort then rewrites the report from _buffer
 * ordered by name. calculate totals the report, and copyReportToExcel puts it on the clipboard as
 * tab-separated text. setIndicators, replace and rowReplace use the same packed format to flag or
 * rewrite matching components in the source store.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ValidationLib;
using Gtk;

namespace reports
{

	public class anaReportsLib
	{
		myLib _lib = new myLib();
		
		TreeStore _store;
		TreeStore _report;
		/// <summary>
		/// Holds merged rows with the same 16-column layout as the report; recap fills it and sort
		/// reads it back, so it carries state between those two calls.
		/// </summary>
		TreeStore _buffer = new TreeStore(typeof (string), typeof (string),typeof (string), typeof (string), typeof (string),typeof (string), typeof (string), typeof (string), typeof (string),typeof (string), typeof (string), typeof (string), typeof (string),typeof (string), typeof (string), typeof (string));
		/// <summary>
		/// countCurrent is set by calculate; countRows and countAna are reset and counted by
		/// collectReportTable.
		/// </summary>
		public int countCurrent = 0;
		public int countRows =0;
		public int countAna = 0;
		/// <summary>
		/// These totals are filled only by calculate; getDataFromIter uses a local _dop that hides
		/// the field of the same name.
		/// </summary>
		public double _sum =0, _Sum =0, _PePercent =0, _prk =0, _dop =0, _DopPercent=0;
		
		/// <summary>
		/// Both stores are kept by reference, so every method here reads or changes the caller's
		/// own models.
		/// </summary>
		public anaReportsLib(Gtk.TreeStore store, Gtk.TreeStore report)
		{
			_store = store;
			_report = report;
		}
		
		//Изработва и сумира справка
		public bool collectReportTable(string type, bool _recap, Gtk.ProgressBar _progress)
		{
			// Any exception in the walk or in recap is swallowed and reported only as a false
			// return.
			try
			{
				TreeIter _it;
				_store.GetIterFirst(out _it);
				
				// Почистим working view и буфера
				_report.Clear();
				// _buffer is cleared here as well as in recap's callers, so a later sort without
				// recap rebuilds the report from an empty buffer and leaves it empty.
				_buffer.Clear();
				countRows = 0;
				countAna = 0;
				
				// Walks only the top-level rows; _collectReportTable recurses into their
				// descendants.
				do
				{
					_collectReportTable(type, _it);
				}while(_store.IterNext(ref _it));

				// With _recap set, rows sharing a key are merged and sorted, and the result of
				// recap becomes the return value.
				if (_recap)
				{
					return recap(_progress);
				}
				
				return true;
			}
			catch
			{
			}
			return false;
		}
		
		//Изработва и сумира справка (рекурсия)
		public bool _collectReportTable(string type, TreeIter _it)
		{
			// Depth-first walk: only leaves are passed to getDataFromIter, while any row that has
			// children is just a container.
			try
			{
				TreeIter _child;
				if (!_store.IterChildren(out _child, _it)) //Ако итераторът _it няма деца - запиши данните й в справката.
				{
					getDataFromIter(_it, type);
					return true;
				}
				
				//Иначе - обходи рекурсивно наследниците на отворения ред
				do
				{
					_collectReportTable(type, _child);
				}while(_store.IterNext(ref _child));
				return true;
			}
			catch
			{
			}
			return false;
		}
		
		//Дисекция на анализите и запис в справката
		public bool getDataFromIter(TreeIter _row, string type)
		{
			// Column 43 is read as "code@components@percentages", components separated by '$' and
			// fields by '^'; a malformed string throws and returns false.
			try
			{
				double _konsumaan = 0;
				double _dop = 0;
 				string _tStr = "";
				if(_store.IterIsValid(_row))
				{
					// Дефинираме му информацията que tiene
					_tStr = (string)_store.GetValue(_row, 43);
					// Empty rows and rows marked "раздел" carry no analysis and add nothing to the
					// report.
					if(_tStr == "" || _tStr == "раздел"  ) //  если анализ е празен
					{
						Console.WriteLine("Анализът е празен ...");
						return false;
					}
					
					// Segment 2 holds the additional-cost percentages as four '|' fragments, taken
					// below in the order trd, mtr, mhn, usl.
					string[] _tParams = _tStr.Split('@');
					string _depDopStr = _tParams[2];
					
					string[] _depDopFragments = _depDopStr.Split('|');
					
					// Получаваме данни за количеството ....
					
					_konsumaan = _lib.GetDouble((string)_store.GetValue(_row, 6));
					// Per-row ratio of column 45 to column 20, used below as the multiplier for
					// _Eopc.
					_dop = _lib.GetDouble((string)_store.GetValue(_row,45)) / _lib.GetDouble((string)_store.GetValue(_row,20));
					
					// Разглеждаме анализа и сума от позиции:
					string[] _splitAna;
					// Without '$', segment 1 is treated as a single component.
					if(_tStr.Contains("$"))
					{
						string[] _toSplit = _tStr.Split('@');
						_splitAna = _toSplit[1].Split('$');
					}
					else
						_splitAna = new string[] {_tStr.Split('@')[1]};
					// countAna counts analyses, not components: it rises at most once per row,
					// however many components match.
					if(_splitAna.Any(s => s.Split('^')[7] == type))
					{
						countAna++;
					}
					
					for(int i=0; i<_splitAna.Length;i++)
					{
						string id = " - ";
						string name = "" ;
						string shi = _splitAna[i].Split('^')[0];
						string shortName = _splitAna[i].Split('^')[1];
						string measureUnits = _splitAna[i].Split('^')[2];
						
						// Field 3 times field 4 times the row quantity in column 6; e.g. fields 2
						// and 0.5 with quantity 10 give 10.
						string konsumaan = _lib.formatString(((_lib.GetDouble(_splitAna[i].Split('^')[3])*_lib.GetDouble(_splitAna[i].Split('^')[4]))*_konsumaan).ToString(), 2);
						
						string _dopPercent = "";
						// For any type other than these four, _dopPercent stays an empty string.
						if(type == "trd")	_dopPercent = _depDopFragments[0];
						if(type == "mtr")	_dopPercent = _depDopFragments[1];
						if(type == "mhn")	_dopPercent = _depDopFragments[2];
						if(type == "usl")	_dopPercent = _depDopFragments[3];
						
						// Получаваме количеството ...
						string kolichina = _lib.formatString(_lib.GetDouble(_splitAna[i].Split('^')[5]).ToString(), 2);
						// Continuing the example with field 5 = 3 and a 20% fragment:
						// edinichnaCena = 30, dopInEdc = 3*20/100 = 0.6, dopPriceInEdc = 6.
						string edinichnaCena = _lib.formatString((_lib.GetDouble(kolichina) * _lib.GetDouble( konsumaan)).ToString(), 2);
						string dopInEdc = _lib.formatString((_lib.GetDouble(kolichina) * _lib.GetDouble(_dopPercent) / 100).ToString(), 2);
						
						string dopPriceInEdc = _lib.formatString((_lib.GetDouble(dopInEdc) * _lib.GetDouble(konsumaan)).ToString(), 2);
						
						// Merge key for recap: the same code, name, unit and unit price from
						// different analyses fall into one report row.
						string id_sum = shi + "&" + shortName + "&" + measureUnits + "&" + kolichina;
						
						// Unit price plus its additional cost, 3 + 0.6 = 3.6, giving _Ecc = 36;
						// with a ratio of 1.2, _Eopc = 4.32 and _Eocc = 43.2.
						string _eCenaSPeI = _lib.formatString((_lib.GetDouble(kolichina) + _lib.GetDouble(dopInEdc)).ToString(), 2);
						string _Ecc = _lib.formatString((_lib.GetDouble(_eCenaSPeI) * _lib.GetDouble(konsumaan)).ToString(), 2);
						string _Eopc = _lib.formatString((_lib.GetDouble(_eCenaSPeI) * _dop).ToString(), 2);
						string _Eocc = _lib.formatString((_lib.GetDouble(_Eopc) * _lib.GetDouble(konsumaan)).ToString(), 2);
						
						// Ако редът принадлежи на избраният от потребителя вид дадени {'trd'|'mtr'|'mhn'}
						if(_splitAna[i].Split('^')[7] == type)
						{
						// Column order: 0 id, 1 name, 2 code, 3 short name, 4 unit, 5 percent, 6
						// quantity, 7 to 10 price pairs, 11 to 14 direct and additional pairs, 15
						// key.
						_report.AppendValues(id, name, shi, shortName, measureUnits, _dopPercent, konsumaan, _eCenaSPeI, _Ecc, _Eopc, _Eocc, kolichina, edinichnaCena, dopInEdc, dopPriceInEdc, id_sum);
						countRows++;
						}
						
					}
				}
				else //ако не е валиден ред - нямаме какво да коментираме тук...
				{
					return false;
				}
				return true;
			}
			catch
			{
				Console.WriteLine("Грешка при обработката на ред ...");
			}
			return false;
		}
		
		//Изчислява резултатите от справката
		public bool calculate(string type)
		{
			// Totals columns 8, 10, 12 and 14 of the top-level report rows; with an empty report
			// every total stays 0.
			try
			{
				_sum = 0;	_Sum = 0;	_PePercent = 0;		_prk = 0;	_dop = 0;	_DopPercent=0;

				
				TreeIter it;
				int i = 0;
				while(i<_report.IterNChildren())
				{
					
					_report.IterNthChild(out it ,i++);

					_sum += _lib.GetDouble((string)_report.GetValue(it, 8));
					_Sum += _lib.GetDouble((string)_report.GetValue(it, 10));
					// Recomputed on every row, so only the value from the final totals counts; it
					// is a ratio, e.g. totals 100 and 120 give 0.2, not 20.
					_PePercent = (_Sum - _sum) / _sum;
					
					_prk += _lib.GetDouble((string)_report.GetValue(it, 12));
					_dop += _lib.GetDouble((string)_report.GetValue(it, 14));
					_DopPercent = _dop / _prk;			
				}
				// Row count of the report as totalled, read by callers through the public field.
				countCurrent = _report.IterNChildren();
				return true;
			}
			catch
			{
				Console.WriteLine("Грешка при изчисляване на справката ...");
			}
			return false;
		}
		
		/// <summary>
		/// Merges report rows with equal column 15 into _buffer, summing the quantity and money
		/// columns, then rewrites the report from the buffer and sorts it.
		/// </summary>
		public bool recap(Gtk.ProgressBar _progress)
		{
			try
			{
 				// Сумиране на анализи, използвали един и същ материал
				TreeIter _it;
				// The progress bar's range is the number of report rows before merging, and it
				// advances by one per row read.
				int _lch = _report.IterNChildren();
				
				//update ...
				_progress.Visible = true;
				_progress.GrabFocus();
				_progress.GdkWindow.ProcessUpdates(true);
				
				_progress.PulseStep = 1;
				_progress.Fraction = 0;
				
				_progress.Adjustment.Lower =0;
				_progress.Adjustment.Upper = _lch;
				_progress.Adjustment.StepIncrement = 1;
				_progress.Adjustment.Value = 0;
				_progress.Text = "Актуализация на данните ...";
				
				string _lid = "", _lind = "", _lshi = "", _lnme = "", _lmka = "", _ldsr = "", _lkvo = "";
				string _ledc = "", _lsum = "", _ledpe = "", _lSum = "", _ledp = "", _lsup = "", _ledd = "", _lsud = "", _lchk = "";
				
				for(int i = 0; i<_report.IterNChildren(); i++)
				{
					_progress.Adjustment.Value +=1;
					_progress.GdkWindow.ProcessUpdates(true);
										
					_report.IterNthChild(out _it, i);

					_lchk = (string)_report.GetValue(_it, 15);
					// Търсим дали има ред със същите параметри: трудова категория, мегханизация ...
					string _checkRes = findAna(_lchk, _buffer);
					
					// First time this key is seen: the whole row is copied into the buffer.
					if(_checkRes == "-")
					{
					_lid = (string)_report.GetValue(_it, 0);
					_lind = (string)_report.GetValue(_it, 1);
					_lshi = (string)_report.GetValue(_it, 2);
					_lnme = (string)_report.GetValue(_it, 3);
					_lmka = (string)_report.GetValue(_it, 4);
					_ldsr = (string)_report.GetValue(_it, 5);
					_lkvo = (string)_report.GetValue(_it, 6);
					_ledc = (string)_report.GetValue(_it, 7);
					_lsum = (string)_report.GetValue(_it, 8);
					_ledpe = (string)_report.GetValue(_it, 9);
					_lSum = (string)_report.GetValue(_it, 10);
					_ledp = (string)_report.GetValue(_it, 11);
					_lsup = (string)_report.GetValue(_it, 12);
					_ledd = (string)_report.GetValue(_it, 13);
					_lsud = (string)_report.GetValue(_it, 14);
					_lchk = (string)_report.GetValue(_it, 15);
					_buffer.AppendValues( _lid, _lind, _lshi, _lnme, _lmka, _ldsr, _lkvo, _ledc, _lsum, _ledpe, _lSum, _ledp, _lsup, _ledd, _lsud, _lchk);

					} else
					{
					TreeIter itAne;
					// Because a key enters the buffer only once, findAna finds at most one path
					// here, e.g. "4".
					if(_buffer.GetIter(out itAne, new TreePath(_checkRes)))
					{
					// Only columns 6, 8, 10, 12 and 14 are summed; the unit-price columns keep the
					// values of the first row with that key.
					_lkvo = _lib.formatString((_lib.GetDouble((string)_buffer.GetValue(itAne, 6)) +  _lib.GetDouble((string)_report.GetValue(_it, 6))).ToString(), 2);
					_lsum = _lib.formatString((_lib.GetDouble((string)_buffer.GetValue(itAne, 8)) +  _lib.GetDouble((string)_report.GetValue(_it, 8))).ToString(), 2);
					_lSum = _lib.formatString((_lib.GetDouble((string)_buffer.GetValue(itAne, 10)) +  _lib.GetDouble((string)_report.GetValue(_it, 10))).ToString(), 2);
					_lsup = _lib.formatString((_lib.GetDouble((string)_buffer.GetValue(itAne, 12)) +  _lib.GetDouble((string)_report.GetValue(_it, 12))).ToString(), 2);
					_lsud = _lib.formatString((_lib.GetDouble((string)_buffer.GetValue(itAne, 14)) +  _lib.GetDouble((string)_report.GetValue(_it, 14))).ToString(), 2);
					_buffer.SetValue(itAne, 6, _lkvo);
					_buffer.SetValue(itAne, 8, _lsum);
					_buffer.SetValue(itAne, 10, _lSum);
					_buffer.SetValue(itAne, 12, _lsup);
					_buffer.SetValue(itAne, 14, _lsud);
					}
						
					}
				}
				
				//Пренаписване на справката
				_report.Clear();
				// Report rows are replaced by the merged buffer rows in buffer order before
				// sorting.
				for (int i = 0; i<_buffer.IterNChildren(); i++)
				{
					TreeIter _itx;
					_buffer.IterNthChild(out _itx, i);
					_report.AppendValues((string)_buffer.GetValue(_itx, 0),(string)_buffer.GetValue(_itx, 1), (string)_buffer.GetValue(_itx, 2),(string)_buffer.GetValue(_itx, 3),(string)_buffer.GetValue(_itx, 4),(string)_buffer.GetValue(_itx, 5),(string)_buffer.GetValue(_itx, 6),(string)_buffer.GetValue(_itx, 7),(string)_buffer.GetValue(_itx, 8),(string)_buffer.GetValue(_itx, 9),(string)_buffer.GetValue(_itx, 10),(string)_buffer.GetValue(_itx, 11),(string)_buffer.GetValue(_itx, 12),(string)_buffer.GetValue(_itx, 13),(string)_buffer.GetValue(_itx, 14),(string)_buffer.GetValue(_itx, 15));
				}
				
				//изчисти индикацията за извършен процес ...
				_progress.Fraction = 0;
				_progress.GdkWindow.ProcessUpdates(true);
				
				_progress.Visible = false;
				
				// sort clears and refills the report again, this time from _buffer ordered by
				// name.
				sort();//sort it ...
				return true;
			}
			catch
			{
				_progress.Visible = false;
			}
			return false;		
		}
		
		/// <summary>
		/// Reads _buffer rather than _report, so it reflects only what recap last merged.
		/// </summary>
		public void sort()
		{
			List<reportRow> rows = new List<reportRow>();
			TreeIter _it;
			for(int i = 0; i<_buffer.IterNChildren(); i++)
			{
				_buffer.IterNthChild(out _it, i);
				rows.Add(new reportRow {
                        Lid	= (string)_buffer.GetValue(_it,0),
                        Lind = (string)_buffer.GetValue(_it,1),
                        Lshi = (string)_buffer.GetValue(_it,2),
                        Lnme = (string)_buffer.GetValue(_it,3),
                        Lmka = (string)_buffer.GetValue(_it,4),
                        Ldsr = (string)_buffer.GetValue(_it,5),
                        Lkvo = (string)_buffer.GetValue(_it,6),
                        Ledc = (string)_buffer.GetValue(_it,7),
                        Lsum = (string)_buffer.GetValue(_it,8),
                        Ledpe = (string)_buffer.GetValue(_it,9),
						LSum = (string)_buffer.GetValue(_it,10),
						Ledp = (string)_buffer.GetValue(_it,11),
						Lsup = (string)_buffer.GetValue(_it,12),
						Ledd = (string)_buffer.GetValue(_it,13),
						Lsud = (string)_buffer.GetValue(_it,14),
						Lchk = (string)_buffer.GetValue(_it,15)
                    });
                
			}
			
			 // OrderBy is stable, so rows with the same short name keep their buffer order.
			 var query = rows.OrderBy(rowRET => rowRET.Lnme);
		
                  // write the results to the console window
		Console.WriteLine();
		Console.WriteLine();
		Console.WriteLine("Сортирането завърши успешно ...");

                // The query is lazy and is enumerated only in the loop below, after the report has
                // been cleared.
                _report.Clear();
                 int counterSort = 0;
                 foreach (reportRow row in query)
		 {
			counterSort++;
                     _report.AppendValues(row.Lid, row.Lind , row.Lshi , row.Lnme, row.Lmka, row.Ldsr, row.Lkvo, row.Ledc, row.Lsum, row.Ledpe, row.LSum, row.Ledp, row.Lsup, row.Ledd, row.Lsud, row.Lchk);
                     Console.WriteLine("{0}, {1}", row.Lshi, row.Lnme);
		 }
		 Console.WriteLine("Брой редове: " + counterSort.ToString());
			
		}
		
		/// <summary>
		/// Returns the paths of all top-level rows whose column 15 equals code, joined by ';', or
		/// "-" when none match, the store is empty or an error occurs.
		/// </summary>
		public string findAna(string code, Gtk.TreeStore currentStore)
		{
			try
			{
				string results = "";
				if(currentStore.IterNChildren() == 0 ) {
					return "-";
				}
				TreeIter _it;
				
				for(int i = 0; i<currentStore.IterNChildren(); i++ )
				{
					currentStore.IterNthChild(out _it, i);
					if((string)currentStore.GetValue(_it,15) == code)
					{
						results += currentStore.GetPath(_it).ToString() + ";";
					}
				}
				
				if(results != "" )
				{
					return results.TrimEnd(';');
				}
			}
			catch
			{
				Console.WriteLine("Грешка при търсене");
			}
			return "-";
		}
		
		
		/// <summary>
		/// Copies the report as tab-separated text under two header lines; each flag adds one
		/// header block and two value columns per row.
		/// </summary>
		public bool copyReportToExcel(bool _preki, bool _dopalnitelni, bool _sum, bool _Sum)
		{
			try
			{
				TreeIter _it;
				string _tList = "";
				string _tKols = "Основни полета\t\t\t\t\t";
				string _tSubs = "Шифър\tИме\tм-ка\tДопълнителни разходи %\tк-во\t";
				
				if(_sum){
					_tKols += "Общо\t\t";
					_tSubs += "ед. ц.\tобщо\t";
				}
				if(_Sum){
					_tKols += "Общо с печалба\t\t";
					_tSubs += "ед. ц. + печалба\tобщо + печалба\t";
				}
				if(_preki){
					_tKols += "Преки разходи\t\t";
					_tSubs += "ед. ц. - преки\tобщо - преки\t";
				}
				if(_dopalnitelni){
					_tKols += "Допълнителни разходи\t\t";
					_tSubs += "ед. ц. - доп\tобщо - доп\t";
				}

				for (int i = 0; i<_report.IterNChildren(); i++)
				{
					_report.IterNthChild(out _it, i);
					_tList += (string)_report.GetValue(_it, 2) + "\t";
					_tList += (string)_report.GetValue(_it, 3) + "\t";
					_tList += (string)_report.GetValue(_it, 4) + "\t";
					_tList += (string)_report.GetValue(_it, 5) + "\t";
					_tList += (string)_report.GetValue(_it, 6) + "\t";
					if(_sum){
						// "00.00" pads to at least two integer digits and two decimals, e.g. 5.3
						// becomes "05.30".
						_tList += string.Format("{0:00.00}", _lib.GetDouble((string)_report.GetValue(_it, 7))) + "\t";	
						_tList += string.Format("{0:00.00}", _lib.GetDouble((string)_report.GetValue(_it, 8))) + "\t";	
					}
					if(_Sum){
						_tList += string.Format("{0:00.00}", _lib.GetDouble((string)_report.GetValue(_it, 9))) + "\t";		
						_tList += string.Format("{0:00.00}", _lib.GetDouble((string)_report.GetValue(_it, 10))) + "\t";
					}
					if(_preki){
						_tList += string.Format("{0:00.00}", _lib.GetDouble((string)_report.GetValue(_it, 11))) + "\t";
						_tList += string.Format("{0:00.00}", _lib.GetDouble((string)_report.GetValue(_it, 12))) + "\t";
					}
					if(_dopalnitelni){
						_tList += string.Format("{0:00.00}", _lib.GetDouble((string)_report.GetValue(_it, 13))) + "\t";
						_tList += string.Format("{0:00.00}", _lib.GetDouble((string)_report.GetValue(_it, 14))) + "\t";
					}
					_tList += "\n";
				}
				
				// Text goes to the CLIPBOARD selection, not the primary selection.
				Clipboard clipboard = Clipboard.Get (Gdk.Atom.Intern ("CLIPBOARD", false));
				clipboard.Text = _tKols + "\n"+ _tSubs + "\n\n" + _tList;
				
				return true;
			}
			catch
			{
			}
			return false;
		}
		
		/// <summary>
		/// Marks every leaf of the source store whose analysis contains a component matching _sum
		/// under search mode 0.
		/// </summary>
		public bool setIndicators(string _sum)
		{
			try
			{
				TreeIter _it;
				_store.GetIterFirst(out _it);
				
				do
				{
					_setIndicators(_sum, _it);
				}while(_store.IterNext(ref _it));

				return true;
			}
			catch
			{
			}
			return false;
		}
		
		/// <summary>
		/// Non-matching leaves have column 1 cleared, so earlier marks disappear on each new
		/// search.
		/// </summary>
		public bool _setIndicators(string _sum, TreeIter _row)
		{
			try
			{
				TreeIter _child;
				if (!_store.IterChildren(out _child, _row))
				{
					if( rowContain(_row, _sum, 0) )
					{
						_store.SetValue(_row, 1, "[frow]");
					}else
					{
						_store.SetValue(_row, 1, "");
					}
					return true;
				}
				do
				{
					_setIndicators(_sum , _child);
				}while(_store.IterNext(ref _child));
				return true;
			}
			catch
			{
			}
			return false;
		}
		
		//Checks for result in given row
		//mood: {0 - search} / {1 - replace}
		public bool rowContain(TreeIter _row, string _code, int _mood)
		{
			// Returns true on the first component whose joined code equals _code; invalid or empty
			// rows and parse errors give false.
			try{
				string _tStr = "";
				if(_store.IterIsValid(_row))
				{
					_tStr = (string)_store.GetValue(_row, 43);
					if(_tStr == "" || _tStr == "раздел"){
						Console.WriteLine("Анализът е празен ...");
						return false;
					}
	
					string[] _tParams = _tStr.Split('@');
					string _depDopStr = _tParams[2];
					string[] _depDopFragments = _depDopStr.Split('|');
					
					string[] _splitAna;
					if(_tStr.Contains("$")){
						string[] _toSplit = _tStr.Split('@');
						_splitAna = _toSplit[1].Split('$');
					}else
						_splitAna = new string[] {_tStr.Split('@')[1]};
					
					for(int i=0; i<_splitAna.Length;i++)
					{
						string[] _tmp = _splitAna[i].Split('^');
						string _rowCode = "";
						// Mode 0 joins code, name, unit and price (fields 0, 1, 2, 5) with no
						// separator.
						if(_mood == 0)
						{
							_rowCode = _tmp[0] + _tmp[1] + _tmp[2] + _tmp[5];
						}
						
						// Mode 1 uses the type (field 7) instead of the price, matching the key
						// replace passes in.
						if(_mood == 1){
							_rowCode = _tmp[0] + _tmp[1]+ _tmp[2] + _tmp[7];
						}

						if(_rowCode == _code)
						{
							return true;
						}
							
					}//for
				
				}
			}
			catch
			{
			}
			return false;
		}
		
		//Глобално заместване
		public bool replace(string _sum, string _shi, string _poz, string _mka, string _cen)
		{
			// _sum is the mode 1 key of the component to replace; the other arguments are its new
			// code, name, unit and price.
			try{
				TreeIter _it;
				_store.GetIterFirst(out _it);
								Console.WriteLine("[" + _sum +  "] : " + _shi + ", " + _poz + ", " + _mka + ", " + _cen);
				
				do
				{
					_replace(_sum, _it, _shi, _poz, _mka, _cen);
				}while(_store.IterNext(ref _it));
				
				return true;
			}
			catch
			{
			}
			return false;
		}
		
		/// <summary>
		/// Only leaves whose analysis contains the key under mode 1 are rewritten; rowReplace
		/// checks again per component.
		/// </summary>
		public bool _replace(string _sum, TreeIter _row, string _shi, string _poz, string _mka, string _cen)
		{
			try{
				TreeIter _child;
				if(!_store.IterChildren(out _child, _row))
				{
					if(rowContain(_row, _sum, 1))
					{
					Console.WriteLine("Заместване в анализ: " + _store.GetPath(_row).ToString() );
					rowReplace(_row, _sum, _shi, _poz, _mka, _cen);
					}
					return true;
				}
				do
				{
					_replace(_sum, _child, _shi, _poz, _mka, _cen);
				}while(_store.IterNext(ref _child));
				
				return true;
			}
			catch
			{
			}
			return false;
		}
		
		//Задва резултати
		public bool rowReplace(TreeIter _row, string _code, string r_shi, string r_poz, string r_mka, string r_cen)
		{
			// Replaces every matching component in the row, not only the first, and returns true
			// for any valid non-empty row even when nothing matched.
			try{
				string _tStr = "";
				string _depDopStr = "";
				string _ancode = "";
				bool readForUpdateExists = false;
				if(_store.IterIsValid(_row))
				{
					// Дефинираме му информацията que tiene
					_tStr = (string)_store.GetValue(_row, 43);
					if(_tStr == "" || _tStr == "раздел"  ){ //  если анализ е празен
						return false;
					}
 					// Segment 0 and segment 2 are kept as read and rejoined around the rewritten
 					// component list.
 					_ancode = _tStr.Split('@')[0];
					string[] _tParams = _tStr.Split('@');
					_depDopStr = _tParams[2];
					
					string[] _splitAna;
					if(_tStr.Contains("$")){
						string[] _toSplit = _tStr.Split('@');
						_splitAna = _toSplit[1].Split('$');
						
					}else
						_splitAna = new string[] {_tStr.Split('@')[1]};
					
						
					for(int i=0; i<_splitAna.Length;i++)
					{
						string[] _tmp = _splitAna[i].Split('^');
						Console.WriteLine("Ред: " + _splitAna[i]);
						
						string _rowCode = _tmp[0] + _tmp[1] + _tmp[2] + _tmp[7]; 
						
						// Fields 0, 1, 2 and 5 get the new values, while fields 3, 4, 6 and the
						// type in field 7 are kept.
						if(_rowCode == _code)
						{
							// Модифициране на ред index = _code
							_splitAna[i] = r_shi + "^" + r_poz + "^" + r_mka +
							"^" + _tmp[3] + "^" + _tmp[4] + "^" + r_cen + "^"
							+ _tmp[6] + "^" + _tmp[7];
							
							Console.WriteLine("Заместен ред: " + _splitAna[i]);
							readForUpdateExists = true;
						}
					}
					
					Console.WriteLine("...");
					Console.WriteLine("");
					// Column 43 is written back only when at least one component changed.
					if(readForUpdateExists)
					{
						// Редът е модифициран - извършваме обновяване в таблицата
						string _toAdd = "";

						_toAdd = _toAdd + _ancode + "@";
						_toAdd = _toAdd + String.Join("$", _splitAna) + "@";
						_toAdd = _toAdd + _depDopStr;
						Console.WriteLine(_tStr);
						Console.WriteLine(_toAdd);
						_store.SetValue(_row, 43, _toAdd);
					}
					
					return true;
				}

			
			}
			catch
			{
			}
			
			return false;
		}
		
	}
}
