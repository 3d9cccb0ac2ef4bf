/*
 * Sets up a GTK TreeView to show a report store through sixteen text columns. Each column is bound
 * to the store column with the same index and is added to the view in that order. The constructor
 * assigns the store as the view's model and then runs addColumns and formaTables. addColumns packs
 * each cell into its column, binds the cell's text to the store column and appends the column to
 * the view. formaTables then sets titles, minimum widths, alignment and visibility on those same
 * objects. The column and cell fields are public, so other code can reach them after construction.
 */
using System;
using Gtk;

namespace reports
{
	public class defTableReports
	{
		public TreeView _view;
		public TreeStore _store;
		public TreeStore _reportStore;

		// Създаване на указатели за всяка колона
		public TreeViewColumn    idCol = new TreeViewColumn();
		public TreeViewColumn   indCol = new TreeViewColumn();
		public TreeViewColumn   shiCol = new TreeViewColumn();
		public TreeViewColumn   nmeCol = new TreeViewColumn();
		public TreeViewColumn   mkaCol = new TreeViewColumn();
		public TreeViewColumn   dsrCol = new TreeViewColumn();
		public TreeViewColumn   kvoCol = new TreeViewColumn();
		public TreeViewColumn   edcCol = new TreeViewColumn();
		public TreeViewColumn   sumCol = new TreeViewColumn();
		public TreeViewColumn  edpeCol = new TreeViewColumn();
		public TreeViewColumn   SumCol = new TreeViewColumn();
		public TreeViewColumn   edpCol = new TreeViewColumn();
		public TreeViewColumn   supCol = new TreeViewColumn();
		public TreeViewColumn   eddCol = new TreeViewColumn();
		public TreeViewColumn   sudCol = new TreeViewColumn();
		public TreeViewColumn   chkCol = new TreeViewColumn();

		// Създаване на указатели за всяка клетка
		public CellRendererText    idCell = new CellRendererText();
		public CellRendererText   indCell = new CellRendererText();
		public CellRendererText   shiCell = new CellRendererText();
		public CellRendererText   nmeCell = new CellRendererText();
		public CellRendererText   mkaCell = new CellRendererText();
		public CellRendererText   dsrCell = new CellRendererText(); // Дописателно количество.
		public CellRendererText   kvoCell = new CellRendererText();
		public CellRendererText   edcCell = new CellRendererText();
		public CellRendererText   sumCell = new CellRendererText();
		public CellRendererText  edpeCell = new CellRendererText();
		public CellRendererText   SumCell = new CellRendererText(); // общо с печалба
		public CellRendererText   edpCell = new CellRendererText();
		public CellRendererText   supCell = new CellRendererText(); // общо преки
		public CellRendererText   eddCell = new CellRendererText(); // единична цена допълн.
		public CellRendererText   sudCell = new CellRendererText();
		public CellRendererText   chkCell = new CellRendererText();

		/// <summary>
		/// The model is set before the columns are added. formaTables then changes column objects
		/// that are already in the view.
		/// </summary>
		public defTableReports(TreeView view, TreeStore store)
		{
			// Init
			_view = view;
			_store = store;

			// Set Store
			_view.Model = _store;
			
			// Populate TreeView
			addColumns();
			formaTables ();
		}

