/*
 * A GTK widget for editing an analysis: resource rows grouped under four top-level tree nodes
 * (trd, mtr, mhn, usl), plus a fifth node whose four children hold indicator values in column 3.
 * setSource parses a '@'-separated string into the store through editTable.addRow and the two
 * entry fields, and getSource writes the store back in the same format. defineTable rebuilds the
 * node layout and computes totals. refresh and the button7 handler copy those totals into public
 * string fields, which stay stale until one of them runs. The buttons add rows of each type or
 * pass delete, cut, copy and paste to editTable.
 */
using System;
using Gtk;
using Mono.Unix;

namespace EstimatorCP01
{
	[System.ComponentModel.ToolboxItem(true)]
	public class anaWidget : Gtk.Bin
	{
		/// <summary>
		/// Created in the constructor over the same store and tree view that editTable receives.
		/// editTable is also given this instance, so both work on one shared model.
		/// </summary>
		_defineTable defineTable;
		_editTable editTable;
		
		private Gtk.VBox vbox2;
		private Gtk.HBox hbox2;
		private Gtk.Label label1;
		private Gtk.Entry entry1;
		private Gtk.Label label2;
		private Gtk.Entry entry2;
		private Gtk.ScrolledWindow GtkScrolledWindow;
		private Gtk.TreeView treeview1;
		private Gtk.HBox hbox1;
		private Gtk.Image image765;
		private Gtk.Label label3;
		private Gtk.Button button2;
		private Gtk.Button button8;
		private Gtk.Button button9;
		private Gtk.Button button10;
		private Gtk.VSeparator vseparator1;
		private Gtk.Button button3;
		private Gtk.VSeparator vseparator2;
		private Gtk.Button button4;
		private Gtk.Button button5;
		private Gtk.Button button6;
		private Gtk.Button button7;
		
		/// <summary>
		/// Every column is a string, so numbers are kept as text. Column 7 holds the rowType name
		/// that setSource matches against when loading.
		/// </summary>
		Gtk.TreeStore store = new Gtk.TreeStore(
            typeof(string), typeof(string), typeof(string), typeof(string),   		            //0 код, 1 наименование, 2 ед.мярка, 3 к-во
			typeof(string), typeof(string), typeof(string), typeof(string)); 					//4 коефициент, 5 ед-на цена, 6 цена, 7 тип ред
		
		ValidationLib.myLib _v=new ValidationLib.myLib();
		/// <summary>
		/// Holds the last string given to setSource or built by getSource. If serialization throws,
		/// getSource returns this value unchanged.
		/// </summary>
		public string source = "";
		/// <summary>
		/// Copies of defineTable totals, written only by refresh.
		/// </summary>
		public string trd = "";
		public string mtr = "";
		public string mhn = "";
		public string usl = "";
		
		/// <summary>
		/// Written by refresh and also by the button7 handler.
		/// </summary>
		public string _trd="";
		public string _mtr="";
		public string _mhn="";
		public string _usl="";
		public string prk="", dop="", sum="";
		
		/// <summary>
		/// Taken from entry1 and entry2, but only when refresh runs.
		/// </summary>
		public string osnovanie="";
		public string komentar="";
		public string Nvr="";
		
		/// <summary>
		/// Build must run first, because both table helpers are handed treeview1, which Build
		/// creates.
		/// </summary>
		public anaWidget()
		{
			this.Build();
			defineTable = new _defineTable(store, treeview1);
			editTable = new _editTable(store, treeview1, defineTable);
			
			treeview1.ExpandAll();
        }
		
		/// <summary>
		/// Calls defineTable.update before reading, so the copied totals reflect the store's
		/// current rows.
		/// </summary>
		public void refresh()
		{
			defineTable.update();
			trd = defineTable.TRD;
			mtr = defineTable.MTR;
			mhn = defineTable.MHN;
			usl = defineTable.USL;
			
			_trd = defineTable._TRD;
			_mtr = defineTable._MTR;
			_mhn = defineTable._MHN;
			_usl = defineTable._USL;
			prk = defineTable.PRK;
			dop = defineTable.DOP;
			sum = defineTable.SUM;
			 
			osnovanie = this.entry1.Text;
			komentar = this.entry2.Text;
			Nvr = defineTable.NVR;
		}
		
