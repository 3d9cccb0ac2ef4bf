/*
 * Keeps an estimate tree in a Gtk TreeStore and edits it. Rows are added under one of four
 * top-level sections chosen by row type. The selected row can be deleted, copied, cut or pasted
 * through the system clipboard, and each add or remove then calls update on the shared
 * _defineTable. Every row has eight columns, the last being a section tag. Copy and cut write a
 * row as "[an:row]" followed by '#'-separated fields, which pasteRow splits back; paste also takes
 * shorter layouts marked [trd], [mtr], [mhn] or [usl].
 */
using System;
using Gtk;

namespace EstimatorCP01
{
    public class _editTable
    {
        private TreeStore store;
        private TreeView tree;
        private _defineTable def;
        /// <summary>
        /// Supplies the GetDouble, formatString and cleanString helpers used to parse and format
        /// the row values.
        /// </summary>
        ValidationLib.myLib _v = new ValidationLib.myLib();


        //------------------------------------------------------------------------------
        public _editTable(TreeStore _store, TreeView _tree, _defineTable _def)
        {
            store = _store;
            tree = _tree;
            def = _def;
        }
        //------------------------------------------------------------------------------
        public void addRow(rowType _type, string _sh, string _name, string _mka, string _rn, string _k, string _pr)
        {
            TreeIter iter = new TreeIter();
            string text = "";
            double sum;

            //Определение раздела
            if (_type == rowType.trd) { store.IterNthChild(out iter, 0); text = "trd"; }
            if (_type == rowType.mtr) { store.IterNthChild(out iter, 1); text = "mtr"; }
            if (_type == rowType.mhn) { store.IterNthChild(out iter, 2); text = "mhn"; }
            if (_type == rowType.usl) { store.IterNthChild(out iter, 3); text = "usl"; }
            // The sum is always recomputed from quantity, coefficient and price, e.g. 2 × 1.5 ×
            // 100 = 300.
            sum = _v.GetDouble(_rn) * _v.GetDouble(_k) * _v.GetDouble(_pr);
            // Column order 0..7 here must match the indices read by copyRow, cutRow and deleteRow.
            store.AppendValues(iter,
                _sh,
                _name,
                _mka,
                _v.formatString(_rn, 4),
                _v.formatString(_k, 2),
                _v.formatString(_pr, 2),
                _v.formatString(sum.ToString(), 2),
                text);
            // Expands every node so the appended row is visible, then calls def.update so the
            // other table object sees the change.
            tree.ExpandAll();
            def.update();
        }
        //------------------------------------------------------------------------------
        public void deleteRow()
        {
            try
            {
                TreeIter iter;
                string _type;
                // With no selected row nothing happens.
                if (!tree.Selection.GetSelected(out iter)) { }
                else
                {
                    _type = (string)store.GetValue(iter, 7);
                    // Section headers have no tag in column 7, so only rows are removed and the
                    // totals updated; any exception is swallowed.
                    if (_type == "trd" || _type == "mtr" || _type == "mhn" || _type == "usl") { store.Remove(ref iter); def.update(); }
                }
            }
            catch { }
        }
        //------------------------------------------------------------------------------
        public void copyRow()
        {
            try
            {
                TreeIter iter;
                string _type;
                // Uses the CLIPBOARD selection, the one used by explicit copy and paste, rather
                // than PRIMARY.
                Clipboard clipboard = Clipboard.Get(Gdk.Atom.Intern("CLIPBOARD", false));
                string text = "";
                if (!tree.Selection.GetSelected(out iter)) { }
                else
                {
                    _type = (string)store.GetValue(iter, 7);
                    if (_type == "trd" || _type == "mtr" || _type == "mhn" || _type == "usl") 
                    {
                        // Columns 0 to 6 each end with '#' and the tag comes last, giving eight
                        // fields that pasteRow reads as list[0] to list[7].
                        text = "[an:row]";
                        text += store.GetValue(iter, 0) + "#";
                        text += store.GetValue(iter, 1) + "#";
                        text += store.GetValue(iter, 2) + "#";
                        text += store.GetValue(iter, 3) + "#";
                        text += store.GetValue(iter, 4) + "#";
                        text += store.GetValue(iter, 5) + "#";
                        text += store.GetValue(iter, 6) + "#";
                        text += store.GetValue(iter, 7);
                        clipboard.Text = text;
                    }
                }
            }
            catch { }
        }
        //------------------------------------------------------------------------------
        public void cutRow()
        {
            try
            {
                TreeIter iter;
                string _type;
                Clipboard clipboard = Clipboard.Get(Gdk.Atom.Intern("CLIPBOARD", false));
                string text = "";
                if (!tree.Selection.GetSelected(out iter)) { }
                else
                {
                    _type = (string)store.GetValue(iter, 7);
                    if (_type == "trd" || _type == "mtr" || _type == "mhn" || _type == "usl")
                    {
                        // Same serialisation as copyRow; the clipboard is filled before the row is
                        // removed.
                        text = "[an:row]";
                        text += store.GetValue(iter, 0) + "#";
                        text += store.GetValue(iter, 1) + "#";
                        text += store.GetValue(iter, 2) + "#";
                        text += store.GetValue(iter, 3) + "#";
                        text += store.GetValue(iter, 4) + "#";
                        text += store.GetValue(iter, 5) + "#";
                        text += store.GetValue(iter, 6) + "#";
                        text += store.GetValue(iter, 7);
                        clipboard.Text = text;
                        store.Remove(ref iter);
                        def.update();
                    }
                }
            }
            catch { }
        }
        //------------------------------------------------------------------------------
        public void pasteRow()
        {
            try
            {
                Clipboard clipboard = Clipboard.Get(Gdk.Atom.Intern("CLIPBOARD", false));
                // WaitForText blocks until the clipboard answers. A null result makes the Contains
                // call throw, and the catch below swallows it.
                string text = clipboard.WaitForText();
                string[] list;
                rowType _type;

                if (text.Contains("[an:row]"))
                {
                    text = text.Replace("[an:row]", "");
                    list = text.Split('#');
                    // If the tag matches none of the four, the enum's default value is used.
                    _type = new rowType();
                    if (list[7] == "trd") _type = rowType.trd;
                    if (list[7] == "mtr") _type = rowType.mtr;
                    if (list[7] == "mhn") _type = rowType.mhn;
                    if (list[7] == "usl") _type = rowType.usl;
                    // The stored sum in list[6] is ignored because addRow recomputes it from
                    // list[3], list[4] and list[5].
                    addRow(_type, _v.cleanString(list[0]), _v.cleanString(list[1]), _v.cleanString(list[2]), _v.cleanString(list[3]), list[4], list[5]);
                }

                // These checks are separate ifs, not else branches, so each one tests the text
                // left after earlier markers were removed.
                if (text.Contains("[trd]"))
                {
                    text = text.Replace("[trd]", "");
                    list = text.Split('#');
                    // Name is list[1] and list[2] joined, quantity is 0 and coefficient 1. The
                    // computed sum is therefore 0 × 1 × price = 0 until the quantity is edited.
                    addRow(rowType.trd, list[0], list[1] + list[2], "ч.ч.", _v.formatString("0", 4), _v.formatString("1", 2), _v.formatString(list[3], 2));
                }

                if (text.Contains("[mtr]"))
                {
                    text = text.Replace("[mtr]", "");
                    list = text.Split('#');
                    // For this layout the coefficient comes from list[4] and the price from
                    // list[3].
                    addRow(rowType.mtr, list[0], list[1], list[2], _v.formatString("0", 4), _v.formatString(list[4], 2), _v.formatString(list[3], 2));
                }

                if (text.Contains("[mhn]"))
                {
                    text = text.Replace("[mhn]", "");
                    list = text.Split('#');
                    // Same layout as [usl]: quantity 0, coefficient 1, price from list[3].
                    addRow(rowType.mhn, list[0], list[1], list[2], _v.formatString("0", 4), _v.formatString("1", 2), _v.formatString(list[3], 2));
                }

                if (text.Contains("[usl]"))
                {
                    text = text.Replace("[usl]", "");
                    list = text.Split('#');
                    addRow(rowType.usl, list[0], list[1], list[2], _v.formatString("0", 4), _v.formatString("1", 2), _v.formatString(list[3], 2));
                }
            }
            catch { }
        }
        //------------------------------------------------------------------------------
    }
}
