using Gtk;
using System;
using System.IO;
using ValidationLib;

namespace IOLib
{
	/// <summary>
	/// Class for save and open file
	/// </summary>
	public class FileSystem
	{
		/// <summary>
		/// Section selectors for getPart; each maps to one bracketed marker pair in the file.
		/// </summary>
		public enum partType
		{
			table = 1,
			numb = 2,
			prof = 3,
			info = 4,
			dop = 5,
		};
		
		public FileSystem.partType _part;
		public Window win;
		public TreeStore store;
		public TreeView tree;
		
		public string projNumb;
		public string projProfit;
		public string projDop;
		/// <summary>
		/// Starts true so the first open or new asks whether to save.
		/// </summary>
		public bool IsEdit = true;
		public string fileName = "";
		public string projName = "";
		public string projType = "";
		public string projRZP = "";
		public string projDesc = "";
		public string projVaz = "";
		public string projAuth = "";
		
		/// <summary>
		/// Program name and file separator and extension come from these two helpers.
		/// </summary>
		info _i = new info();
		stad _s = new stad();

		#region value_init
		/// <summary>
		/// Construtor of filesystem
		/// </summary>
		/// <param name="_win">
		/// A <see cref="Window"/>
		/// </param>
		/// <param name="_store">
		/// A <see cref="TreeStore"/>
		/// </param>
		/// <param name="_tree">
		/// A <see cref="TreeView"/>
		/// </param>
		public FileSystem(Window _win, TreeStore _store, TreeView _tree,string pNumb, string pProfit, string pName, string pType, string pRZP, string pDesc, string pVaz, string pAuth, string pDop)
		{
			win = _win;
			store = _store;
			tree = _tree;
			projNumb = pNumb;
			projProfit = pProfit;
			projName = pName;
			projType = pType;
			projRZP = pRZP;
			projDesc = pDesc;
			projVaz = pVaz;
			projAuth = pAuth;
			projDop = pDop;
		}
		#endregion

		#region helpTool
		/// <summary>
		/// read the whole table
		/// </summary>
		/// <returns>A string with whole table</returns>
		public string readTable()
		{
			string _tmp = "";
			TreeIter _iter;
			// An empty store gives an empty table.
			bool hasRow = store.GetIterFirst(out _iter);
			while (hasRow)
			{
				_tmp += _readTable(_iter);
				hasRow = store.IterNext(ref _iter);
			}
			return _tmp;
		}
        /// <summary>
        /// Function in the iterator
        /// </summary>
        /// <param name="_it">start element</param>
        /// <returns>string</returns>
		private string _readTable(TreeIter _it)
		{
			//Make the value
			TreeIter _child;
			string _tmp = "";
			_tmp += (string)store.GetValue(_it, 4) + "\t"; //0
			_tmp += (string)store.GetValue(_it, 5) + "\t"; //1
			_tmp += (string)store.GetValue(_it, 6) + "\t"; //2
			// Columns 43 and 44 hold the row's extra value and its tree path; setTable puts them
			// back in the same places.
			_tmp += (string)store.GetValue(_it, 43) + "\t"; //3
			_tmp += (string)store.GetValue(_it, 44) + _s.fileSeparator; //4

			bool hasChild = store.IterChildren(out _child, _it);
			if (!hasChild)
				return _tmp;
			else
			{
				while (hasChild)
				{
					// Depth-first order puts every parent line before its children, which setTable
					// relies on to look up the parent path.
					_tmp += _readTable(_child);
					hasChild = store.IterNext(ref _child);
				}
				return _tmp;
			}
		}
		#endregion

