/*
 * Edits a GTK tree of estimate rows held in a 48-column TreeStore. Column 43 either marks a
 * section with "раздел" or holds a position's analysis string laid out as basis@resources@extra.
 * Insert methods place new rows relative to the current selection. The clipboard methods exchange
 * rows as tagged text, which pasteRow parses back into addRow calls. Recursive walkers rewrite the
 * numbering and the analysis strings across the whole tree. New rows carry "#" in column 2 and
 * nothing in column 44 until pathRefresh fills both from their tree paths.
 */
using System;
using Gtk;
using numerationLib;
using ValidationLib;
namespace tableEdit
{
    public class main
    {
        /// <summary>
        /// Shared with the caller: rows are read and written through store, and the selection
        /// always comes from tree, so both must be the model and view that are on screen.
        /// </summary>
        public Gtk.TreeStore store;
        public Gtk.TreeView tree;
        Gtk.Window mainForm;

        /// <summary>
        /// Used here only to format the quantity in column 6, with 2 as the second argument.
        /// </summary>
        public myLib _v = new ValidationLib.myLib();
        //Библиотека за нумерация
        public libChiffre numLib = new libChiffre();
        /// <summary>
        /// Keeps references to objects the caller owns; nothing is created or copied.
        /// </summary>
        public main(TreeStore _store, TreeView _tree, Window _main)
        {
            store = _store;
            tree = _tree;
            mainForm = _main;
        }
        public void addRow(String _dopalnitelni)
        {
            TreeIter parent;
            // Gives the analysis a fixed basis, an empty resources part and the caller's text as
            // the extra part. The three '@' parts that _replace and _replaceDopalnitelni split on
            // are therefore present from the start.
            String _an = "основание|допълнителна информация@@" + _dopalnitelni;
            // New items go under the selected section. If an item is selected, they go under
            // its parent, becoming its sibling; a top-level item has none, so they go in at the
            // top level.
            if (tree.Selection.GetSelected(out parent) && ((String)store.GetValue(parent, 43) == "раздел" || store.IterParent(out parent, parent)))
            {
                // One value per column, 48 in all: 4 name, 5 unit, 6 quantity, 43 analysis. Column
                // 2 starts as "#" and the rest stay empty.
                store.AppendValues(parent,
                    "", "", "#", "", "[име на позицията]", "[м-ка]", _v.formatString("1", 2),
                    "", "", "", "", "", "",
                    "", "", "", "", "",
                    "", "", "", "",
                    "", "", "", "", "", "", "", "",
                    "", "", "", "", "", "", "", "", "", "", "", "", "",
                    _an,
                    "", "", "", ""
                    );
            }
            else
            {
                store.AppendValues(
                    "", "", "#", "", "[име на позицията]", "[м-ка]", _v.formatString("1", 2),
                    "", "", "", "", "", "",
                    "", "", "", "", "",
                    "", "", "", "",
                    "", "", "", "", "", "", "", "",
                    "", "", "", "", "", "", "", "", "", "", "", "", "",
                    _an,
                    "", "", "", ""
                    );
            }
        }
        /// <summary>
        /// Same placement rule as the other overload, but with caller-supplied name, unit, quantity
        /// and analysis. pasteRow rebuilds clipboard rows through it.
        /// </summary>
        public void addRow(String _name, String _mka, String _kvo, String _analiz)
        {
            TreeIter parent;
            if (tree.Selection.GetSelected(out parent) && ((String)store.GetValue(parent, 43) == "раздел" || store.IterParent(out parent, parent)))
            {
                store.AppendValues(parent,
                    "", "", "#", "", _name, _mka, _v.formatString(_kvo, 2),
                    "", "", "", "", "", "",
                    "", "", "", "", "",
                    "", "", "", "",
                    "", "", "", "", "", "", "", "",
                    "", "", "", "", "", "", "", "", "", "", "", "", "",
                    _analiz,
                    "", "", "", ""
                    );
            }
            else
            {
                store.AppendValues(
                    "", "", "#", "", _name, _mka, _v.formatString(_kvo, 2),
                    "", "", "", "", "", "",
                    "", "", "", "", "",
                    "", "", "", "",
                    "", "", "", "", "", "", "", "",
                    "", "", "", "", "", "", "", "", "", "", "", "", "",
                    _analiz,
                    "", "", "", ""
                    );
            }
        }
        public void addClone()
        {

            TreeIter parent;
            // A new branch goes under the selected section, or beside the selected position; a
            // top-level position has no parent, so the branch goes in at the top level.
            if (tree.Selection.GetSelected(out parent) && ((String)store.GetValue(parent, 43) == "раздел" || store.IterParent(out parent, parent)))
            {
                // Putting "раздел" in column 43 is what makes later inserts use this row as a
                // parent and makes cutRow refuse it.
                store.AppendValues(parent,
                    "", "", "#", "", "[име на клон]", "", "",
                    "", "", "", "", "", "", "", "", "", "", "", "", "", "", "",
                    "", "", "", "", "", "", "", "", "", "", "",
                    "", "", "", "", "", "", "", "", "", "",
                    "раздел",
                    "", "", "", "");
            }
            else
            {
                store.AppendValues(
                    "", "", "#", "", "[име на клон]", "", "",
                    "", "", "", "", "", "", "", "", "", "", "", "", "", "", "",
                    "", "", "", "", "", "", "", "", "", "", "",
                    "", "", "", "", "", "", "", "", "", "",
                    "раздел",
                    "", "", "", ""
                );
            }

        }
        /// <summary>
        /// Returns false only when an exception is caught. Having no selection or a section
        /// selected still returns true.
        /// </summary>
        public Boolean cutRow()
        {
            Boolean _answer = false;
            try
            {
                TreeIter iter;
                if (tree.Selection.GetSelected(out iter))
                {
                    // Sections are never cut, so cutting cannot remove a subtree.
                    if ((String)store.GetValue(iter, 43) != "раздел")
                    {
                        Gtk.Clipboard cb = Clipboard.Get(Gdk.Atom.Intern("CLIPBOARD", false));
                        // Produces "[row]" + name#unit#quantity#analysis, the form pasteRow's
                        // "[row]" branch splits back on '#'.
                        string row = "[row]";
                        row += (String)store.GetValue(iter, 4) + "#";
                        row += (String)store.GetValue(iter, 5) + "#";
                        row += (String)store.GetValue(iter, 6) + "#";
                        row += (String)store.GetValue(iter, 43);
                        cb.Text = row;
                        store.Remove(ref iter);
                    }

                }

                _answer = true;
            }
            catch { }
            return _answer;
        }
        /// <summary>
        /// Same text as cutRow but without the section check. Pasting a copied section therefore
        /// puts "раздел" back into column 43 and yields an empty section.
        /// </summary>
        public void copyRow()
        {
            TreeIter iter;
            if (tree.Selection.GetSelected(out iter))
            {
                Gtk.Clipboard cb = Clipboard.Get(Gdk.Atom.Intern("CLIPBOARD", false));
                string row = "[row]";
                row += tree.Model.GetValue(iter, 4) + "#";
                row += tree.Model.GetValue(iter, 5) + "#";
                row += tree.Model.GetValue(iter, 6) + "#";
                row += tree.Model.GetValue(iter, 43);
                cb.Text = row;
            }
        }
        /// <summary>
        /// Tags only the analysis, so pasting it replaces the analysis of whatever row is selected
        /// then.
        /// </summary>
        public void copyAna()
        {
            TreeIter iter;
            if (tree.Selection.GetSelected(out iter))
            {
                Gtk.Clipboard cb = Clipboard.Get(Gdk.Atom.Intern("CLIPBOARD", false));
                string ana = "[anpe]";
                ana += tree.Model.GetValue(iter, 43);
                cb.Text = ana;
            }
        }
        /// <summary>
        /// Recognises four clipboard formats and returns false on any exception. The checks are
        /// separate ifs, run on text already stripped of earlier markers, so one text can trigger
        /// more than one branch.
        /// </summary>
        public Boolean pasteRow()
        {
            Boolean _answer = false;
            try
            {

                Gtk.Clipboard cb = Clipboard.Get(Gdk.Atom.Intern("CLIPBOARD", false));
                // With no text on the clipboard, the Contains call below throws and the method
                // returns false.
                string clpBoardText = cb.WaitForText();
                if (clpBoardText.Contains("[row]"))
                {
                    clpBoardText = clpBoardText.Replace("[row]", "");
                    // Only the first four pieces are used. An analysis containing '#' is cut
                    // short, and fewer than four pieces throws.
                    string[] strToRow = clpBoardText.Split('#');
                    addRow(strToRow[0], strToRow[1], strToRow[2], strToRow[3]);
                }
                if (clpBoardText.Contains("[anpe]"))
                {
                    clpBoardText = clpBoardText.Replace("[anpe]", "");
                    TreeIter iter;
                    if (tree.Selection.GetSelected(out iter))
                    {
                        store.SetValue(iter, 43, clpBoardText);


                    }
                }
                // Text tagged "[an]" is a bare analysis. Its basis is replaced by "|", so both
                // halves of the basis become empty. The four category words in the resources are
                // turned into the same codes replaceDopalnitelni takes as parameters.
                if (clpBoardText.Contains("[an]"))
                {
                    clpBoardText = clpBoardText.Replace("[an]", "");

                    string[] strToAna = clpBoardText.Split('@');
                    strToAna[0] = "|";
                    strToAna[1] = strToAna[1].Replace("Труд", "trd");
                    strToAna[1] = strToAna[1].Replace("Материали", "mtr");
                    strToAna[1] = strToAna[1].Replace("Механизация", "mhn");
                    strToAna[1] = strToAna[1].Replace("Услуги", "usl");
                    TreeIter iter;
                    if (tree.Selection.GetSelected(out iter))
                    {
                        store.SetValue(iter, 43, String.Join("@", strToAna));


                    }
                }
                // Handles plain text with exactly 13 '#'-fields. For example, "A#B#C#...", with
                // field 10 "x@Труд 5@e", becomes a row named B, unit C, quantity "1" and analysis
                // "A|B@trd 5@e". Field 10 without an '@' throws and the paste fails.
                if (clpBoardText.Split('#').Length == 13)
                {
                    string[] txtSplit = clpBoardText.Split('#');
                    string[] strToAna = txtSplit[10].Split('@');
                    strToAna[0] = txtSplit[0] + "|" + txtSplit[1];
                    strToAna[1] = strToAna[1].Replace("Труд", "trd");
                    strToAna[1] = strToAna[1].Replace("Материали", "mtr");
                    strToAna[1] = strToAna[1].Replace("Механизация", "mhn");
                    strToAna[1] = strToAna[1].Replace("Услуги", "usl");
                    TreeIter iter;
                    if (tree.Selection.GetSelected(out iter))
                    {
                        // The selection check only gates the insert. addRow reads the selection
                        // again to decide where the row goes.
                        addRow(txtSplit[1], txtSplit[2], "1", String.Join("@", strToAna));
                    }

                }
                _answer = true;
            }
            catch
            {
            }
            return _answer;
        }
        /// <summary>
        /// GTK removes the row's children with it, so removing a section deletes the whole branch
        /// without confirmation.
        /// </summary>
        public void removeRow()
        {
            TreeIter iter;
            if (tree.Selection.GetSelected(out iter))
            {
                store.Remove(ref iter);
            }
        }
        /// <summary>
        /// Walks every top-level row and its subtree. The result of GetIterFirst is not checked,
        /// and any exception silently ends the walk.
        /// </summary>
        public void pathRefresh(String _model)
        {
            try
            {
                TreeIter iter;
                store.GetIterFirst(out iter);
                do
                {
                    _pathRefresh(iter, _model);
                }
                while (store.IterNext(ref iter));
            }
            catch { }
        }
        /// <summary>
        /// Pre-order walk. Column 44 gets the GTK path string, for example "0:2" for the third
        /// child of the first top-level row. Column 2 gets whatever numLib derives from that path
        /// and _model.
        /// </summary>
        public void _pathRefresh(TreeIter _it, String _model)
        {
            store.SetValue(_it, 2, numLib.getShifar(store.GetPath(_it).ToString(), _model));
            store.SetValue(_it, 44, store.GetPath(_it).ToString());
            TreeIter _chil;
            if (!store.IterChildren(out _chil, _it)) return;
            do
            {
                _pathRefresh(_chil, _model);
            } while (store.IterNext(ref _chil));
        }

