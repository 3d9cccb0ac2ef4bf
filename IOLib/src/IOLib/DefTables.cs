/*
 * Saves a tree of four string columns as tab-separated text in a fixed file in the application's
 * base directory, and reads it back. getDef writes a name line, then every row in depth-first
 * order through _getDef. setDef clears the store and rebuilds it, using each row's fourth column
 * as its tree path to find the parent. Because rows are written depth-first, each parent line
 * comes before its children.
 */
using System;
using Gtk;
using System.IO;

namespace IOLib
{
	public class DefTables
	{
		/// <summary>
		/// The file name is fixed, so each save overwrites the previous definition.
		/// </summary>
		private string _fileName = "table.cfg";
		private string _dir = "";
		
		#region construction
		public DefTables()
		{
			_dir = System.AppDomain.CurrentDomain.BaseDirectory;
		}
		#endregion
		
		#region save def
		
		public void saveDef(TreeStore _store,string _def)
		{
			// A write failure is shown to the user, as FileSystem does for project files.
			try
			{
				using (StreamWriter s = new StreamWriter(Path.Combine(_dir,_fileName)))
					s.WriteLine(getDef(_store,_def));
			}
			catch
			{
				var Msg = new MessageDialog
					(null, DialogFlags.Modal, MessageType.Info, ButtonsType.Ok, "Грешка при запаметяването на файл");
				Msg.Run();
				Msg.Destroy();
			}
		}
		
		public string getDef(TreeStore _store, string _def)
		{
			string tmp = "";
			TreeIter iter;
			// An empty store gives the name line alone.
			bool hasRow = _store.GetIterFirst(out iter);
			tmp += _def + "\r\n";
			while (hasRow)
			{
				tmp += _getDef(_store, iter);
				hasRow = _store.IterNext(ref iter);
			}
			return tmp;
		}

		/// <summary>
		/// Writes the row, then recurses into each child in order: a root at path "0" with a child
		/// at "0:0" gives the root line, then the child line.
		/// </summary>
		public string _getDef(TreeStore _store, TreeIter _iter)
		{
			string _tmp = "";

			// GetValue results are cast to string, so all four columns must hold strings.
			_tmp += (string)_store.GetValue(_iter, 0) + "\t"; //0
			_tmp += (string)_store.GetValue(_iter, 1) + "\t"; //1
			_tmp += (string)_store.GetValue(_iter, 2) + "\t"; //2
			_tmp += (string)_store.GetValue(_iter, 3) + "\r\n"; //3

			TreeIter _child;
			bool hasChild = _store.IterChildren(out _child, _iter);
			if (!hasChild)
				return _tmp;
			else
			{
				while (hasChild)
				{
					_tmp += _getDef(_store, _child);
					hasChild = _store.IterNext(ref _child);
				}
				return _tmp;
			}
		}
		
		/// <summary>
		/// Open def save file
		/// </summary>
		/// <param name="_store">
		/// A TreeStore
		/// </param>
		public string openDef(TreeStore _store)
		{
			string _name = "";
			string _retStr = "";
			try
			{
				// A missing or unreadable file is caught below, leaving the store untouched and
				// returning an empty name.
				using (StreamReader s = new StreamReader(Path.Combine(_dir,_fileName)))
					_retStr = s.ReadToEnd();
				
				_name = setDef(_store, _retStr);
			}
			catch
			{
			}
			return _name;
		}
		
		/// <summary>
		/// Set def def file
		/// </summary>
		/// <param name="_store">
		/// A <see cref="TreeStore"/>
		/// </param>
		/// <param name="_in">
		/// A <see cref="System.String"/>
		/// </param>
		public string setDef(TreeStore _store, string _in)
		{
			string _name = "";

			try
			{
				// Removing '\r' lets the "\r\n" line ends written by getDef split on '\n' alone.
				_in = _in.Replace("\r","");
				string[] _data = _in.Split('\n');
				// The store is cleared before parsing, so a malformed line stops loading with only
				// the rows read so far.
				_store.Clear();
				// The first line is the name that getDef wrote before the rows.
				_name=_data[0];
					
				for(int i=1; i < _in.Length; i++)
				{
					string _b = _data[i];
					string[] _bid = _b.Split('\t');
					// The fourth field is the row's own tree path. "2" has no colon and is added
					// at top level. "1:0" goes Up to "1", and the row is appended under that row.
					string _path =_bid[3];
					if(!_path.Contains(":"))
						_store.AppendValues(_bid[0],_bid[1], _bid[2], _bid[3]);
					else
					{
						TreePath tp = new TreePath(_path);
						tp.Up();
						TreeIter iter;
						_store.GetIter(out iter, tp);
						_store.AppendValues(iter, _bid[0],_bid[1], _bid[2], _bid[3]);
					}
				}
			}
			catch
			{
			}
			
			return _name;
		}
		#endregion
	}
}
