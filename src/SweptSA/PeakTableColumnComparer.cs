/*
 * Orders boxed double sort keys for sortable peak-table columns. Null keys sort after every value,
 * and two nulls compare as equal.
 */
using System.Collections;

namespace Xsa.Presentation.SweptSA
{
	class PeakTableColumnComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			bool xNull = (x == null);
			bool yNull = (y == null);
			if (xNull && yNull)
			{
				return 0;
			}
			else if (xNull)
			{
				return 1;
			}
			else if (yNull)
			{
				return -1;
			}
			// Non-null keys must be boxed doubles, or the casts throw. A NaN fails both
			// comparisons below, so it compares equal to anything.
			var valX = (double)x;
			var valY = (double)y;
			if (valX < valY)
			{
				return -1;
			}
			else if (valX > valY)
			{
				return 1;
			}
			return 0;
		}
	}
}