		#region standart behaviors
		/// <summary>
		/// Write the file to HDD
		/// </summary>
		/// <param name="fn">
		/// a <see cref="System.String"/>
		/// </param>
		/// <param name="_prof">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="_numb">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="_projDesc">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="_projName">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="_prpkRZP">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="_projType">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="_projVaz">
		/// A <see cref="System.String"/>
		/// </param>
		public bool writeFile(string fn, string _prof, string _numb, string _projName, string _projType, string _prpkRZP, string _projDesc, string _projVaz, string _projAuth,string _projDop)
		{
			try
			{
				string _msg = "";
				// Section order and markers must match getPart; the info section relies on fixed
				// line positions, so adding or moving a line there breaks reading.
				_msg += "[основни данни]" + _s.fileSeparator;
				_msg += readTable() + _s.fileSeparator;
				_msg += "[\\основни данни]" + _s.fileSeparator;
				_msg += "[шифри]" + _s.fileSeparator;
				_msg += _numb + _s.fileSeparator;
				_msg += "[\\шифри]" + _s.fileSeparator;
				_msg += "[печалба]" + _s.fileSeparator;
				_msg += _prof + _s.fileSeparator;
				_msg += "[\\печалба]" + _s.fileSeparator;
				_msg += "[допълнителна информация]" + _s.fileSeparator;
				_msg += _projName + _s.fileSeparator;
				_msg += _projType + _s.fileSeparator;
				_msg += _prpkRZP + _s.fileSeparator;
				// The description sits inside its own markers so it may span several lines;
				// getPart reads it by counting back from the closing info marker.
				_msg += "[описание]" + _s.fileSeparator;
				_msg += _projDesc + _s.fileSeparator;
				_msg += "[\\описание]" + _s.fileSeparator;
				_msg += _projVaz + _s.fileSeparator;
				_msg += _projAuth + _s.fileSeparator;
				_msg += "[\\допълнителна информация]" + _s.fileSeparator;
				_msg += "[допълнителни]" + _s.fileSeparator;
				_msg += _projDop + _s.fileSeparator;
				_msg += "[\\допълнителни]" + _s.fileSeparator;

				using (var sr = new StreamWriter(fn))
					sr.WriteLine(_msg);
				// The name is kept only after the file is written and closed, so a failed write
				// leaves the previous file name.
				fileName = fn;
				return true;
			}
			catch
			{
				var Msg = new MessageDialog
					(win, DialogFlags.Modal, MessageType.Info, ButtonsType.Ok, "Грешка при запаметяването на файл");
				Msg.Run();
				Msg.Destroy();
				return false;
			}
		}
		/// <summary>
		/// save function for IOLIB class
		/// </summary>
		/// <param name="_prof">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="_numb">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="_projDesc">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="_projName">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="_prpkRZP">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="_projType">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="_projVaz">
		/// A <see cref="System.String"/>
		/// </param>

		public void save(string _prof, string _numb, string _projName, string _projType, string _prpkRZP, string _projDesc, string _projVaz,string _projAuth, string _projDop)
		{
			// An empty name means the project was never saved or opened, so the user is asked for
			// one.
			if (fileName != "")
			{
				// A failed write keeps the project marked as unsaved.
				if (writeFile(fileName, _prof, _numb, _projName, _projType, _prpkRZP, _projDesc, _projVaz, _projAuth, _projDop))
					editStatus(false);
			}
			else
			{
				saveAs(_prof, _numb, _projName, _projType, _prpkRZP, _projDesc, _projVaz, _projAuth, _projDop); 
			}
		}

		/// <summary>
		/// function for Save As
		/// </summary>
		public void saveAs(string _prof, string _numb, string _projName, string _projType, string _prpkRZP, string _projDesc, string _projVaz, string _projAuth, string _projDop)
		{
			
			var f = new FileChooserDialog("Запис на файл", win
			                              , FileChooserAction.Save, "Отмяна", ResponseType.Cancel, "Запис", ResponseType.Accept);
			var FilterProject = new FileFilter();
			FilterProject.Name = _i.programName + " файлове";
			FilterProject.AddPattern("*" + _s.fileExtension);

			var FilterAll = new FileFilter();
			FilterAll.Name = "Всички файлове";
			FilterAll.AddPattern("*");
			f.AddFilter(FilterProject);
			f.AddFilter(FilterAll);
			if (f.Run() == (int)ResponseType.Accept)
			{
				// Only the project filter adds the extension, unless the name already ends in it;
				// under "all files" the name is written as typed.
				if (f.Filter.Name == FilterProject.Name)
				{
					if (writeFile(f.Filename.EndsWith(_s.fileExtension) ? f.Filename : f.Filename + _s.fileExtension, _prof, _numb, _projName, _projType, _prpkRZP, _projDesc, _projVaz, _projAuth, _projDop))
						editStatus(false);
				}

				if (f.Filter.Name == FilterAll.Name)
				{
					if (writeFile(f.Filename, _prof, _numb, _projName, _projType, _prpkRZP, _projDesc, _projVaz, _projAuth, _projDop))
						editStatus(false);
				}
			}
			f.Destroy();
		}
		
