/*
 * Builds the wiring diagram for one outdoor unit from the piping layout held by OutDoorLayout.
 * Reset (or Reset_FJM for class "FJM") walks the pipe tree with CollectNodes into W_TreeItem
 * entries and reorders them with SortItems. It then clears the Document and, inside one
 * transaction, adds the outdoor node, power supplies, breakers, modules, controllers, indoor units
 * and their accessories, linking them through AddWire and AddPowerLine. The properties forward to
 * OutDoorLayout and to the current W_OutDoor node. Invalidate only sets a flag, and the rebuild
 * runs when IsActive next becomes true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

using Core.Documents;

using Elravex.DVM.Datas;
using Elravex.DVM.Models;
using Elravex.DVM.Services;
using Elravex.DVM.Models.Wiring;
using Elravex.DVM.Views;

namespace Elravex.DVM.Layouts
{
	public class WireLayout : LayoutBase
	{
		#region Private fields
		/// <summary>
		/// Source of every outdoor, indoor, module and material list read here, so it must be
		/// assigned before Reset or any forwarding property is used.
		/// </summary>
		private OutDoorLayout m_outDoorLayout = null;
		/// <summary>
		/// Set by Invalidate and cleared at the start of each reset, and the IsActive setter checks
		/// it to decide whether to rebuild.
		/// </summary>
		protected bool m_isInvalid = false;
		protected W_OutDoor m_outdoorNode;
		/// <summary>
		/// Used by ColumnCount only while no outdoor node exists, and this initial value does not
		/// pass through the clamping setter.
		/// </summary>
		protected int m_defaultColumnCount = WiringService.COLUMN_COUNT;
		protected string m_defaultInLeakageBreaker = StringService.TR("breaker");
		protected string m_defaultOutLeakageBreaker = StringService.TR("breaker");
		#endregion
		
		#region Public properties
		internal int DefaultColumnCount
		{
			get { return m_defaultColumnCount; }
			// Keeps the stored default within the service limits, so any value above
			// MAX_COLUMN_COUNT is stored as MAX_COLUMN_COUNT and any value below MIN_COLUMN_COUNT
			// as MIN_COLUMN_COUNT.
			set { m_defaultColumnCount = Math.Max(WiringService.MIN_COLUMN_COUNT, Math.Min(WiringService.MAX_COLUMN_COUNT, value)); }
		}
		
		internal string DefaultInLeakageBreaker
		{
			get { return m_defaultInLeakageBreaker; }
			set { m_defaultInLeakageBreaker = value; }
		}
		internal string DefaultOutLeakageBreaker
		{
			get { return m_defaultOutLeakageBreaker; }
			set { m_defaultOutLeakageBreaker = value; }
		}
		
		/// <summary>
		/// Reads through OutDoorLayout, so it throws NullReferenceException while OutDoorLayout is
		/// unset.
		/// </summary>
		public override DvmOutDoor OutDoor { get { return OutDoorLayout.OutDoor; } }
		public OutDoorLayout OutDoorLayout
		{
			get { return m_outDoorLayout; }
			internal set { m_outDoorLayout = value; }
		}
		public W_OutDoor OutDoorNode
		{
			// A disposed node is dropped from the field, so this read and every later one return
			// null until a new node is assigned.
			get { if(m_outdoorNode != null && m_outdoorNode.IsDisposed) m_outdoorNode = null; return m_outdoorNode; }
			set { m_outdoorNode = value; }
		}
		/// <summary>
		/// Scans Document.Elements in document order each time it is read and returns null when
		/// there is no module element.
		/// </summary>
		public W_OutDoorModule FirstModuleNode { get { return Document.Elements.Where(o_ => o_ is W_OutDoorModule).Cast<W_OutDoorModule>().FirstOrDefault(); } }
		public W_OutDoorModule LastModuleNode { get { return Document.Elements.Where(o_ => o_ is W_OutDoorModule).Cast<W_OutDoorModule>().LastOrDefault(); } }

		public int ColumnCount
		{
			// The live node wins, and DefaultColumnCount is only a fallback before the first
			// reset.
			get { if(OutDoorNode != null) return OutDoorNode.ColumnCount;  else return DefaultColumnCount; }
			set
			{
				// Only the default is clamped, and the node below receives value exactly as given,
				// inside its own transaction, before the view is refitted.
				DefaultColumnCount = value;
				
				if(OutDoorNode != null)
				{
					Document.BeginTransaction();
					OutDoorNode.ColumnCount = value;
					Document.EndTransaction();
				}
				ZoomFit();
			}
		}

		public string InLeakageBreaker
		{
			// Reads the node only, so this returns null before any reset even though a default
			// string exists.
			get { if(OutDoorNode == null) return null; else return OutDoorNode.InLeakageBreaker; }
			set
			{
				if(OutDoorNode != null) OutDoorNode.InLeakageBreaker = value;
				
				if(OutDoorNode != null)
				{
					Document.BeginTransaction();
					OutDoorNode.InLeakageBreaker = value;
					Document.EndTransaction();
				}

				// The notice depends only on comparing against the default, so it also appears
				// when no outdoor node exists.
				if(value != DefaultInLeakageBreaker) System.Windows.MessageBox.Show(StringService.TR("leakage breaker changed."));
			}
		}

		public string OutLeakageBreaker
		{
			get { if(OutDoorNode!=null) return OutDoorNode.OutLeakageBreaker; else return null; }
			set
			{
				if(OutDoorNode != null) OutDoorNode.OutLeakageBreaker = value;
				
				if(OutDoorNode != null)
				{
					Document.BeginTransaction();
					OutDoorNode.OutLeakageBreaker = value;
					Document.EndTransaction();
				}
				
				// Same rule as InLeakageBreaker: any value other than DefaultOutLeakageBreaker
				// shows the notice.
				if(value != DefaultOutLeakageBreaker) System.Windows.MessageBox.Show(StringService.TR("leakage breaker changed."));
			}
		}

		public bool IsInvalid { get { return m_isInvalid; } }
		/// <summary>
		/// False both when the module list is null and when it is empty.
		/// </summary>
		public bool HasModules{get{return Modules!=null && Modules.Count>0;}}
		public List<DvmMaterial> Materials { get { return OutDoorLayout.Materials; } }
		public virtual List<DvmInDoor> InDoors{get{return OutDoorLayout.InDoors;}}
		public List<DvmModule> Modules{get{return OutDoorLayout.Modules;}}
		public ImageSource ImageSource { get { return OutDoor.ImageSource; } }
		public string Label { get{ return OutDoor.Label; } }
		protected List<W_TreeItem> Items { get; set; }
		
		public override bool IsActive
		{
			get { return base.IsActive; }
			protected internal set
			{
				base.IsActive = value;
				// The rebuild is deferred to activation, so an inactive layout only records that
				// it is stale.
				if(value && m_isInvalid) Reset();
			}
		}

		/// <summary>
		/// Reads the connect type from WiringService.Instance, not from this layout's
		/// InOutPowerConnectType, and gives 3 only for FJM with type 1.
		/// </summary>
		public int PowerLineCount { get{ if(OutDoor.Class=="FJM" && WiringService.Instance.InOutPowerConnectType==1) return 3; return OutDoor.PowerLineCount; } }
		public int InDoorPowerLineCount
		{
			// Uses the first indoor unit's count and gives 0 when there are no indoor units.
			get { return InDoors.Select(o_ => o_.PowerLineCount).FirstOrDefault(); }
		}

		public bool HideInDoorPowerSupply
		{
			// True for CAC or FJM when the service connect type is 0 or 1, and false for every
			// other class.
			get
			{
				// 机台名称机型：CAC/FJM时、配线接続方式 機内電源のみ render when InOutPowerConnectType == 2
				if(WiringService.Instance.InOutPowerConnectType < 2 && (OutDoor.Class=="CAC" || OutDoor.Class=="FJM")) return true; else return false;
			}
		}

		public bool HideInDoorWire
		{
			// Narrower than HideInDoorPowerSupply, because it holds only when the service connect
			// type is exactly 1.
			get
			{
				// 机台名称机型：CAC/FJM時、配線接続方式 低圧一括配線 hide when InOutPowerConnectType == 1
				if(WiringService.Instance.InOutPowerConnectType == 1 && (OutDoor.Class=="CAC" || OutDoor.Class=="FJM")) return true; else return false;
			}
		}

		/// <summary> 配線接続方式 Wiring connection method =0:不要 未破壊  =1:不要 破壊 =2:必要 </summary>
		public int InOutPowerConnectType
		{
			// Class DVM or EHS always yields 0. For CAC with a heater kit on the first indoor unit
			// it yields 2 whatever is stored, so with stored 1 and heaterKit true the result is 2.
			// Otherwise the stored field is returned.
			get
			{
				if(OutDoor!=null && (OutDoor.Class=="DVM" || OutDoor.Class=="EHS")) return 0;
				// CAC時 InDoor Heater がある場合 2
				if(OutDoor!=null && OutDoor.Class=="CAC")
				{
					DvmInDoor dvm = InDoors.FirstOrDefault();
					if(dvm!=null && dvm.heaterKit) return 2;
				}
				return m_inOutPowerConnectType;
			}
			set
			{
				// The value is stored even when the getter will override it, and UpdateView
				// refreshes the display after each set.
				m_inOutPowerConnectType=value;
				
				UpdateView();
			}
		}

		/// <summary>UI uses 配線接続方式 Wiring connection method =0:不要 未破壊  =1:不要 破壊 =2:必要 変更不可 </summary>
		public bool InOutPowerConnect
		{
			get{
				if(OutDoor!=null && (OutDoor.Class=="DVM" || OutDoor.Class=="EHS")) return false;
				// Types 0 and 1 map to true and type 2 maps to false, after the class check above.
				return InOutPowerConnectType==0||InOutPowerConnectType==1;
			}
			set{
				// Setting true changes 2 into 1 and leaves 0 or 1 as they are, and setting false
				// forces 2. For CAC with a heater kit the getter still reports 2 after either set.
				if(value) { if(InOutPowerConnectType>1) InOutPowerConnectType=1; } else InOutPowerConnectType=2;
			}
		}
		public bool IsFJM { get { return (OutDoor.Class == "FJM"); } }
		public bool IsCAC { get { return (OutDoor.Class == "CAC"); } }
		/// <summary>
		/// Backing value for InOutPowerConnectType, starting at 0.
		/// </summary>
		private int m_inOutPowerConnectType=0;
		#endregion

		#region Constructors
		public WireLayout()
		{
			// The document is created here, and the view built in the CreateView callback is bound
			// to this same document.
			Document = DocumentService.NewDocument(OpenModes.New);
			CreateView(() =>
			{
				View = new WiringDiagramView();
				View.Document = Document;
			});
		}
		#endregion

		#region Methods
		/// <summary>
		/// Only marks the diagram stale, and the rebuild happens through the IsActive setter or an
		/// explicit Reset.
		/// </summary>
		public void Invalidate() { m_isInvalid = true; }
		
		internal void Initialize()
		{
			Reset();
		}
		
		public virtual void Reset()
		{
			// FJM layouts use the star-wired variant and skip the log and timing below.
			if(OutDoor.Class == "FJM") { Reset_FJM(); return;}
			LogService.WriteLog("WireLayout.Reset()");
			DateTime time = DateTime.Now;
			try
			{
				// Cleared before the rebuild, so an exception during the rebuild does not cause a
				// repeat rebuild on the next activation.
				m_isInvalid=false;
				Items = new List<W_TreeItem>();
				// The pipe layout's outdoor node is the root of the traversal, and its children
				// supply the P_ nodes that are linked to the new wiring nodes.
				P_OutDoor outDaoor = OutDoorLayout.PipeLayout.OutDoorNode;
				// Starts with a null parent, so indoor units reached before any controller become
				// top-level items.
				CollectNodes(outDaoor, null);			
				foreach(W_TreeItem item in Items)
				{
					var tree_item = item;
					// Each item orders its own children first, then SortItems reorders the
					// top-level list.
					tree_item.Sort();
				}
				SortItems();
				
				Document.Clear();
				Document.BeginTransaction();
				try
				{
					Dictionary<int, W_Node> node_cache = new Dictionary<int, W_Node>();

					//---OutDoor layout
					W_OutDoor outdoorNode = Document.AddElement<W_OutDoor>("OutDoor");
					// Assigned at once so that ColumnCount and the breaker properties read the new
					// node rather than a disposed one.
					OutDoorNode = outdoorNode;
					outdoorNode.DvmData = OutDoor;
					outdoorNode.P_Node = outDaoor;
					node_cache[OutDoor.Handle] = outdoorNode;
					
					//--OutdoorPowerSupply
					W_PowerSupply powerSupply = Document.AddElement<W_PowerSupply>("OutdoorPowerSupply");
					powerSupply.Power = OutDoor.POWER;

					//--IndoorPowerSupply
					W_PowerSupply inPowerSupply = Document.AddElement<W_PowerSupply>("IndoorPowerSupply");
					inPowerSupply.IsOutDoor = false;
					// Powered like the first indoor unit, or the default value of POWER's type
					// when there are no indoor units.
					inPowerSupply.Power = InDoors.Select(o_ => o_.POWER).FirstOrDefault();
					
					//--InDoorLeakageBreaker
					if(!OutDoorLayout.IsOnlyHydroHT)
					{
						W_LeakageBreaker inBreaker = inPowerSupply.AddChild<W_LeakageBreaker>();
						inBreaker.IsInDoor = true;
						AddPowerLine(inPowerSupply, inBreaker);
						// A null target gives an output line that ends at no node.
						AddPowerLine(inBreaker, null);
					}

					// Tail of the signal-wire chain, and each top-level item is wired from it in
					// turn.
					W_Node lastNode = outdoorNode;
					//--Module mode
					if(!OutDoorLayout.HasModules)
					{
						// Without modules a single breaker feeds the outdoor node directly.
						W_LeakageBreaker outBreaker = powerSupply.AddChild<W_LeakageBreaker>();
						AddPowerLine(powerSupply, outBreaker);
						AddPowerLine(outBreaker, outdoorNode);
					}
					else
					{
						// With modules the main breaker feeds one breaker per module, and each of
						// those feeds its own module node.
						W_LeakageBreaker outBreaker = powerSupply.AddChild<W_LeakageBreaker>();
						AddPowerLine(powerSupply, outBreaker);

						List<DvmModule> modules = OutDoorLayout.Modules;
						W_OutDoorModule previewNode=null;
						W_OutDoorModule lastModuleNode=null;
						foreach(var module in modules)
						{
							W_OutDoorModule module_nod = outdoorNode.AddChild<W_OutDoorModule>(module);
							// Matched by reference to the module's DvmData, and null when the pipe
							// layout has no such module node.
							module_nod.P_Node = outDaoor.Children.OfType<P_OutDoorModule>().Where(o_ => o_.DvmData==module).FirstOrDefault();
							// The ?? operator assigns only once, so this ends up holding the first
							// module. With modules A, B, C it holds A.
							lastModuleNode=lastModuleNode??module_nod;
							
							node_cache[module.Handle] = module_nod;
							{
								W_LeakageBreaker moduleLeakageBreaker = outBreaker.AddChild<W_LeakageBreaker>();
								moduleLeakageBreaker.Power=module_nod.Power;
								AddPowerLine(moduleLeakageBreaker, module_nod);
								
								// nodeはbreakerと直列に変更する。
								AddPowerLine(outBreaker, moduleLeakageBreaker);
							}
							
							// Wires run from each module back to the one before it, so A, B, C
							// give the wires B to A and C to B.
							if(previewNode!=null) AddWire(module_nod, previewNode);
							previewNode = module_nod;
						}
						// The indoor and controller chain therefore starts at the first module
						// node.
						lastNode = lastModuleNode;
					}
					
					W_Node node = null;
					foreach(W_TreeItem treeItem in Items)
					{
						// Controllers become W_Material nodes under the outdoor node, and the
						// indoor units collected below them hang from that material node.
						if(treeItem.Node is P_Material)
						{
							DvmData materialDvm = treeItem.Node.DvmData;

							W_Material materialNode = outdoorNode.AddChild<W_Material>(materialDvm);
							var mcu=treeItem.Node as P_MCU;
							// Non-MCU materials such as EEV kits always count as non-type-2.
							var isType2MCU = (mcu!=null?mcu.DvmMaterial.isType2MCU:false);
							
							materialNode.P_Node = treeItem.Node as P_Node;
							node = materialNode;
							node_cache[materialDvm.Handle] = materialNode;
							
							// Attach indoors
							foreach(var item in treeItem.Children.Where(o_ => o_.Node is P_InDoor))
							{
								W_InDoor indoorNode = AddInDoor(materialNode, item.Node.DvmData);
								indoorNode.P_Node = item.Node as P_Node;
								
								AddWire(materialNode, indoorNode);
								
								if(!isType2MCU)
								{
									// Type-2 MCUs do not power their indoor units directly, and
									// get their own breaker below.
									AddPowerLine(materialNode, indoorNode);
								}
								
								AddRemote(indoorNode);
								AddHeaterKit(indoorNode, inPowerSupply);
								AddMTFC_WIFI(indoorNode, inPowerSupply);
							}
							
							if(isType2MCU)
							{
								W_LeakageBreaker outBreaker = materialNode.AddChild<W_LeakageBreaker>();
								outBreaker.MCU = materialNode;
								AddPowerLine(materialNode, outBreaker);
								// The type-2 breaker's output line has no target node.
								AddPowerLine(outBreaker, null);
							}
						}
						else if(treeItem.Node is P_InDoor)
						{
							P_InDoor pNode = treeItem.Node as P_InDoor;
							W_InDoor indoorNode = AddInDoor(outdoorNode, treeItem.Node.DvmData);
							indoorNode.P_Node = treeItem.Node as P_Node;
							node=indoorNode;
							// A single-port EEV kit is not a tree item, so when the indoor unit's
							// pipe parent is one, the kit is recorded on the indoor node instead.
							P_EEVKit eevKit = pNode.Parent is P_Pipe ? ((pNode.Parent as P_Pipe).Parent) as P_EEVKit : null;
							if(eevKit!=null){
								indoorNode.OnePortEEVKit = eevKit.DvmMaterial;
								indoorNode.OnePortEEVKitModel = eevKit.Model;
							}
							
							AddRemote(indoorNode);
							AddHeaterKit(indoorNode, inPowerSupply);
							AddMTFC_WIFI(indoorNode, inPowerSupply);
						}
						
						// Builds a daisy chain. With no modules and items M1 then I1, the wires
						// are outdoor to M1 and M1 to I1.
						AddWire(lastNode, node);
						lastNode = node;
					}
					// mcu_nod addressのNullは数字を振る
                    List<W_Material> mcu_nod_list= Document.AllElements.OfType<W_Material>().Where(o_ => (o_.P_Node is P_MCU) || (o_.P_Node is P_EEVKit) ).ToList();
					// Adr maxのMCUに足して増加する。
                    W_Material last=mcu_nod_list.OrderBy(o_ => (o_.Address)).LastOrDefault();
                    // A negative address counts as unassigned. With addresses 3, -1, 5, -1 the
                    // maximum is 5, so the two unassigned nodes get 6 and 7 in list order. If
                    // every address is -1, numbering starts at 0.
                    int mcu_address_max = last!=null?last.Address:-1;
                    for(int i=0;i<mcu_nod_list.Count;i++){
                    	if(mcu_nod_list[i].Address<0) mcu_nod_list[i].Address=++mcu_address_max;
                    }
                    
                    #region Set 配管記号 W_InDoor.wrsign
                    {
	                    // Selects HT indoor units, plus HE indoor units only when the outdoor
	                    // class is EHS.
	                    Func<W_InDoor,bool> where_wrsign = o_ => {
	                    	return o_.DvmInDoor.idMode=="HT" || (OutDoor.Class=="EHS"&& o_.DvmInDoor.idMode=="HE");
	                    };
	                    var all_indoor_list = Document.AllElements.OfType<W_InDoor>();
	                    // Groups are numbered in ascending power-line-count order. Power line
	                    // counts 2, 3, 2 give group 1 (two units with count 2) and group 2 (one
	                    // unit with count 3).
	                    var inDoorList = all_indoor_list.Where(where_wrsign)
	                    	.GroupBy(x => x.DvmInDoor.PowerLineCount)
	                    	.OrderBy(x => x.Key).ToList();
	                    // 配管記号 =A ～
	                    int indoor_wrsign_no=0;
	                    foreach(IGrouping<int, W_InDoor> group in inDoorList)
	                    {
	                    	indoor_wrsign_no++;
	                    	// The numbered name keeps each group's supply distinct from the plain
	                    	// "IndoorPowerSupply" added earlier.
	                    	W_PowerSupply inPowerSupplyMulti = Document.AddElement<W_PowerSupply>("IndoorPowerSupply"+indoor_wrsign_no);
	                    	inPowerSupplyMulti.IsOutDoor = false;
	                    	// flag HT loop Branching
	                    	inPowerSupplyMulti.HT_NUMBER = indoor_wrsign_no;
	                    	// Each group's supply is powered like the first indoor unit in that
	                    	// group.
	                    	inPowerSupplyMulti.Power = (group.Select(o_ => o_.DvmInDoor.POWER)).FirstOrDefault();
		    				//--IndoorBreaker
		        			W_LeakageBreaker inBreaker = inPowerSupplyMulti.AddChild<W_LeakageBreaker>();
		        			// flag HT loop Branching
		        			inBreaker.HT_NUMBER = indoor_wrsign_no;
		        			inBreaker.IsInDoor = true;
	                    	foreach(W_InDoor indoorNode in group){
		                    	indoorNode.HT_NUMBER = indoor_wrsign_no;
		                    	// EHS HE
		                    	if(OutDoor.Class=="EHS"&& indoorNode.DvmInDoor.idMode=="HE"){
		                    		// EHS HE units are powered from the group breaker rather than
		                    		// through a link.
		                    		AddPowerLine(inBreaker, indoorNode);
		                    	} else {
		    						//--AddWire
			                    	W_LeakageBreakerLink inBreakerLink = inPowerSupplyMulti.AddChild<W_LeakageBreakerLink>();
			                    	// flag HT loop Branching
			                    	inBreakerLink.HT_NUMBER = indoor_wrsign_no;
									inBreakerLink.IsInDoor = true;
									// Addﾗｲﾝのｸﾞﾙｰﾌﾟを機内Breakerに変更
					                inBreakerLink.InDoor = indoorNode;
		                    		// Every other unit in the group gets its own link, so the
		                    		// power path runs from supply to link to indoor unit.
		                    		AddPowerLine(inPowerSupplyMulti, inBreakerLink);
			                    	AddPowerLine(inBreakerLink, indoorNode);
		                    	}
		                    }
	                    }
                    }
                    #endregion
                    
    				// Runs after every remote has been added, so all signs are reset together.
    				UpdateRemoteSign();
    				
					// On an exception the error is logged and the transaction aborted, and the
					// undo history is cleared either way.
					Document.EndTransaction();
				}
				catch(Exception tex)
				{
					DVMService.Instance.WriteException(tex);
					Document.AbortTransaction();
				}
				finally	{ Document.ClearUndoStack(); }
				
				// The change notification and refit also run when the transaction was aborted.
				InvokeDocumentChanged();
				ZoomFit();
				
				InvokePropertyChanged("Label");
			}
			catch(Exception ex)	{ DVMService.Instance.WriteException(ex); }
			finally { LogService.AppendLog("WireLayout.Reset() "+(DateTime.Now-time)); } 
		} 
		
		/// <summary> FJM 標準配線 </summary>
		public void Reset_FJM()
		{
			LogService.WriteLog("WireLayout.Reset()");
			DateTime time = DateTime.Now;
			try
			{
				// Follows the same steps as Reset up to the item loop. From there each controller
				// and each top-level indoor unit is wired and powered straight from the outdoor
				// node, and only HT units are grouped.
				m_isInvalid=false;
				Items = new List<W_TreeItem>();
				P_OutDoor outDaoor = OutDoorLayout.PipeLayout.OutDoorNode;
				CollectNodes(outDaoor, null);			
				foreach(W_TreeItem item in Items)
				{
					var tree_item = item;
					tree_item.Sort();
				}
				SortItems();
				
				Document.Clear();
				Document.BeginTransaction();
				try
				{
					Dictionary<int, W_Node> node_cache = new Dictionary<int, W_Node>();

					//---OutDoor layout
					W_OutDoor outdoorNode = Document.AddElement<W_OutDoor>("OutDoor");
					OutDoorNode = outdoorNode;
					outdoorNode.DvmData = OutDoor;
					outdoorNode.P_Node = outDaoor;
					node_cache[OutDoor.Handle] = outdoorNode;
					
					//--OutdoorPowerSupply
					W_PowerSupply powerSupply = Document.AddElement<W_PowerSupply>("OutdoorPowerSupply");
					powerSupply.Power = OutDoor.POWER;

					//--IndoorPowerSupply
					W_PowerSupply inPowerSupply = Document.AddElement<W_PowerSupply>("IndoorPowerSupply");
					inPowerSupply.IsOutDoor = false;
					inPowerSupply.Power = InDoors.Select(o_ => o_.POWER).FirstOrDefault();
					
					//--InDoorLeakageBreaker
					if(!OutDoorLayout.IsOnlyHydroHT)
					{
						W_LeakageBreaker inBreaker = inPowerSupply.AddChild<W_LeakageBreaker>();
						inBreaker.IsInDoor = true;
						AddPowerLine(inPowerSupply, inBreaker);
						AddPowerLine(inBreaker, null);
					}

					W_Node lastNode = outdoorNode;
					//--Module mode
					if(!OutDoorLayout.HasModules)
					{
						W_LeakageBreaker outBreaker = powerSupply.AddChild<W_LeakageBreaker>();
						AddPowerLine(powerSupply, outBreaker);
						AddPowerLine(outBreaker, outdoorNode);
					}
					else
					{
						W_LeakageBreaker outBreaker = powerSupply.AddChild<W_LeakageBreaker>();
						AddPowerLine(powerSupply, outBreaker);

						List<DvmModule> modules = OutDoorLayout.Modules;
						W_OutDoorModule previewNode=null;
						W_OutDoorModule lastModuleNode=null;
						foreach(var module in modules)
						{
							W_OutDoorModule module_nod = outdoorNode.AddChild<W_OutDoorModule>(module);
							module_nod.P_Node = outDaoor.Children.OfType<P_OutDoorModule>().Where(o_ => o_.DvmData==module).FirstOrDefault();
							lastModuleNode=lastModuleNode??module_nod;
							
							node_cache[module.Handle] = module_nod;
							{
								W_LeakageBreaker moduleLeakageBreaker = outBreaker.AddChild<W_LeakageBreaker>();
								moduleLeakageBreaker.Power=module_nod.Power;
								AddPowerLine(moduleLeakageBreaker, module_nod);
								
								// nodeはbreakerと直列に変更する。
								AddPowerLine(outBreaker, moduleLeakageBreaker);
							}
							
							if(previewNode!=null) AddWire(module_nod, previewNode);
							previewNode = module_nod;
						}
						lastNode = lastModuleNode;
					}
					
					W_Node node = null;
					foreach(W_TreeItem treeItem in Items)
					{
						if(treeItem.Node is P_Material)
						{
							DvmData materialDvm = treeItem.Node.DvmData;

							W_Material materialNode = outdoorNode.AddChild<W_Material>(materialDvm);
							var mcu=treeItem.Node as P_MCU;
							var isType2MCU = (mcu!=null?mcu.DvmMaterial.isType2MCU:false);
							
							materialNode.P_Node = treeItem.Node as P_Node;
							node = materialNode;
							node_cache[materialDvm.Handle] = materialNode;
							
							// Attach indoors
							foreach(var item in treeItem.Children.Where(o_ => o_.Node is P_InDoor))
							{
								W_InDoor indoorNode = AddInDoor(materialNode, item.Node.DvmData);
								indoorNode.P_Node = item.Node as P_Node;
								
								AddWire(materialNode, indoorNode);
								
								if(!isType2MCU)
								{
									AddPowerLine(materialNode, indoorNode);
								}
								
								AddRemote(indoorNode);
								AddHeaterKit(indoorNode, inPowerSupply);
								AddMTFC_WIFI(indoorNode, inPowerSupply);
							}
							
							if(isType2MCU)
							{
								W_LeakageBreaker outBreaker = materialNode.AddChild<W_LeakageBreaker>();
								outBreaker.MCU = materialNode;
								AddPowerLine(materialNode, outBreaker);
								AddPowerLine(outBreaker, null);
							}
							
							// Besides the chain to its own indoor units, each controller gets its
							// own wire and power line from the outdoor node.
							AddWire(outdoorNode, materialNode);
							
							AddPowerLine(outdoorNode, materialNode);
						}
						else if(treeItem.Node is P_InDoor)
						{
							P_InDoor pNode = treeItem.Node as P_InDoor;
							W_InDoor indoorNode = AddInDoor(outdoorNode, treeItem.Node.DvmData);
							indoorNode.P_Node = treeItem.Node as P_Node;
							node=indoorNode;
							P_EEVKit eevKit = pNode.Parent is P_Pipe ? ((pNode.Parent as P_Pipe).Parent) as P_EEVKit : null;
							if(eevKit!=null){
								indoorNode.OnePortEEVKit = eevKit.DvmMaterial;
								indoorNode.OnePortEEVKitModel = eevKit.Model;
							}
							
							AddRemote(indoorNode);
							AddHeaterKit(indoorNode, inPowerSupply);
							AddMTFC_WIFI(indoorNode, inPowerSupply);
						}
						
						// Star connection from the outdoor unit for each top-level indoor. Controllers
						// are connected in their own branch above.
						if(!(treeItem.Node is P_Material))
						{
							AddWire(outdoorNode, node);
							
							AddPowerLine(outdoorNode, node);
						}
						
						lastNode = node;
					}
					// mcu_nod addressのNullは数字を振る
                    List<W_Material> mcu_nod_list= Document.AllElements.OfType<W_Material>().Where(o_ => o_.P_Node is P_MCU || (o_.P_Node is P_EEVKit) ).ToList();
					// Adr maxのMCUに足して増加する。
                    W_Material last=mcu_nod_list.OrderBy(o_ => (o_.Address)).LastOrDefault();
                    int mcu_address_max = last!=null?last.Address:-1;
                    for(int i=0;i<mcu_nod_list.Count;i++){
                    	if(mcu_nod_list[i].Address<0) mcu_nod_list[i].Address=++mcu_address_max;
                    }
                    
                    #region Set 配管記号 W_InDoor.wrsign FJM
                    {
	                    var all_indoor_list = Document.AllElements.OfType<W_InDoor>();
	                    // Only idMode HT is grouped here, whatever the outdoor class, so HE units
	                    // get no numbered supply.
	                    var inDoorList = all_indoor_list.Where(o_ => o_.DvmInDoor.idMode=="HT")
	                    	.GroupBy(x => x.DvmInDoor.PowerLineCount)
	                    	.OrderBy(x => x.Key).ToList();
	                    // 配管記号 =A ～
	                    int indoor_wrsign_no=0;
	                    foreach(IGrouping<int, W_InDoor> group in inDoorList)
	                    {
	                    	indoor_wrsign_no++;
	                    	
	                    	W_PowerSupply inPowerSupplyMulti = Document.AddElement<W_PowerSupply>("IndoorPowerSupply"+indoor_wrsign_no);
	                    	inPowerSupplyMulti.IsOutDoor = false;
	                    	// flag HT loop Branching
	                    	inPowerSupplyMulti.HT_NUMBER = indoor_wrsign_no;
	                    	inPowerSupplyMulti.Power = group.Select(o_ => o_.DvmInDoor.POWER).FirstOrDefault();
	                    	
	                    	//--AddBreaker_Poewer
		        			W_LeakageBreaker inBreaker = inPowerSupplyMulti.AddChild<W_LeakageBreaker>();
		        			// flag HT loop Branching
		        			inBreaker.HT_NUMBER = indoor_wrsign_no;
		        			inBreaker.IsInDoor = true;
	                    	// Every grouped unit is powered through its own link, and the group
	                    	// breaker gets no power lines.
	                    	foreach(W_InDoor indoorNode in group){
		                    	indoorNode.HT_NUMBER = indoor_wrsign_no;
		                    	//--AddWire
		                    	W_LeakageBreakerLink inBreakerLink = inPowerSupplyMulti.AddChild<W_LeakageBreakerLink>();
		                    	// flag HT loop Branching
		                    	inBreakerLink.HT_NUMBER = indoor_wrsign_no;
								inBreakerLink.IsInDoor = true;
								// Addﾗｲﾝのｸﾞﾙｰﾌﾟを機内Breakerに変更
				                inBreakerLink.InDoor = indoorNode;
		                    	AddPowerLine(inPowerSupplyMulti, inBreakerLink);
		                    	AddPowerLine(inBreakerLink, indoorNode);
		                    }
	                    }
                    }
                    #endregion
    				UpdateRemoteSign();
    				
					Document.EndTransaction();
				}
				catch(Exception tex)
				{
					DVMService.Instance.WriteException(tex);
					Document.AbortTransaction();
				}
				finally	{ Document.ClearUndoStack(); }
				
				InvokeDocumentChanged();
				ZoomFit();
				
				InvokePropertyChanged("Label");
			}
			catch(Exception ex)	{ DVMService.Instance.WriteException(ex); }
			finally { LogService.AppendLog("WireLayout.Reset() "+(DateTime.Now-time)); } 
		}
		
		private void UpdateRemoteSign()
		{
			// Collects the remotes into an array before calling ResetSign on each one.
			W_Remote[] remotes = Document.AllElements.OfType<W_Remote>().ToArray();
			foreach(W_Remote remote in remotes){
				remote.ResetSign();
			}
		}
		
		/// <summary>
		/// Adds up to two remotes per indoor unit, plus two W_RemoteR nodes that every indoor unit
		/// gets.
		/// </summary>
		protected void AddRemote(W_InDoor indor_nod)
		{
			W_Remote remote1 = null;
			W_Remote remote2 = null;

			if(indor_nod.DvmInDoor.HasRemocon)
			{
				remote1 = indor_nod.AddChild<W_Remote>();
				remote1.Name = "Remote";
				remote1.wrgrp=indor_nod.DvmInDoor.ID+"_1";
				remote1.wrclass=indor_nod.DvmInDoor.wrclass;
				remote1.wrsign=indor_nod.wrsign;
				// A remote whose indoor unit has no sign falls back to "R".
				if(string.IsNullOrEmpty(remote1.wrsign)) remote1.wrsign="R";
				AddWire(indor_nod, remote1);
				AddPowerLine(indor_nod, remote1);
			}
			if(indor_nod.DvmInDoor.HasRemocon2)
			{
				remote2 = indor_nod.AddChild<W_Remote>();
				remote2.Name = "Remote2";
				remote2.wrgrp=indor_nod.DvmInDoor.ID+"_2";
				remote2.wrclass=indor_nod.DvmInDoor.wr2class;
				remote2.wrsign=indor_nod.wrsign2;
				if(string.IsNullOrEmpty(remote2.wrsign)) remote2.wrsign="R";
				// When the unit has a first remote, the second remote is chained from it rather
				// than from the indoor unit.
				if(remote1 == null)
				{
					AddWire(indor_nod, remote2);
					AddPowerLine(indor_nod, remote2);
				}
				else
				{
					AddWire(remote1, remote2);
					AddPowerLine(remote1, remote2);
				}
			}
			
			// The master and slave roles are set only when both remotes exist and wrmaster is 0.
			if(indor_nod.wrmaster==0 && remote1 != null && remote2 != null)
			{
				remote1.IsMaster = true;
				remote2.IsSlave = true;
			}
			
			// Both W_RemoteR nodes are created even when the unit has no remotes, and each links
			// to its matching remote only when that remote exists.
			W_RemoteR m_remoteR = indor_nod.AddChild<W_RemoteR>();
			m_remoteR.num=1;
			W_RemoteR m_remoteR2 = indor_nod.AddChild<W_RemoteR>();
			m_remoteR2.num=2;
			
			{
				AddWire(indor_nod, m_remoteR);
				AddPowerLine(indor_nod, m_remoteR);
				AddWire(indor_nod, m_remoteR2);
				AddPowerLine(indor_nod, m_remoteR2);
			}
			if(remote1 != null)
			{
				m_remoteR.Remote=remote1;
			}
			if(remote2 != null)
			{
				m_remoteR2.Remote=remote2;
			}
		}
		protected void AddMTFC_WIFI(W_InDoor indor_nod, W_PowerSupply inPowerSupply)
		{
			W_MTFC m_mtfc = null;
			W_WIFI m_wifi = null;
			if(indor_nod.DvmInDoor.HasMTFC)
			{
				m_mtfc = indor_nod.AddChild<W_MTFC>();
				m_mtfc.Name = "MTFC";
				AddPowerLine(indor_nod, m_mtfc);
				//PowerSupply→MTFC（配線なし電源線として接続）
				W_LeakageBreaker breaker=inPowerSupply.Children.OfType<W_LeakageBreaker>().FirstOrDefault();
				AddPowerLine(breaker, m_mtfc);
			}
			if(indor_nod.DvmInDoor.HasWIFI)
			{
				m_wifi = indor_nod.AddChild<W_WIFI>();
				m_wifi.Name = "WIFI";
				// WIFI gets both a signal wire and a power line from its indoor unit.
				AddWire(indor_nod, m_wifi);
				AddPowerLine(indor_nod, m_wifi);
			}
		}
		protected void AddHeaterKit(W_InDoor indor_nod, W_PowerSupply inPowerSupply)
		{
			// CAC units never receive a heater link here.
			if(IsCAC) return;
			if(indor_nod.DvmInDoor.heaterKit)
			{
				// The heater path runs from the supply through a dedicated link to the indoor
				// unit, separate from the supply's breaker.
				W_LeakageBreakerLink inBreakerLink = inPowerSupply.AddChild<W_LeakageBreakerLink>();
				inBreakerLink.IsInDoor = true;
                // Addﾗｲﾝのｸﾞﾙｰﾌﾟを機内Breakerに変更
				inBreakerLink.InDoor = indor_nod;
				AddPowerLine(inPowerSupply, inBreakerLink);
				AddPowerLine(inBreakerLink, indor_nod);
			}
		}
		
		/// <summary>
		/// MCUs and EEV kits with more than one port become top-level items that gather the indoor
		/// units below them. Single-port kits pass their parent through unchanged. Indoor units are
		/// leaves, so their children are not visited.
		/// </summary>
		protected void CollectNodes(Node node, W_TreeItem prent_tree_item)
		{
			W_TreeItem tree_item;
			// Add node with eevkit with more than 1 EEV
			if(node is P_MCU || node is P_EEVKit)
			{
				if(!(node is P_EEVKit) || (node as P_EEVKit).PortCount>1)
				{
					tree_item = new W_TreeItem(node);
					Items.Add(tree_item);
					foreach(var child in node.Children)	CollectNodes(child, tree_item);
				}
				else
				{
					// A single-port kit is skipped, so an indoor unit beneath it attaches to
					// whatever item was current above the kit.
					foreach(var child in node.Children)	CollectNodes(child, prent_tree_item);
				}
			}
			else if(node is P_InDoor)
			{
				tree_item = new W_TreeItem(node);
				if(prent_tree_item != null) prent_tree_item.Children.Add(tree_item);
				else Items.Add(tree_item);
			}
			else if(node != null)
			{
				// Joints and heads end a controller's scope for this subtree, so in MCU, Joint,
				// InDoor the indoor unit becomes top-level.
				if(node is P_Joint || node is P_Head) prent_tree_item = null;
				foreach(var child in node.Children) CollectNodes(child, prent_tree_item);
			}
		}
		protected W_PowerLine AddPowerLine(W_Node from, W_Node to = null)
		{
			// Lines are added without a name, and a null target gives an open-ended line.
			W_PowerLine line = Document.AddElement<W_PowerLine>(null);
			line.From = from;
			line.To = to;
			return line;
		}
		
		protected W_Wire AddWire(W_Node from, W_Node to)
		{
			W_Wire line = Document.AddElement<W_Wire>(null);
			line.From = from;
			line.To = to;
			return line;
		}
		/// <summary> 室内機ノードを追加する </summary>
		protected virtual W_InDoor AddInDoor(W_Node parent, DvmData dvmData)
		{
			// Virtual so that derived layouts can change how indoor nodes are created.
			return parent.AddChild<W_InDoor>(dvmData);
		}
		/// <summary>
		/// Moves top-level HE and HT indoor items to the end and keeps their relative order.
		/// [I1(HT), M1, I2] becomes [M1, I2, I1].
		/// </summary>
		private void SortItems()
		{
			if(Items == null || Items.Count <=0) return;
			List<W_TreeItem> indoor_items = new List<W_TreeItem>();
			for(int i = 0; i < Items.Count; i++)
			{
				if(Items[i].Node is P_InDoor)
				{
					var item = Items[i].Node as P_InDoor;
					if(item.DvmInDoor.idMode == "HE" || item.DvmInDoor.idMode == "HT") indoor_items.Add(Items[i]);
				}
			}
			// Returns early when nothing needs moving.
			if(!(indoor_items.Count > 0)) return;
			foreach(var item in indoor_items)
			{
				Items.Remove(item);
				// Each item is unique in Items, so the remove and add pair moves exactly one entry
				// to the end.
				Items.Add(item);
			}
		}
		#endregion
	}
}
