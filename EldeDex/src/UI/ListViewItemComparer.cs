using System;
using System.Collections;
using System.Windows.Forms;
namespace EldeDex.UI
{
	/// <summary>
	/// List View의 항목 차순
	/// </summary>
	internal class ListViewItemComparer : IComparer
	{
		/// <summary>
		/// Index of the sub-item compared in each item; an item with fewer sub-items than this
		/// makes Compare return 0.
		/// </summary>
		private int col;
		private int sort_type;

		/// <summary>
		/// 인스턴스를 초기화합니다.
		/// </summary>
		public ListViewItemComparer()
		{
			this.col = 0;
			this.sort_type = 0;
		}
		/// <summary>
		/// 인스턴스를 초기화합니다.
		/// </summary>
		/// <param name="column">열</param>
		public ListViewItemComparer(int column, int SortType)
		{
			this.col = column;
			this.sort_type = SortType;
		}
		/// <summary>
		/// 차순 정렬
		/// </summary>
		public int Compare(object x, object y)
		{
			try
			{
				// A sort type of 0 sorts ascending. Any other value sorts descending by swapping
				// the operands, not by negating the result.
				if(sort_type == 0)
				{
					return String.Compare(((ListViewItem) x).SubItems[col].Text,((ListViewItem) y).SubItems[col].Text);
				}
				else
				{
					return String.Compare(((ListViewItem) y).SubItems[col].Text,((ListViewItem) x).SubItems[col].Text);

				}
			}
			catch(Exception)
			{
				// Any failure, such as a bad cast or a missing sub-item, counts as equal, so
				// sorting never throws from here.
				return 0;
			}
		}	
	}
}
