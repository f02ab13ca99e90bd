/*
 * Models an MCU or HRC unit in a pipe layout. It sums the capacities of the indoor units below it
 * and decides whether an indoor may be added to or moved onto an output port. The limits come from
 * the material's CapFrom, CapTo, Cap2Port and CapTot. An indoor whose capacity reaches Cap2Port
 * occupies two adjacent ports: the indoor hangs on the first pipe, and the partner pipe's To
 * points at that same node. The Add and Move methods run their Can check first, show a message box
 * on failure, and then replace blank nodes with indoors. Update2PortPipes rebuilds the two-port
 * sharing after changes, and AddInDoors may switch to a material with more ports so that more
 * indoors fit.
 */
using Core.Documents;
using Elravex.DVM.Datas;
using Elravex.DVM.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace Elravex.DVM.Models
{
	/// <summary>
	/// MCU 및 HRC 유닛에 대응되는 클래스
	/// </summary>
	[XElement]
	public class P_MCU : P_Material
	{
		public int Address { get; set; }

		/// <summary>
		/// 칠러 유닛에 표시될 라벨 텍스트
		/// </summary>
		public override string Label
		{
			get
			{
				// P_HRC does not override this, so HRC units show the same label.
				return "MCU".TR();
			}
		}

		/// <summary>
		/// MCU 의 높이 값은 하위의 Indoor 높이와 같게 설정한다.
		/// </summary>
		public override double Height
		{
			get
			{
				// Uses a depth-first search in child order, so the first indoor reached sets the
				// height. With no indoor below, the base height is used.
				var firstIndoor = GetFirstIndoor(this);
				if (firstIndoor != null) return firstIndoor.Height;
				return base.Height;
			}
		}

		/// <summary>
		/// 이름 파라메터 이름
		/// </summary>
		public string MCUName
		{
			// Name is passed to GetString as the fallback when the "Name" parameter is not set.
			get { return Params.GetString("Name", Name); }
			set { Params.SetString("Name", value); }
		}

		public P_MCU()
		{
			Address = -1;
		}

		/// <summary>
		/// 하위 노드들에 포함된 첫번째 P_InDoor 객체를 찾는다.
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		private P_InDoor GetFirstIndoor(Node node)
		{
			// Checks the node itself before its children, giving a pre-order search that stops at
			// the first match.
			if (node is P_InDoor) return node as P_InDoor;
			foreach (var child in node.Children)
			{
				var i = GetFirstIndoor(child);
				if (i != null) return i;
			}
			return null;
		}

		public override List<XProperty> GetXProperties()
		{
			var list = base.GetXProperties();
			// Only the name is editable, routed through MCUName. Model and EEVKit are read-only
			// values taken from the material.
			var property1 = new XStringProperty
			{
				Category = "Property",
				Label = "Name".TR(),
				IsReadOnly = false,
				Source = this,
				SourceProperty = "Name",
				GetValue = (src) => MCUName,
				SetValue = (src, val) => MCUName = val,				
			};
			var property2 = new XStringProperty
			{
				Category = "Property",
				Label = "Model".TR(),
				IsReadOnly = true,
				GetValue = (src) => DvmMaterial.Model
			};
			var propertyEevKit = new XBoolProperty
			{
				Category = "Property",
				Label = "EEVKit".TR(),
				IsReadOnly = true,
				GetValue = (src) => DvmMaterial.EEVKit
			};
			list.Add(property1);
			list.Add(property2);
			list.Add(propertyEevKit);
			return list;
		}

		protected override void OnParameterChanged(Parameter pram)
		{
			base.OnParameterChanged(pram);
		}

		public override void ClearAfterSystemCheck()
		{
		}

		/// <summary>
		/// 하위 indoor 유닛 용량의 합을 구한다.
		/// </summary>
		public double TotalIndoorsCCaps
		{
			get
			{
				// Counts every P_InDoor in the subtree, including ones nested below joints or
				// kits, so the sum is 0 when there are none.
				var list = new List<P_InDoor>();
				GetChildIndoors(this, list);
				return list.Sum(o_ => o_.CCap);
			}
		}

		private List<P_InDoor> GetChildIndoors(Node node)
		{
			var indoors = new List<P_InDoor>();
			GetChildIndoors(node, indoors);
			return indoors;
		}

		private void GetChildIndoors(Node node, List<P_InDoor> indoors)
		{
			// Keeps descending even below an indoor, so indoors nested under another indoor are
			// also collected.
			if (node is P_InDoor) indoors.Add(node as P_InDoor);
			foreach (var child in node.Children)
			{
				GetChildIndoors(child, indoors);
			}
		}
		
		private void GetChildIndoors(Node node,List<DvmInDoor> indoors)
		{
			// Same traversal as the P_InDoor overload, but collects each indoor's DvmInDoor data
			// instead of the node.
			if (node is P_InDoor)
			{
				var indoor = node as P_InDoor;
				indoors.Add(indoor.DvmInDoor);
			}
			foreach (var child in node.Children)
			{
				GetChildIndoors(child, indoors);
			}
		}

		public bool CanAddIndoor_old(DvmInDoor indoor, ref int portNum, out int portCount)
		{
			// When all four limits are zero, no checks are made. Otherwise the capacity must
			// satisfy from < cap <= to, and sum + cap must not exceed tot. A two-port indoor needs
			// an even port below the last one whose next pipe ends at a blank; for example, port 2
			// of 8 needs OutputPipes[2].NextPipe.To to be blank.
			portCount = 1;
			var from = DvmMaterial.CapFrom;
			var to = DvmMaterial.CapTo;
			var port2 = DvmMaterial.Cap2Port;
			var tot = DvmMaterial.CapTot;
			var sum = TotalIndoorsCCaps;

			//한계 용량 검사를 하지 않는다.
			if (from == 0 && to == 0 && port2 == 0 && tot == 0)
			{
				return true;
			}
			else if (indoor.CCap <= from || to < indoor.CCap) return false;
			else if (tot < sum + indoor.CCap) return false;
			else
			{
				portCount = 1;
				if (port2 <= indoor.CCap)
				{
					portCount = 2;
					if (portNum % 2 == 0 && portNum < PortCount - 1)
					{
						var next = OutputPipes[portNum];
						if (next.NextPipe != null && next.NextPipe.To is P_BlankNode) return true;
					}
					return false;
				}
				else return true;
			}
		}
		public bool CanMoveIndoor_old(P_InDoor indoor, ref int portNum, out int portCount)
		{
			portCount = 1;
			var from = DvmMaterial.CapFrom;
			var to = DvmMaterial.CapTo;
			var port2 = DvmMaterial.Cap2Port;
			var tot = DvmMaterial.CapTot;
			var sum = TotalIndoorsCCaps;
			var cap = indoor.DvmInDoor.CCap;
			// If the indoor already sits under this MCU, its own capacity is removed from the sum
			// so that it is not counted twice.
			if (indoor.IsAncestor(this)) 
			{
				sum -= cap;
			}

			//한계 용량 검사를 하지 않는다.
			if (from == 0 && to == 0 && port2 == 0 && tot == 0)
			{
				return true;
			}
			else if (cap <= from || to < cap) return false;
			else if (tot < sum + cap) return false;
			else
			{
				portCount = 1;
				if (port2 <= cap)
				{
					portCount = 2;
					if (portNum % 2 == 0 && portNum < PortCount - 1)
					{
						var next = OutputPipes[portNum];
						if (next.NextPipe.To is P_BlankNode) return true;
					}
					return false;
				}
				else return true;
			}
		}

		public P_InDoor AddIndoor_old(DvmInDoor indoor, P_Node target, int portNum)
		{
			int portCount;
			// Validates with CanAddIndoor, which uses the from <= cap < to range, not the one in
			// CanAddIndoor_old.
			if (CanAddIndoor(indoor, ref portNum, out portCount) == false)
			{
				MessageBox.Show("can't connect indoors".TR());
				return null;
			}

			var input1 = target.InputPipe;
			var blank1 = target as P_BlankNode;

			if (input1 == null || blank1 == null ) return null;
			
			// Both the two-port and one-port branches put the indoor on the target blank's pipe.
			// The two-port branch then makes port portNum + 1 share that indoor.
			if (portCount == 2)
			{
				//portCount 가 2 이면 input1 은 portNum == 0 임
				var output1 = OutputPipes[portNum];
				var output2 = OutputPipes[portNum + 1];
				blank1.Parent = null;
				var indoor1 = input1.AddInDoor(indoor);
				blank1.Delete();

				//기존 second pipe 의 next node(blank 나 indoor 같은)를 삭제
				var n1 = output2.To;
				if (n1 != null)
				{
					n1.Parent = null;
					n1.Delete();
				}

				//second pipe 를 2 port 용으로 바꿈.
				output2.To = output1.To;

				return indoor1;
			}
			else
			{
				blank1.Parent = null;
				var indoor1 = input1.AddInDoor(indoor);
				blank1.Delete();
				return indoor1;
			}
		}

		public bool CanAddIndoor(DvmInDoor indoor, ref int portNum, out int portCount)
		{
			portCount = 1;
			var from = DvmMaterial.CapFrom;
			var to = DvmMaterial.CapTo;
			var port2 = DvmMaterial.Cap2Port;
			var tot = DvmMaterial.CapTot;
			var sum = TotalIndoorsCCaps;
			// A CapFrom above zero switches on fixed pairing: an even port pairs with the next one
			// and an odd port with the previous one. Otherwise either neighbour may be the
			// partner.
			var __isFirstMCU = from > 0;

			//한계 용량 검사를 하지 않는다.
			if (from == 0 && to == 0 && port2 == 0 && tot == 0)
			{
				// The capacity must satisfy from <= cap < to, and the running total must stay
				// within tot. For example, with tot 40, sum 30 and cap 12, the total is 42, so the
				// indoor is rejected.
				return true;
			}
			else if (indoor.CCap < from || to <= indoor.CCap) return false;
			else if (tot < sum + indoor.CCap) return false;
			else
			{
				portCount = 1;
				// Any indoor at or above Cap2Port needs two ports. portNum must be a valid output
				// index, because OutputPipes is indexed without a range check.
				if (port2 <= indoor.CCap)
				{
					portCount = 2;
					var next = OutputPipes[portNum];
					bool __tf = false;

					if (!__isFirstMCU)
					{
						if (next.NextPipe != null && next.NextPipe.To is P_BlankNode) __tf = true;
						if (next.PrevPipe != null && next.PrevPipe.To is P_BlankNode) __tf = true;
					}
					else
					{
						// With fixed pairing, port 3 is accepted only when port 2's pipe ends at a
						// blank, and port 2 only when port 3's pipe does.
						if (portNum % 2 == 0)
						{
							__tf = (next.NextPipe != null && next.NextPipe.To is P_BlankNode);
						}
						else
						{
							__tf = (next.PrevPipe != null && next.PrevPipe.To is P_BlankNode);
						}
					}
					
					return __tf;
				}
				else return true;
			}
		}
		public bool CanMoveIndoor(P_InDoor indoor, ref int portNum, out int portCount)
		{
			portCount = 1;
			var from = DvmMaterial.CapFrom;
			var to = DvmMaterial.CapTo;
			var port2 = DvmMaterial.Cap2Port;
			var tot = DvmMaterial.CapTot;
			var __isFirstMCU = from > 0;
			var sum = TotalIndoorsCCaps;
			var cap = indoor.DvmInDoor.CCap;
			// Removes the indoor's own capacity when it is already below this MCU, so that moving
			// it within the same unit does not exceed tot.
			if (indoor.IsAncestor(this))
			{
				sum -= cap;
			}

			//한계 용량 검사를 하지 않는다.
			if (from == 0 && to == 0 && port2 == 0 && tot == 0)
			{
				return true;
			}
			else if (cap < from || to <= cap) return false;
			else if (tot < sum + cap) return false;
			else
			{
				portCount = 1;
				if (port2 <= cap)
				{
					portCount = 2;
					var next = OutputPipes[portNum];
					var __tf = false;

					if (!__isFirstMCU)
					{
						// Without fixed pairing, a neighbour that still holds this same indoor,
						// matched by DvmID, counts as free just like a blank.
						if (next.NextPipe != null &&
							(next.NextPipe.To is P_BlankNode || next.NextPipe.To.DvmID == indoor.DvmID)) __tf = true;

						if (next.PrevPipe != null &&
							(next.PrevPipe.To is P_BlankNode || next.PrevPipe.To.DvmID == indoor.DvmID)) __tf = true;
					}
					else
					{
						if (portNum % 2 == 0)
						{
							__tf = (next.NextPipe != null && (next.NextPipe.To is P_BlankNode));
						}
						else
						{
							__tf = (next.PrevPipe != null && (next.PrevPipe.To is P_BlankNode));
						}
					}
					return __tf;
				}
				else return true;
			}
		}
		public P_InDoor AddIndoor(DvmInDoor indoor, P_Node target, int portNum)
		{
			int portCount;
			if (CanAddIndoor(indoor, ref portNum, out portCount) == false)
			{
				MessageBox.Show("can't connect indoors".TR());
				return null;
			}

			var input1 = target.InputPipe;
			var blank1 = target as P_BlankNode;

			if (input1 == null || blank1 == null) return null;

			if (portCount == 2)
			{
				var isFirstMCU = DvmMaterial.CapFrom > 0;
				var outputs = OutputPipes;
				P_Pipe output1 = null, output2 = null;

				// Without fixed pairing, the next pipe is preferred as the partner. If only the
				// previous pipe is blank, the pair shifts down: the indoor goes on the previous
				// pipe, and that pipe's blank becomes the one to replace.
				if (!isFirstMCU)
				{
					var p_ = input1.PrevPipe != null && input1.PrevPipe.To is P_BlankNode;
					var n_ = input1.NextPipe != null && input1.NextPipe.To is P_BlankNode;
					
					if (n_)
					{
						output1 = input1;
						output2 = input1.NextPipe;
					}
					else if (p_)
					{
						output1 = input1.PrevPipe;
						output2 = input1;
						blank1 = input1.PrevPipe.To as P_BlankNode;
					}
				}
				else
				{
					// With fixed pairing, an even port is the first of its pair and an odd port is
					// the second. In the odd case, the blank on the previous pipe is replaced.
					if (portNum % 2 == 0)
					{
						output1 = input1;
						if (input1.NextPipe != null && input1.NextPipe.To is P_BlankNode) output2 = input1.NextPipe;
					}
					else
					{
						if (input1.PrevPipe != null && input1.PrevPipe.To is P_BlankNode) output1 = input1.PrevPipe;
						output2 = input1;
						blank1 = input1.PrevPipe.To as P_BlankNode;
					}
				}

				
				// The indoor always attaches to the first pipe of the pair. The second pipe's old
				// node is deleted, and its To is set to the same indoor.
				input1 = output1;
				blank1.Parent = null;
				var indoor1 = input1.AddInDoor(indoor);
				blank1.Delete();

				//기존 second pipe 의 next node(blank 나 indoor 같은)를 삭제
				var n1 = output2.To;
				if (n1 != null)
				{
					n1.Parent = null;
					n1.Delete();
				}
				
				//second pipe 를 2 port 용으로 바꿈.
				output2.To = output1.To;

				return indoor1;
			}
			else
			{
				// One-port case: the target blank on its own pipe is swapped for the new indoor.
				blank1.Parent = null;
				var indoor1 = input1.AddInDoor(indoor);
				blank1.Delete();
				return indoor1;
			}
		}

		/// <summary>
		/// 수동 모드의 2 port 전환 가능 여부 검사, 2 port 는 차단기를 제외하고 마지막 포트를 사용하기는 여부
		/// </summary>
		/// <param name="indoor"></param>
		/// <returns></returns>
		public bool MakeManual2Port(P_InDoor indoor)
		{
			// The partner port is p1 + 1 for an even p1 and p1 - 1 for an odd one. For example, 5
			// pairs with 4, and 6 pairs with 7, provided 7 is below PortCount. No capacity check
			// is made here; the only requirement is that the partner pipe ends at a blank.
			var input = indoor.InputPipe;
			if (input == null) return false;

			var p1 = input.PortIndex;
			var p2 = p1 % 2 == 0 ? p1 + 1 : p1 - 1;
			if (!(p2 < PortCount)) return false;

			var output1 = OutputPipes[p1];
			var output2 = OutputPipes[p2];
			var blank1 = output2.To;
			if (!(blank1 is P_BlankNode))
			{
				return false;
			}
			// The flag marks the pairing as user-made, so the reset pass in Update2PortPipes
			// leaves it in place.
			indoor.Manual2Port = true;

			blank1.Parent = null;
			blank1.Delete();
			output2.To = indoor;

			return true;
		}

		/// <summary>
		/// 수동 모드 의 2 port 전환 취소, 상위 차단기 기준으로 2port 전환 여부 검색하지 않는다.
		/// </summary>
		/// <param name="indoor"></param>
		/// <returns></returns>
		public bool CancelManual2Port(P_InDoor indoor)
		{
			// Only pairings made manually are undone. The partner pipe gets a new blank only if it
			// still points at this indoor, but the flag is cleared either way.
			if (indoor.Manual2Port == false) return false;

			var input = indoor.InputPipe;
			if (input == null) return false;

			var p1 = input.PortIndex;
			var p2 = p1 % 2 == 0 ? p1 + 1 : p1 - 1;
			
			var output1 = OutputPipes[p1];
			var output2 = OutputPipes[p2];
			if (output2.To == indoor)
			{
				output2.To = null;
				output2.AddBlankNode();
			}

			indoor.Manual2Port = false;
			return true;
		}

		/// <summary>
		/// Cap2Port is not compared here: the indoor is always treated as taking two ports. An even
		/// port needs a blank on the next pipe and must not be the last port; an odd port needs a
		/// blank on the previous pipe.
		/// </summary>
		public bool CanAddManual2PortIndoor(DvmInDoor indoor, ref int portNum)
		{
			var from = DvmMaterial.CapFrom;
			var to = DvmMaterial.CapTo;
			var port2 = DvmMaterial.Cap2Port;
			var tot = DvmMaterial.CapTot;
			var sum = TotalIndoorsCCaps;

			//한계 용량 검사를 하지 않는다.
			if (from == 0 && to == 0 && port2 == 0 && tot == 0)
			{
				return true;
			}
			else if (indoor.CCap < from || to <= indoor.CCap) return false;
			else if (tot < sum + indoor.CCap) return false;
			else
			{
				P_Pipe next;
				
				if (portNum % 2 == 0 && portNum < PortCount - 1)
				{
					next = OutputPipes[portNum];
					if (next.NextPipe != null && next.NextPipe.To is P_BlankNode) return true;
				}
				else if (portNum % 2 == 1)
				{
					next = OutputPipes[portNum];
					if (next.PrevPipe != null && next.PrevPipe.To is P_BlankNode) return true;
				}
				
				return false;
			}
		}

		public bool CanMoveManual2PortIndoor(P_InDoor indoor, ref int portNum)
		{
			var from = DvmMaterial.CapFrom;
			var to = DvmMaterial.CapTo;
			var port2 = DvmMaterial.Cap2Port;
			var tot = DvmMaterial.CapTot;
			var sum = TotalIndoorsCCaps;
			var cap = indoor.DvmInDoor.CCap;
			// As in CanMoveIndoor, an indoor already under this MCU is taken out of the sum before
			// the total check.
			if (indoor.IsAncestor(this))
			{
				sum -= cap;
			}

			// As in CanAddManual2PortIndoor, the limits are not checked when all four are
			// zero.
			if (from == 0 && to == 0 && port2 == 0 && tot == 0) return true;
			else if (cap < from || to <= cap) return false;
			else if (tot < sum + cap) return false;
			else 
			{
				P_Pipe next;
				if (portNum % 2 == 0 && portNum < PortCount - 1)
				{
					next = OutputPipes[portNum];
					if (next.NextPipe.To is P_BlankNode) return true;
				}
				else if (portNum % 2 == 1)
				{
					next = OutputPipes[portNum];
					if (next.PrevPipe.To is P_BlankNode) return true;
				}
				return false;
			}
		}
		public P_InDoor AddManual2PortIndoor(DvmInDoor indoor, P_Node target, int portNum)
		{
			if (CanAddManual2PortIndoor(indoor, ref portNum) == false)
			{
				MessageBox.Show("can't connect indoors".TR());
				return null;
			}

			var input1 = target.InputPipe;
			var blank1 = target as P_BlankNode;

			//2 port 두번째 포트에 추가 하면 첫번째 포트에 추가 하도록함
			if (portNum % 2 == 1)
			{
				// A drop on the second port of a pair is redirected to the first one. For example,
				// port 3 becomes port 2, and port 2's pipe and blank become the input and target.
				portNum -= 1;
				input1 = input1.PrevPipe;
				target = input1.To;
				blank1 = target as P_BlankNode;
			}
			if (input1 == null || blank1 == null) return null;

			var output1 = OutputPipes[portNum];
			var output2 = OutputPipes[portNum + 1];
			blank1.Parent = null;
			var indoor1 = input1.AddInDoor(indoor);
			// Setting the flag here lets MoveIndoor route this indoor to MoveManual2PortIndoor,
			// and lets Update2PortPipes keep its pairing.
			indoor1.Manual2Port = true;
			blank1.Delete();

			//기존 second pipe 의 next node(blank 나 indoor 같은)를 삭제
			var n1 = output2.To;
			if (n1 != null)
			{
				n1.Parent = null;
				n1.Delete();
			}

			//second pipe 를 2 port 용으로 바꿈.
			output2.To = output1.To;

			return indoor1;
		}

		public bool MoveManual2PortIndoor(P_InDoor indoor, P_Node target, int portNum)
		{
			if (CanMoveManual2PortIndoor(indoor, ref portNum) == false)
			{
				MessageBox.Show("can't connect indoors".TR());
				return false;
			}

			var dvmInDoor = indoor.DvmInDoor;
			var pInput = indoor.InputPipe;
			if (pInput.Parent is P_EEVKit)
			{
				var p2 = pInput;
				var eev = pInput.Parent as P_EEVKit;
				// If the indoor is the only output of an EEV kit, the kit and its output pipe are
				// removed as well. The blank then goes on the kit's input pipe.
				if (eev.OutputPipeCount == 1)
				{
					pInput = eev.InputPipe;
					eev.Delete();
					p2.Delete();
				}
			}

			//제거 되는 indoor 의 위치에 blank node 를 삽입
			var newBlank = pInput.AddBlankNode();
			// The vacated pipe is pointed at the new blank before the indoor is deleted, so the
			// pipe keeps a node.
			pInput.To = newBlank;
			indoor.Delete();

			AddManual2PortIndoor(dvmInDoor, target, portNum);
		
			// Rebuilds the port sharing after the indoor has been placed again.
			Update2PortPipes();

			return true;
		}
		public bool MoveIndoor(P_InDoor indoor, P_Node target, int portNum)
		{
			// Manually paired indoors bypass the Cap2Port-based check and use the manual two-port
			// path.
			if (indoor.Manual2Port)
			{
				return MoveManual2PortIndoor(indoor, target, portNum);
			}

			int portCount;
			if (CanMoveIndoor(indoor, ref portNum, out portCount) == false)
			{
				MessageBox.Show("can't connect indoors".TR());
				return false;
			}
			
			var dvmInDoor = indoor.DvmInDoor;
			var pInput = indoor.InputPipe;
			if (pInput.Parent is P_EEVKit)
			{
				var p2 = pInput;
				var eev = pInput.Parent as P_EEVKit;
				if (eev.OutputPipeCount == 1)
				{
					pInput = eev.InputPipe;
					eev.Delete();
					p2.Delete();
				}
			}

			//제거 되는 indoor 의 위치에 blank node 를 삽입
			var newBlank = pInput.AddBlankNode();
			pInput.To = newBlank;
			indoor.Delete();
			// Runs the reset pass between removal and re-adding, so that a partner pipe whose To
			// is no longer under this MCU gets a blank before AddIndoor looks at neighbouring
			// blanks.
			Update2PortPipes();
			
			AddIndoor(dvmInDoor, target, portNum);
			Update2PortPipes();

			

			return true;
		}

		public override List<P_InDoor> AddInDoors(List<DvmInDoor> dvmInDoors)
		{
			var mcuOutputs = OutputPipes;
			var mat = DvmMaterial;
			var totCCap = TotalIndoorsCCaps;
			var currentPort = DvmMaterial.PortCount;

			#region 2 Port 를 수용하는 기존 material 의 마지막 포트 pipe
			// New indoors start one port past the last output that is not blank. For example,
			// outputs [indoor, blank, indoor, blank] give start port 3, and all-blank outputs give
			// 0.
			var last2PortFirstPipe = mcuOutputs.Where(o_ => !(o_.To is P_BlankNode)).LastOrDefault();
			int currentPortNum = last2PortFirstPipe == null ? 0 : mcuOutputs.IndexOf(last2PortFirstPipe) + 1;
			#endregion

			int countConnected = 0;

			//먼저 자기자신의 material에 등록할 수 있는 so 를 구한다.
			var firstList = mat.MCU_GetMaxConnectableIndoors(dvmInDoors, totCCap, currentPortNum, out countConnected);

			//주어진 material 다음으로 포트 수가 큰 material 들에 대하여 반복한다.
			foreach (var material in PipeLayout.Materials.Where(o_ =>
				o_.Type == DvmMaterial.Type &&
				o_.mcuConnection == DvmMaterial.mcuConnection &&
				o_.isType2MCU == DvmMaterial.isType2MCU &&
				currentPort < o_.PortCount
				).OrderBy(o_ => o_.PortCount))
			{
				// bach(홍체) 는 hrc 를 가질 수 없다
				var indoors = new List<DvmInDoor>();
				// Candidates share the current material's Type, mcuConnection and isType2MCU and
				// have more ports. They are tried in rising port count, and any candidate that
				// cannot accept the indoors already attached is skipped.
				GetChildIndoors(this, indoors);
				// if (bach에 indoors 를 추가할 수 없으면) continue;
				if (!material.IsMCUAccept(indoors)) continue;

				//다음으로 큰 material 에 대하여 수용할 수 있는 so 를 모두 구하고,
				//지금까지의 나온 list 보다 갯수가 많으면 list 를 갱신한다.
				int countConnected2 = 0;
				var secondList = material.MCU_GetMaxConnectableIndoors(dvmInDoors, totCCap, currentPortNum, out countConnected2);
				// A candidate replaces the current choice only when it fits strictly more indoors,
				// so on a tie the material with fewer ports is kept.
				if (secondList.Count > firstList.Count)
				{
					firstList = secondList;
					mat = material;
				}
			}

			//이전의 mat 에 비하여 바뀐 mat 이 존재하는 검사하여 갱신한다.
			if (mat != DvmMaterial)
			{
				// The unit switches material only when a larger one was chosen.
				DvmData = mat;
			}

			//현재 포트 갯수보다 material 에
			//설정된 포트 갯수가 크면 그 차이 만큼 blank node 추가
			for (int i = OutputPipeCount; i < mat.PortCount; i++)
			{
				// Adds blanks until the output count reaches the chosen material's port count, so
				// that every port index used below exists.
				AddBlankNode();
			}

			var results = new List<P_InDoor>();
			var output = OutputPipes;
			foreach (var dvmInDoor in firstList)
			{
				int portC;
				mat.IsMCUAccept(dvmInDoor, out portC);
				// A two-port indoor cannot start on an odd port. For example, with currentPortNum
				// 3 and portC 2, the indoor goes on port 4 and the next one starts at 6.
				if (portC == 2 && currentPortNum % 2 == 1) currentPortNum++;

				// AddIndoor checks each indoor again and returns null when it refuses one, so the
				// results list can contain nulls.
				results.Add(AddIndoor(dvmInDoor, output[currentPortNum].To, currentPortNum));
				currentPortNum += portC;
			}

			return results;
		}

		/// <summary>
		/// parent 하위 indoor 유닛 용량의 합을 구한다.
		/// </summary>
		/// <param name="parent"></param>
		/// <returns></returns>
		internal double GetIndoorCapSum(P_Node parent)
		{
			var child_indoors = new List<P_InDoor>();
			GetChildIndoors(parent, child_indoors);
			return child_indoors.Sum(o_ => o_.CCap);
		}

		/// <summary>
		/// 현재 설정 , 갯수에 맞게 2port 형태로 설정
		/// 
		/// mcu
		///  - indoor
		///  - xxx node
		///  - xxx node
		///  - xxx node
		///  - xxx node
		///  
		/// 이 경우 port number를 0 -> 1 -> 2 -> 3 으로 배정하여, 2port 용량에 맞게 2port material 을 배정한다.
		/// 2port로 선택되어 있는 indoor 를 child(odu) 로 가지는 node가 있을시 해당 node와 인접 lopp를 2port로 설정              
		/// </summary>
		public void Update2PortPipes()
		{
			// True only when the direct children of both pipes are all blanks or indoors; pipes
			// with no children also pass.
			Func<P_Pipe, P_Pipe, bool> returnTrueWhenOnlyHasBlankNodeOrIndoorNode =
				(p1_, p2_) =>
				{
					foreach (var child in p1_.Children)
					{
						if (child is P_BlankNode || child is P_InDoor) { }
						else return false;
					}
					foreach (var child in p2_.Children)
					{
						if (child is P_BlankNode || child is P_InDoor) { }
						else return false;
					}
					return true;
				};;
			
			// First pass: a pipe gets a fresh blank when its To is null or not under this MCU. It
			// also gets one when its To belongs to another pipe but differs from the previous
			// pipe's To, or when it is the second pipe of a pair whose first pipe holds no
			// indoors.
			foreach(var output in OutputPipes)
			{
				bool reset_portpipe_child = false;
				var output2 = output;
				
				if (output2.To == null || !output2.To.IsAncestor(this))
				{
					reset_portpipe_child = true;
				}
				else if (output2.To.Parent != output2)
				{
					var prev_ = output2.PrevPipe;
					if (output2.To != prev_.To) reset_portpipe_child = true;
				}
				if (output2.Is2PortSecond)
				{
					var prev_ = output2.PrevPipe;
					var indoors = GetChildIndoors(prev_);
					int portNum = GetPortNum(output2);
					
					if(indoors.Count == 0)
					{
						reset_portpipe_child = true;
					}
				}
				
				if (reset_portpipe_child)
				{
					var blank = output2.AddBlankNode();
					output2.To = blank;
				}
				
			}
			
			// Second pass: each odd port is paired with the previous even one. The total indoor
			// capacity under the even pipe decides whether the pair is shared.
			foreach (var output in OutputPipes)
			{
				var output2 = output;
				int portNum = GetPortNum(output2);
				if (portNum % 2 == 0) continue;

				var prev = output2.PrevPipe;
				// Pairs where either pipe holds something other than a blank or an indoor, such as
				// a joint, are left unchanged.
				if (returnTrueWhenOnlyHasBlankNodeOrIndoorNode(output2, prev) == false) continue;

				var cap = GetIndoorCapSum(prev);
				int portCount = 0;
				if (DvmMaterial.IsMCUAccept(cap, out portCount) == false) continue;

				if (portCount == 2)
				{
					//2 port 형태로 설정, 개별 인도어 또는 3way 배관 용량의 상위 MATERIAL 변경은 하지 않는다
					
					if (output2.To != prev.To)
					{
						// The odd pipe's blank is deleted and the pipe is set to share the even
						// pipe's node.
						if (output2.To is P_BlankNode) output2.To.Delete();
						output2.To = prev.To;
					}
				}
				else
				{
					//1 port 형태로 설정, user 가 2port 형태로 설정한 배관을 지워버리지 않도록 한다.
					if (output2.To == prev.To)
					{
						// A pair the user made manually is kept even when the capacity alone would
						// need only one port.
						var indoor_ = output2.To as P_InDoor;
						if (indoor_ != null && indoor_.Manual2Port) continue;
						var b_ = output2.AddBlankNode();
						output2.To = b_;
					}
				}
			}
		}

		/// <summary>
		/// mat 가 포트 1 개를 차지하는 mcu material 들에게 설치 가능한 지 검사.
		/// </summary>
		/// <param name="mat"></param>
		/// <returns></returns>
		internal bool Check2PortAcceptable(P_Material mat)
		{
			// A material with no indoors below it can always be installed. Otherwise its indoor
			// capacity must be accepted by this unit's material, a two-port result is refused on
			// an odd port, and the total limit must hold.
			var child_indoors = new List<P_InDoor>();
			GetChildIndoors(mat, child_indoors);
			if (child_indoors.Count == 0) return true;

			var cap = GetIndoorCapSum(mat);
			var first = GetFirstIndoor(mat);
			int portCount = 0;
			if (DvmMaterial.IsMCUAccept(cap, out portCount) == false) return false;


			if (portCount == 2 && GetPortNum(mat) % 2 == 1) return false;
			if (CheckCapacity() == false) return false;

			return true;
		}

		public bool CheckCapacity()
		{
			var from = DvmMaterial.CapFrom;
			var to = DvmMaterial.CapTo;
			var port2 = DvmMaterial.Cap2Port;
			var tot = DvmMaterial.CapTot;
			var sum = TotalIndoorsCCaps;
			
			// Only CapTot is enforced. Unlike the Can methods, a CapTot of zero is not skipped, so
			// any indoor capacity above zero makes this return false.
			if (tot < sum) return false;
			return true;
		}

		public bool CheckCapacity(P_Joint joint)
		{
			var from = DvmMaterial.CapFrom;
			var to = DvmMaterial.CapTo;
			var port2 = DvmMaterial.Cap2Port;
			var tot = DvmMaterial.CapTot;
			var sum = TotalIndoorsCCaps;

			if (tot < sum) return false;
			
			// A null joint skips the per-branch check. Otherwise, the capacity of the indoors
			// under the joint must not exceed Cap2Port.
			if (joint != null)
			{
				var child_indoor = GetChildIndoors(joint);
				sum = child_indoor.Sum(o_ => o_.CCap);
				if (port2 < sum) return false;
			}
			return true;
		}
	}
}