		public bool addColumns ()
		{
			// Each column holds one cell, packed with expand set to true so the cell fills the
			// column's width.
			try {
				// Поставяне на клетки в колоните

				idCol.PackStart(idCell, true);
				indCol.PackStart(indCell, true);
				shiCol.PackStart(shiCell, true);
				nmeCol.PackStart(nmeCell, true);
				mkaCol.PackStart(mkaCell, true);
				dsrCol.PackStart(dsrCell, true);
				kvoCol.PackStart(kvoCell, true);
				edcCol.PackStart(edcCell, true);
				sumCol.PackStart(sumCell, true);
				edpeCol.PackStart(edpeCell, true);
				SumCol.PackStart(SumCell, true);
				edpCol.PackStart(edpCell, true);
				supCol.PackStart(supCell, true);
				eddCol.PackStart(eddCell, true);
				sudCol.PackStart(sudCell, true);
				chkCol.PackStart(chkCell, true);

				// Прикачаме колонките от store по индекс
				idCol.AddAttribute(idCell, "text", 0);
				indCol.AddAttribute(indCell, "text", 1);
				shiCol.AddAttribute(shiCell, "text", 2); 
				nmeCol.AddAttribute(nmeCell, "text", 3);
				mkaCol.AddAttribute(mkaCell, "text", 4);
				dsrCol.AddAttribute(dsrCell, "text", 5);
				kvoCol.AddAttribute(kvoCell, "text", 6);
				edcCol.AddAttribute(edcCell, "text", 7);
				sumCol.AddAttribute(sumCell, "text", 8);
				edpeCol.AddAttribute(edpeCell, "text", 9);
				SumCol.AddAttribute(SumCell, "text", 10);
				edpCol.AddAttribute(edpCell, "text", 11);
				supCol.AddAttribute(supCell, "text", 12);
				eddCol.AddAttribute(eddCell, "text", 13);
				sudCol.AddAttribute(sudCell, "text", 14);
				chkCol.AddAttribute(chkCell, "text", 15);

				// добавяме колоните към таблицата
	            _view.AppendColumn(idCol);
				_view.AppendColumn(indCol);
	            _view.AppendColumn(shiCol);
	            _view.AppendColumn(nmeCol);
	            _view.AppendColumn(mkaCol);
	            _view.AppendColumn(dsrCol);
	            _view.AppendColumn(kvoCol);
				_view.AppendColumn (edcCol);
	            _view.AppendColumn(sumCol);
	            _view.AppendColumn(edpeCol);
	            _view.AppendColumn(SumCol);
	            _view.AppendColumn(edpCol);
	            _view.AppendColumn(supCol);
	            _view.AppendColumn(eddCol);
				_view.AppendColumn(sudCol);
				_view.AppendColumn(chkCol);

				return true;
			} catch {
				Console.WriteLine ("Грешка при обвързването на колоните и клетките с таблицата ...");
			}
			return false;
		}

		public bool formaTables ()
		{
			try {
				// The id column gets a minimum width and stays resizable; its text keeps the
				// default alignment.
				idCol.Title = "#id";
				idCol.MinWidth = 50;
				idCol.Resizable = true;

				indCol.Title = "#ind";
				// The ind column is hidden. It is still bound, so its store value stays available
				// to code that reads the model.
				indCol.Visible = false;
				indCol.Resizable = true;

				shiCol.Title = "Шифър";
				shiCol.MinWidth = 50;
				shiCol.Resizable = true;

				nmeCol.Title = "Име";
				nmeCol.MinWidth = 150;
				nmeCol.Resizable = true;

				mkaCol.Title = "м-ка";
				mkaCol.MinWidth = 30;
				mkaCol.Resizable = true;

				dsrCol.Title = "Доп";
				dsrCol.MinWidth = 40;
				// Xalign is set on the renderer, not on the column, so the numeric values are
				// right-aligned within their cells.
				dsrCell.Xalign = 1.0f;
				dsrCol.Resizable = true;

				kvoCol.Title = "к-во";
				kvoCol.MinWidth = 40;
				kvoCell.Xalign = 1.0f;
				kvoCol.Resizable = true;

				edcCol.Title = "Ед.ц.";
				edcCol.MinWidth = 40;
				edcCell.Xalign = 1.0f;
				edcCol.Resizable = true;

				sumCol.Title = "Общо.";
				sumCol.MinWidth = 40;
				sumCell.Xalign = 1.0f;
				sumCol.Resizable = true;

				edpeCol.Title = "Ед.ц.п";
				edpeCol.MinWidth = 50;
				edpeCell.Xalign = 1.0f;
				edpeCol.Resizable = true;

				SumCol.Title = "с Печалба";
				SumCol.MinWidth = 50;
				SumCell.Xalign = 1.0f;
				SumCol.Resizable = true;

				edpCol.Title = "Ед.п.";
				edpCol.MinWidth = 40;
				edpCell.Xalign = 1.0f;
				edpCol.Resizable = true;

				supCol.Title = "Преки";
				supCol.MinWidth = 50;
				supCell.Xalign = 1.0f;
				supCol.Resizable = true;

				eddCol.Title = "Ед.д";
				eddCol.MinWidth = 40;
				eddCell.Xalign = 1.0f;
				eddCol.Resizable = true;

				sudCol.Title = "Доп.";
				sudCol.MinWidth = 50;
				sudCell.Xalign = 1.0f;
				sudCol.Resizable = true;

				chkCol.Title = "Засечка";
				// The check column is also hidden but stays bound to store column 15.
				chkCol.Visible = false;
				chkCol.Resizable = true;


				// True means every title and width was applied. An exception is logged to the
				// console and false is returned.
				return true;
			} catch {
				Console.WriteLine ("Грешка при форматирането на таблицата ...");
			}
			return false;
		}

	}

}