		/// <summary>
		/// Get the part from file for the TreeView
		/// It's a private function
		/// </summary>
		/// <param name="_p">
		/// A <see cref="partType"/>
		/// </param>
		/// <param name="_file">
		/// A <see cref="System.String"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.String"/>
		/// </returns>
		private string getPart(FileSystem.partType _p, string _file)
		{
			// Each section is found by scanning every line for its markers; if a marker repeats,
			// the last one wins, and if missing, index 0 is used.
			string _tmp = "";
			int _start = 0;
			int _end = 0;
			string[] _parts = _file.Split('\n');
			if(_p == FileSystem.partType.table)
			{
				for (int i = 0; i < _parts.Length; i++)
				{
					if (_parts[i].Contains("[основни данни]"))
						_start = i;
					if (_parts[i].Contains("[\\основни данни]"))
						_end = i;
				}
				// The bound is _end - 1 because writeFile puts an extra separator after the table,
				// leaving one empty line before the closing marker.
				for (int i = _start + 1; i < _end - 1; i++)
				{
					if (_parts[i] != "")
						_tmp += _parts[i] + "\n";
				}
			}
			if(_p == FileSystem.partType.numb)
			{
				_tmp = "";
				for (int i = 0; i < _parts.Length; i++)
				{
					if (_parts[i].Contains("[шифри]"))
						_start = i;
					if (_parts[i].Contains("[\\шифри]"))
						_end = i;
				}
				// These single-value sections take only the one line after the opening marker.
				_tmp = _parts[_start + 1];
			}
			if(_p == FileSystem.partType.prof)
			{
				for (int i = 0; i < _parts.Length; i++)
				{
					if (_parts[i].Contains("[печалба]"))
						_start = i;
					if (_parts[i].Contains("[\\печалба]"))
						_end = i;
				}
				_tmp = _parts[_start + 1];
			}
			if(_p == FileSystem.partType.dop)
			{
				for (int i = 0; i < _parts.Length; i++)
				{
					if (_parts[i].Contains("[допълнителни]"))
						_start = i;
					if (_parts[i].Contains("[\\допълнителни]"))
						_end = i;
				}
				_tmp = _parts[_start + 1];
			}
			if(_p == FileSystem.partType.info)
			{
				for (int i = 0; i < _parts.Length; i++)
				{
					if (_parts[i].Contains("[допълнителна информация]"))
						_start = i;
					if (_parts[i].Contains("[\\допълнителна информация]"))
						_end = i;
				}
				// Info fields are positional: name, type and RZP follow the opening marker, and
				// the two lines before the closing marker hold Vaz and author.
				projName = _parts[_start + 1];
				projType = _parts[_start + 2];
				projRZP = _parts[_start + 3];
				// Description lines lie between its own markers: _start + 5 skips the three fields
				// and the description marker, _end - 3 stops before the closing one.
				projDesc = String.Join("\n", _parts, _start + 5, _end - _start - 8);
				projVaz = _parts[_end - 2];
				projAuth = _parts[_end - 1];
				
			}
			return _tmp;
		}

		/// <summary>
		/// функция за отваряне на файл
		/// a function for open the file
		/// </summary>
		public void open(string filename)
		{
			try
			{
				string filem;
				using (StreamReader sr = new StreamReader(filename))
					filem = sr.ReadToEnd();
				
				// Separators become newlines so every section can be read line by line.
				filem = filem.Replace(_s.fileSeparator,"\n");
				store.Clear();
				// The name is cleared before parsing and set only after it, so on a parse error a
				// later save asks for a name and overwrites neither file.
				fileName = "";
				setTable(getPart(partType.table, filem));
				projNumb = getPart(partType.numb, filem);
				projProfit = getPart(partType.prof, filem);
				// The info part returns nothing; it fills the project fields directly.
				getPart(partType.info, filem);
				projDop = getPart(partType.dop,filem);
				fileName = filename;
				tree.ExpandAll();
				editStatus(false);
			}
			catch
			{
					var NoFileMsg = new MessageDialog
					(win, DialogFlags.Modal, MessageType.Info, ButtonsType.Ok, "Грешка при отварянето на файл");
					NoFileMsg.Run();
					NoFileMsg.Destroy();
			}
		}
		
