/*
 * Keeps the dialog's profit settings as one text definition and moves it between that string and
 * the widgets. The constructor builds the widgets and loads the given definition into them, and
 * each response writes the widgets back into profitDefiniton. The format is mode@overall@four
 * values@eight values, with each value group split by '|'.
 */
using System;
using Gtk;

namespace EstimatorCP01
{
	public partial class profitDialog : Gtk.Dialog
	{
		/// <summary>
		/// The constructor overwrites this with _def.
		/// </summary>
		public string profitDefiniton = "1@10@10|10|10|10@10|10|10|10|10|10|10|10";
		
		public profitDialog (string _def)
		{
            this.Build();
            profitDefiniton = _def;
            readDefiniton();
        }

        /// <summary>
        /// For example, "1@15@..." activates radiobutton1 and puts 15 in entry1. A null or short
        /// string throws and the empty catch stops the load, so the remaining entries keep their
        /// built default. An unknown mode changes no button.
        /// </summary>
        private void readDefiniton()
        {
            try
            {
                string[] def = profitDefiniton.Split('@');

                if (def[0] == "1") radiobutton1.Active = true;
                if (def[0] == "2") radiobutton2.Active = true;
                if (def[0] == "3") radiobutton3.Active = true;

                entry1.Text = def[1];

                entry3.Text = def[2].Split('|')[0];
                entry4.Text = def[2].Split('|')[1];
                entry5.Text = def[2].Split('|')[2];
                entry6.Text = def[2].Split('|')[3];

                entry7.Text = def[3].Split('|')[0];
                entry8.Text = def[3].Split('|')[1];
                entry9.Text = def[3].Split('|')[2];
                entry10.Text = def[3].Split('|')[3];
                entry11.Text = def[3].Split('|')[4];
                entry12.Text = def[3].Split('|')[5];
                entry13.Text = def[3].Split('|')[6];
                entry14.Text = def[3].Split('|')[7];
            }
            catch { }
        }

        private string writeDefiniton()
        {
            // Starts from mode 2 and tens. Entry text is joined unchanged, so a value containing
            // '@' or '|' would shift the fields when the string is read back.
            string[] def = {"2", "10", "10|10|10|10", "10|10|10|10|10|10|10|10"};

            try
            {
                if (radiobutton1.Active) def[0] = "1";
                if (radiobutton2.Active) def[0] = "2";
                if (radiobutton3.Active) def[0] = "3";

                def[1] = entry1.Text;

                def[2] = entry3.Text + "|" + entry4.Text + "|" + entry5.Text + "|" + entry6.Text;

                def[3] = entry7.Text + "|" + entry8.Text + "|" + entry9.Text + "|" + entry10.Text + "|" + entry11.Text + "|" + entry12.Text + "|" + entry13.Text + "|" + entry14.Text;

            }
            catch { }

            return string.Join("@", def);
        }

		protected virtual void OnResponse (object o, Gtk.ResponseArgs args)
		{
			profitDefiniton = writeDefiniton();
		}
	}
}
