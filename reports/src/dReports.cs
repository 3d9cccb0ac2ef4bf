/*
 * Shows a report dialog for one resource type. Build creates the widgets, and the constructor
 * gives the main store and the report store to anaReportsLib, binds the report store and tree view
 * through defTableReports, and copies the computed figures into the totals labels. Every refresh
 * runs in the same order: collectReportTable, then calculate, then the counts, sums and
 * percentages are read back from _ana into label8, label10, label16, label2, label4, label6,
 * label14 and label12. Toolbar toggles show or hide column groups and the Excel and filter bars,
 * and the summary toggle sets the collection mode. The replace button runs a resReplace dialog
 * and, on Ok, rebuilds and recalculates the report.
 */
using System;
using Gtk;

namespace reports
{
	/// <summary>
	/// Dialog whose fields hold every widget Build creates, so the handlers below can reach them;
	/// the report rows live in repStore and the computed figures in _ana.
	/// </summary>
	public class dReports : Gtk.Dialog
    {
        /// <summary>
        /// Created once in the constructor over _store and repStore and reused by every handler.
        /// Its counters and sums are whatever the last collectReportTable and calculate calls left,
        /// so the labels are only current after both have run.
        /// </summary>
        private anaReportsLib _ana;
        /// <summary>
        /// Column definitions for treeview1 over repStore; the toggle handlers switch its named
        /// column fields visible or hidden directly.
        /// </summary>
        public defTableReports def;
        /// <summary>
        /// Report rows; the handlers read columns 2, 3, 4 and 11 of the selected row as the fields
        /// that identify a resource.
        /// </summary>
        public Gtk.TreeStore repStore;
        /// <summary>
        /// Store passed in by the caller; this class only hands it on to anaReportsLib and never
        /// reads it itself.
        /// </summary>
        public Gtk.TreeStore _store;
        private Gtk.VBox vbox2;
        private Gtk.HBox hbox2;
        private Gtk.Button button10;
        private Gtk.Button button11;
        private Gtk.Label label20;
        private Gtk.ToggleButton togglebutton8;
        private Gtk.ToggleButton togglebutton5;
        private Gtk.ToggleButton togglebutton2;
        private Gtk.ToggleButton togglebutton1;
        private Gtk.ToggleButton togglebutton3;
        private Gtk.Label label19;
        private Gtk.ToggleButton togglebutton7;
        private Gtk.HBox hbox3;
        private Gtk.Button button9;
        private Gtk.Label label18;
        private Gtk.CheckButton checkbutton1;
        private Gtk.CheckButton checkbutton2;
        private Gtk.CheckButton checkbutton3;
        private Gtk.CheckButton checkbutton4;
        private Gtk.Label label17;
        private Gtk.Button button8;
        private Gtk.Button button7;
        private Gtk.HBox hbox4;
        private Gtk.Button button12;
        private Gtk.Button button14;
        private Gtk.ScrolledWindow GtkScrolledWindow;
        private Gtk.TreeView treeview1;
        private Gtk.Table table1;
        private Gtk.Fixed fixed1;
        private Gtk.Fixed fixed2;
        private Gtk.Label label1;
        private Gtk.Label label10;
        private Gtk.Label label11;
        private Gtk.Label label12;
        private Gtk.Label label13;
        private Gtk.Label label14;
        private Gtk.Label label15;
        private Gtk.Label label16;
        private Gtk.Label label2;
        private Gtk.Label label3;
        private Gtk.Label label4;
        private Gtk.Label label5;
        private Gtk.Label label6;
        private Gtk.Label label7;
        private Gtk.Label label8;
        private Gtk.Label label9;
        private Gtk.HBox hbox1;
        private Gtk.ToggleButton togglebutton6;
        private Gtk.Button button57;
        private Gtk.ProgressBar progressbar1;
        private Gtk.ToggleButton togglebutton4;
        private Gtk.Button buttonCancel;
        /// <summary>
        /// Report type code. It picks the title in the constructor, is passed to every
        /// collectReportTable and calculate call, and is the last part of the key built for a
        /// replacement. A code other than trd, mtr, mhn or usl keeps the generic title set in
        /// Build.
        /// </summary>
        public string _type = "";
        // Set once a resource has been replaced in the main store through this report.
        public bool replaced;
        /// <summary>
        /// Formats every number written to the totals labels; the calls pass 2 as the second
        /// argument for the amounts and 0 for the percentages.
        /// </summary>
        public ValidationLib.myLib _lib = new ValidationLib.myLib();
        
		public dReports(Gtk.TreeStore _repStore,Gtk.TreeStore store,string type)
		{
            // Build must run first: it creates treeview1, progressbar1 and the labels used below,
            // wires the handlers, and sets the generic title that the type checks may override.
            this.Build ();
            repStore = _repStore;
            _store = store;
            _type = type;

            // The four checks are independent, but the codes differ, so at most one matches and
            // sets the title.
            if (_type == "trd")
            {
                Title = "Справка ТРУД";
            }
            if (_type == "mtr")
            {
                Title = "Справка МАТЕРИАЛИ";
            }
            if (_type == "mhn")
            {
                Title = "Справка МЕХАНИЗАЦИЯ";
            }
            if (_type == "usl")
            {
                Title = "Справка УСЛУГИ";
            }

            // Both objects get repStore; the analysis object also gets the main store, and
            // defTableReports gets the tree view whose columns the toggles switch on and off.
            _ana = new anaReportsLib(_store, repStore);
            def = new defTableReports(treeview1, repStore);
            
            // The first collection passes true, which matches togglebutton6 being left active by
            // Build; later collections read the toggle instead. calculate comes after collection
            // and before any label is filled, and every refresh below keeps that order.
            _ana.collectReportTable(_type, true, progressbar1);
            _ana.calculate(_type);

            // Counts go to the value cells of the bottom row of table1: label8 beside the
            // positions-count caption, label10 beside the visited-analyses caption, label16 beside
            // the shown-positions caption.
            label8.Text = _ana.countRows.ToString();
            label10.Text = _ana.countAna.ToString();
            label16.Text = _ana.countCurrent.ToString();
            // The caption beside label2 reads as total with (without) profit, so _Sum is shown
            // first and _sum in brackets after it. With _Sum 1200 and _sum 1000 the text is the
            // formatted "1200", a space, then the formatted "1000" inside brackets.
            label2.Text = _lib.formatString(_ana._Sum.ToString(),2)+" ("+_lib.formatString(_ana._sum.ToString(),2)+")";
            label4.Text = _lib.formatString(_ana._prk.ToString(),2);
            label6.Text = _lib.formatString(_ana._dop.ToString(),2);
            // Each percentage is multiplied by 100 and formatted with 0 as the second argument,
            // then "%" is appended; a _PePercent of 0.25 becomes 25 before formatting. label14
            // sits in the left half of the middle row and label12 in the right half, each next to
            // its own "in %" caption.
            label14.Text = _lib.formatString((_ana._PePercent*100).ToString(),0)+"%";
            label12.Text = _lib.formatString((_ana._DopPercent*100).ToString(),0)+"%";

			// Build set togglebutton7 and togglebutton8 active before their handlers were wired,
			// and ShowAll made hbox3 and hbox4 visible. Now that the handlers are wired, clearing
			// the toggles fires OnTogglebutton7Toggled and OnTogglebutton8Toggled, which hide the
			// Excel bar and the filter bar, so both bars start closed and agree with their
			// toggles.
			togglebutton7.Active = false;

            togglebutton8.Active = false;
		}

