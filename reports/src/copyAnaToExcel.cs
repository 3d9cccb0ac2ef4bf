/*
 * Turns rows of a GTK tree store of cost analyses into tab-separated text and puts it on the
 * system clipboard, where it can be pasted into a spreadsheet. The store's column 43 holds either
 * the marker "раздел" for a section row or an encoded analysis. getFromIter formats one analysis
 * row. _exportAnaAll walks a subtree depth first and joins the text of its leaf rows. The three
 * public entry points export the selected row, every top-level row, or the subtree under the
 * selection. The two whole-tree exports then append a footer that counts the exported blocks.
 */
using System;
using System.Text.RegularExpressions;
using Gtk;

namespace reports
{
	public class copyAnaToExcel
	{
		calcEngine.calcRoot 	_calc;
		TreeStore		 		_store;
		TreeView				_view;
		Statusbar				_status;

		/// <summary>
		/// Обменяne на анализите и техните позиции към Excel
		/// </summary>
		/// <param name="store">Treestore.</param>
		/// <param name="view">Treeview.</param>
		/// <param name="status">Statusbar.</param>
		public copyAnaToExcel (TreeStore store, TreeView view, Statusbar status)
		{
			_store 	= store;
			_view 	= view;
			_status = status;
			// The calculation engine is built over the same store, view and status bar as the
			// exporter, so both work on the same rows.
			_calc	= new calcEngine.calcRoot (_store, _view, _status);
		}

		/// <summary>
		/// Запиши избрания анализ в клипборда.
		/// </summary>
		public bool exportAnaSelected ()
		{
			try {
				TreeIter selectedRow;
				string _res = "";
				// Only a single selected row is handled here; its children are not visited, so a
				// selected section row produces no text.
				if (_view.Selection.GetSelected(out selectedRow))
				{
					// Initialize clipboard
					Clipboard _clipboard = Gtk.Clipboard.Get(Gdk.Atom.Intern("CLIPBOARD", false));
					_res = getFromIter (selectedRow);
					// An empty result, from a section row or an analysis with no items, leaves the
					// clipboard's previous contents in place.
					if (_res != "") {
						_clipboard.Text = _res;
					}
				} else {
					_status.Push (0, "Не е избран ред");
				}
				// True is also returned when nothing is selected; only an exception makes the
				// method return false.
				return true;
			} catch {
			}
			return false;
		}

		/// <summary>
		/// Запиши всички анализи в клипборда.
		/// </summary>
		public bool exportAnaAll ()
		{
			try {
				// An empty store returns success without touching the clipboard.
				if (_store.IterNChildren () == 0) {
					return true;
				}
				TreeIter iter;
				_store.GetIterFirst (out iter);
				string _res = "";
				// IterNext only moves across top-level siblings; _exportAnaAll reaches the
				// children of each one.
				do {
					_res = _res + _exportAnaAll (iter);
				} while (_store.IterNext (ref iter));

				// Initialize clipboard
				Clipboard _clipboard = Gtk.Clipboard.Get(Gdk.Atom.Intern("CLIPBOARD", false));
				// Every block from getFromIter starts with "Име: ", so counting that marker in the
				// joined text gives the footer its number of exported analyses.
				_res = _res + "Общ брой експортрирани анализи: " + Regex.Matches(_res, "Име: ").Count.ToString() + "\n" +
					"Анализите са експортиране с Projecrt Estimator";
				_clipboard.Text = _res;

				return true;
			} catch {
				Console.WriteLine ("Грешка при рекурсия за експортиране на анализи: главна функция");
			}
			return false;
		}

