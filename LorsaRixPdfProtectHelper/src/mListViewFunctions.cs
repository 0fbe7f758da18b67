using System;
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
		
		
		/// <summary>
		/// Sorts the list by the clicked column. The sorted column's header starts with "> " when
		/// ascending and "< " when descending: clicking it again reverses the order, while a new
		/// column starts ascending and the old one loses its marker.
		/// </summary>
		public static void SortListViewByColumn(ref ListView lvwList, ref ColumnHeader m_SortingColumn, int intColumn)
		{
			ColumnHeader new_sorting_column = lvwList.Columns[intColumn];
			SortOrder sort_order = SortOrder.Ascending;
			if (m_SortingColumn != null)
			{
				if (new_sorting_column == m_SortingColumn && m_SortingColumn.Text.StartsWith("> "))
				{
					sort_order = SortOrder.Descending;
				}
				if (m_SortingColumn.Text.StartsWith("> ") || m_SortingColumn.Text.StartsWith("< "))
				{
					m_SortingColumn.Text = m_SortingColumn.Text.Substring(2);
				}
			}
			m_SortingColumn = new_sorting_column;
			m_SortingColumn.Text = (sort_order == SortOrder.Ascending ? "> " : "< ") + m_SortingColumn.Text;
			lvwList.ListViewItemSorter = new ListViewComparer(intColumn, sort_order);
			lvwList.Sort();
		}
		
		public partial class ListViewComparer : IComparer
		{
			/// <summary>
			/// Compares two list items by the text of one column, read as a user reads it: dates
			/// as dates, sizes such as "1.50 KB" by their bytes, other text without regard to case.
			/// </summary>
			public int Compare(object x, object y)
			{
				string strX = CellText((ListViewItem)x);
				string strY = CellText((ListViewItem)y);
				int intResult;
				DateTime dteX, dteY;
				double dblX, dblY;
				if (DateTime.TryParse(strX, out dteX) && DateTime.TryParse(strY, out dteY))
				{
					intResult = DateTime.Compare(dteX, dteY);
				}
				else if (TryParseSize(strX, out dblX) && TryParseSize(strY, out dblY))
				{
					intResult = dblX.CompareTo(dblY);
				}
				else
				{
					intResult = string.Compare(strX, strY, StringComparison.CurrentCultureIgnoreCase);
				}
				return m_SortOrder == SortOrder.Descending ? -intResult : intResult;
			}
			
			private string CellText(ListViewItem item)
			{
				return m_ColumnNumber < item.SubItems.Count ? item.SubItems[m_ColumnNumber].Text : "";
			}
			
			private static readonly string[] SIZE_UNITS = new string[] { "bytes", "KB", "MB", "GB", "TB" };
			
			/// <summary>
			/// Reads a number, optionally followed by one of the units that GetFileSizeFromBytes
			/// writes, as a count of bytes.
			/// </summary>
			private static bool TryParseSize(string strText, out double dblBytes)
			{
				string[] strParts = strText.Trim().Split(' ');
				int intUnit = strParts.Length == 2 ? Array.IndexOf(SIZE_UNITS, strParts[1]) : 0;
				dblBytes = 0;
				if (strParts.Length > 2 || intUnit < 0 || !double.TryParse(strParts[0], out dblBytes))
				{
					return false;
				}
				dblBytes = dblBytes * Math.Pow(1024, intUnit);
				return true;
			}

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
