using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static Microsoft.VisualBasic.Conversion;
using static Microsoft.VisualBasic.Information;
using System.Collections;
namespace LorsaRix.PdfProtectHelper
{
	public static partial class mListViewFunctions
	{
		
		/// <summary>
		/// Orders groups by header text with a culture-sensitive compare, where null sorts first.
		/// Descending order simply swaps the arguments.
		/// </summary>
		private class groupSorter : IComparer<ListViewGroup>
		{
			
			private SortOrder RequiredSortOrder;


            /// <summary>
            /// The ref parameter is copied once, so later changes to the caller's variable have no
            /// effect.
            /// </summary>
            public groupSorter(ref SortOrder RequiredOrder)
			{
				RequiredSortOrder = RequiredOrder;
			}


            public int Compare(ListViewGroup x, ListViewGroup y)
			{
				if (RequiredSortOrder == SortOrder.Ascending)
				{
					return string.Compare(x.Header, y.Header);
				}
				else
				{
					return string.Compare(y.Header, x.Header);
				}
			}
		}
		
		
		public partial class ListViewComparer : IComparer
		{
			private int m_ColumnNumber;
			private SortOrder m_SortOrder;
			
			public ListViewComparer(int column_number, SortOrder sort_order)
			{
				m_ColumnNumber = column_number;
				m_SortOrder = sort_order;
			}
			
            /// <summary>
            /// The explicit interface member forwards to the class's own Compare, which takes two
            /// objects.
            /// </summary>
            int IComparer.Compare(object x, object y)
			{
				return this.Compare(x, y);
			}
		}
	}
}