        /// <summary>
        /// Applies the resource rename to every position in the tree. A failure in one top-level
        /// branch is caught, and the remaining branches are still processed.
        /// </summary>
        public void replace(String SHF01, String NME01, String MKA01, String EDC01, String SHF02, String NME02, String MKA02, String EDC02)
        {
            try
            {
                TreeIter iter;
                store.GetIterFirst(out iter);
                do
                {
                    _replace(SHF01, NME01, MKA01, EDC01, SHF02, NME02, MKA02, EDC02, iter);
                }
                while (store.IterNext(ref iter));
            }
            catch
            {
            }
        }
        /// <summary>
        /// Each call has its own try, so a malformed row only skips itself: its siblings and parent
        /// loop keep going. An empty section holds just "раздел", and indexing part 1 of it throws,
        /// so it is skipped the same way.
        /// </summary>
        public void _replace(String SHF01, String NME01, String MKA01, String EDC01, String SHF02, String NME02, String MKA02, String EDC02, TreeIter _iter)
        {
            try
            {

                TreeIter _chil;
                if (!store.IterChildren(out _chil, _iter)) //Раздел няма ципчета - значи е позиция
                {
                    string _basis = ((string)store.GetValue(_iter, 43)).Split('@')[0];
                    string _resources = ((string)store.GetValue(_iter, 43)).Split('@')[1];
                    string _dopalnitelni = ((string)store.GetValue(_iter, 43)).Split('@')[2];
                    // Resources are '$'-separated entries of '^'-separated fields. Fields 0, 1, 2
                    // and 5 form the match key.
                    string[] _entries = _resources.Split('$');
                    for (int _i = 0; _i < _entries.Length; _i++)
                    {
                        string[] _fields = _entries[_i].Split('^');
                        // The comparison short-circuits, so an entry with fewer than six fields
                        // throws only once its earlier fields match. That abandons the whole row,
                        // because the write-back comes after the loop.
                        if (SHF01 == _fields[0] && NME01 == _fields[1] && MKA01 == _fields[2] && EDC01 == _fields[5])
                        {
                            _fields[0] = SHF02;
                            _fields[1] = NME02;
                            _fields[2] = MKA02;
                            _fields[5] = EDC02;
                            _entries[_i] = String.Join("^", _fields);
                        }
                    }
                    _resources = String.Join("$", _entries);
                    // Only the first three '@' parts are written back.
                    store.SetValue(_iter, 43, _basis + "@" + _resources + "@" + _dopalnitelni);
                    return;
                }

                do
                {
                    _replace(SHF01, NME01, MKA01, EDC01, SHF02, NME02, MKA02, EDC02, _chil);
                }
                while (store.IterNext(ref _chil));
            }
            catch { }
        }

