using System;

namespace ITAM.AC.AC_52
{
	/// <summary>
	/// Declarations shared by the ACDb bindings.
	/// </summary>
	public class ACDeclare
	{
		/// <summary>
		/// AssetCenter version bound: the number before the first "." of AmGetVersion.
		/// </summary>
		public enum ACVersion : int
		{
			AC44 = 4,
			AC50 = 5
		}
	}
}
