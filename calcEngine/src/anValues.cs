/*
 * Parses one serialized analysis string and computes its totals. parseA splits it on '@' into a
 * header, a list of lines separated by '$', and four percentages separated by '|'. calcA, run from
 * the constructor, adds each line's amount into one of four category totals and derives surcharges
 * and grand totals. updateModel then reassembles the parts into _returnModel.
 */
using System;
using Gtk;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using ValidationLib;
using System.Timers;

namespace calcEngine
{
	public class anValues
	{
		public bool   calcStatus = false;
		private double percent_dTRD;
		private double percent_dMTR;
		private double percent_dMHN;
		private double percent_dUSL;
		private string[] row;
		private string   dopInfo;
		public  string   shifar = "";
		Statusbar _status;
		string[] part;
		public double   trd = 0;
		public double   mtr = 0;
		public double   mhn = 0;
		public double   usl = 0;

		public double   _trd = 0;
		public double   _mtr = 0;
		public double   _mhn = 0;
		public double   _usl = 0;

		public double   nvr = 0;
		public double   ni1 = 0;
		public double   ni8 = 0;

		public double   _preki = 0;
		public double   _dopalnielni = 0;
		public double   _sum =0;

		myLib _lib = new myLib();
		public string _returnModel ="";
		public anValues(string model,Statusbar status)
		{
			this._status = status;
			calcA(model);
		}
		/*parse modela ot treeview-to*/
		public bool parseA( string model)
		{
			try
			{
				// The model needs at least three '@' parts and part[2] at least four '|' fields; a
				// shortfall throws, is reported below and returns false, so calcA skips the
				// calculation.
				part     = model.Split('@');
				dopInfo  = part[0];
				shifar   = dopInfo.Split('|')[0];


				// An empty lines section gives no lines, so every value computes to zero, as it
				// does for an analysis whose lines were all deleted.
				if(part[1] == "")
					row = new string[0];
				else if(part[1].Contains("$"))
					row      = part[1].Split('$');
				else
				{
					row = new string[1];
					row[0] = part[1];
				}

				percent_dTRD   = _lib.GetDouble(part[2].Split('|')[0]);
				percent_dMTR   = _lib.GetDouble(part[2].Split('|')[1]);
				percent_dMHN   = _lib.GetDouble(part[2].Split('|')[2]);
				percent_dUSL   = _lib.GetDouble(part[2].Split('|')[3]);
				// Setting calcStatus here marks a successful parse; calcA clears it again if the
				// calculation that follows fails.
				calcStatus     = true;
				return true;
			}
			catch
			{
				_status.Push(0,"Грешка при парсването на анализ");
			}
			return false;
		}
		/*calculates model */
		public bool calcA(String model)
		{
			try
			{
				if(parseA(model))
				{
				  if(row.Length > 0)
				  {
				  	for (int i = 0; i < row.Length; i++) 
				    {
				    	if(row[i] != "")
				    	{
				    	string[] _row  = row[i].Split('^');
				    	// A line needs at least eight '^' fields or the index throws and calcA
				    	// returns false; its amount is fields 5, 4 and 3 multiplied, e.g. 5 × 3 ×
				    	// 2 = 30, stored into field 6.
				    	double _suma   = _lib.GetDouble(_row[5]) * _lib.GetDouble(_row[4]) * _lib.GetDouble(_row[3]);
				    	_row[6]   = _lib.formatString(Convert.ToString(_suma),2);
				    	


				    	//magical iffs
				    	if(_row[7] == "trd")
				    	{
				    		// Only "trd" lines add field 3 to nvr; a line naming none of the four
				    		// categories still gets its amount but enters no total.
				    		nvr += _lib.GetDouble(_row[3]);
				    		trd += _suma;
				    	}
				    	if(_row[7] == "mtr")
				    	{
				    		mtr += _suma;
				    	}
				    	if(_row[7] == "mhn")
				    	{
				    		mhn += _suma;
				    	}
				    	if(_row[7] == "usl")
				    	{
				    		usl += _suma;
				    	}

				    	// Only the first eight fields are kept, so any further field is lost when
				    	// updateModel rejoins the lines.
				    	row[i] = _row[0] + '^' +  _row[1] + '^' + _row[2] + '^' +  _row[3] + '^' +  _row[4] + '^' +  _row[5] + '^' +  _row[6] + '^' +  _row[7];
				    	}
				    }	
				  }

			    // Each surcharge is its category total times its percentage over 100, e.g. trd 200
			    // at 10 gives _trd 20.
			    _trd = trd * percent_dTRD/100;
			    _mtr = mtr * percent_dMTR/100;
			    _mhn = mhn * percent_dMHN/100;
			    _usl = usl * percent_dUSL/100;

			    // For nvr 4, ni1 is 0.25 and ni8 is 2; both stay 0 when nvr is 0.
			    if(nvr != 0)
			    	ni1  = 1/nvr;
			    else
			    	ni1 = 0;

			    if(nvr != 0)
			    	ni8  = 8/nvr;
			    else
			    	ni8 = 0;
			    
			    _preki    = trd + mtr + mhn + usl;
                _dopalnielni  = _trd + _mtr + _mhn + _usl;  
			    _sum      = _preki + _dopalnielni;
			    
			    calcStatus = true;
				}
				return calcStatus;
			}
			catch
			{
				calcStatus = false;
			}
			return false;
		}

		/// <summary>
		/// Gives the recomputed amounts only after calcA; if parseA failed before setting the
		/// lines, this throws and reports on the status bar.
		/// </summary>
		public bool updateModel()
		{
			try
			{
				// The lines are rebuilt even when there is only one, so every recomputed amount
				// is written back into _returnModel.
				if(row.Length > 0)
					part[1] = string.Join("$",row);
				_returnModel  = string.Join("@",part);
				return true;
			}
			catch
			{
				_status.Push(0,"Грешка при актуализацията на стойностите в анализа");
			}
			return false;
		}
	}
}