        /// <summary>
        /// Applies up to four extra values to every position in the tree. An argument of "-" leaves
        /// that value unchanged.
        /// </summary>
        public void replaceDopalnitelni(String _trd, String _mtr, String _mhn, String _usl)
        {
            try
            {
                TreeIter iter;
                store.GetIterFirst(out iter);
                do
                {
                    _replaceDopalnitelni(_trd, _mtr, _mhn, _usl, iter);
                }
                while (store.IterNext(ref iter));
            }
            catch
            {
            }
        }
        public void _replaceDopalnitelni(String _trd, String _mtr, String _mhn, String _usl, TreeIter _iter)
        {
            try
            {

                TreeIter _chil;
                if (!store.IterChildren(out _chil, _iter)) //Раздел няма ципчета - значи е позиция
                {
                    // The extra part must have at least four '|'-values. Fewer throws, and the row
                    // is left unchanged.
                    string[] _dopValues = ((string)store.GetValue(_iter, 43)).Split('@')[2].Split('|');
                    string _resources = ((string)store.GetValue(_iter, 43)).Split('@')[1];
                    string _basis = ((string)store.GetValue(_iter, 43)).Split('@')[0];
                    // Example: extra "10|20|5|0" with arguments ("12", "-", "-", "3") becomes
                    // "12|20|5|3".
                    if (_trd != "-") _dopValues[0] = _trd;
                    if (_mtr != "-") _dopValues[1] = _mtr;
                    if (_mhn != "-") _dopValues[2] = _mhn;
                    if (_usl != "-") _dopValues[3] = _usl;
                    store.SetValue(_iter, 43, _basis + "@" + _resources + "@" + String.Join("|", _dopValues));
                    return;
                }
                do
                {
                    _replaceDopalnitelni(_trd, _mtr, _mhn, _usl, _chil);
                }
                while (store.IterNext(ref _chil));

            }
            catch { }
        }

    }
}
