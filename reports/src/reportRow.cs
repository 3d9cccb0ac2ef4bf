namespace reports
{
	/// <summary>
	/// One report row, as anaReportsLib.sort copies it out of the sixteen report columns in order.
	/// </summary>
	public class reportRow
	{
		public string Lid, Lind, Lshi, Lnme, Lmka, Ldsr, Lkvo, Ledc, Lsum, Ledpe, LSum, Ledp, Lsup, Ledd, Lsud, Lchk;
	}
}
