/*
 * Exports a Gtk.TreeStore of estimate rows to a spreadsheet file through CarlosAg.ExcelXmlWriter.
 * Run shows the MainExport dialog. On OK it takes the author, title, folder and file name from the
 * dialog, sets the workbook properties, adds one worksheet and registers the named cell styles. It
 * then writes either a fixed 40-column layout or only the columns a pattern string selects, and
 * saves the file. Both export paths write a header row, then walk the tree depth first so each
 * parent row comes before its children, with the name cell indented by nesting depth. The shared
 * fields sheet and row carry the current worksheet and row between methods, so fileInfo must run
 * before any row is added.
 */
using System;
using System.Diagnostics;
using Gtk;
using exportToXLS;

using CarlosAg.ExcelXmlWriter;

namespace exportToXLS
{
	public class _mainExport
	{
		/// <summary>
		/// store supplies every exported row; tables is only handed to the dialog.
		/// </summary>
		public Gtk.TreeStore store, tables;
		/// <summary>
		/// Set by fileInfo and appended to by every header and data method, so it is null until
		/// fileInfo runs.
		/// </summary>
		private CarlosAg.ExcelXmlWriter.Worksheet sheet;
		/// <summary>
		/// The current row, reassigned by each method that starts a new row; cells always go into
		/// the row added last.
		/// </summary>
		private CarlosAg.ExcelXmlWriter.WorksheetRow row;
		private string author = "Project Estimator"; 
		private string title = "Estimator Export";
		/// <summary>
		/// Default save location; Run replaces path and fileName with the dialog's values before
		/// finish uses them.
		/// </summary>
		private string path = "D:\\";
		private string fileName = "test";
		private string defPath = "0";
		/// <summary>
		/// One workbook per instance, filled in place by fileInfo, defStyles and the export methods
		/// and written out by finish.
		/// </summary>
		private Workbook book = new Workbook();
		
		public _mainExport()
		{}
		
		public void Run( Gtk.TreeStore _store, Gtk.TreeStore _tables, string _author, string _title, string _defPath )
		{
			store = _store;
			tables = _tables;
			author = _author;
			title = _title;
			defPath = _defPath;
			// The dialog is built from tables and the caller's author, title and default path.
			MainExport _export = new MainExport( tables, author, title, defPath );
			try
			{
				// Any result other than OK closes the dialog without writing a file.
				if(_export.Run() == (int)ResponseType.Ok)
				{
					author = _export.author;
					title = _export.title;
					path = _export.path;
					fileName = _export.fileName;
					// Order matters: fileInfo creates the sheet both export methods write into,
					// and defStyles registers the style names their cells refer to.
					fileInfo();
					defStyles();
					// full selects the fixed 40-column layout; otherwise pattern names the columns
					// to write.
					if(_export.full)
						ExportFullTree();
					else 
						custom( _export.pattern );
					// The dialog's author, title, folder and file name are copied into fields
					// above, so the file is written as the user edited them.
					finish( _export.execute );
				}
				_export.Destroy();
			}
			catch
			{
				// Any exception that escapes the dialog, the header building or saving ends up
				// here, for example a pattern width that is not a number. A modal error box is
				// shown over the dialog, and then the dialog is destroyed.
				var Msg = new MessageDialog
					(_export, DialogFlags.Modal, MessageType.Error, ButtonsType.Ok, "Грешка при експортирането в Excel");
				Msg.Run();
				Msg.Destroy();
				_export.Destroy();
			}
		}
		
		public void fileInfo()
		{
			book.ExcelWorkbook.ActiveSheetIndex = 0;
			
			book.ExcelWorkbook.WindowTopX = 100;
			book.ExcelWorkbook.WindowTopY = 200;
			book.ExcelWorkbook.WindowHeight = 7000;
			book.ExcelWorkbook.WindowWidth = 8000;
			
			book.Properties.Author = author;
			book.Properties.Title = title;
			book.Properties.Created = DateTime.Now;
			
			// The worksheet is named after the title, made into a valid sheet name.
			sheet = book.Worksheets.Add( title );
		}
		
