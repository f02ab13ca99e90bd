using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Microsoft.Win32;

namespace EldeDex.UI
{
	public class DoomsListView : System.Windows.Forms.ListView
	{
		private System.ComponentModel.IContainer components;
		private int m_SortCol;
		private short m_SortType;

		public event System.EventHandler ReLoad;

		public DoomsListView()
		{
			// 이 호출은 Windows.Forms 폼 디자이너에 필요합니다.
			InitializeComponent();
		}
		public DoomsListView(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}
	
		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Visual Control
		#region 구성 요소 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
			// 
			// DoomsListView
			// 
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DoomsListView_KeyDown);
			this.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.DoomsListView_ColumnClick);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion

		/// <summary>
		/// Clicking the same column flips the order between 0 and 1. A new column always starts
		/// ascending.
		/// </summary>
		private void DoomsListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			//Determine Sorting
			if(m_SortCol == e.Column)
			{
				//Revese Sort
				if(m_SortType == 0)m_SortType = 1;
				else m_SortType = 0;
			}
			else
			{
				m_SortCol = e.Column;
				m_SortType = 0;
			}
			//Use the Internal Comparer Class
			//the custom Column Sorter
			this.ListViewItemSorter = new ListViewItemComparer(e.Column,m_SortType);
		}

		private void DoomsListView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Ctrl+A selects every item.
			if (e.Control && e.KeyCode == Keys.A)
			{
				foreach (ListViewItem item in Items)
				{
					item.Selected = true;
				}
			}
		}

		#region ContextMenu - 조회
		/// <summary>
		/// ListView의 설정을 레지스트리에 기록합니다.
		/// </summary>
		/// <param name="lvw">저장할 ListView</param>
		/// <param name="SoftwareNM">소프트웨어 이름</param>
		/// <param name="section">섹션명</param>
		public static bool SaveLvwSetting(ListView lvw, string SoftwareNM, string section)
		{
			try
			{
				string strWidth = "";
				string strIndex = "";
				foreach ( ColumnHeader col in lvw.Columns )
				{
					// The values are stored as text, for example widths "100;80;120" and indexes
					// "0;2;1".
					strWidth += col.Width + ";";
					strIndex += col.DisplayIndex + ";";
				}
				// Drops the trailing ';'. With no columns, Substring(0, -1) throws and the method
				// returns false.
				strWidth = strWidth.Substring(0, strWidth.Length-1);
				strIndex = strIndex.Substring(0, strIndex.Length-1);
				
				RegistryKey rk = Registry.CurrentUser.CreateSubKey(string.Format("Software\\{0}",SoftwareNM));

				rk.SetValue(section+"_Width",strWidth);
				rk.SetValue(section+"_Index",strIndex);
			}
			catch
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// ListView에 레지스트리의 설정내용을 적용합니다.
		/// </summary>
		/// <param name="lvw">대상 ListView</param>
		/// <param name="SoftwareNM">소프트웨어 이름</param>
		/// <param name="section">섹션명</param>
		/// <param name="Key">기본값</param>
		public static bool GetLvwSetting(ListView lvw, string SoftwareNM, string section, string Key)
		{
			try 
			{
				string strWidth = "";
				string strIndex = "";
				string[] sWidth = null;
				string[] sIndex = null;

				// CreateSubKey also creates the key on a read when it is missing.
				RegistryKey rk = Registry.CurrentUser.CreateSubKey(string.Format("Software\\{0}",SoftwareNM));

				// Key acts as the "not saved" marker and is matched against the stored text with
				// ==.
				strWidth = (string)rk.GetValue(section + "_Width", Key);
				strIndex = (string)rk.GetValue(section + "_Index", Key);

				// When neither value was saved, the current layout is left as it is.
				if ( strWidth == Key && strIndex == Key ) 
				{
					return true;
				}

				if ( strWidth != Key && strIndex == Key ) 
				{
					sWidth = strWidth.Split(';');
				} 
				else if ( strWidth == Key && strIndex != Key )
				{
					sIndex = strIndex.Split(';');
				}
				else
				{
					sWidth = strWidth.Split(';');
					sIndex = strIndex.Split(';');
				}

				// k walks the columns in collection order. If fewer values are stored than there
				// are columns, the lookup throws and false is returned after the earlier columns
				// were already changed.
				int k = 0;
				foreach ( ColumnHeader col in lvw.Columns ) 
				{
					if ( sWidth != null )
					{
						col.Width = Convert.ToInt32(sWidth[k]);
					}
					k++;
				}
				// sIndex[k] is the display index of column k. They are given out from 0 up, since
				// setting one shifts the columns between the old and the new place and so would move
				// a column placed before.
				if ( sIndex != null )
				{
					for ( k = 0; k < lvw.Columns.Count; k++ )
					{
						lvw.Columns[Array.IndexOf(sIndex, k.ToString())].DisplayIndex = k;
					}
				}
			} 
			catch 
			{
				return false;
			}

			return true;
		}
		#endregion
	}
}
