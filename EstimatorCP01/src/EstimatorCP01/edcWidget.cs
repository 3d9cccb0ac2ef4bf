/*
 * Fills the cost grid from string amounts in two modes that share one pattern. The direct and
 * additional rows are copied verbatim, then summed per category into the subtotal row. The profit
 * row is derived as the given final total minus that subtotal. setValuesInNode fills all five
 * category columns of the profit and final rows, while setValuesInRow gets only the overall final
 * total and hides those category cells through setStatusOfNode.
 */
using Gtk;

using ValidationLib;

namespace EstimatorCP01
{
	[System.ComponentModel.ToolboxItem(true)]
	public partial class edcWidget : Gtk.Bin
	{
		public edcWidget ()
		{
			Build();
		}
		/// <summary>
		/// Toggles only the category cells of rows 5 and 6; ey16 and ey21 in the overall column
		/// stay visible. Hidden entries keep whatever text they had.
		/// </summary>
		public void setStatusOfNode(bool _status)
		{
			ey17.Visible = _status;
			ey18.Visible = _status;
			ey19.Visible = _status;
			ey20.Visible = _status;
			
			ey22.Visible = _status;
			ey23.Visible = _status;
			ey24.Visible = _status;
			ey25.Visible = _status;
		}
		public void setValuesInNode (string edc, string edcPr, string edcPr_trud, string edcPr_mat, string edcPr_meh, string edcPr_usl,string edcD, string edcD_trud, string edcD_mat, string edcD_meh, string edcD_usl, string edcP, string edcP_trud, string edcP_mat, string edcP_meh, string edcP_usl)
		{
			// Any exception ends the update silently. Cells written before the failure keep their
			// new text and the rest keep their old text.
			try
			{
				ey1.Text = edcPr;
				ey2.Text = edcPr_trud;
				ey3.Text = edcPr_mat;
				ey4.Text = edcPr_meh;
				ey5.Text = edcPr_usl;
				
				ey6.Text = edcD;
				ey7.Text = edcD_trud;
				ey8.Text = edcD_mat;
				ey9.Text = edcD_meh;
				ey10.Text = edcD_usl;
				
				// Example: edcPr "100" and edcD "20" sum to 120, so ey11 gets formatString("120",
				// 2); with edcP "150", the profit cell ey16 then gets the result for 30.
				double _val		= _lib.GetDouble(edcPr) + _lib.GetDouble(edcD);
				ey11.Text = _lib.formatString(_val.ToString(), 2);
				double _valTrud = _lib.GetDouble(edcPr_trud) + _lib.GetDouble(edcD_trud);
				ey12.Text = _lib.formatString(_valTrud.ToString(), 2);
				double _valMat	= _lib.GetDouble(edcPr_mat) + _lib.GetDouble(edcD_mat);
				ey13.Text = _lib.formatString(_valMat.ToString(), 2);
				double _valMeh  = _lib.GetDouble(edcPr_meh) + _lib.GetDouble(edcD_meh);
				ey14.Text = _lib.formatString(_valMeh.ToString(), 2);
				double _valUsl 	= _lib.GetDouble(edcPr_usl) + _lib.GetDouble(edcD_usl);
				ey15.Text = _lib.formatString(_valUsl.ToString(), 2);
				
				setStatusOfNode(true);
				
				
				// Profit is not passed in; it is backed out of each final total by subtracting the
				// subtotal computed above.
				ey16.Text = _lib.formatString((_lib.GetDouble(edcP)-_val).ToString(), 2);
				ey17.Text = _lib.formatString((_lib.GetDouble(edcP_trud)-_valTrud).ToString(), 2);
				ey18.Text = _lib.formatString((_lib.GetDouble(edcP_mat)-_valMat).ToString(), 2);
				ey19.Text = _lib.formatString((_lib.GetDouble(edcP_meh)-_valMeh).ToString(), 2);
				ey20.Text = _lib.formatString((_lib.GetDouble(edcP_usl)-_valUsl).ToString(), 2);
				
				ey21.Text = edcP;
				ey22.Text = edcP_trud;
				ey23.Text = edcP_mat;
				ey24.Text = edcP_meh;
				ey25.Text = edcP_usl;
				
				
			}
			catch	{}
		}
		/// <summary>
		/// Works like setValuesInNode, but edcP is the only final figure. The category cells of the
		/// profit and final rows are hidden and not rewritten, so only the overall profit and total
		/// change.
		/// </summary>
		public void setValuesInRow (string edcP, string edcPr, string edcPr_trud, string edcPr_mat, string edcPr_meh, string edcPr_usl,string edcD, string edcD_trud, string edcD_mat, string edcD_meh, string edcD_usl)
		{
			try
			{
				ey1.Text = edcPr;
				ey2.Text = edcPr_trud;
				ey3.Text = edcPr_mat;
				ey4.Text = edcPr_meh;
				ey5.Text = edcPr_usl;
				
				ey6.Text = edcD;
				ey7.Text = edcD_trud;
				ey8.Text = edcD_mat;
				ey9.Text = edcD_meh;
				ey10.Text = edcD_usl;
				
				double _val		= _lib.GetDouble(edcPr) + _lib.GetDouble(edcD);
				ey11.Text = _lib.formatString(_val.ToString(), 2);
				double _valTrud = _lib.GetDouble(edcPr_trud) + _lib.GetDouble(edcD_trud);
				ey12.Text = _lib.formatString(_valTrud.ToString(), 2);
				double _valMat	= _lib.GetDouble(edcPr_mat) + _lib.GetDouble(edcD_mat);
				ey13.Text = _lib.formatString(_valMat.ToString(), 2);
				double _valMeh  = _lib.GetDouble(edcPr_meh) + _lib.GetDouble(edcD_meh);
				ey14.Text = _lib.formatString(_valMeh.ToString(), 2);
				double _valUsl 	= _lib.GetDouble(edcPr_usl) + _lib.GetDouble(edcD_usl);
				ey15.Text = _lib.formatString(_valUsl.ToString(), 2);
				
				setStatusOfNode(false);
				
				
				ey16.Text = _lib.formatString((_lib.GetDouble(edcP)-_val).ToString(), 2);
				ey21.Text = edcP;
				
				
			}
			catch	{}
		}

		/// <summary>
		/// Shared by both setters: GetDouble parses each amount, and formatString(…, 2) formats
		/// each computed sum and difference.
		/// </summary>
		private myLib _lib = new myLib();
	}
}