		public void defStyles()
		{
			// Cells refer to these style IDs by name. HeaderStyle is for the main headers and
			// HeaderSecond (silver text on white) for breakdown headers. CloneStyle is for data
			// rows whose store column 5 is empty, and Default is for all other data rows.
			WorksheetStyle style = book.Styles.Add("HeaderStyle");
			style.Font.FontName = "Segoe UI";
			style.Font.Size = 10;
			style.Font.Bold = true;
			style.Alignment.Horizontal = StyleHorizontalAlignment.Center;
			style.Font.Color = "Black";
			style.Interior.Color = "Silver";
			style.Interior.Pattern = StyleInteriorPattern.Solid;
			
			style = book.Styles.Add("HeaderSecond");
			style.Font.FontName = "Segoe UI";
			style.Font.Size = 9;
			style.Font.Bold = false;
			style.Alignment.Horizontal = StyleHorizontalAlignment.Center;
			style.Font.Color = "Silver";
			style.Interior.Color = "White";
			style.Interior.Pattern = StyleInteriorPattern.Solid;
			
			style = book.Styles.Add("CloneStyle");
			style.Font.FontName = "Segoe UI";
			style.Font.Size = 9;
			style.Font.Bold = true;
			style.Alignment.Horizontal = StyleHorizontalAlignment.Left;
			style.Font.Color = "Black";
			style.Interior.Color = "Silver";
			style.Interior.Pattern = StyleInteriorPattern.Solid;
			
			style = book.Styles.Add("Default");
			style.Font.FontName = "Segoe UI";
			style.Font.Size = 9;
		}
		
		/// <summary>
		/// Writes the header, then exports each top-level node with its subtree. Any exception ends
		/// the walk silently; rows written so far stay, and Run still saves the file.
		/// </summary>
		public void ExportFullTree()
		{
			_fullCreateColums();
			try
			{
				TreeIter _it;	
				store.GetIterFirst( out _it );

				do
				{
					ExportFullRow( _it );
				}while( store.IterNext( ref _it ) );
			}catch(Exception){}
		}
		
