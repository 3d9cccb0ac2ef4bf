/*
 * Writes the rows of a GTK TreeStore to an Excel XML workbook. RunExport shows a MainExport dialog
 * seeded with author and title. On Ok it copies the dialog's title, author, path, file name and
 * open flag into fields, then calls fileInfo, defStyles, exportTable and finish in that order, all
 * sharing the book, sheet, row and style fields. fileInfo must come before exportTable because it
 * creates the sheet, and finish saves what the earlier steps built. The book is created once per
 * instance, so a later export on the same instance adds to the same workbook.
 */
using System;

using GtkBuilder = Gtk.Builder;
using Gtk;

using CarlosAg.ExcelXmlWriter;


namespace exportToXLS
{
	public class _Reports
	{
		public TreeStore store;

		Worksheet sheet;
		WorksheetRow row;
		public WorksheetStyle style;

		string author = "Project Estimator";
		string title = "Estimator Export";

		string path = @"D:\";
		string fileName = "test";

		bool execute = false;

        Workbook book = new Workbook();

		public _Reports()
		{

		}

		public void RunExport(TreeStore _store, string _author, string _title)
		{
			store = _store;
			author = _author;
			title = _title;

			MainExport dat = new MainExport(author, title);

			try 
			{
				// Steps run only on Ok; any exception, including during save, is shown in a message
				// and the dialog destroyed.
				ResponseType rez = (ResponseType) dat.Run();

				if(rez == ResponseType.Ok)
				{
					title = dat.title;
					author = dat.author;

					path = dat.path;
					fileName = dat.fileName;

					// Decides whether finish opens the saved file afterwards.
					execute = dat.execute;

					fileInfo();
					defStyles();
					exportTable();
					finish();
				}
				
				// The dialog is destroyed on both the Ok and the cancel path.
				dat.Destroy();
			} 
			catch 
			{
				// The error box is modal over the export dialog, and the export dialog is
				// destroyed after the box is closed.
				var Msg = new MessageDialog
					(dat, DialogFlags.Modal, MessageType.Error, ButtonsType.Ok, "Грешка при експортирането в Excel");
				Msg.Run();
				Msg.Destroy();
				dat.Destroy();
			}
		}

		public void fileInfo()
		{
			// The index counts from 0, so the file opens on the first sheet.
			book.ExcelWorkbook.ActiveSheetIndex = 0;
			book.ExcelWorkbook.WindowTopX = 100;
			book.ExcelWorkbook.WindowTopY = 200;
			book.ExcelWorkbook.WindowHeight = 7000;
			book.ExcelWorkbook.WindowWidth = 8000;

			book.Properties.Author = author;
			book.Properties.Title = title;
			book.Properties.Created = System.DateTime.Now;
			
			// The sheet is named from the title; a second export with the same title on one
			// instance gets a numbered name.
			sheet = book.Worksheets.Add(title);
		}

		public void defStyles()
		{
			style = book.Styles.Add("HeaderStyle");
			style.Font.FontName = "Segoe UI";
			style.Font.Size = 10;
			style.Font.Bold = true;
			style.Alignment.Horizontal = StyleHorizontalAlignment.Center; 
			style.Font.Color = "Black";
			style.Interior.Color = "Silver";
			style.Interior.Pattern = StyleInteriorPattern.Solid;
		
			// Data cells refer to this style by the ID "Default"; header cells use "HeaderStyle".
			style = book.Styles.Add("Default");
			style.Font.FontName = "Segoe UI";
			style.Font.Size = 9;
		}

		public void exportTable()
		{
			createColumns();
			
			try
			{
				// createColumns has already added the header row, so this leaves one empty row
				// between the header and the data.
				row = sheet.Table.Rows.Add();

				TreeIter iter;

				// IterNChildren() with no argument counts only top-level rows, so child rows
				// nested in the tree are not written.
				for(int i = 0 ; i < store.IterNChildren() ; i++)
				{
					row = sheet.Table.Rows.Add();

					// Any exception, such as a non-string value failing the casts below, ends the
					// loop silently and keeps the rows added so far.
					store.IterNthChild(out iter, i);

					row.Cells.Add(new WorksheetCell((string) store.GetValue(iter, 0), "Default"));
					row.Cells.Add(new WorksheetCell((string) store.GetValue(iter, 1), "Default"));
					row.Cells.Add(new WorksheetCell((string) store.GetValue(iter, 2), "Default"));
					row.Cells.Add(new WorksheetCell((string) store.GetValue(iter, 3), "Default"));
					row.Cells.Add(new WorksheetCell((string) store.GetValue(iter, 4), "Default"));
					// Store columns go out in the order 0, 1, 2, 3, 4, 6, 7, 5, so sheet columns
					// six, seven and eight hold store columns 6, 7 and 5.
					row.Cells.Add(new WorksheetCell((string) store.GetValue(iter, 6), "Default"));
					row.Cells.Add(new WorksheetCell((string) store.GetValue(iter, 7), "Default"));
					row.Cells.Add(new WorksheetCell((string) store.GetValue(iter, 5), "Default"));
				}
			} 
			catch 
			{			
			}
		}

		public void createColumns()
		{
			try
			{
				// Each header cell is added along with its column width, so the eight widths match
				// the eight cells written per data row.
				row = sheet.Table.Rows.Add();

				sheet.Table.Columns.Add(new WorksheetColumn(50));
				row.Cells.Add(new WorksheetCell("Шифър", "HeaderStyle"));

				sheet.Table.Columns.Add(new WorksheetColumn(180));
				row.Cells.Add(new WorksheetCell("Наимеонование", "HeaderStyle"));

				sheet.Table.Columns.Add(new WorksheetColumn(30));
				row.Cells.Add(new WorksheetCell("м-ка", "HeaderStyle"));
			
				sheet.Table.Columns.Add(new WorksheetColumn(50));
				row.Cells.Add(new WorksheetCell("к-во", "HeaderStyle"));

				sheet.Table.Columns.Add(new WorksheetColumn(50));
				row.Cells.Add(new WorksheetCell("ед. ц.", "HeaderStyle"));

				sheet.Table.Columns.Add(new WorksheetColumn(70));
				row.Cells.Add(new WorksheetCell("Преки", "HeaderStyle"));

				sheet.Table.Columns.Add(new WorksheetColumn(70));
				row.Cells.Add(new WorksheetCell("Допълнителни", "HeaderStyle"));

				sheet.Table.Columns.Add(new WorksheetColumn(70));
				row.Cells.Add(new WorksheetCell("Общо", "HeaderStyle"));
			} 
			catch 
			{			
				
			}
		}

		public void finish()
		{
			// The ".xls" extension is always appended; MainExport has already stripped it from
			// the typed file name.
			book.Save(System.IO.Path.Combine(path, fileName + ".xls"));

			// The path is rebuilt the same way as for Save, so the file that was just written is
			// the one started.
			if(execute)
				System.Diagnostics.Process.Start(System.IO.Path.Combine(path, fileName + ".xls"));
		}
	}
}
