using System;

namespace Xsa.Presentation
{
	/// <summary>
	/// Result Item to use result in measurement plugin tool layout
	/// </summary>
	public struct ResultItem
	{
		/// <summary>
		/// Title Binding Function
		/// </summary>
		public Func<string> TitleFunc { get; set; }
		/// <summary>
		/// Result Binding Function
		/// </summary>
		public Func<string> ResultFunc { get; set; }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="titleFunc">Title Binding Function</param>
		/// <param name="resultFunc">Result Binding Function</param>
		public ResultItem(Func<string> titleFunc, Func<string> resultFunc)
		{
			// Either function may be null; nothing here checks them.
			TitleFunc = titleFunc;
			ResultFunc = resultFunc;
		}
	}
}