		/// <summary>
		/// Запиши всички анализи от избрания ред като root към клипборда.
		/// </summary>
		public bool _exportFromSelectedIter ()
		{
			try {
				TreeIter _row;
				string _res = "";
				if (_view.Selection.GetSelected (out _row)) {
					// A section row gets a heading with its name from column 4; an analysis row is
					// exported without one.
					if ((string)_store.GetValue (_row, 43) == "раздел") {
						_res = _res + "Експортиране на анализи от " + (string)_store.GetValue (_row, 4) + "\n" +
							"\n" +
							"\n" +
							"\n";
					}
					_res = _res + _exportAnaAll (_row);

					// Initialize clipboard
					Clipboard _clipboard = Gtk.Clipboard.Get(Gdk.Atom.Intern("CLIPBOARD", false));
					_res = _res + "Общ брой експортрирани анализи: " + Regex.Matches(_res, "Име: ").Count.ToString() + "\n" +
						"Анализите са експортиране с Projecrt Estimator";
					_clipboard.Text = _res;

					return true;
				} else {
					_status.Push (0, "За да стартирате частичен експорт на анализи първо трябва да изберете ред или клон."); 
				}
				
			} catch {
			}
			return false;
		}

		/// <summary>
		/// Рекурсия. За извличането на данните.
		/// </summary>
		public string _exportAnaAll (TreeIter _row)
		{
			try {
				TreeIter _childRow;
				string _res = "";
				// A row with no children is a leaf and is formatted directly; for a leaf section
				// row this gives an empty string.
				if (!_store.IterChildren(out _childRow, _row))
				{
					return getFromIter (_row);
				}
				do {
					// Each child's text is followed by three newlines, which separate the blocks
					// when pasted. Childless sections still add these blank lines.
					_res = _res + 
						_exportAnaAll (_childRow) + "\n" +
						"\n" +
						"\n";
				} while (_store.IterNext(ref _childRow));
				return _res;
			} catch {
				// On an exception, the text collected so far for this subtree is dropped and an
				// empty string is returned.
				Console.WriteLine ("Грешка при рекурсия за експортиране на анализи: помощна функция");
			}
			return "";
		}