		/// <summary>
		/// function for open the file
		/// </summary>
		public void open(string _prof, string _numb, string _projName, string _projType, string _prpkRZP, string _projDesc, string _projVaz, string _projAuth, string _projDop)
		{
			// Until a file is opened the fields hold the current project, so a caller that reads
			// them back after Cancel keeps what it had.
			projProfit = _prof; projNumb = _numb; projName = _projName; projType = _projType; projRZP = _prpkRZP;
			projDesc = _projDesc; projVaz = _projVaz; projAuth = _projAuth; projDop = _projDop;
			var f = new FileChooserDialog("Отваряне на файл", win
			                              , FileChooserAction.Open, "Отмяна", ResponseType.Cancel, "Отвори", ResponseType.Accept);
			var FilterProject = new FileFilter();
			FilterProject.Name = _i.programName + " файлове";
			FilterProject.AddPattern("*" + _s.fileExtension);
			var FilterAll = new FileFilter();
			FilterAll.Name = "Всички файлове";
			FilterAll.AddPattern("*");
			f.AddFilter(FilterProject);
			f.AddFilter(FilterAll);
			// With no unsaved changes the chooser opens at once, without the save prompt.
			if(!IsEdit)
			{
				if (f.Run() == (int)ResponseType.Accept)
				{
					open(f.Filename);
					editStatus(false);
				}
				f.Destroy();
			}
			if(IsEdit)
			{
 				var p = new prompt();
				try
				{
					// The prompt's buttons answer Yes for save, Help for discard and Cancel for
					// abort.
					ResponseType res = (ResponseType)p.Run();
					if (res == ResponseType.Yes)
					{
						// If the save is cancelled or fails, the project stays and nothing is opened.
						save(_prof, _numb, _projName, _projType, _prpkRZP, _projDesc, _projVaz, _projAuth, _projDop);
						if (!IsEdit && f.Run() == (int)ResponseType.Accept)
						{
							open(f.Filename);
							editStatus(false);
						}
						f.Destroy();
					}
					if (res == ResponseType.Help)
					{
						if (f.Run() == (int)ResponseType.Accept)
						{
							open(f.Filename);
							editStatus(false);
						}
						f.Destroy();
					}
					// On Cancel the chooser is never run, only destroyed.
					if (res == ResponseType.Cancel)
					{
						f.Destroy();
					}
					p.Destroy();
				}
				catch
				{
					f.Destroy();
					p.Destroy();
				}
			}
		}
		/// <summary>
		/// прочита информацията от масива и я запиши в дървото
		/// Read the string and write it to tree thable
		/// </summary>
		private void setTable(string _in)
		{
			try
			{
				string[] _data = _in.Split('\n');
				store.Clear();

				foreach (string _b in _data)
				{
					// Each line has five tab-separated fields; a shorter line, such as the
					// trailing empty one, throws and the catch stops loading there.
					string[] _bid = _b.Split('\t');
					_bid[4] = _bid[4].Replace("\n", "").Replace("\r", "");
					if (!_bid[4].Contains(":"))
					{
						// The store has 45 columns; only 4, 5, 6, 43 and 44 carry data, the rest
						// are filled with empty strings.
						store.AppendValues("", "", "", "", _bid[0], _bid[1], _bid[2], "", "", "", "", "", "", "", "", "", "",
						                   "", "", "", "", "", "", "", "", "", "",
						                   "", "", "", "", "", "", "", "", "", "",
						                   "", "", "", "", "", "",
						                   _bid[3], _bid[4]);
					}
					else
					{
						TreeIter tid;
						// The parent path is the row's own path with its last index removed, as in
						// DefTables.
						TreePath tp = new TreePath(_bid[4]);
						tp.Up();
						store.GetIter(out tid, tp);
						store.AppendValues(tid, "", "", "", "", _bid[0], _bid[1], _bid[2], "", "", "", "", "", "", "", "", "", "",
						                   "", "", "", "", "", "", "", "", "", "",
						                   "", "", "", "", "", "", "", "", "", "",
						                   "", "", "", "", "", "",
						                   _bid[3], _bid[4]);
					}
				}
			}
			catch
			{
			}
		}
		
		public void setInfo(string _in)
		{
		}
		
		//ending  the work doesn't save and return to null value
		/// <summary>
		/// Create new file
		/// </summary>
		public void newFile(string _prof, string _numb, string _projName, string _projType, string _prpkRZP, string _projDesc, string _projVaz, string _projAuth, string _projDop)
		{
			// Clearing the store leaves the project detail fields as they were.
			if(!IsEdit)
			{
					store.Clear();
					fileName = "";
					editStatus(false);
			}
			if(IsEdit)
			{
				var p = new prompt();
				try
				{
					ResponseType res = (ResponseType)p.Run();
					if (res == ResponseType.Yes)
					{
						// The table is cleared only if the save went through; on cancel or failure it
						// stays.
						save(_prof, _numb, _projName, _projType, _prpkRZP, _projDesc, _projVaz, _projAuth, _projDop);
						if (!IsEdit)
						{
							store.Clear();
							fileName = "";
							editStatus(false);
						}
					}
					if (res == ResponseType.Help)
					{
						store.Clear();
						fileName = "";
						editStatus(false);	
					}
					if (res == ResponseType.Cancel)
					{
						//do nothing
					}
					p.Destroy();
				}
				catch
				{
					p.Destroy();
				}
			}
		}
		
		/// <summary>
		/// Change the file status
		/// </summary>
		public void editStatus(bool status)
		{
			// The trailing star in the title marks unsaved changes.
			if (status == true)
			{
				IsEdit = true;
				win.Title = _i.programName + ": " + fileName + " *";
			}
			if (status == false)
			{
				IsEdit = false;
				win.Title = _i.programName+ ": " + fileName;
			}
		}
		#endregion
	}
}