		/// <summary>
		/// Writes one node as a row, then recurses into its children. A node at path 0 with nested
		/// children therefore yields rows for 0, 0:0, 0:0:0 and so on before the next top-level
		/// node.
		/// </summary>
		public void ExportFullRow( Gtk.TreeIter _it )
		{
			TreeIter _itc;
			string style = "Default";
			// An empty string in column 5 selects CloneStyle; a null there fails the comparison
			// and keeps Default.
			if( (string)store.GetValue(_it, 5) == "" )
				style =  "CloneStyle";
			else 
				style = "Default";
			
			row = sheet.Table.Rows.Add();
			// Cells take store columns 2 to 6, then 8 to 42, skipping 7. That makes 40 cells,
			// matching the 40 headers of _fullCreateColums in order: header k reads column k+2 for
			// k below 5 and k+3 after that. Each value is cast to string, so a non-string column
			// throws and ends the export.
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 2) , style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 3) , style ) );
			// The name cell is prefixed with getInner's indent for the node's path; for example,
			// path 0:1 adds three spaces.
			row.Cells.Add( new WorksheetCell( getInner( store.GetPath( _it ).ToString() ) + (string)store.GetValue(_it, 4) , style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 5) , style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 6) , style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 8) , style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 9) , style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 10), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 11), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 12), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 13), style ) );		
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 14), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 15), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 16), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 17), style ) );		
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 18), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 19), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 20), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 21), style ) );		
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 22), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 23), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 24), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 25), style ) );		
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 26), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 27), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 28), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 29), style ) );		
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 30), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 31), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 32), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 33), style ) );		
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 34), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 35), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 36), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 37), style ) );		
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 38), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 39), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 40), style ) );
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 41), style ) );		
			row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, 42), style ) );
			
			// IterChildren returns false for a leaf, which ends the recursion.
			if(store.IterChildren(out _itc, _it))
			{
				do
				{
					ExportFullRow( _itc );
				}while(store.IterNext(ref _itc));			
			}
		}
		
		public string getInner(string _path)
		{
			int lenn = 0; 
			string iner = "";
			// A top-level path such as "3" has no ':' and gets no indent; "3:1:0" splits into 3
			// parts and gets 6 spaces, one step of indent per nested level.
			if(_path.Contains(":")) lenn = _path.Split(':').Length - 1;
			for( int i = 0; i < lenn; i++ ) iner += "   ";
			return iner;
		}
		
		/// <summary>
		/// Adds the header row and one column width per header. This order must stay aligned with
		/// the cell order in ExportFullRow.
		/// </summary>
		public void _fullCreateColums()
		{
			row = sheet.Table.Rows.Add();
			
			sheet.Table.Columns.Add( new WorksheetColumn( 30 ) );
			row.Cells.Add( new WorksheetCell( "№", "HeaderStyle" ) );				
				
			sheet.Table.Columns.Add( new WorksheetColumn( 80 ) );
			row.Cells.Add( new WorksheetCell( "Основание", "HeaderStyle" ) );				
				
			sheet.Table.Columns.Add( new WorksheetColumn( 180 ) );
			row.Cells.Add( new WorksheetCell( "Наименование", "HeaderStyle" ) );				
				
			sheet.Table.Columns.Add( new WorksheetColumn( 30 ) );
			row.Cells.Add( new WorksheetCell( "м-ка", "HeaderStyle" ) );				
				
			sheet.Table.Columns.Add( new WorksheetColumn( 50 ) );
			row.Cells.Add( new WorksheetCell( "к-во", "HeaderStyle" ) );
			
			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "цена", "HeaderStyle" ) );
			
			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "Общо", "HeaderStyle" ) );

			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ЕД-ПР", "HeaderSecond" ) );

			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ЕД-ТР", "HeaderSecond" ) );

			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ЕД-МТ", "HeaderSecond" ) );

			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ЕД-МХ", "HeaderSecond" ) );

			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ЕД-УС", "HeaderSecond" ) );
			
			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ЕД-ДП", "HeaderSecond" ) );

			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ЕД-ДП-ТР", "HeaderSecond" ) );

			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ЕД-ДП-МТ", "HeaderSecond" ) );

			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ЕД-ДП-МХ", "HeaderSecond" ) );

			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ЕД-ДП-УС", "HeaderSecond" ) );
			
			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "Ед. цена", "HeaderStyle" ) );			
			
			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ПР", "HeaderSecond" ) );

			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ТР", "HeaderSecond" ) );
				
			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "МТ", "HeaderSecond" ) );
				
			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "МХ", "HeaderSecond" ) );
				
			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "УС", "HeaderSecond" ) );

			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ДП", "HeaderSecond" ) );

			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ДП-ТР", "HeaderSecond" ) );
				
			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ДП-МТ", "HeaderSecond" ) );
				
			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ДП-МХ", "HeaderSecond" ) );
				
			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ДП-УС", "HeaderSecond" ) );
			
			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "Общо", "HeaderStyle" ) );
			
			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ПР-П", "HeaderSecond" ) );

			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ПР-ТР-П", "HeaderSecond" ) );
				
			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ПР-МТ-П", "HeaderSecond" ) );
				
			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ПР-МХ-П", "HeaderSecond" ) );
				
			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ПР-УС-П", "HeaderSecond" ) );

			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ДП-П", "HeaderSecond" ) );

			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ДП-ТР-П", "HeaderSecond" ) );
				
			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ДП-МТ-П", "HeaderSecond" ) );
				
			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ДП-МХ-П", "HeaderSecond" ) );
				
			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "ДП-УС-П", "HeaderSecond" ) );
			
			sheet.Table.Columns.Add( new WorksheetColumn( 60 ) );
			row.Cells.Add( new WorksheetCell( "с Печалба", "HeaderStyle" ) );			
			
			// Starts an empty row. Each data row adds its own row, so this one stays blank and
			// separates the header from the data.
			row = sheet.Table.Rows.Add();	
		}
		
		/// <summary>
		/// The pattern is read as follows: take the segment after the first '@', cut it at the next
		/// '&amp;', and split it on '$' into entries. Each entry splits on '^' into title, a part 1
		/// not read here, width, and store-column key. For "x@Name^a^180^nme$Qty^a^50^kvo$&amp;"
		/// the entries are "Name^a^180^nme", "Qty^a^50^kvo" and an empty one.
		/// </summary>
		public void custom(string _patern)
		{
			// The header is built outside the try below, so a non-numeric width reaches Run's
			// error handler instead of being swallowed.
			_customCreateColums( _patern );
			// Blank separator row between header and data, as in the full layout.
			row = sheet.Table.Rows.Add();	
			
			try
			{
				TreeIter _it;	
				store.GetIterFirst( out _it );

				do
				{
					_custom( _it, _patern );
				}while( store.IterNext( ref _it ) );
			}catch(Exception){}
		}
		
		/// <summary>
		/// Writes one node with the pattern's columns, then recurses. The try is per node: a
		/// failure skips the rest of that node's cells and its subtree, while sibling nodes still
		/// export.
		/// </summary>
		public void _custom( Gtk.TreeIter _it, string _patern )
		{
			try
			{
				TreeIter _itc;
				string style = "Default";
				
				if( (string)store.GetValue(_it, 5) == "" )
					style =  "CloneStyle";
				else 
					style = "Default";
				
				row = sheet.Table.Rows.Add();

				// Re-parsed for each node, the same way _customCreateColums parses it.
				string[] patterns = _patern.Split('@')[1].Split('&')[0].Split('$');
				// This loop covers every entry, while the header loop covers all but the last.
				// With a trailing '$' the last entry is empty, has no '^', and both loops skip it,
				// so cells line up with headers.
				for (int i = 0; i < getColumCount( _patern ); i++)
				{
					if(patterns[i].Split('^').Length > 1)
					{
						// Part 3 is the store-column key; an entry with '^' but fewer than four
						// parts throws here.
						if(patterns[i].Split('^')[3] == "nme")
						{
							// Only the name column gets the depth indent.
							row.Cells.Add( new WorksheetCell( getInner( store.GetPath( _it ).ToString() ) + (string)store.GetValue(_it, getColumNumber( patterns[i].Split('^')[3] ) ) , style ) );
						}else
						{
							row.Cells.Add( new WorksheetCell( (string)store.GetValue(_it, getColumNumber( patterns[i].Split('^')[3] ) ) , style ) );
						}
					}
				}
				
				if(store.IterChildren(out _itc, _it))
				{
					do
					{
						_custom( _itc, _patern );
					}while(store.IterNext(ref _itc));			
				}
			}catch(Exception){}
		}
		
		public void _customCreateColums( string _patern )
		{
			row = sheet.Table.Rows.Add();
			int width = 0;
			string title = "";
			string[] patterns = _patern.Split('@')[1].Split('&')[0].Split('$');
			// Stops one entry short of the last, the empty tail in the example pattern.
			for (int i = 0; i < patterns.Length - 1; i++)
			{
				if(patterns[i].Split('^').Length > 1)
				{
					title = patterns[i].Split('^')[0];
					// Part 2 is the width. Convert.ToInt32 throws on text that is not a number,
					// such as "wide", and nothing in custom catches it.
					width = Convert.ToInt32( patterns[i].Split('^')[2] );
					
					sheet.Table.Columns.Add( new WorksheetColumn( width ) );
					row.Cells.Add( new WorksheetCell( title, "HeaderStyle" ) );
				}
			}
		}
		
		/// <summary>
		/// Counts the '$' entries in the same section the other pattern methods read, including an
		/// empty last one; the example pattern gives 3.
		/// </summary>
		public int getColumCount( string _patern )
		{
			return _patern.Split('@')[1].Split('&')[0].Split('$').Length;
		}
		
		/// <summary>
		/// Maps a pattern key to its store column index, for example "kvo" to 6 and "_sum" to 20.
		/// Any unrecognised key falls back to 0, so a misspelt key reads store column 0 instead of
		/// failing.
		/// </summary>
		public int getColumNumber( string colName )
		{
			if(colName == "chk")return 0;
			if(colName == "ind")return 1;
			if(colName == "nmr")return 2;
			if(colName == "opi")return 3;
			if(colName == "nme")return 4;
			if(colName == "mka")return 5;
			if(colName == "kvo")return 6;
			if(colName == "bel")return 7;
			if(colName == "_nvr")return 8;
			if(colName == "nvr")return 9;
			if(colName == "_prk")return 10;
			if(colName == "_trd")return 11;
			if(colName == "_mtr")return 12;
			if(colName == "_mhn")return 13;
			if(colName == "_usl")return 14;
			if(colName == "_dop")return 15;
			if(colName == "_trdD")return 16;
			if(colName == "_mtrD")return 17;
			if(colName == "_mhnD")return 18;
			if(colName == "_uslD")return 19;
			if(colName == "_sum")return 20;
			if(colName == "prk")return 21;
			if(colName == "trd")return 22;
			if(colName == "mtr")return 23;
			if(colName == "mhn")return 24;
			if(colName == "usl")return 25;
			if(colName == "dop")return 26;
			if(colName == "trdD")return 27;
			if(colName == "mtrD")return 28;
			if(colName == "mhnD")return 29;
			if(colName == "uslD")return 30;
			if(colName == "sum")return 31;
			if(colName == "prkP")return 32;
			if(colName == "trdP")return 33;
			if(colName == "mtrP")return 34;
			if(colName == "mhnP")return 35;
			if(colName == "uslP")return 36;
			if(colName == "dopP")return 37;
			if(colName == "trdDP")return 38;
			if(colName == "mtrDP")return 39;
			if(colName == "mhnDP")return 40;
			if(colName == "uslDP")return 41;
			if(colName == "sumP")return 42;
			if(colName == "analiz")return 43;
			if(colName == "path")return 44;
			if(colName == "edcp")return 45;
			if(colName == "ni1")return 46;
			if(colName == "ni8")return 47;
			return 0;
		}
		
		/// <summary>
		/// Reads the title (part 0) of entry index from a pattern laid out differently: the third
		/// '&amp;' section, then the text after its first '@'. For
		/// "a&amp;b&amp;c@T1^x^60^sum$T2^x^60^kvo" and index 1 it returns "T2".
		/// </summary>
		public string getColumName( string pattern, int index )
		{
			return pattern.Split('&')[2].Split('@')[1].Split('$')[index].Split('^')[0];
		}
		
		public void finish( bool _exec )
		{
			// Saves under fileName plus ".xls" in path. With exec set, the same combined path is
			// then passed to Process.Start.
			book.Save(System.IO.Path.Combine(path, fileName + ".xls"));
			if(_exec)
				Process.Start(System.IO.Path.Combine(path, fileName + ".xls"));
		}
	}
}