		/// <summary>
        /// Изчита данните от низ с части, разделени с @:
        /// [0] основание|коментар [1] редове, разделени с $ (полетата с ^) [2] показатели, разделени с |
        /// </summary>
		public void setSource(string _in)
		{
			// Re-enabling first puts the real store back on the tree view, even if enable(false)
			// had swapped in an empty model.
			enable(true);
			
            // Any failure below clears the store, rebuilds the empty structure and refreshes. By
            // that point source already holds _in.
            try
            {
			// The store is emptied and its group nodes rebuilt before any row is added. Otherwise
			// the IterNthChild lookups below would not find nodes 0–4.
			store.Clear();
			defineTable._model(store);
			refresh();
			source = _in;
			this.entry1.Text = "";
			this.entry2.Text = "";
			
            // The expected shape is "basis|note@A^x^ч.ч.^2^1^5^10^trd$B^...@1|2|3|4". Input with
            // fewer than three '@' parts throws, and the outer catch resets the store.
            string[] ana = _in.Split('@');
            string[] pokazateli = ana[2].Split('|');
            string[] razdeli = ana[1].Split('$');
			TreeIter i0;
			
            // Each row sits in its own try, so a malformed row (fewer than eight '^' fields) is
            // skipped silently and the rest still load.
            for(int i=0;i<razdeli.Length;i++)
            {try{
				// rt starts as trd, so a row whose field 7 matches none of the four names is added
				// to the trd group.
				rowType rt = rowType.trd;
                string[] redove = razdeli[i].Split('^');

                if (redove[7] == rowType.trd.ToString())
                { store.IterNthChild(out i0, 0); rt = rowType.trd; }
                if (redove[7] == rowType.mtr.ToString())
                { store.IterNthChild(out i0, 1); rt = rowType.mtr; }
                if (redove[7] == rowType.mhn.ToString())
                { store.IterNthChild(out i0, 2); rt = rowType.mhn; }
                if (redove[7] == rowType.usl.ToString())
                { store.IterNthChild(out i0, 3); rt = rowType.usl; }
                // Only fields 0–5 are passed to addRow. Field 6 from the string is not read back
                // here.
                editTable.addRow(rt, redove[0], redove[1], redove[2], redove[3], redove[4], redove[5]);
            }catch{}
            }
			
            // Node 4's four children receive the indicator values in order. If fewer than four '|'
            // values are present, the load throws and the outer catch clears everything, including
            // rows already loaded.
            TreeIter i1; store.IterNthChild(out i1, 4);
			for(int i=0; i<4; i++)
            {
                store.IterNthChild(out i0, i1, i);
                store.SetValue(i0, 3, _v.formatString(pokazateli[i],0));
            }

			// ana[0] needs a '|'. Without it, Split('|')[1] throws after the rows were added, and
			// the outer catch discards them.
			this.entry1.Text = ana[0].Split('|')[0];
			this.entry2.Text = ana[0].Split('|')[1];
			// Recomputes only after the indicators are stored, so the totals include them.
			defineTable.update();
			
            treeview1.ExpandAll();
            }catch{ store.Clear(); defineTable._model(store); refresh(); }
		}
		
