using System;
using System.Collections.Generic;
using Gtk;

namespace reports
{
	/// <summary>
	/// Puts the estimate on the CLIPBOARD selection as tab-separated text for pasting into a
	/// spreadsheet: a header line, then every row depth-first.
	/// </summary>
	public class copyCalcToExcel
	{
		TreeStore		 		_store;
		TreeView				_view;
		Statusbar				_status;

		/// <summary>
		/// The table layout keys in store column order, so a key's index is its store column, as
		/// exportToXLS._mainExport.getColumNumber maps them.
		/// </summary>
		static readonly string[] keys = { "chk", "ind", "nmr", "opi", "nme", "mka", "kvo", "bel", "_nvr", "nvr",
			"_prk", "_trd", "_mtr", "_mhn", "_usl", "_dop", "_trdD", "_mtrD", "_mhnD", "_uslD", "_sum",
			"prk", "trd", "mtr", "mhn", "usl", "dop", "trdD", "mtrD", "mhnD", "uslD", "sum",
			"prkP", "trdP", "mtrP", "mhnP", "uslP", "dopP", "trdDP", "mtrDP", "mhnDP", "uslDP", "sumP",
			"analiz", "path", "edcp", "ni1", "ni8" };

		/// <summary>
		/// The headers and columns of exportToXLS's full export, as a table layout.
		/// </summary>
		const string allColumns = "@№^^^nmr$Основание^^^opi$Наименование^^^nme$м-ка^^^mka$к-во^^^kvo$цена^^^_nvr$Общо^^^nvr$"
			+ "ЕД-ПР^^^_prk$ЕД-ТР^^^_trd$ЕД-МТ^^^_mtr$ЕД-МХ^^^_mhn$ЕД-УС^^^_usl$"
			+ "ЕД-ДП^^^_dop$ЕД-ДП-ТР^^^_trdD$ЕД-ДП-МТ^^^_mtrD$ЕД-ДП-МХ^^^_mhnD$ЕД-ДП-УС^^^_uslD$Ед. цена^^^_sum$"
			+ "ПР^^^prk$ТР^^^trd$МТ^^^mtr$МХ^^^mhn$УС^^^usl$ДП^^^dop$ДП-ТР^^^trdD$ДП-МТ^^^mtrD$ДП-МХ^^^mhnD$ДП-УС^^^uslD$Общо^^^sum$"
			+ "ПР-П^^^prkP$ПР-ТР-П^^^trdP$ПР-МТ-П^^^mtrP$ПР-МХ-П^^^mhnP$ПР-УС-П^^^uslP$"
			+ "ДП-П^^^dopP$ДП-ТР-П^^^trdDP$ДП-МТ-П^^^mtrDP$ДП-МХ-П^^^mhnDP$ДП-УС-П^^^uslDP$с Печалба^^^sumP$";

		public copyCalcToExcel (TreeStore store, TreeView view, Statusbar status)
		{
			_store 	= store;
			_view 	= view;
			_status = status;
		}

		/// <summary>
		/// Копира сметката с всички колони в клипборда.
		/// </summary>
		public bool exportAllColumns ()
		{
			return customExport (allColumns);
		}

		/// <summary>
		/// Копира сметката с колоните на текущата таблица в клипборда. defSel is a table layout,
		/// "name$comment@" and then "title^header right^width^key^...$" for each column.
		/// </summary>
		public bool customExport (string defSel)
		{
			try {
				List<string> titles = new List<string> ();
				List<int> columns = new List<int> ();
				foreach (string col in defSel.Split ('@') [1].Split ('$')) {
					string[] def = col.Split ('^');
					// The empty entry after the last '$' has no key and is skipped; an unknown key
					// gives column 0, as in getColumNumber.
					if (def.Length > 3) {
						titles.Add (def [0]);
						columns.Add (Math.Max (0, Array.IndexOf (keys, def [3])));
					}
				}
				string res = string.Join ("\t", titles.ToArray ()) + "\n";
				TreeIter iter;
				if (_store.GetIterFirst (out iter)) {
					do {
						res += _export (iter, columns);
					} while (_store.IterNext (ref iter));
				}
				Clipboard _clipboard = Gtk.Clipboard.Get (Gdk.Atom.Intern ("CLIPBOARD", false));
				_clipboard.Text = res;
				_status.Push (0, "Сметката е копирана в клипборда");
				return true;
			} catch {
				_status.Push (0, "Грешка при копирането на сметката");
			}
			return false;
		}

		/// <summary>
		/// One row, then its children; the name is indented three spaces a level.
		/// </summary>
		string _export (TreeIter row, List<int> columns)
		{
			string[] cells = new string[columns.Count];
			for (int i = 0; i < cells.Length; i++) {
				cells [i] = (string)_store.GetValue (row, columns [i]);
				if (columns [i] == 4) {
					cells [i] = new string (' ', 3 * _store.IterDepth (row)) + cells [i];
				}
			}
			string res = string.Join ("\t", cells) + "\n";
			TreeIter child;
			if (_store.IterChildren (out child, row)) {
				do {
					res += _export (child, columns);
				} while (_store.IterNext (ref child));
			}
			return res;
		}
	}
}
