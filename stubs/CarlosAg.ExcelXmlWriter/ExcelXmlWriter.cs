// A small working replacement for the CarlosAg.ExcelXmlWriter library, which no package registry
// serves. It has only the members that exportToXLS calls, written from those callers, and saves a
// workbook as a SpreadsheetML (Excel 2003 XML) file with System.Xml.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace CarlosAg.ExcelXmlWriter
{
	public enum StyleHorizontalAlignment { Center, Left }

	public enum StyleInteriorPattern { Solid }

	public class Workbook
	{
		public WindowSettings ExcelWorkbook = new WindowSettings ();
		public DocumentProperties Properties = new DocumentProperties ();
		public SheetList Worksheets = new SheetList ();
		public StyleList Styles = new StyleList ();

		const string ss = "urn:schemas-microsoft-com:office:spreadsheet";

		public void Save (string path)
		{
			XmlWriterSettings settings = new XmlWriterSettings ();
			settings.Encoding = new UTF8Encoding (false);
			settings.Indent = true;
			using (XmlWriter w = XmlWriter.Create (path, settings)) {
				w.WriteStartDocument ();
				w.WriteProcessingInstruction ("mso-application", "progid=\"Excel.Sheet\"");
				w.WriteStartElement ("Workbook", ss);
				w.WriteAttributeString ("xmlns", "ss", null, ss);

				w.WriteStartElement ("DocumentProperties", "urn:schemas-microsoft-com:office:office");
				w.WriteElementString ("Author", Properties.Author);
				w.WriteElementString ("Title", Properties.Title);
				w.WriteElementString ("Created", Properties.Created.ToUniversalTime ().ToString ("yyyy-MM-dd'T'HH:mm:ss'Z'"));
				w.WriteEndElement ();

				// The active sheet must exist, so an index past the last sheet falls back to it.
				int active = Math.Max (0, Math.Min (ExcelWorkbook.ActiveSheetIndex, Worksheets.Count - 1));
				w.WriteStartElement ("ExcelWorkbook", "urn:schemas-microsoft-com:office:excel");
				w.WriteElementString ("WindowHeight", ExcelWorkbook.WindowHeight.ToString ());
				w.WriteElementString ("WindowWidth", ExcelWorkbook.WindowWidth.ToString ());
				w.WriteElementString ("WindowTopX", ExcelWorkbook.WindowTopX.ToString ());
				w.WriteElementString ("WindowTopY", ExcelWorkbook.WindowTopY.ToString ());
				w.WriteElementString ("ActiveSheet", active.ToString ());
				w.WriteEndElement ();

				w.WriteStartElement ("", "Styles", ss);
				foreach (WorksheetStyle s in Styles) {
					w.WriteStartElement ("", "Style", ss);
					w.WriteAttributeString ("ss", "ID", ss, s.ID);
					if (s.Alignment.Horizontal != null) {
						w.WriteStartElement ("", "Alignment", ss);
						w.WriteAttributeString ("ss", "Horizontal", ss, s.Alignment.Horizontal.ToString ());
						w.WriteEndElement ();
					}
					w.WriteStartElement ("", "Font", ss);
					if (s.Font.FontName != null)
						w.WriteAttributeString ("ss", "FontName", ss, s.Font.FontName);
					if (s.Font.Size > 0)
						w.WriteAttributeString ("ss", "Size", ss, s.Font.Size.ToString ());
					if (s.Font.Bold)
						w.WriteAttributeString ("ss", "Bold", ss, "1");
					if (s.Font.Color != null)
						w.WriteAttributeString ("ss", "Color", ss, Rgb (s.Font.Color));
					w.WriteEndElement ();
					if (s.Interior.Color != null || s.Interior.Pattern != null) {
						w.WriteStartElement ("", "Interior", ss);
						if (s.Interior.Color != null)
							w.WriteAttributeString ("ss", "Color", ss, Rgb (s.Interior.Color));
						if (s.Interior.Pattern != null)
							w.WriteAttributeString ("ss", "Pattern", ss, s.Interior.Pattern.ToString ());
						w.WriteEndElement ();
					}
					w.WriteEndElement ();
				}
				w.WriteEndElement ();

				foreach (Worksheet sheet in Worksheets) {
					w.WriteStartElement ("", "Worksheet", ss);
					w.WriteAttributeString ("ss", "Name", ss, sheet.Name);
					w.WriteStartElement ("", "Table", ss);
					foreach (WorksheetColumn c in sheet.Table.Columns) {
						w.WriteStartElement ("", "Column", ss);
						w.WriteAttributeString ("ss", "Width", ss, c.Width.ToString ());
						w.WriteEndElement ();
					}
					foreach (WorksheetRow r in sheet.Table.Rows) {
						w.WriteStartElement ("", "Row", ss);
						foreach (WorksheetCell c in r.Cells) {
							w.WriteStartElement ("", "Cell", ss);
							if (c.StyleID != null)
								w.WriteAttributeString ("ss", "StyleID", ss, c.StyleID);
							// A null text leaves the cell empty.
							if (c.Text != null) {
								w.WriteStartElement ("", "Data", ss);
								w.WriteAttributeString ("ss", "Type", ss, "String");
								w.WriteString (c.Text);
								w.WriteEndElement ();
							}
							w.WriteEndElement ();
						}
						w.WriteEndElement ();
					}
					w.WriteEndElement ();
					w.WriteEndElement ();
				}
				w.WriteEndElement ();
			}
		}

		/// <summary>
		/// Gives the colour names the callers use as #RRGGBB; any other value is written as it is.
		/// </summary>
		static string Rgb (string color)
		{
			switch (color) {
			case "Black": return "#000000";
			case "Silver": return "#C0C0C0";
			case "White": return "#FFFFFF";
			default: return color;
			}
		}
	}

	public class WindowSettings
	{
		public int ActiveSheetIndex, WindowTopX, WindowTopY, WindowHeight, WindowWidth;
	}

	public class DocumentProperties
	{
		public string Author, Title;
		public DateTime Created;
	}

	public class SheetList : List<Worksheet>
	{
		/// <summary>
		/// Adds a sheet under a name a spreadsheet accepts: no : \ / ? * [ ], at most 31
		/// characters, not blank and not used by another sheet of the book.
		/// </summary>
		public Worksheet Add (string name)
		{
			string valid = Regex.Replace (name ?? "", @"[:\\/?*\[\]]", "_").Trim ('\'', ' ');
			if (valid == "")
				valid = "Sheet";
			string unique = valid;
			// The first pass only shortens; later passes add " (2)", " (3)" and so on.
			for (int i = 1; unique.Length > 31 || Exists (s => string.Equals (s.Name, unique, StringComparison.OrdinalIgnoreCase)); i++) {
				string tail = i == 1 ? "" : " (" + i + ")";
				unique = valid.Substring (0, Math.Min (valid.Length, 31 - tail.Length)) + tail;
			}
			Worksheet sheet = new Worksheet ();
			sheet.Name = unique;
			Add (sheet);
			return sheet;
		}
	}

	public class StyleList : List<WorksheetStyle>
	{
		public WorksheetStyle Add (string id)
		{
			WorksheetStyle style = new WorksheetStyle ();
			style.ID = id;
			Add (style);
			return style;
		}
	}

	public class Worksheet
	{
		public string Name;
		public WorksheetTable Table = new WorksheetTable ();
	}

	public class WorksheetTable
	{
		public List<WorksheetColumn> Columns = new List<WorksheetColumn> ();
		public RowList Rows = new RowList ();
	}

	public class RowList : List<WorksheetRow>
	{
		public WorksheetRow Add ()
		{
			WorksheetRow row = new WorksheetRow ();
			Add (row);
			return row;
		}
	}

	public class WorksheetRow
	{
		public List<WorksheetCell> Cells = new List<WorksheetCell> ();
	}

	public class WorksheetColumn
	{
		public int Width;

		public WorksheetColumn (int width)
		{
			Width = width;
		}
	}

	public class WorksheetCell
	{
		public string Text, StyleID;

		public WorksheetCell (string text, string styleId)
		{
			Text = text;
			StyleID = styleId;
		}
	}

	public class WorksheetStyle
	{
		public string ID;
		public StyleFont Font = new StyleFont ();
		public StyleAlignment Alignment = new StyleAlignment ();
		public StyleInterior Interior = new StyleInterior ();
	}

	public class StyleFont
	{
		public string FontName, Color;
		public int Size;
		public bool Bold;
	}

	public class StyleAlignment
	{
		public StyleHorizontalAlignment? Horizontal;
	}

	public class StyleInterior
	{
		public string Color;
		public StyleInteriorPattern? Pattern;
	}
}
