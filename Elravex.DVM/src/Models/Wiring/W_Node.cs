/*
 * Links a wiring-layout node to its matching piping-layout node and keeps their descriptions in
 * step. Assigning P_Node sets the back link on that node and copies its desc here. Later edits to
 * desc here are pushed back through OnParameterChanged. Model comes from the linked node whenever
 * one exists. W_PowerLine stores its two end nodes as element IDs in Params and looks them up on
 * each read.
 */
using System.Windows;
using Elravex.DVM.Layouts;
using System.Collections.Generic;
using Core.Documents;
using Elravex.DVM.Services;
using Elravex.DVM.Datas;

namespace Elravex.DVM.Models.Wiring {
	[XElement]
	public class W_Node : Node {
		/// <summary>
		/// Backing field for P_Node; the getter clears it once the linked node is disposed, so
		/// callers get null rather than a dead node.
		/// </summary>
		protected P_Node m_p_node;

		/// <summary>
		/// Reached through WireLayout and its outdoor layout's pipe layout.
		/// </summary>
		public Document Pipe_Document => WireLayout.OutDoorLayout.PipeLayout.Document;
		public WireLayout WireLayout { 
			// Looked up from WiringService by this node's Document on every read; nothing is
			// cached.
			get { return WiringService.Instance.GetLayout(Document); }
		}

		public DvmOutDoor DvmOutDoor {
			get { 
				if (WireLayout != null) return WireLayout.OutDoor;
				else return null;
			}
		}

		public virtual P_Node P_Node {
			get {
				if (m_p_node != null && m_p_node.IsDisposed) m_p_node = null;
				return m_p_node;
			}
			set {
				m_p_node = value;
				if (value != null) {
					// Back link plus a copy of desc, so both sides start with the same
					// description.
					value.W_Node = this;
					desc = value.desc;
				}
			}
		}

		public override string Model {
			get {
				// Assigning Model only changes this node's own value, which stays hidden while a
				// linked piping node exists.
				if (P_Node != null) return P_Node.Model;
				else return base.Model;
			}
			set {
				base.Model = value;
			}
		}

		public string desc { get { return Params.GetString("desc"); } set { Params.SetString("desc", value); } }

		public override List<XProperty> GetXProperties() {
			// Empty list, so this node offers no editable properties.
			return new List<XProperty>();
		}
		protected override void OnParameterChanged(Parameter pram) {
			if (pram.Name == "desc") {
				// Keeps the linked piping node's description equal to this one after a desc edit.
				if (P_Node != null) P_Node.desc = desc;
			}

			base.OnParameterChanged(pram);
		}
	}



	[XElement]
	public class W_PowerLine : W_Node {
		public override string Label { get { return "Power line".TR(); } }

		public W_Node From {
			get { 
				// Ends are stored as element IDs and resolved through ElementTable on each get;
				// setting null stores ID 0.
				var id = Params.GetElementRef("From");
				return ElementTable.GetElement<W_Node>(id);
			}
			set { Params.SetElementRef("From", value?.ID ?? 0); }
		}
		public W_Node To {
			get { 
				var id = Params.GetElementRef("To");
				return ElementTable.GetElement<W_Node>(id);
			}
			set {
				Params.SetElementRef("To", value?.ID ?? 0);
			}
		}
	}
}
