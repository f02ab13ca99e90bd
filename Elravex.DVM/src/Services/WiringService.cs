/*
 * Holds the sizes, spans, margins, font sizes, thicknesses and colours used to draw wiring
 * diagrams, plus one lazily created service instance. That instance tracks which outdoor unit's
 * wire layout is active. Layouts are not stored here: LayoutList is rebuilt from DVMService's
 * outdoor layouts on every read. Initialize goes ahead only after PipingService is initialized;
 * Reset then clears state, raises OutDoorListChanged and activates the first layout.
 * Power-connection settings are forwarded to the active layout, and changing a display switch
 * redraws it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using Elravex.DVM.Datas;
using Elravex.DVM.Layouts;
using Elravex.DVM.Models.Wiring;
using Elravex.DVM.Presenters;
using Elravex.DVM.ViewModels;
using Elravex.DVM.Views;
using Core.Documents;
using Core.Views;

namespace Elravex.DVM.Services
{
	public class WiringService
	{
		#region Constants
		public static double VERTICAL_SPAN = 60;

		public static double OUTDOOR_INDOOR_HR_SPAN = 20;
		public static double OUTDOOR_INDOOR_VT_SPAN = 80;

		public static double ACC_WIDTH = 40;
		public static double ACC_HEIGHT = 20;
		public static double OUTDOOR_ACC_SPAN = 30;

		public static double MATERIAL_HEIGHT = 45;
		public static double MATERIAL_WIDTH = 60;
		public static double EEVKIT_HEIGHT = 40;
		/// <summary>
		/// Static fields initialize in textual order, so a derived value must stay below the field
		/// it reads, or it sees 0. Here 40 * 4 / 3 ≈ 53.33 keeps a 4:3 shape.
		/// </summary>
		public static double EEVKIT_WIDTH = EEVKIT_HEIGHT * 4 / 3;
		public static double INDOOR_EEVKIT_HEIGHT = 15;
		public static double INDOOR_EEVKIT_WIDTH = 30;
		public static double MCU_HEIGHT = 40;
		/// <summary>
		/// 40 * 3 / 2 gives a width of 60.
		/// </summary>
		public static double MCU_WIDTH = MCU_HEIGHT * 3 / 2;
		public static double MATERIAL_INDOOR_SPAN = 40;

		public static double INDOOR_REMOCON_SPAN_V = 20;
		public static double INDOOR_REMOCON_SPAN_H = 0;
		public static double INDOOR_INDOOR_SPAN = 120;

		public static double OUTDOOR_WIDTH = 80;
		public static double OUTDOOR_HEIGHT = 80;
		public static double OUTDOOR_MODULE_HORZ_MARGIN = 0;
		public static double OUTDOOR_MODULE_VERT_MARGIN = 50;
		public static double OUTDOOR_MODULE_WIDTH = 80;
		public static double OUTDOOR_MODULE_SPAN = 120;
		public static double OUTDOOR_MODULE_HEIGHT = 80;

		public static double INDOOR_WIDTH = 60;
		public static double INDOOR_HEIGHT = 60;

		public static double NUMBER_BOX_WIDTH = 10;
		public static double NUMBER_BOX_HEIGHT = 10;
		public static double NUMBER_BOX_SPAN_V = 0;
		public static double NUMBER_BOX_SPAN_H = 5;

		public static double REMOTE_WIDTH = 30;
		public static double REMOTE_HEIGHT = 30;

		public static double MTFC_WIDTH = 25;
		public static double MTFC_HEIGHT = 25;
		public static double INDOOR_MTFC_SPAN_V = 10;
		public static double INDOOR_MTFC_SPAN_H = 65;

		public static double WIFI_WIDTH = 25;
		public static double WIFI_HEIGHT = 25;
		public static double INDOOR_WIFI_SPAN_V = 10;
		public static double INDOOR_WIFI_SPAN_H = 65;

		public static double REMOTE_R_WIDTH = 30;
		public static double REMOTE_R_HEIGHT = 10;

		public static double NODE_WIDTH = 60;
		public static double NODE_HEIGHT = 30;

		public static double LABEL_FONT_SIZE = 8;
		public static double INDOOR_LABEL_FONT_SIZE = 8;
		public static double INDOOR_NUMBER_FONT_SIZE = 6;
		public static double MATERIAL_LABEL_FONT_SIZE = 8;
		public static double WIRE_LABEL_FONT_SIZE = 7;

		public static double WIRE_H_LEN_0 = 10;

		public static double WIRE_RGT_LINE_BOUNDARY = 80;
		public static double WIRE_LFT_LINE_BOUNDARY = 40;

		/// <summary>
		/// These margins are fractions of widths declared above. For example,
		/// WIRE_MODULE_BTM_LFT_MRGN = 80 * 0.9 = 72 and WIRE_INDOOR_TOP_LFT_MRGN = 60 * 0.1 = 6.
		/// </summary>
		public static double WIRE_INDOOR_TOP_LFT_MRGN = INDOOR_WIDTH * 0.1;
		public static double WIRE_INDOOR_BTM_LFT_MRGN = INDOOR_WIDTH * 0.1;
		public static double WIRE_MODULE_BTM_LFT_MRGN = OUTDOOR_MODULE_WIDTH * 0.9;
		public static double WIRE_EEVKIT_TOP_LFT_MRGN = EEVKIT_WIDTH * 0.1;
		public static double WIRE_MCU_TOP_LFT_MRGN = MCU_WIDTH * 0.1;

		public static double WIRE_V_LEN_0 = 12;
		public static double WIRE_V_LEN_1 = 32;
		public static double WIRE_V_LEN_2 = 3;
		public static double WIRE_V_LEN_3 = 3;

		public static double PWLINE_INDOOR_TOP_RGT_MRGN = INDOOR_WIDTH * 0.25;
		public static double PWLINE_EEVKIT_TOP_RGT_MRGN = EEVKIT_WIDTH * 0.1;
		public static double PWLINE_MCU_TOP_RGT_MRGN = MCU_WIDTH * 0.09;
		public static double PWLINE_INDOOR_BTM_LFT_MRGN = INDOOR_WIDTH * 0.4;

		public static double PWLINE_V_LEN_0 = 30;
		public static double PWLINE_V_LEN_1 = 3;
		public static double PWLINE_V_LEN_2 = 3;

		/// <summary>
		/// 80 * 0.48 = 38.4 and 80 * 0.13 = 10.4.
		/// </summary>
		public static double PWLINE_OUTDR_LFT_TOP_MRGN = OUTDOOR_HEIGHT * 0.48;
		public static double PWLINE_OUTDR_BTM_LFT_MRGN = OUTDOOR_WIDTH * 0.13;

		/// <summary>
		/// Starts equal to MIN_COLUMN_COUNT.
		/// </summary>
		public static int COLUMN_COUNT = 6;

		public static int MIN_COLUMN_COUNT = 6;

		public static int MAX_COLUMN_COUNT = 15;

		public static double LEAKAGE_BREAKER_WIDTH = 60;
		public static double LEAKAGE_BREAKER_HEIGHT = 30;
		public static double LEAKAGE_BREAKER_LINK_WIDTH = 40;
		public static double LEAKAGE_BREAKER_LINK_HEIGHT = 24;
		public static double LEAKAGE_BREAKER_LINK_SPACE = 24;

		public static double POWER_SUPPLY_WIDTH = 60;
		public static double POWER_SUPPLY_HEIGHT = 30;

		public static double IN_OUT_POWER_SUPPLY_SPAN = 60;

		public static double OUTDOOR_LEAKAGE_BREAKER_SPAN_H = 5;
		public static double OUTDOOR_LEAKAGE_BREAKER_SPAN_V = 40;

		public static double POWER_SUPPLY_LEAKAGE_BREAKER_SPAN_V = 30;

		public static double POWER_LINE_BOX_WIDTH = 8;
		public static double POWER_LINE_BOX_HEIGHT = 8;
		public static double POWER_LINE_SLASH_LENGTH = 2;
		public static double POWER_LINE_SLASH_SPAN = 2.5;
		/// <summary>
		/// Math.PI * 0.25 radians is 45 degrees.
		/// </summary>
		public static double POWER_LINE_SLASH_ANGLE = Math.PI * 0.25;

		public static double POWER_LINE_THICK = 0.5;
		public static double WIRE_THICK = 0.5;

		// Read through getters: a static field of a WPF type would stop the whole class from
		// loading where WPF is missing (Mono).
		public static System.Windows.Media.Color COLOR_WIRE => System.Windows.Media.Colors.Blue;
		public static System.Windows.Media.Color COLOR_WIRE_RMT => System.Windows.Media.Colors.SkyBlue;
		public static System.Windows.Media.Color COLOR_PW_LINE => System.Windows.Media.Colors.DarkRed;

		public static System.Windows.Media.Color COLOR_INDOOR_BOARD => System.Windows.Media.Colors.LightGray;
		public static System.Windows.Media.Color COLOR_MARERIAL_BOARD => System.Windows.Media.Colors.LightGray;
		public static System.Windows.Media.Color COLOR_OUDOOR_BOARD => System.Windows.Media.Colors.LightGray;
		public static System.Windows.Media.Color COLOR_MODULE_BOARD => System.Windows.Media.Colors.LightGray;
		public static System.Windows.Media.Color COLOR_REMOTE_BOARD => System.Windows.Media.Colors.DarkGray;
		public static System.Windows.Media.Color COLOR_MTFC_BOARD => System.Windows.Media.Colors.DarkGray;
		public static System.Windows.Media.Color COLOR_WIFI_BOARD => System.Windows.Media.Colors.DarkGray;
		public static System.Windows.Media.Color COLOR_ACC_BOARD => System.Windows.Media.Colors.Black;

		#endregion

		/// <summary>
		/// OutDoorListが変わった時に呼ばれるイベント
		/// </summary>
		public event Action OutDoorListChanged;

		/// <summary>
		/// ActiveOutDoorが変わった時に呼ばれるイベント
		/// </summary>
		public event Action<WireLayout, WireLayout> ActiveOutDoorChanged;

		#region Propeties

		/// <summary>
		/// Looked up through StringService.TR on every read rather than cached.
		/// </summary>
		public string Str_ShowGNDLine { get { return StringService.TR("show gnd line"); } }

		#endregion

		#region Constructors

		/// <summary>
		/// Private, so the only instance comes from Instance.
		/// </summary>
		private WiringService() { }

		#endregion

		#region Public Properties

		static WiringService s_instance;

		/// <summary>
		/// サービスのシングルインスタンス
		/// </summary>
		public static WiringService Instance
		{
			get
			{
				// The first read initializes DVMService before creating the service; later reads
				// return the same object.
				if (s_instance == null)
				{
					DVMService.Instance.Initialize();
					s_instance = new WiringService();
				}
				return s_instance;
			}
		}

		/// <summary>
		/// レイアウトのリスト
		/// </summary>
		public List<WireLayout> LayoutList
		{
			// A new list is projected on every read, so adding to or removing from the returned
			// list changes nothing here.
			get { return DVMService.Instance.OutDoorLayouts.Select(o_ => o_.WireLayout).ToList(); }
		}

		/// <summary>
		/// 現在選択中のレイアウト
		/// </summary>
		public WireLayout ActiveLayout
		{
			get { return m_activeLayout; }
			set
			{
				// Assigning the current value returns early, so no event fires and nothing
				// redraws.
				if (m_activeLayout == value) return;
				// The old layout is deactivated before the new one is activated, and handlers
				// receive (old, new). Assigning null just deactivates the old layout and reports
				// null as the new one.
				if (m_activeLayout != null) m_activeLayout.IsActive = false;
				var old = m_activeLayout;
				m_activeLayout = value;
				if (m_activeLayout != null) m_activeLayout.IsActive = true;

				if (ActiveOutDoorChanged != null) ActiveOutDoorChanged(old, m_activeLayout);
				// Redrawing happens after the event, so handlers run before the new layout updates
				// its view.
				if (ActiveLayout != null)
				{
					ActiveLayout.UpdateView();
				}
			}
		}

		WireLayout m_activeLayout;

		/// <summary>
		/// 初期化状態
		/// </summary>
		public bool IsInitialized { get { return m_isInitialized; } }
		bool m_isInitialized = false;

		/// <summary>
		/// アクティブビュー
		/// </summary>
		public View ActiveView { get { return (ActiveLayout.View); } }

		/// <summary>
		/// 外部電源配線設定枝を設定できるか
		/// </summary>
		public bool InOutPowerConnectEnable
		{
			get
			{
				// DVM and EHS outdoor units never allow it. CAC allows it unless its first indoor
				// unit has heaterKit set. An ERV group never allows it. Anything else allows it,
				// including having no active layout.
				if (ActiveLayout != null && ActiveLayout.OutDoor != null)
				{
					if (ActiveLayout.OutDoor.Class == "DVM" || ActiveLayout.OutDoor.Class == "EHS")
						return false;

					if (ActiveLayout.OutDoor.Class == "CAC")
					{
						var CAC_IndoorUnit = ActiveLayout.InDoors.FirstOrDefault();
						if (CAC_IndoorUnit != null && CAC_IndoorUnit.heaterKit)
						{
							return false;	// ヒーターする場合
						}
					}
				}

				if (ActiveLayout != null && ActiveLayout.OutDoor is DvmERVGroup)
					return false;

				return true;
			}
			// Assigned values are discarded, because the result is always computed by the getter.
			set
			{
			}
		}

		/// <summary>
		/// 外部電源配線設定枝
		/// </summary>
		public bool InOutPowerConnect
		{
			// With no active layout, reads give false and writes are dropped.
			get { return ActiveLayout != null ? ActiveLayout.InOutPowerConnect : false; }
			set
			{
				if (ActiveLayout != null)
					ActiveLayout.InOutPowerConnect = value;
			}
		}

		/// <summary>
		/// 外部電源配線設定枝のタイプ
		/// </summary>
		public int InOutPowerConnectType
		{
			// Reads give 0 with no active layout, and writes are dropped.
			get { return ActiveLayout != null ? ActiveLayout.InOutPowerConnectType : 0; }
			set
			{
				if (ActiveLayout != null)
				{
					ActiveLayout.InOutPowerConnectType = value;
				}
			}
		}

		/// <summary>
		/// 電線の表示設定
		/// </summary>
		public bool ShowPowerCaps
		{
			get { return m_showPowerCaps; }
			set
			{
				// The flag lives on the service, not on a layout, so changing ActiveLayout leaves
				// it unchanged. Only the active layout is redrawn.
				m_showPowerCaps = value;
				if (ActiveLayout != null)
				{
					ActiveLayout.UpdateView();
				}
			}
		}

		/// <summary>
		/// GND結線の表示設定
		/// </summary>
		public bool ShowGNDLine
		{
			get { return m_showGNDLines; }
			set
			{
				// Unlike ShowPowerCaps, this flag is not restored by Reset.
				m_showGNDLines = value;
				if (ActiveLayout != null)
				{
					ActiveLayout.UpdateView();
				}
			}
		}

		bool m_showPowerCaps = true;
		bool m_showGNDLines = true;

		/// <summary>
		///	次に使う遠隔表示番号
		/// </summary>
		/// <returns></returns>
		public int GetNextRemoteSignNum()
		{
			// Scans every P_InDoor in every outdoor pipe document and takes the largest number
			// W_Remote.ReadPrefix gives from wrsign and wrsign2. A sign counts only when the
			// matching HasRemocon or HasRemocon2 flag is set. It then returns one more: prefixes 3
			// and 7 yield 8, and no signs at all yield 1, since num starts at 0.
			int num = 0;
			foreach(var doc in DVMService.Instance.OutDoorLayouts.Select(o_=>o_.PipeLayout.Document))
			{
				foreach(var p_InDoor in doc.Elements.OfType<Models.P_InDoor>())
				{
					if(p_InDoor.DvmInDoor.HasRemocon && !string.IsNullOrEmpty(p_InDoor.wrsign))
					{
						int wremno;
						Models.Wiring.W_Remote.ReadPrefix(p_InDoor.wrsign, out wremno);
						num = Math.Max(wremno, num);
					}
					if (p_InDoor.DvmInDoor.HasRemocon2 && !string.IsNullOrEmpty(p_InDoor.wrsign2))
					{
						int wremno;
						Models.Wiring.W_Remote.ReadPrefix(p_InDoor.wrsign2, out wremno);
						num = Math.Max(wremno, num);
					}
				}
			}
			num++;
			return num;
		}

		#endregion

		#region Public Methoeds

		/// <summary>
		/// 初期化
		/// </summary>
		public void Initialize()
		{
			// Does nothing until PipingService is initialized, so it must be called again after
			// that.
			if (!PipingService.Instance.IsInitialized)
				return;

			if (m_isInitialized) return;
			// The flag is set before Reset because Reset calls Initialize whenever the flag is
			// false; setting it first keeps the two from calling each other again.
			m_isInitialized = true;
			Reset();
		}

		/// <summary>
		/// リセット
		/// </summary>
		public void Reset()
		{
			// Before initialization, Reset only defers to Initialize, which itself does nothing
			// while PipingService is uninitialized.
			if (!m_isInitialized)
			{
				Initialize();
				return;
			}
			// Clearing the active layout first deactivates the old one and reports it before
			// listeners react to OutDoorListChanged.
			ActiveLayout = null;
			InOutPowerConnect = false;
			ShowPowerCaps = true;

			if (OutDoorListChanged != null) OutDoorListChanged();
			// Activates the first outdoor layout, or stays null when there are none.
			ActiveLayout = LayoutList.FirstOrDefault();
		}

		/// <summary>
		/// 配線図のレイアウトを返す
		/// </summary>
		/// <param name="document">配線図ドキュメント</param>
		/// <returns>レイアウト</returns>
		internal WireLayout GetLayout(Document document)
		{
			// Returns null when no layout's Document matches. The list is rebuilt on each call.
			return LayoutList.Where(o_ => o_.Document == document).FirstOrDefault();
		}

		#endregion
	}
}