        /// <summary>
        /// Serializes the store into "entry1|entry2@rows@indicators", the format setSource reads
        /// back. Rows are '$'-separated and their eight columns '^'-separated.
        /// </summary>
        public string getSource()
        {
			try{
			TreeIter group;
			// Starts at top-level node 0, the trd group.
			store.GetIterFirst(out group);
			TreeIter i0;
			// Slot 0 holds the basis|note pair, slot 1 the rows and slot 2 the indicators.
			string[] zapis = new string[] { "", "", "" };
            int i;

            // Walks the first four top-level nodes in order. After the loop group points at node 4,
            // the indicator group that the next loop reads.
            for (i = 0; i < 4; i++)
            {
                int l;

                // Each row is written as its eight columns joined by '^' and followed by '$'. For
                // example, a row A, x, ч.ч., 2, 1, 5, 10, trd becomes "A^x^ч.ч.^2^1^5^10^trd$".
                for (l = 0; l < store.IterNChildren(group); l++)
                {
                    store.IterNthChild(out i0, group, l);
                    zapis[1] += store.GetValue(i0, 0) + "^";
                    zapis[1] += store.GetValue(i0, 1) + "^";
                    zapis[1] += store.GetValue(i0, 2) + "^";
                    zapis[1] += store.GetValue(i0, 3) + "^";
                    zapis[1] += store.GetValue(i0, 4) + "^";
                    zapis[1] += store.GetValue(i0, 5) + "^";
                    zapis[1] += store.GetValue(i0, 6) + "^";
                    zapis[1] += store.GetValue(i0, 7);
                    zapis[1] += "$";
                }
                store.IterNext(ref group);
            }

            // Writes column 3 of each of the four indicator children, each followed by '|'. For
            // example, 1, 2, 3, 4 gives "1|2|3|4|".
            for (i = 0; i < 4; i++)
            {
                store.IterNthChild(out i0, group, i);
                zapis[2] += store.GetValue(i0, 3) + "|";
            }
            zapis[0] = entry1.Text + "|" + entry2.Text;
			// Drops the trailing '$'. With no rows at all, the rows part stays empty.
			if(zapis[1] != "") zapis[1]=zapis[1].Remove(zapis[1].Length-1);
			// The loop above always adds four values, so the part is never empty here, and the
			// trailing '|' can be cut unconditionally.
			zapis[2]=zapis[2].Remove(zapis[2].Length-1);
			// Updates source as well as returning it, so a later failed call still returns this
			// result.
			source = string.Join("@", zapis);
			}catch{}
			return source;
		}
		
		/// <summary>
		/// With false, the controls and column headers are hidden and the tree shows a blank
		/// one-column model, while store keeps its rows. With true, the controls come back and
		/// store is reattached.
		/// </summary>
		public void enable(bool setStatus)
		{
			this.hbox2.Visible = setStatus;
			this.hbox1.Visible = setStatus;
			this.treeview1.HeadersVisible = setStatus;

            if (setStatus)
			this.treeview1.Model = store;
            else
            this.treeview1.Model = new Gtk.TreeStore(typeof(string));
		}
		#region визуализация
		
		
		/// <summary>
		/// Each add button inserts a placeholder row of its type with quantity, coefficient and
		/// unit price of "1". Only the unit differs: "ч.ч." for trd, "мсм" for mhn and "-"
		/// otherwise.
		/// </summary>
		protected virtual void OnButton2Clicked (object sender, System.EventArgs  e)
		{
            editTable.addRow(rowType.trd,"-","-","ч.ч.","1","1","1");
		}

        protected virtual void OnButton8Clicked(object sender, System.EventArgs e)
        {
            editTable.addRow(rowType.mtr,"-", "-", "-", "1", "1", "1");
        }

        protected virtual void OnButton9Clicked(object sender, System.EventArgs e)
        {
            editTable.addRow(rowType.mhn,"-", "-", "мсм", "1", "1", "1");
        }

        protected virtual void OnButton10Clicked(object sender, System.EventArgs e)
        {
            editTable.addRow(rowType.usl,"-", "-", "-", "1", "1", "1");
        }
		/// <summary>
		/// Recalculates and copies the surcharge totals into the underscore fields. Unlike refresh, this
		/// leaves the basis, note and other totals untouched.
		/// </summary>
		protected virtual void OnButton7Clicked (object sender, System.EventArgs e)
		{
			defineTable.update();
			_trd = defineTable._TRD;
			_mtr = defineTable._MTR;
			_mhn = defineTable._MHN;
			_usl = defineTable._USL;
		}