        protected void OnButton54Clicked (object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// buttonCancel is also an action widget with the Close response, so its click raises the
        /// dialog's Response event as well, and OnResponse clears the indicators.
        /// </summary>
        protected void OnButtonCancelClicked (object sender, System.EventArgs e)
        {
            Destroy();
        }

        protected void OnTogglebutton4Toggled (object sender, System.EventArgs e)
        {
            // table1 starts hidden because Build hides it after ShowAll, and togglebutton4 starts
            // inactive, so the two agree until the user presses it.
            table1.Visible = togglebutton4.Active;
        }

        protected void OnTogglebutton3Toggled (object sender, System.EventArgs e)
        {
            // The two direct-cost columns change together. Build sets this toggle active before
            // the handler is wired, so their starting visibility comes from defTableReports, not
            // from the toggle.
            def.edpCol.Visible = togglebutton3.Active;
            def.supCol.Visible = togglebutton3.Active;
        }

        protected void OnTogglebutton1Toggled (object sender, System.EventArgs e)
        {
            // Additional-cost column pair. As with togglebutton3, the toggle's initial active
            // state is never pushed to these columns.
            def.eddCol.Visible = togglebutton1.Active;
            def.sudCol.Visible = togglebutton1.Active;
        }

        protected void OnTogglebutton2Toggled (object sender, System.EventArgs e)
        {
            // Four columns follow the totals toggle together; togglebutton2 also starts active in
            // Build.
            def.edcCol.Visible = togglebutton2.Active;
            def.edpeCol.Visible = togglebutton2.Active;
            def.sumCol.Visible = togglebutton2.Active;
            def.SumCol.Visible = togglebutton2.Active;
        }

        protected void OnTogglebutton5Toggled (object sender, System.EventArgs e)
        {
            // Of the four column toggles, only this one, captioned as system columns, is left
            // inactive by Build.
            def.indCol.Visible = togglebutton5.Active;
            def.chkCol.Visible = togglebutton5.Active;
        }

        protected void OnButton55Clicked (object sender, System.EventArgs e)
        {
        }

        protected void OnButton56Clicked (object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Full refresh: collect in the mode given by the summary toggle, calculate, then rewrite
        /// the eight figure labels in the same order and format as the constructor. The
        /// constructor, this handler and OnButton11Clicked each hold their own copy of the label
        /// code, so a change to how labels are filled must be made in all three.
        /// </summary>
        protected void OnButton57Clicked (object sender, System.EventArgs e)
        {
            _ana.collectReportTable(_type,togglebutton6.Active,progressbar1);
            _ana.calculate(_type);

            label8.Text = _ana.countRows.ToString();
            label10.Text = _ana.countAna.ToString();
            label16.Text = _ana.countCurrent.ToString();
            label2.Text = _lib.formatString(_ana._Sum.ToString(),2)+" ("+_lib.formatString(_ana._sum.ToString(),2)+")";
            label4.Text = _lib.formatString(_ana._prk.ToString(),2);
            label6.Text = _lib.formatString(_ana._dop.ToString(),2);
            label14.Text = _lib.formatString((_ana._PePercent*100).ToString(),0)+"%";
            label12.Text = _lib.formatString((_ana._DopPercent*100).ToString(),0)+"%";
        }

        protected void OnTogglebutton6Toggled (object sender, System.EventArgs e)
        {
            // Rebuilds the report in the newly chosen mode but calls neither calculate nor the
            // label updates, so the totals table keeps its previous figures until
            // OnButton57Clicked or a replacement refreshes it. The handler runs only for user
            // toggles, because Build set the initial state before wiring it.
            _ana.collectReportTable(_type,togglebutton6.Active,progressbar1);
        }

        protected void OnTogglebutton7Toggled (object sender, System.EventArgs e)
        {
            // hbox3 is the Excel copy bar. Its close button works by clearing this toggle, so its
            // visibility is always set here.
            hbox3.Visible = togglebutton7.Active;
        }

        protected void OnButton9Clicked (object sender, System.EventArgs e)
        {
            // Closes the bar through the toggle rather than hiding hbox3 directly, so the toggle's
            // pressed state stays in step with the bar.
            togglebutton7.Active = false;
        }

        protected void OnButton8Clicked (object sender, System.EventArgs e)
        {
            // The checkboxes are passed by position, in the order of their captions: direct,
            // additional, total, with profit. All four start checked. Reordering the arguments
            // would change which parts are exported without any error.
            _ana.copyReportToExcel(checkbutton1.Active,checkbutton2.Active,checkbutton3.Active,checkbutton4.Active);
        }

        protected void OnButton10Clicked (object sender, System.EventArgs e)
        {
            // With nothing selected the click does nothing. Otherwise columns 2, 3, 4 and 11 of
            // the selected row are joined with no separator; cells "12", "Brick", "pc" and "0.50"
            // give the key "12Brickpc0.50".
            Gtk.TreeIter iter;
            string key = "";
            if (treeview1.Selection.GetSelected(out iter))
            {
                key = (string)repStore.GetValue(iter,2)+(string)repStore.GetValue(iter,3)
                    +(string)repStore.GetValue(iter,4)+(string)repStore.GetValue(iter,11);
                _ana.setIndicators(key);
            }

        }

        /// <summary>
        /// Runs for any dialog response, including the Close action button. It passes an empty key
        /// to setIndicators in place of the row key that OnButton10Clicked sends.
        /// </summary>
        protected virtual void OnResponse(object o, Gtk.ResponseArgs args)
        {
            _ana.setIndicators("");
        }

        protected void OnTogglebutton8Toggled (object sender, System.EventArgs e)
        {
            // hbox4 is the filter bar; button12 closes it by clearing this toggle.
            hbox4.Visible = togglebutton8.Active;
        }

        protected void OnButton11Clicked (object sender, System.EventArgs e)
        {
            // The replace dialog is created only when a row is selected; with no selection the
            // click does nothing.
            resReplace resR;
            Gtk.TreeIter iter;
            if (treeview1.Selection.GetSelected(out iter))
            {
                // These four cells of the selected row are the starting values given to
                // resReplace.
                string shi = (string)repStore.GetValue(iter,2);
                string nme = (string)repStore.GetValue(iter,3);
                string mka = (string)repStore.GetValue(iter,4);
                string edc = (string)repStore.GetValue(iter,11);
                string type = _type;

                // Unlike OnButton10Clicked, this key ends with the report type code instead of
                // column 11. In a materials report, cells "12", "Brick" and "pc" give
                // "12Brickpcmtr". The key is also written to the console.
                string key = shi+nme+mka+type;
                System.Console.WriteLine(key);

                resR = new resReplace(shi,nme,mka,edc,type);

                try 
                {
                    // Run blocks until the replace dialog returns a response. Only Ok leads to a
                    // replacement; any other response just destroys the dialog.
                    if ((Gtk.ResponseType)resR.Run() == Gtk.ResponseType.Ok) 
                    {
                        // The OR keeps replaced true once any replace call has returned true, even
                        // if later calls return false. The report is then rebuilt and recalculated
                        // in the current summary mode, so the table and totals reflect the
                        // replacement.
                        replaced |= _ana.replace(key,resR.ret_shi,resR.ret_nme,resR.ret_mka,resR.ret_edc);
                        _ana.collectReportTable(_type,togglebutton6.Active,progressbar1);
                        _ana.calculate(_type);

                        label8.Text = _ana.countRows.ToString();
                        label10.Text = _ana.countAna.ToString();
                        label16.Text = _ana.countCurrent.ToString();
                        label2.Text = _lib.formatString(_ana._Sum.ToString(),2)+" ("
                            +_lib.formatString(_ana._sum.ToString(),2)+")";
                        label4.Text = _lib.formatString(_ana._prk.ToString(),2);
                        label6.Text = _lib.formatString(_ana._dop.ToString(),2);
                        label14.Text = _lib.formatString((_ana._PePercent*100).ToString(),0)+"%";
                        label12.Text = _lib.formatString((_ana._DopPercent*100).ToString(),0)+"%";
                    }

                    // resR is destroyed on both paths: here after the normal path, and in the
                    // catch if Run, replace or the refresh throws. The exception is swallowed, so
                    // a failure shows no message.
                    resR.Destroy();
                } 
                catch 
                {
                    resR.Destroy();
                }

            }
        }

        protected void OnButton12Clicked (object sender, System.EventArgs e)
        {
            // Filter-bar counterpart of OnButton9Clicked: closes the bar through its toggle so the
            // two stay in step.
            togglebutton8.Active = false;
        }

        /// <summary>
        /// Builds the whole widget tree in code and wires the handlers at the very end. Values set
        /// before the wiring, such as the toggles' initial Active state, reach no handler, which is
        /// why the constructor clears togglebutton7 and togglebutton8 after Build returns.
        /// </summary>
        protected virtual void Build ()
        {
            Stetic.Gui.Initialize(this);
            this.Name = "reports.dReports";
            // Generic title; the constructor replaces it for the four known type codes.
            this.Title = Mono.Unix.Catalog.GetString("Справка");
            this.WindowPosition = Gtk.WindowPosition.CenterOnParent;

            Gtk.VBox dialogVBox = this.VBox;
            dialogVBox.Name = "dialog1_VBox";
            dialogVBox.BorderWidth = 2;

            // vbox2 stacks six rows in order: toolbar, Excel bar, filter bar, report table, totals
            // table and bottom bar.
            vbox2 = new Gtk.VBox();
            vbox2.Name = "vbox2";
            vbox2.Spacing = 6;
            vbox2.BorderWidth = 6;

            // top toolbar
            hbox2 = new Gtk.HBox();
            hbox2.Name = "hbox2";
            hbox2.Spacing = 6;

            // button10 sends the selected row's key to setIndicators. Its label is empty, so only
            // the find icon shows.
            button10 = new Gtk.Button();
            button10.CanFocus = true;
            button10.Name = "button10";
            button10.UseUnderline = true;
            Gtk.Alignment findAlignment = new Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
            Gtk.HBox findBox = new Gtk.HBox();
            findBox.Spacing = 2;
            Gtk.Image findImage = new Gtk.Image();
            findImage.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-find", Gtk.IconSize.SmallToolbar);
            findBox.Add(findImage);
            Gtk.Label findLabel = new Gtk.Label();
            findBox.Add(findLabel);
            findAlignment.Add(findBox);
            button10.Add(findAlignment);
            hbox2.Add(button10);
            // Expand and Fill set to false keep each toolbar widget at its natural width; children
            // without PackType.End line up from the left.
            Gtk.Box.BoxChild button10Child = (Gtk.Box.BoxChild)hbox2[button10];
            button10Child.Position = 0;
            button10Child.Expand = false;
            button10Child.Fill = false;

            // button11 opens the replace dialog for the selected row through OnButton11Clicked.
            button11 = new Gtk.Button();
            button11.CanFocus = true;
            button11.Name = "button11";
            button11.UseUnderline = true;
            Gtk.Alignment replaceAlignment = new Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
            Gtk.HBox replaceBox = new Gtk.HBox();
            replaceBox.Spacing = 2;
            Gtk.Image replaceImage = new Gtk.Image();
            replaceImage.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-find-and-replace", Gtk.IconSize.SmallToolbar);
            replaceBox.Add(replaceImage);
            Gtk.Label replaceLabel = new Gtk.Label();
            replaceLabel.LabelProp = Mono.Unix.Catalog.GetString(" Заместване ");
            replaceLabel.UseUnderline = true;
            replaceBox.Add(replaceLabel);
            replaceAlignment.Add(replaceBox);
            button11.Add(replaceAlignment);
            hbox2.Add(button11);
            Gtk.Box.BoxChild button11Child = (Gtk.Box.BoxChild)hbox2[button11];
            button11Child.Position = 1;
            button11Child.Expand = false;
            button11Child.Fill = false;

            label20 = new Gtk.Label();
            label20.Name = "label20";
            label20.LabelProp = Mono.Unix.Catalog.GetString("|");
            hbox2.Add(label20);
            Gtk.Box.BoxChild label20Child = (Gtk.Box.BoxChild)hbox2[label20];
            label20Child.Position = 2;
            label20Child.Expand = false;
            label20Child.Fill = false;

            // Filter toggle. It is active only until the constructor clears it, and that clearing
            // hides hbox4.
            togglebutton8 = new Gtk.ToggleButton();
            togglebutton8.CanFocus = true;
            togglebutton8.Name = "togglebutton8";
            togglebutton8.UseUnderline = true;
            togglebutton8.Active = true;
            Gtk.Alignment filterAlignment = new Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
            Gtk.HBox filterBox = new Gtk.HBox();
            filterBox.Spacing = 2;
            Gtk.Image filterImage = new Gtk.Image();
            filterImage.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-select-color", Gtk.IconSize.SmallToolbar);
            filterBox.Add(filterImage);
            Gtk.Label filterLabel = new Gtk.Label();
            filterLabel.LabelProp = Mono.Unix.Catalog.GetString(" Филтри ");
            filterLabel.UseUnderline = true;
            filterBox.Add(filterLabel);
            filterAlignment.Add(filterBox);
            togglebutton8.Add(filterAlignment);
            hbox2.Add(togglebutton8);
            Gtk.Box.BoxChild togglebutton8Child = (Gtk.Box.BoxChild)hbox2[togglebutton8];
            togglebutton8Child.Position = 3;
            togglebutton8Child.Expand = false;
            togglebutton8Child.Fill = false;

            // The four column toggles are packed with PackType.End, so they sit from the right
            // edge, each requesting 100 pixels of width with its caption left aligned.
            togglebutton5 = new Gtk.ToggleButton();
            togglebutton5.WidthRequest = 100;
            togglebutton5.CanFocus = true;
            togglebutton5.Name = "togglebutton5";
            togglebutton5.UseUnderline = true;
            togglebutton5.Xalign = 0f;
            togglebutton5.Label = Mono.Unix.Catalog.GetString("Системни");
            hbox2.Add(togglebutton5);
            Gtk.Box.BoxChild togglebutton5Child = (Gtk.Box.BoxChild)hbox2[togglebutton5];
            togglebutton5Child.PackType = Gtk.PackType.End;
            togglebutton5Child.Position = 5;
            togglebutton5Child.Expand = false;
            togglebutton5Child.Fill = false;

            togglebutton2 = new Gtk.ToggleButton();
            togglebutton2.WidthRequest = 100;
            togglebutton2.CanFocus = true;
            togglebutton2.Name = "togglebutton2";
            togglebutton2.UseUnderline = true;
            togglebutton2.Xalign = 0f;
            togglebutton2.Active = true;
            togglebutton2.Label = Mono.Unix.Catalog.GetString("Сумарни");
            hbox2.Add(togglebutton2);
            Gtk.Box.BoxChild togglebutton2Child = (Gtk.Box.BoxChild)hbox2[togglebutton2];
            togglebutton2Child.PackType = Gtk.PackType.End;
            togglebutton2Child.Position = 6;
            togglebutton2Child.Expand = false;
            togglebutton2Child.Fill = false;

            togglebutton1 = new Gtk.ToggleButton();
            togglebutton1.WidthRequest = 100;
            togglebutton1.CanFocus = true;
            togglebutton1.Name = "togglebutton1";
            togglebutton1.UseUnderline = true;
            togglebutton1.Xalign = 0f;
            togglebutton1.Active = true;
            togglebutton1.Label = Mono.Unix.Catalog.GetString("Допълнителни");
            hbox2.Add(togglebutton1);
            Gtk.Box.BoxChild togglebutton1Child = (Gtk.Box.BoxChild)hbox2[togglebutton1];
            togglebutton1Child.PackType = Gtk.PackType.End;
            togglebutton1Child.Position = 7;
            togglebutton1Child.Expand = false;
            togglebutton1Child.Fill = false;

            togglebutton3 = new Gtk.ToggleButton();
            togglebutton3.WidthRequest = 100;
            togglebutton3.CanFocus = true;
            togglebutton3.Name = "togglebutton3";
            togglebutton3.UseUnderline = true;
            togglebutton3.Xalign = 0f;
            togglebutton3.Active = true;
            togglebutton3.Label = Mono.Unix.Catalog.GetString("Преки разходи");
            hbox2.Add(togglebutton3);
            Gtk.Box.BoxChild togglebutton3Child = (Gtk.Box.BoxChild)hbox2[togglebutton3];
            togglebutton3Child.PackType = Gtk.PackType.End;
            togglebutton3Child.Position = 8;
            togglebutton3Child.Expand = false;
            togglebutton3Child.Fill = false;

            label19 = new Gtk.Label();
            label19.Name = "label19";
            label19.LabelProp = Mono.Unix.Catalog.GetString("|");
            hbox2.Add(label19);
            Gtk.Box.BoxChild label19Child = (Gtk.Box.BoxChild)hbox2[label19];
            label19Child.PackType = Gtk.PackType.End;
            label19Child.Position = 9;
            label19Child.Expand = false;
            label19Child.Fill = false;

            // Excel toggle. Like togglebutton8, it starts active only until the constructor clears
            // it.
            togglebutton7 = new Gtk.ToggleButton();
            togglebutton7.CanFocus = true;
            togglebutton7.Name = "togglebutton7";
            togglebutton7.UseUnderline = true;
            togglebutton7.Active = true;
            Gtk.Alignment copyAlignment = new Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
            Gtk.HBox copyBox = new Gtk.HBox();
            copyBox.Spacing = 2;
            Gtk.Image copyImage = new Gtk.Image();
            copyImage.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-copy", Gtk.IconSize.SmallToolbar);
            copyBox.Add(copyImage);
            Gtk.Label copyLabel = new Gtk.Label();
            copyLabel.LabelProp = Mono.Unix.Catalog.GetString("  Копиране в Excel ");
            copyLabel.UseUnderline = true;
            copyBox.Add(copyLabel);
            copyAlignment.Add(copyBox);
            togglebutton7.Add(copyAlignment);
            hbox2.Add(togglebutton7);
            Gtk.Box.BoxChild togglebutton7Child = (Gtk.Box.BoxChild)hbox2[togglebutton7];
            togglebutton7Child.PackType = Gtk.PackType.End;
            togglebutton7Child.Position = 10;
            togglebutton7Child.Expand = false;
            togglebutton7Child.Fill = false;

            // With Expand and Fill set to false the toolbar keeps its natural height.
            vbox2.Add(hbox2);
            Gtk.Box.BoxChild hbox2Child = (Gtk.Box.BoxChild)vbox2[hbox2];
            hbox2Child.Position = 0;
            hbox2Child.Expand = false;
            hbox2Child.Fill = false;

            // Excel copy bar
            hbox3 = new Gtk.HBox();
            hbox3.Name = "hbox3";
            hbox3.Spacing = 6;

            // Flat close button (Relief None) with only an icon; its handler clears togglebutton7
            // rather than hiding the bar.
            button9 = new Gtk.Button();
            button9.CanFocus = true;
            button9.Name = "button9";
            button9.UseUnderline = true;
            button9.Relief = Gtk.ReliefStyle.None;
            Gtk.Alignment closeCopyAlignment = new Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
            Gtk.HBox closeCopyBox = new Gtk.HBox();
            closeCopyBox.Spacing = 2;
            Gtk.Image closeCopyImage = new Gtk.Image();
            closeCopyImage.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-close", Gtk.IconSize.SmallToolbar);
            closeCopyBox.Add(closeCopyImage);
            Gtk.Label closeCopyLabel = new Gtk.Label();
            closeCopyBox.Add(closeCopyLabel);
            closeCopyAlignment.Add(closeCopyBox);
            button9.Add(closeCopyAlignment);
            hbox3.Add(button9);
            Gtk.Box.BoxChild button9Child = (Gtk.Box.BoxChild)hbox3[button9];
            button9Child.Position = 0;
            button9Child.Expand = false;
            button9Child.Fill = false;

            label18 = new Gtk.Label();
            label18.Name = "label18";
            label18.LabelProp = Mono.Unix.Catalog.GetString("Към отчета да се включат: ");
            hbox3.Add(label18);
            Gtk.Box.BoxChild label18Child = (Gtk.Box.BoxChild)hbox3[label18];
            label18Child.Position = 1;
            label18Child.Expand = false;
            label18Child.Fill = false;

            // The four checkboxes start checked and are read only when button8 is clicked.
            checkbutton1 = new Gtk.CheckButton();
            checkbutton1.CanFocus = true;
            checkbutton1.Name = "checkbutton1";
            checkbutton1.Label = Mono.Unix.Catalog.GetString(" - преки");
            checkbutton1.Active = true;
            checkbutton1.DrawIndicator = true;
            checkbutton1.UseUnderline = true;
            hbox3.Add(checkbutton1);
            Gtk.Box.BoxChild checkbutton1Child = (Gtk.Box.BoxChild)hbox3[checkbutton1];
            checkbutton1Child.Position = 2;
            checkbutton1Child.Expand = false;

            checkbutton2 = new Gtk.CheckButton();
            checkbutton2.CanFocus = true;
            checkbutton2.Name = "checkbutton2";
            checkbutton2.Label = Mono.Unix.Catalog.GetString(" - допълнителни ");
            checkbutton2.Active = true;
            checkbutton2.DrawIndicator = true;
            checkbutton2.UseUnderline = true;
            hbox3.Add(checkbutton2);
            Gtk.Box.BoxChild checkbutton2Child = (Gtk.Box.BoxChild)hbox3[checkbutton2];
            checkbutton2Child.Position = 3;
            checkbutton2Child.Expand = false;

            checkbutton3 = new Gtk.CheckButton();
            checkbutton3.CanFocus = true;
            checkbutton3.Name = "checkbutton3";
            checkbutton3.Label = Mono.Unix.Catalog.GetString(" - общо ");
            checkbutton3.Active = true;
            checkbutton3.DrawIndicator = true;
            checkbutton3.UseUnderline = true;
            hbox3.Add(checkbutton3);
            Gtk.Box.BoxChild checkbutton3Child = (Gtk.Box.BoxChild)hbox3[checkbutton3];
            checkbutton3Child.Position = 4;
            checkbutton3Child.Expand = false;

            checkbutton4 = new Gtk.CheckButton();
            checkbutton4.CanFocus = true;
            checkbutton4.Name = "checkbutton4";
            checkbutton4.Label = Mono.Unix.Catalog.GetString(" - с печалба ");
            checkbutton4.Active = true;
            checkbutton4.DrawIndicator = true;
            checkbutton4.UseUnderline = true;
            hbox3.Add(checkbutton4);
            Gtk.Box.BoxChild checkbutton4Child = (Gtk.Box.BoxChild)hbox3[checkbutton4];
            checkbutton4Child.Position = 5;
            checkbutton4Child.Expand = false;

            label17 = new Gtk.Label();
            label17.Name = "label17";
            label17.LabelProp = Mono.Unix.Catalog.GetString("Копиране в Excel на: ");
            hbox3.Add(label17);
            Gtk.Box.BoxChild label17Child = (Gtk.Box.BoxChild)hbox3[label17];
            label17Child.Position = 7;
            label17Child.Expand = false;
            label17Child.Fill = false;

            // Packed at the right end; exports the whole report through OnButton8Clicked using the
            // four checkboxes.
            button8 = new Gtk.Button();
            button8.CanFocus = true;
            button8.Name = "button8";
            button8.UseUnderline = true;
            button8.Label = Mono.Unix.Catalog.GetString(" - цялата справка ");
            hbox3.Add(button8);
            Gtk.Box.BoxChild button8Child = (Gtk.Box.BoxChild)hbox3[button8];
            button8Child.PackType = Gtk.PackType.End;
            button8Child.Position = 8;
            button8Child.Expand = false;
            button8Child.Fill = false;

            button7 = new Gtk.Button();
            button7.CanFocus = true;
            button7.Name = "button7";
            button7.UseUnderline = true;
            button7.Label = Mono.Unix.Catalog.GetString(" - избраният ред ");
            hbox3.Add(button7);
            Gtk.Box.BoxChild button7Child = (Gtk.Box.BoxChild)hbox3[button7];
            button7Child.PackType = Gtk.PackType.End;
            button7Child.Position = 9;
            button7Child.Expand = false;
            button7Child.Fill = false;

            vbox2.Add(hbox3);
            Gtk.Box.BoxChild hbox3Child = (Gtk.Box.BoxChild)vbox2[hbox3];
            hbox3Child.Position = 1;
            hbox3Child.Expand = false;
            hbox3Child.Fill = false;

            // filter bar
            hbox4 = new Gtk.HBox();
            hbox4.Name = "hbox4";
            hbox4.Spacing = 6;

            // Flat close button for the filter bar; its handler clears togglebutton8.
            button12 = new Gtk.Button();
            button12.CanFocus = true;
            button12.Name = "button12";
            button12.UseUnderline = true;
            button12.Relief = Gtk.ReliefStyle.None;
            Gtk.Alignment closeFilterAlignment = new Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
            Gtk.HBox closeFilterBox = new Gtk.HBox();
            closeFilterBox.Spacing = 2;
            Gtk.Image closeFilterImage = new Gtk.Image();
            closeFilterImage.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-close", Gtk.IconSize.SmallToolbar);
            closeFilterBox.Add(closeFilterImage);
            Gtk.Label closeFilterLabel = new Gtk.Label();
            closeFilterBox.Add(closeFilterLabel);
            closeFilterAlignment.Add(closeFilterBox);
            button12.Add(closeFilterAlignment);
            hbox4.Add(button12);
            Gtk.Box.BoxChild button12Child = (Gtk.Box.BoxChild)hbox4[button12];
            button12Child.Position = 0;
            button12Child.Expand = false;
            button12Child.Fill = false;

            button14 = new Gtk.Button();
            button14.CanFocus = true;
            button14.Name = "button14";
            button14.UseUnderline = true;
            button14.Label = Mono.Unix.Catalog.GetString("различни цени");
            hbox4.Add(button14);
            Gtk.Box.BoxChild button14Child = (Gtk.Box.BoxChild)hbox4[button14];
            button14Child.PackType = Gtk.PackType.End;
            button14Child.Position = 4;
            button14Child.Expand = false;
            button14Child.Fill = false;

            vbox2.Add(hbox4);
            Gtk.Box.BoxChild hbox4Child = (Gtk.Box.BoxChild)vbox2[hbox4];
            hbox4Child.Position = 2;
            hbox4Child.Expand = false;
            hbox4Child.Fill = false;

            // report table
            GtkScrolledWindow = new Gtk.ScrolledWindow();
            GtkScrolledWindow.Name = "GtkScrolledWindow";
            GtkScrolledWindow.ShadowType = Gtk.ShadowType.In;
            treeview1 = new Gtk.TreeView();
            treeview1.CanFocus = true;
            treeview1.Name = "treeview1";
            GtkScrolledWindow.Add(treeview1);
            vbox2.Add(GtkScrolledWindow);
            Gtk.Box.BoxChild scrolledChild = (Gtk.Box.BoxChild)vbox2[GtkScrolledWindow];
            scrolledChild.Position = 3;

            // totals table
            table1 = new Gtk.Table(3, 8, false);
            table1.Name = "table1";
            table1.RowSpacing = 6;
            table1.ColumnSpacing = 6;

            fixed1 = new Gtk.Fixed();
            fixed1.Name = "fixed1";
            fixed1.HasWindow = false;
            table1.Add(fixed1);
            Gtk.Table.TableChild fixed1Child = (Gtk.Table.TableChild)table1[fixed1];
            fixed1Child.LeftAttach = 2;
            fixed1Child.RightAttach = 3;
            fixed1Child.YOptions = Gtk.AttachOptions.Fill;

            fixed2 = new Gtk.Fixed();
            fixed2.Name = "fixed2";
            fixed2.HasWindow = false;
            table1.Add(fixed2);
            Gtk.Table.TableChild fixed2Child = (Gtk.Table.TableChild)table1[fixed2];
            fixed2Child.LeftAttach = 5;
            fixed2Child.RightAttach = 6;
            fixed2Child.YOptions = Gtk.AttachOptions.Fill;

            // label1 uses the default attachment, the top-left cell at row 0, column 0.
            label1 = new Gtk.Label();
            label1.Name = "label1";
            label1.Xalign = 0f;
            label1.LabelProp = Mono.Unix.Catalog.GetString("Общо с (без) печалба:");
            table1.Add(label1);
            Gtk.Table.TableChild label1Child = (Gtk.Table.TableChild)table1[label1];
            label1Child.XOptions = Gtk.AttachOptions.Fill;
            label1Child.YOptions = Gtk.AttachOptions.Fill;

            // Value labels are right aligned and hold placeholder text until the constructor
            // writes the figures; label10 gets the count of visited analyses.
            label10 = new Gtk.Label();
            label10.Name = "label10";
            label10.Xalign = 1f;
            label10.LabelProp = Mono.Unix.Catalog.GetString("label1");
            table1.Add(label10);
            Gtk.Table.TableChild label10Child = (Gtk.Table.TableChild)table1[label10];
            label10Child.TopAttach = 2;
            label10Child.BottomAttach = 3;
            label10Child.LeftAttach = 7;
            label10Child.RightAttach = 8;
            label10Child.XOptions = Gtk.AttachOptions.Fill;
            label10Child.YOptions = Gtk.AttachOptions.Fill;

            label11 = new Gtk.Label();
            label11.Name = "label11";
            label11.Xalign = 0f;
            label11.LabelProp = Mono.Unix.Catalog.GetString("Показани позиции:");
            table1.Add(label11);
            Gtk.Table.TableChild label11Child = (Gtk.Table.TableChild)table1[label11];
            label11Child.TopAttach = 2;
            label11Child.BottomAttach = 3;
            label11Child.XOptions = Gtk.AttachOptions.Fill;
            label11Child.YOptions = Gtk.AttachOptions.Fill;

            label12 = new Gtk.Label();
            label12.Name = "label12";
            label12.Xalign = 1f;
            label12.LabelProp = Mono.Unix.Catalog.GetString("label1");
            table1.Add(label12);
            Gtk.Table.TableChild label12Child = (Gtk.Table.TableChild)table1[label12];
            label12Child.TopAttach = 1;
            label12Child.BottomAttach = 2;
            label12Child.LeftAttach = 7;
            label12Child.RightAttach = 8;
            label12Child.XOptions = Gtk.AttachOptions.Fill;
            label12Child.YOptions = Gtk.AttachOptions.Fill;

            label13 = new Gtk.Label();
            label13.Name = "label13";
            label13.Xalign = 1f;
            label13.LabelProp = Mono.Unix.Catalog.GetString("в % :");
            table1.Add(label13);
            Gtk.Table.TableChild label13Child = (Gtk.Table.TableChild)table1[label13];
            label13Child.TopAttach = 1;
            label13Child.BottomAttach = 2;
            label13Child.XOptions = Gtk.AttachOptions.Fill;
            label13Child.YOptions = Gtk.AttachOptions.Fill;

            label14 = new Gtk.Label();
            label14.Name = "label14";
            label14.Xalign = 1f;
            label14.LabelProp = Mono.Unix.Catalog.GetString("label1");
            table1.Add(label14);
            Gtk.Table.TableChild label14Child = (Gtk.Table.TableChild)table1[label14];
            label14Child.TopAttach = 1;
            label14Child.BottomAttach = 2;
            label14Child.LeftAttach = 1;
            label14Child.RightAttach = 2;
            label14Child.XOptions = Gtk.AttachOptions.Fill;
            label14Child.YOptions = Gtk.AttachOptions.Fill;

            label15 = new Gtk.Label();
            label15.Name = "label15";
            label15.Xalign = 1f;
            label15.LabelProp = Mono.Unix.Catalog.GetString("в % :");
            table1.Add(label15);
            Gtk.Table.TableChild label15Child = (Gtk.Table.TableChild)table1[label15];
            label15Child.TopAttach = 1;
            label15Child.BottomAttach = 2;
            label15Child.LeftAttach = 6;
            label15Child.RightAttach = 7;
            label15Child.XOptions = Gtk.AttachOptions.Fill;
            label15Child.YOptions = Gtk.AttachOptions.Fill;

            // label16 gets the count of shown positions, beside label11 in the bottom-left group.
            label16 = new Gtk.Label();
            label16.Name = "label16";
            label16.Xalign = 1f;
            label16.LabelProp = Mono.Unix.Catalog.GetString("label1");
            table1.Add(label16);
            Gtk.Table.TableChild label16Child = (Gtk.Table.TableChild)table1[label16];
            label16Child.TopAttach = 2;
            label16Child.BottomAttach = 3;
            label16Child.LeftAttach = 1;
            label16Child.RightAttach = 2;
            label16Child.XOptions = Gtk.AttachOptions.Fill;
            label16Child.YOptions = Gtk.AttachOptions.Fill;

            // label2 gets the two totals, beside label1 in the top row.
            label2 = new Gtk.Label();
            label2.Name = "label2";
            label2.Xalign = 1f;
            label2.LabelProp = Mono.Unix.Catalog.GetString("label1");
            table1.Add(label2);
            Gtk.Table.TableChild label2Child = (Gtk.Table.TableChild)table1[label2];
            label2Child.LeftAttach = 1;
            label2Child.RightAttach = 2;
            label2Child.XOptions = Gtk.AttachOptions.Fill;
            label2Child.YOptions = Gtk.AttachOptions.Fill;

            label3 = new Gtk.Label();
            label3.Name = "label3";
            label3.Xalign = 0f;
            label3.LabelProp = Mono.Unix.Catalog.GetString("Преки разходи:");
            table1.Add(label3);
            Gtk.Table.TableChild label3Child = (Gtk.Table.TableChild)table1[label3];
            label3Child.LeftAttach = 3;
            label3Child.RightAttach = 4;
            label3Child.XOptions = Gtk.AttachOptions.Fill;
            label3Child.YOptions = Gtk.AttachOptions.Fill;

            label4 = new Gtk.Label();
            label4.Name = "label4";
            label4.Xalign = 1f;
            label4.LabelProp = Mono.Unix.Catalog.GetString("label1");
            table1.Add(label4);
            Gtk.Table.TableChild label4Child = (Gtk.Table.TableChild)table1[label4];
            label4Child.LeftAttach = 4;
            label4Child.RightAttach = 5;
            label4Child.XOptions = Gtk.AttachOptions.Fill;
            label4Child.YOptions = Gtk.AttachOptions.Fill;

            label5 = new Gtk.Label();
            label5.Name = "label5";
            label5.Xalign = 0f;
            label5.LabelProp = Mono.Unix.Catalog.GetString("Допълнителни разходи:");
            table1.Add(label5);
            Gtk.Table.TableChild label5Child = (Gtk.Table.TableChild)table1[label5];
            label5Child.LeftAttach = 6;
            label5Child.RightAttach = 7;
            label5Child.XOptions = Gtk.AttachOptions.Fill;
            label5Child.YOptions = Gtk.AttachOptions.Fill;

            label6 = new Gtk.Label();
            label6.Name = "label6";
            label6.Xalign = 1f;
            label6.LabelProp = Mono.Unix.Catalog.GetString("label1");
            table1.Add(label6);
            Gtk.Table.TableChild label6Child = (Gtk.Table.TableChild)table1[label6];
            label6Child.LeftAttach = 7;
            label6Child.RightAttach = 8;
            label6Child.XOptions = Gtk.AttachOptions.Fill;
            label6Child.YOptions = Gtk.AttachOptions.Fill;

            label7 = new Gtk.Label();
            label7.Name = "label7";
            label7.Xalign = 0f;
            label7.LabelProp = Mono.Unix.Catalog.GetString("Брой позиции:");
            table1.Add(label7);
            Gtk.Table.TableChild label7Child = (Gtk.Table.TableChild)table1[label7];
            label7Child.TopAttach = 2;
            label7Child.BottomAttach = 3;
            label7Child.LeftAttach = 3;
            label7Child.RightAttach = 4;
            label7Child.XOptions = Gtk.AttachOptions.Fill;
            label7Child.YOptions = Gtk.AttachOptions.Fill;

            // label8 gets the positions count, in the middle group of the bottom row.
            label8 = new Gtk.Label();
            label8.Name = "label8";
            label8.Xalign = 1f;
            label8.LabelProp = Mono.Unix.Catalog.GetString("label1");
            table1.Add(label8);
            Gtk.Table.TableChild label8Child = (Gtk.Table.TableChild)table1[label8];
            label8Child.TopAttach = 2;
            label8Child.BottomAttach = 3;
            label8Child.LeftAttach = 4;
            label8Child.RightAttach = 5;
            label8Child.XOptions = Gtk.AttachOptions.Fill;
            label8Child.YOptions = Gtk.AttachOptions.Fill;

            label9 = new Gtk.Label();
            label9.Name = "label9";
            label9.Xalign = 0f;
            label9.LabelProp = Mono.Unix.Catalog.GetString("Брой обходени анализи:");
            table1.Add(label9);
            Gtk.Table.TableChild label9Child = (Gtk.Table.TableChild)table1[label9];
            label9Child.TopAttach = 2;
            label9Child.BottomAttach = 3;
            label9Child.LeftAttach = 6;
            label9Child.RightAttach = 7;
            label9Child.XOptions = Gtk.AttachOptions.Fill;
            label9Child.YOptions = Gtk.AttachOptions.Fill;

            vbox2.Add(table1);
            Gtk.Box.BoxChild table1Child = (Gtk.Box.BoxChild)vbox2[table1];
            table1Child.Position = 4;
            table1Child.Expand = false;
            table1Child.Fill = false;

            // bottom bar
            hbox1 = new Gtk.HBox();
            hbox1.Name = "hbox1";
            hbox1.Spacing = 6;

            // Summary-mode toggle. Its Active state is the mode flag passed to collectReportTable
            // on every refresh after the constructor.
            togglebutton6 = new Gtk.ToggleButton();
            togglebutton6.CanFocus = true;
            togglebutton6.Name = "togglebutton6";
            togglebutton6.UseUnderline = true;
            togglebutton6.Active = true;
            Gtk.Alignment summaryAlignment = new Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
            Gtk.HBox summaryBox = new Gtk.HBox();
            summaryBox.Spacing = 2;
            Gtk.Image summaryImage = new Gtk.Image();
            summaryImage.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-dnd-multiple", Gtk.IconSize.SmallToolbar);
            summaryBox.Add(summaryImage);
            Gtk.Label summaryLabel = new Gtk.Label();
            summaryLabel.LabelProp = Mono.Unix.Catalog.GetString(" Обобщена справка");
            summaryLabel.UseUnderline = true;
            summaryBox.Add(summaryLabel);
            summaryAlignment.Add(summaryBox);
            togglebutton6.Add(summaryAlignment);
            hbox1.Add(togglebutton6);
            Gtk.Box.BoxChild togglebutton6Child = (Gtk.Box.BoxChild)hbox1[togglebutton6];
            togglebutton6Child.Position = 0;
            togglebutton6Child.Expand = false;
            togglebutton6Child.Fill = false;

            // Refresh button with only an icon; OnButton57Clicked collects, calculates and
            // rewrites the labels.
            button57 = new Gtk.Button();
            button57.CanFocus = true;
            button57.Name = "button57";
            button57.UseUnderline = true;
            Gtk.Alignment executeAlignment = new Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
            Gtk.HBox executeBox = new Gtk.HBox();
            executeBox.Spacing = 2;
            Gtk.Image executeImage = new Gtk.Image();
            executeImage.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-execute", Gtk.IconSize.SmallToolbar);
            executeBox.Add(executeImage);
            Gtk.Label executeLabel = new Gtk.Label();
            executeBox.Add(executeLabel);
            executeAlignment.Add(executeBox);
            button57.Add(executeAlignment);
            hbox1.Add(button57);
            Gtk.Box.BoxChild button57Child = (Gtk.Box.BoxChild)hbox1[button57];
            button57Child.Position = 1;
            button57Child.Expand = false;
            button57Child.Fill = false;

            // The progress bar is given to collectReportTable, which receives it on every
            // collection. It is left with the default Expand, so it stretches across the bottom
            // bar.
            progressbar1 = new Gtk.ProgressBar();
            progressbar1.Name = "progressbar1";
            progressbar1.Text = "";
            progressbar1.PulseStep = 0.01;
            hbox1.Add(progressbar1);
            Gtk.Box.BoxChild progressbar1Child = (Gtk.Box.BoxChild)hbox1[progressbar1];
            progressbar1Child.Position = 2;

            // Totals toggle, inactive by default, matching table1, which is hidden at the end of
            // Build.
            togglebutton4 = new Gtk.ToggleButton();
            togglebutton4.CanFocus = true;
            togglebutton4.Name = "togglebutton4";
            togglebutton4.UseUnderline = true;
            togglebutton4.Xalign = 0f;
            Gtk.Alignment totalsAlignment = new Gtk.Alignment(0f, 0.5f, 0f, 0f);
            Gtk.HBox totalsBox = new Gtk.HBox();
            totalsBox.Spacing = 2;
            Gtk.Image totalsImage = new Gtk.Image();
            totalsImage.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-execute", Gtk.IconSize.SmallToolbar);
            totalsBox.Add(totalsImage);
            Gtk.Label totalsLabel = new Gtk.Label();
            totalsLabel.LabelProp = Mono.Unix.Catalog.GetString(" Сумарни стойности");
            totalsLabel.UseUnderline = true;
            totalsBox.Add(totalsLabel);
            totalsAlignment.Add(totalsBox);
            togglebutton4.Add(totalsAlignment);
            hbox1.Add(togglebutton4);
            Gtk.Box.BoxChild togglebutton4Child = (Gtk.Box.BoxChild)hbox1[togglebutton4];
            togglebutton4Child.PackType = Gtk.PackType.End;
            togglebutton4Child.Position = 3;
            togglebutton4Child.Expand = false;
            togglebutton4Child.Fill = false;

            vbox2.Add(hbox1);
            Gtk.Box.BoxChild hbox1Child = (Gtk.Box.BoxChild)vbox2[hbox1];
            hbox1Child.Position = 5;
            hbox1Child.Expand = false;
            hbox1Child.Fill = false;

            dialogVBox.Add(vbox2);
            Gtk.Box.BoxChild vbox2Child = (Gtk.Box.BoxChild)dialogVBox[vbox2];
            vbox2Child.Position = 0;

            // action area
            Gtk.HButtonBox actionArea = this.ActionArea;
            actionArea.Name = "dialog1_ActionArea";
            actionArea.Spacing = 10;
            actionArea.BorderWidth = 5;
            actionArea.LayoutStyle = Gtk.ButtonBoxStyle.End;

            // Stock close button registered with ResponseType.Close. Besides its own Clicked
            // handler, its click raises the dialog's Response event.
            buttonCancel = new Gtk.Button();
            buttonCancel.CanDefault = true;
            buttonCancel.CanFocus = true;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.UseStock = true;
            buttonCancel.UseUnderline = true;
            buttonCancel.Label = "gtk-close";
            this.AddActionWidget(buttonCancel, Gtk.ResponseType.Close);
            Gtk.ButtonBox.ButtonBoxChild buttonCancelChild = (Gtk.ButtonBox.ButtonBoxChild)actionArea[buttonCancel];
            buttonCancelChild.Expand = false;
            buttonCancelChild.Fill = false;

            // ShowAll makes every widget visible, including hbox3, hbox4 and table1. table1 is
            // hidden again right after, and the two bars are hidden by the constructor once the
            // handlers are wired.
            if (this.Child != null)
            {
                this.Child.ShowAll();
            }
            this.DefaultWidth = 947;
            this.DefaultHeight = 686;
            table1.Hide();
            this.Show();

            // Handlers are wired last, so none of the Active values set above reach them. A
            // handler added before this point would miss those initial values in the same way.
            this.Response += new Gtk.ResponseHandler(this.OnResponse);
            button10.Clicked += new System.EventHandler(this.OnButton10Clicked);
            button11.Clicked += new System.EventHandler(this.OnButton11Clicked);
            togglebutton8.Toggled += new System.EventHandler(this.OnTogglebutton8Toggled);
            togglebutton7.Toggled += new System.EventHandler(this.OnTogglebutton7Toggled);
            togglebutton3.Toggled += new System.EventHandler(this.OnTogglebutton3Toggled);
            togglebutton1.Toggled += new System.EventHandler(this.OnTogglebutton1Toggled);
            togglebutton2.Toggled += new System.EventHandler(this.OnTogglebutton2Toggled);
            togglebutton5.Toggled += new System.EventHandler(this.OnTogglebutton5Toggled);
            button9.Clicked += new System.EventHandler(this.OnButton9Clicked);
            button8.Clicked += new System.EventHandler(this.OnButton8Clicked);
            button12.Clicked += new System.EventHandler(this.OnButton12Clicked);
            togglebutton6.Toggled += new System.EventHandler(this.OnTogglebutton6Toggled);
            button57.Clicked += new System.EventHandler(this.OnButton57Clicked);
            togglebutton4.Toggled += new System.EventHandler(this.OnTogglebutton4Toggled);
            buttonCancel.Clicked += new System.EventHandler(this.OnButtonCancelClicked);
        }
	}
}