		public string getFromIter (TreeIter _selectedRow)
		{
			/*
			 * Получава клетката указалена от TreeIter
			 * Като разгъне някои от данните и вмъкне в стрингов формат и го върне
			*/
			string res = "";
			// Section rows produce no text. Every other row is expected to hold at least three
			// '@'-separated parts in column 43.
			if ((string)_store.GetValue (_selectedRow, 43) != "раздел") {

				// Ако е анализ или позиция
				string anaAll = ((string)_store.GetValue (_selectedRow, 43)).Split (new char[]{ '@' })[1];
				string th = ((string)_store.GetValue (_selectedRow, 43)).Split (new char[]{ '@' })[2];
				string[] _th = th.Split (new char[]{ '|' });

				if (anaAll == "") {
					return "";
				}
				string[] anaAll0;
				// Items in the list are separated by '$'. A list with a single item is wrapped in
				// a one-element array.
				if (anaAll.Contains ("$")) {
					anaAll0 = anaAll.Split (new char[]{ '$' });
				} else {
					anaAll0 = new string[]{ anaAll };
				}

				// anValues parses the same column 43 string and supplies the category totals and
				// derived sums printed below.
				calcEngine.anValues _rec = new calcEngine.anValues ((string)_store.GetValue (_selectedRow, 43), _status); // _rec = initial, normalize values of the selected store positions
				string tTrd = "";
				string tMtr = "";
				string tMhn = "";
				string tUsl = "";
				for (int i = 0; i < anaAll0.Length; i++) {
					// Each item needs at least eight '^' fields. Fields 0 to 6 become
					// tab-separated cells and field 7 picks the category. For example,
					// "A^B^C^D^E^F^G^mtr" adds "A\tB\tC\tD\tE\tF\tG\n" to tMtr. Tags other than
					// the four known ones are skipped. An item with fewer fields throws, and the
					// calling method's catch absorbs it.
					string[] _all = anaAll0 [i].Split (new char[]{ '^' });
					if (_all [7] == "trd") {
						tTrd = tTrd + _all [0] + "\t" + _all [1] + "\t" + _all [2] + "\t" + _all [3] + "\t" + _all [4] + "\t" + _all [5] + "\t" + _all [6] + "\n";
					}
					if (_all [7] == "mtr") {
						tMtr = tMtr + _all [0] + "\t" + _all [1] + "\t" + _all [2] + "\t" + _all [3] + "\t" + _all [4] + "\t" + _all [5] + "\t" + _all [6] + "\n";
					}
					if (_all [7] == "mhn") {
						tMhn = tMhn + _all [0] + "\t" + _all [1] + "\t" + _all [2] + "\t" + _all [3] + "\t" + _all [4] + "\t" + _all [5] + "\t" + _all [6] + "\n";
					}
					if (_all [7] == "usl") {
						tUsl = tUsl + _all [0] + "\t" + _all [1] + "\t" + _all [2] + "\t" + _all [3] + "\t" + _all [4] + "\t" + _all [5] + "\t" + _all [6] + "\n";
					}

				}

				// The block starts with the name from column 4 and the code from column 3.
				res = res + "Име: " + (string)_store.GetValue (_selectedRow, 4) + "\n" +
				"Шифър: " + (string)_store.GetValue (_selectedRow, 3) + "\n";
				// This header row gives the seven columns that the item lines fill.
				res += "\nШифър\tПозиция\tм-ка\tРН\tК/ДСР\tЦена\tОбщо\n";
				if (tTrd != "") {
					// A category heading and its items are written only when that category has at
					// least one item. The tab counts place each total in the last column.
					res = res + "\n\t" + "Труд" + "\t\t" + _rec.nvr + "\t\t\t" + _rec.trd + "\n";
					res += tTrd;
				}
				if (tMtr != "") {
					res = res + "\n\t" + "Материали" + "\t\t\t\t\t" + _rec.mtr + "\n";
					res += tMtr;
				}
				if (tMhn != "") {
					res = res + "\n\t" + "Механизация" + "\t\t\t\t\t" + _rec.mhn + "\n";
					res += tMhn;
				}
				if (tUsl != "") {
					res = res + "\n\t" + "Услуги" + "\t\t\t\t\t" + _rec.usl + "\n";
					res += tUsl;
				}

				// The additional-costs line is always written, even when no category has items.
				res = res + "\n\t" + "Допълнителни разходи" + "\t\t\t\t\t" + _rec._dopalnielni + "\n";

				if (tTrd != "") {
					// Each surcharge line prints the category's percentage from _th next to its
					// base total and its computed surcharge.
					res = res + "\t " + "-върху Труд" + "\t" + "%" + "\t" + _th[0] + "\t\t" + _rec.trd + "\t" + _rec._trd + "\n";
				}
				if (tMtr != "") {
					res = res + "\t " + "-върху Материали" + "\t" + "%" + "\t" + _th[1] + "\t\t" + _rec.mtr + "\t" + _rec._mtr + "\n";
				}
				if (tMhn != "") {
					res = res + "\t " + "-върху Механизация" + "\t" + "%" + "\t" + _th[2] + "\t\t" + _rec.mhn + "\t" + _rec._mhn + "\n";
				}
				if (tUsl != "") {
					res = res + "\t " + "-върху Услуги" + "\t" + "%" + "\t" + _th[3] + "\t\t" + _rec.usl + "\t" + _rec._usl + "\n";
				}

				res = res + "\n\t" + "Общо" + "\t\t\t\t\t" + "\n";
				res = res + "\t " + "- преки" + "\t\t\t\t\t" + _rec._preki + "\n";
				res = res + "\t " + "- допълнителни" + "\t\t\t\t\t" + _rec._dopalnielni + "\n";
				res = res + "\t " + "- общо" + "\t\t\t\t\t" + _rec._sum + "\n";
				// The total with profit is read from column 45 of the store rather than from the
				// engine. The same value appears again on the final line.
				res = res + "\t " + "- с печалба" + "\t\t\t\t\t" + (string)_store.GetValue (_selectedRow, 45) + "\n";

				res = res + "\n" + "\tОБЩО (с печалба)" + "\t\t\t\t\t" + (string)_store.GetValue (_selectedRow, 45) + "\n";

			}
			return res;
		}

	}
}