        /// <summary>
        /// Delete, cut, copy and paste are left entirely to editTable. Which row they act on is
        /// decided there.
        /// </summary>
        protected virtual void OnButton3Clicked(object sender, System.EventArgs e)
        {
            editTable.deleteRow();
        }

        protected virtual void OnButton4Clicked(object sender, System.EventArgs e)
        {
            editTable.cutRow();
        }

        protected virtual void OnButton5Clicked(object sender, System.EventArgs e)
        {
            editTable.copyRow();
        }

        protected virtual void OnButton6Clicked(object sender, System.EventArgs e)
        {
            editTable.pasteRow();
        }
		#endregion
		
		/// <summary>
		/// Lays out the entry row on top, the tree in a scrolled window in the middle and the
		/// button bar at the bottom. Only the scrolled window is added without Expand = false, so
		/// it takes the extra space. Handlers are connected at the end, once every widget exists.
		/// </summary>
		protected virtual void Build()
		{
			Stetic.Gui.Initialize(this);
			Stetic.BinContainer.Attach(this);
			this.Name = "EstimatorCP01.anaWidget";
			
			this.vbox2 = new Gtk.VBox();
			this.vbox2.Name = "vbox2";
			this.vbox2.Spacing = 6;
			
			this.hbox2 = new Gtk.HBox();
			this.hbox2.Name = "hbox2";
			this.hbox2.Spacing = 6;
			
			this.label1 = new Gtk.Label();
			this.label1.Name = "label1";
			this.label1.LabelProp = Catalog.GetString("Основание: ");
			this.hbox2.Add(this.label1);
			Gtk.Box.BoxChild label1Child = (Gtk.Box.BoxChild)this.hbox2[this.label1];
			label1Child.Position = 0;
			label1Child.Expand = false;
			label1Child.Fill = false;
			
			this.entry1 = new Gtk.Entry();
			// A fixed width request keeps the basis entry narrow. entry2 has none and stays at the
			// default Expand, so it takes the rest of the row.
			this.entry1.WidthRequest = 120;
			this.entry1.CanFocus = true;
			this.entry1.Name = "entry1";
			this.entry1.IsEditable = true;
			this.entry1.InvisibleChar = '●';
			this.hbox2.Add(this.entry1);
			Gtk.Box.BoxChild entry1Child = (Gtk.Box.BoxChild)this.hbox2[this.entry1];
			entry1Child.Position = 1;
			entry1Child.Expand = false;
			
			this.label2 = new Gtk.Label();
			this.label2.Name = "label2";
			this.label2.LabelProp = Catalog.GetString("Забележка: ");
			this.hbox2.Add(this.label2);
			Gtk.Box.BoxChild label2Child = (Gtk.Box.BoxChild)this.hbox2[this.label2];
			label2Child.Position = 2;
			label2Child.Expand = false;
			label2Child.Fill = false;
			
			this.entry2 = new Gtk.Entry();
			this.entry2.CanFocus = true;
			this.entry2.Name = "entry2";
			this.entry2.IsEditable = true;
			this.entry2.InvisibleChar = '●';
			this.hbox2.Add(this.entry2);
			Gtk.Box.BoxChild entry2Child = (Gtk.Box.BoxChild)this.hbox2[this.entry2];
			entry2Child.Position = 3;
			
			this.vbox2.Add(this.hbox2);
			Gtk.Box.BoxChild hbox2Child = (Gtk.Box.BoxChild)this.vbox2[this.hbox2];
			hbox2Child.Position = 0;
			hbox2Child.Expand = false;
			hbox2Child.Fill = false;
			
			this.GtkScrolledWindow = new Gtk.ScrolledWindow();
			this.GtkScrolledWindow.Name = "GtkScrolledWindow";
			this.GtkScrolledWindow.ShadowType = Gtk.ShadowType.In;
			
			this.treeview1 = new Gtk.TreeView();
			this.treeview1.CanFocus = true;
			this.treeview1.Name = "treeview1";
			// Interactive search is turned off on the tree.
			this.treeview1.EnableSearch = false;
			this.GtkScrolledWindow.Add(this.treeview1);
			
			this.vbox2.Add(this.GtkScrolledWindow);
			Gtk.Box.BoxChild scrolledChild = (Gtk.Box.BoxChild)this.vbox2[this.GtkScrolledWindow];
			scrolledChild.Position = 1;
			
			this.hbox1 = new Gtk.HBox();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 3;
			this.hbox1.BorderWidth = 3;
			
			this.image765 = new Gtk.Image();
			this.image765.Name = "image765";
			this.image765.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-add", Gtk.IconSize.SmallToolbar);
			this.hbox1.Add(this.image765);
			Gtk.Box.BoxChild imageChild = (Gtk.Box.BoxChild)this.hbox1[this.image765];
			imageChild.Position = 0;
			imageChild.Expand = false;
			imageChild.Fill = false;
			
			this.label3 = new Gtk.Label();
			this.label3.Name = "label3";
			this.label3.LabelProp = Catalog.GetString("<b> Добавяне на:</b>");
			this.label3.UseMarkup = true;
			this.hbox1.Add(this.label3);
			Gtk.Box.BoxChild label3Child = (Gtk.Box.BoxChild)this.hbox1[this.label3];
			label3Child.Position = 1;
			label3Child.Expand = false;
			label3Child.Fill = false;
			
			this.button2 = new Gtk.Button();
			this.button2.CanFocus = true;
			this.button2.Name = "button2";
			this.button2.UseUnderline = true;
			this.button2.Relief = Gtk.ReliefStyle.None;
			this.button2.Label = Catalog.GetString("- труд");
			this.hbox1.Add(this.button2);
			Gtk.Box.BoxChild button2Child = (Gtk.Box.BoxChild)this.hbox1[this.button2];
			button2Child.Position = 2;
			button2Child.Expand = false;
			button2Child.Fill = false;
			
			this.button8 = new Gtk.Button();
			this.button8.CanFocus = true;
			this.button8.Name = "button8";
			this.button8.UseUnderline = true;
			this.button8.Relief = Gtk.ReliefStyle.None;
			this.button8.Label = Catalog.GetString("- материал");
			this.hbox1.Add(this.button8);
			Gtk.Box.BoxChild button8Child = (Gtk.Box.BoxChild)this.hbox1[this.button8];
			button8Child.Position = 3;
			button8Child.Expand = false;
			button8Child.Fill = false;
			
			this.button9 = new Gtk.Button();
			this.button9.CanFocus = true;
			this.button9.Name = "button9";
			this.button9.UseUnderline = true;
			this.button9.Relief = Gtk.ReliefStyle.None;
			this.button9.Label = Catalog.GetString("- механизация");
			this.hbox1.Add(this.button9);
			Gtk.Box.BoxChild button9Child = (Gtk.Box.BoxChild)this.hbox1[this.button9];
			button9Child.Position = 4;
			button9Child.Expand = false;
			button9Child.Fill = false;
			
			this.button10 = new Gtk.Button();
			this.button10.CanFocus = true;
			this.button10.Name = "button10";
			this.button10.UseUnderline = true;
			this.button10.Relief = Gtk.ReliefStyle.None;
			this.button10.Label = Catalog.GetString("- услуга");
			this.hbox1.Add(this.button10);
			Gtk.Box.BoxChild button10Child = (Gtk.Box.BoxChild)this.hbox1[this.button10];
			button10Child.Position = 5;
			button10Child.Expand = false;
			button10Child.Fill = false;
			
			this.vseparator1 = new Gtk.VSeparator();
			this.vseparator1.WidthRequest = 7;
			this.vseparator1.Name = "vseparator1";
			this.hbox1.Add(this.vseparator1);
			Gtk.Box.BoxChild separator1Child = (Gtk.Box.BoxChild)this.hbox1[this.vseparator1];
			separator1Child.Position = 6;
			separator1Child.Expand = false;
			separator1Child.Fill = false;
			
			this.button3 = new Gtk.Button();
			this.button3.TooltipMarkup = "Изтриване на ресурс";
			this.button3.CanFocus = true;
			this.button3.Name = "button3";
			this.button3.UseUnderline = true;
			this.button3.Relief = Gtk.ReliefStyle.None;
			// Button with centered icon and empty label, same as delete, cut, copy, paste and
			// recalculate; tooltip gives its meaning.
			Gtk.Alignment button3Align = new Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
			Gtk.HBox button3Box = new Gtk.HBox();
			button3Box.Spacing = 2;
			Gtk.Image button3Image = new Gtk.Image();
			button3Image.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-delete", Gtk.IconSize.SmallToolbar);
			button3Box.Add(button3Image);
			Gtk.Label button3Label = new Gtk.Label();
			button3Box.Add(button3Label);
			button3Align.Add(button3Box);
			this.button3.Add(button3Align);
			this.hbox1.Add(this.button3);
			Gtk.Box.BoxChild button3Child = (Gtk.Box.BoxChild)this.hbox1[this.button3];
			button3Child.Position = 7;
			button3Child.Expand = false;
			button3Child.Fill = false;
			
			this.vseparator2 = new Gtk.VSeparator();
			this.vseparator2.WidthRequest = 7;
			this.vseparator2.Name = "vseparator2";
			this.hbox1.Add(this.vseparator2);
			Gtk.Box.BoxChild separator2Child = (Gtk.Box.BoxChild)this.hbox1[this.vseparator2];
			separator2Child.Position = 8;
			separator2Child.Expand = false;
			separator2Child.Fill = false;
			
			this.button4 = new Gtk.Button();
			this.button4.TooltipMarkup = "Изрязване на ресурс";
			this.button4.CanFocus = true;
			this.button4.Name = "button4";
			this.button4.UseUnderline = true;
			this.button4.Relief = Gtk.ReliefStyle.None;
			Gtk.Alignment button4Align = new Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
			Gtk.HBox button4Box = new Gtk.HBox();
			button4Box.Spacing = 2;
			Gtk.Image button4Image = new Gtk.Image();
			button4Image.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-cut", Gtk.IconSize.SmallToolbar);
			button4Box.Add(button4Image);
			Gtk.Label button4Label = new Gtk.Label();
			button4Box.Add(button4Label);
			button4Align.Add(button4Box);
			this.button4.Add(button4Align);
			this.hbox1.Add(this.button4);
			Gtk.Box.BoxChild button4Child = (Gtk.Box.BoxChild)this.hbox1[this.button4];
			button4Child.Position = 9;
			button4Child.Expand = false;
			button4Child.Fill = false;
			
			this.button5 = new Gtk.Button();
			this.button5.TooltipMarkup = "Копиране на ресурс";
			this.button5.CanFocus = true;
			this.button5.Name = "button5";
			this.button5.UseUnderline = true;
			this.button5.Relief = Gtk.ReliefStyle.None;
			Gtk.Alignment button5Align = new Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
			Gtk.HBox button5Box = new Gtk.HBox();
			button5Box.Spacing = 2;
			Gtk.Image button5Image = new Gtk.Image();
			button5Image.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-copy", Gtk.IconSize.SmallToolbar);
			button5Box.Add(button5Image);
			Gtk.Label button5Label = new Gtk.Label();
			button5Box.Add(button5Label);
			button5Align.Add(button5Box);
			this.button5.Add(button5Align);
			this.hbox1.Add(this.button5);
			Gtk.Box.BoxChild button5Child = (Gtk.Box.BoxChild)this.hbox1[this.button5];
			button5Child.Position = 10;
			button5Child.Expand = false;
			button5Child.Fill = false;
			
			this.button6 = new Gtk.Button();
			this.button6.TooltipMarkup = "Вмъкване на ресурс";
			this.button6.CanFocus = true;
			this.button6.Name = "button6";
			this.button6.UseUnderline = true;
			this.button6.Relief = Gtk.ReliefStyle.None;
			Gtk.Alignment button6Align = new Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
			Gtk.HBox button6Box = new Gtk.HBox();
			button6Box.Spacing = 2;
			Gtk.Image button6Image = new Gtk.Image();
			button6Image.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-paste", Gtk.IconSize.SmallToolbar);
			button6Box.Add(button6Image);
			Gtk.Label button6Label = new Gtk.Label();
			button6Box.Add(button6Label);
			button6Align.Add(button6Box);
			this.button6.Add(button6Align);
			this.hbox1.Add(this.button6);
			Gtk.Box.BoxChild button6Child = (Gtk.Box.BoxChild)this.hbox1[this.button6];
			button6Child.Position = 11;
			button6Child.Expand = false;
			button6Child.Fill = false;
			
			this.button7 = new Gtk.Button();
			this.button7.TooltipMarkup = "Преизчисляване на анализа";
			this.button7.CanFocus = true;
			this.button7.Name = "button7";
			this.button7.UseUnderline = true;
			this.button7.Relief = Gtk.ReliefStyle.None;
			Gtk.Alignment button7Align = new Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
			Gtk.HBox button7Box = new Gtk.HBox();
			button7Box.Spacing = 2;
			Gtk.Image button7Image = new Gtk.Image();
			button7Image.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-refresh", Gtk.IconSize.SmallToolbar);
			button7Box.Add(button7Image);
			Gtk.Label button7Label = new Gtk.Label();
			button7Box.Add(button7Label);
			button7Align.Add(button7Box);
			this.button7.Add(button7Align);
			this.hbox1.Add(this.button7);
			Gtk.Box.BoxChild button7Child = (Gtk.Box.BoxChild)this.hbox1[this.button7];
			// Packed from the end, so the recalculate button sits at the right edge of the bar,
			// apart from the add and edit buttons.
			button7Child.PackType = Gtk.PackType.End;
			button7Child.Position = 17;
			button7Child.Expand = false;
			button7Child.Fill = false;
			
			this.vbox2.Add(this.hbox1);
			Gtk.Box.BoxChild hbox1Child = (Gtk.Box.BoxChild)this.vbox2[this.hbox1];
			hbox1Child.Position = 2;
			hbox1Child.Expand = false;
			hbox1Child.Fill = false;
			
			// ShowAll makes every child visible, but the widget itself is hidden, so it appears
			// only once its container shows it.
			this.Add(this.vbox2);
			if (this.Child != null)
			{
				this.Child.ShowAll();
			}
			this.Hide();
			
			// Each button is wired to its matching OnButtonNClicked handler. Their order in the
			// bar is set by the Position values above, not by these lines.
			this.button2.Clicked += new System.EventHandler(this.OnButton2Clicked);
			this.button8.Clicked += new System.EventHandler(this.OnButton8Clicked);
			this.button9.Clicked += new System.EventHandler(this.OnButton9Clicked);
			this.button10.Clicked += new System.EventHandler(this.OnButton10Clicked);
			this.button3.Clicked += new System.EventHandler(this.OnButton3Clicked);
			this.button4.Clicked += new System.EventHandler(this.OnButton4Clicked);
			this.button5.Clicked += new System.EventHandler(this.OnButton5Clicked);
			this.button6.Clicked += new System.EventHandler(this.OnButton6Clicked);
			this.button7.Clicked += new System.EventHandler(this.OnButton7Clicked);
		}
	}
}
