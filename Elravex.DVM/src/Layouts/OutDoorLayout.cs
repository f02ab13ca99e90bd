/*
 * Holds one outdoor unit's connection data: the outdoor, its modules, indoors and materials read
 * from connection XML, and the pipe and wire layouts that belong to it. SetConnection rebuilds
 * everything and registers each object in the handle table that GetDvmData reads. UpdateConnection
 * first parses into temporary, unregistered objects and compares them with the current ones. Only
 * when they differ does it save the piping layout, call SetConnection, and read the piping back.
 */
using Core.Documents;
using Elravex.DVM.Datas;
using Elravex.DVM.Models;
using Elravex.DVM.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Elravex.DVM.Layouts
{
	public class OutDoorLayout
	{
		#region members

		/// <summary>
		/// Highest loaded ID, never below 500000; set only by UpdateLastDvmID.
		/// </summary>
		protected int m_lastDvmID;
		protected List<DvmModule> m_modules;
		protected List<DvmInDoor> m_inDoors;
		protected List<DvmMaterial> m_materials;
		/// <summary>
		/// Maps each registered object's Handle to the object, and a repeated handle keeps the last
		/// one. Cleared at the start of every SetConnection.
		/// </summary>
		protected Dictionary<int, DvmData> m_dvmHandleTable = new();

		#endregion

		#region Properties
		public string Name { get; protected set; }
		public PipeLayout PipeLayout { get; protected set; }
		public WireLayout WireLayout { get; protected set; }
		public DvmOutDoor OutDoor { get; protected set; }

		/// <summary>
		/// Like InDoors and Materials, the getter creates an empty list on first read, so it never
		/// returns null, even after null is assigned.
		/// </summary>
		public List<DvmModule> Modules
		{
			get
			{
				if (m_modules == null) m_modules = new List<DvmModule>();
				return m_modules;
			}
			protected set { m_modules = value;} 
		}

		public List<DvmInDoor> InDoors
		{
			get
			{
				if (m_inDoors == null) m_inDoors = new List<DvmInDoor>();
				return m_inDoors;
			}
			protected set { m_inDoors = value; }
		}

		public List<DvmMaterial> Materials
		{
			get
			{
				if (m_materials == null) m_materials = new List<DvmMaterial>();
				return m_materials;
			}
			protected set { m_materials = value; }
		}

		/// <summary>
		/// Filters the pipe layout's document on every read into a new list, so adding to the
		/// result leaves the document unchanged.
		/// </summary>
		public List<P_MCU> MCUs
        {
            get
            {
				return PipeLayout.Document.Elements.Where(o_=>o_ is P_MCU).Cast<P_MCU>().ToList();
            }
        }
		public bool HasModules => Modules != null && Modules.Count > 0;
		public int LastDvmID => m_lastDvmID;

		public bool IsFJM => OutDoor.Class == "FJM";
		public bool IsCAC => OutDoor.Class == "CAC";
        public bool IsDVM => OutDoor.Class == "DVM" || OutDoor.Class == "EHS";
		/// <summary>
		/// False when the field was never set. True for an empty list, since zero HT indoors equals
		/// zero indoors.
		/// </summary>
		public bool IsOnlyHydroHT
		{
			get
			{
				if (m_inDoors == null) return false;

				var htIndrs = m_inDoors.Where(_i => _i.idMode == "HT");
				int nHtCount = htIndrs.Count();

				return nHtCount == m_inDoors.Count;
			}
		}
		#endregion

		#region Constructor

		public OutDoorLayout(string name)
        {
			Name = name;
			PipeLayout = new PipeLayout { OutDoorLayout = this};
			WireLayout = new WireLayout { OutDoorLayout = this};
		}

		#endregion

		#region DvmData

		/// <summary>
		/// 요청된 핸들의 Dvm객체를 반환.
		/// </summary>
		/// <param name="handle">dvm 객체의 핸들</param>
		/// <returns></returns>
		public DvmData GetDvmData(int handle)
        {
			if (!m_dvmHandleTable.ContainsKey(handle)) return null;
			return m_dvmHandleTable[handle];
		}

		#endregion

		#region XML

		public void SetConnection(string xmlConnection)
		{
			// Malformed XML throws here, outside the try block of the overload below, so the
			// caller gets the exception.
			var x_connection = XElement.Parse(xmlConnection);
			SetConnection(x_connection);
		}

		/// <summary>
		/// OutDoor may be null. Its ID is part of the list when an outdoor is loaded.
		/// </summary>
		protected virtual void UpdateLastDvmID()
		{
			// Sorting puts the largest ID last. Example: IDs 12 and 500742 give 500742; IDs 3 and
			// 7, or no objects, give 500000.
			var list = new List<int>();
			if (OutDoor != null) list.Add(OutDoor.ID);
			if (Modules != null) list.AddRange(Modules.Select(o_ => o_.ID));
			if (InDoors != null) list.AddRange(InDoors.Select(o_ => o_.ID));
			if (Materials != null) list.AddRange(Materials.Select(o_ => o_.ID));
			list.Sort();

			m_lastDvmID = Math.Max(500000, list.LastOrDefault());
		}

		internal virtual void SetConnection(XElement xconnection)
		{
			LogService.WriteLog("SetConnection");
			var startTime = DateTime.Now;

			try
			{
				// Everything is cleared first, so XML without an outdoor element leaves an empty
				// layout with OutDoor null.
				m_dvmHandleTable.Clear();
				OutDoor = null;
				Modules = new List<DvmModule>();
				Materials = new List<DvmMaterial>();
				InDoors = new List<DvmInDoor>();

				var x_outDoor = xconnection.Elements().Where(o_ => o_.Name.LocalName == "outdoor").FirstOrDefault();
				if (x_outDoor != null)
				{
					OutDoor = CreateDvm<DvmOutDoor>(x_outDoor);
					OutDoor.DvmType = x_outDoor.Name.LocalName;
					// A name given to the constructor wins; the outdoor's name fills in only when
					// none was given.
					if (string.IsNullOrEmpty(Name)) Name = OutDoor.Name;

					// 모듈유닛 가져오기
					var x_module = x_outDoor.Elements().Where(o_ => o_.Name.LocalName == "module").FirstOrDefault();
					if (x_module != null)
					{
						var x_outdoors = x_module.Elements().Where(o_ => o_.Name.LocalName == "outdoor");
						foreach (var x_od in x_outdoors)
						{
							var od = CreateDvm<DvmModule>(x_od);
							od.DvmType = x_od.Name.LocalName;
							Modules.Add(od);
						}
					}

					var x_indoors = x_outDoor.Elements().Where(o_ => o_.Name.LocalName == "indoor");
					foreach (var x_id in x_indoors)
					{
						var id = CreateDvm<DvmInDoor>(x_id);
						id.DvmType = x_id.Name.LocalName;
						InDoors.Add(id);
					}

					// 자재
					var x_material = xconnection.Elements().Where(o_ => o_.Name.LocalName == "material").FirstOrDefault();
					if (x_material != null)
					{
						var x_materials = x_material.Elements();
						foreach (var x_m in x_materials)
						{
							var mat = CreateDvm<DvmMaterial>(x_m);
							mat.DvmType = x_m.Name.LocalName;
							Materials.Add(mat);
						}
					}
				}

				// When no indoor has a positive Number, indoors are numbered in document order:
				// three indoors at 0 become 0, 1, 2. If any is positive, every number is kept.
				if (InDoors.Where(o_ => o_.Number > 0).FirstOrDefault() == null)
				{
					for (int i = 0; i < InDoors.Count; i++) InDoors[i].Number = i;
				}

				UpdateLastDvmID();
				PipeLayout.Reset();
				WireLayout.Reset();
			}
			catch (Exception ex)
			{
				// Exceptions are logged and swallowed. Objects read before the failure stay, and
				// the later ID and layout resets are skipped.
				DVMService.Instance.WriteException(ex);
			}
			finally
			{
				LogService.AppendLog("SetConnection() " + (DateTime.Now - startTime));
			}
		}

		protected T CreateDvm<T>(XElement xelement) where T : DvmData
		{
			return CreateDvm<T>(xelement, false);
		}

		/// <summary>
		/// With isTemp true the object is not registered, so GetDvmData cannot return it and a
		/// current object with the same handle is not replaced.
		/// </summary>
		protected T CreateDvm<T>(XElement xelement, bool isTemp) where T : DvmData
		{
			var dvm = Activator.CreateInstance<T>();
			dvm.OutDoorLayout = this;
			dvm.ReadXml(xelement);
			if (!isTemp) m_dvmHandleTable[dvm.Handle] = dvm;

			return dvm;
		}

		internal virtual void UpdateConnection(XElement xconnection)
		{
			var prerOutDoor = OutDoor;
			DvmOutDoor outDoor = null;

			List<DvmModule> subDvms = new();
			List<DvmMaterial> mats = new();
			List<DvmInDoor> indrs = new();

			var x_outDoor = xconnection.Elements().Where(o_ => o_.Name.LocalName == "outdoor").FirstOrDefault();
			if (x_outDoor != null)
			{
				outDoor = CreateDvm<DvmOutDoor>(x_outDoor, true);

				// 모듈유닛 가져오기
				var x_module = x_outDoor.Elements().Where(o_ => o_.Name.LocalName == "module").FirstOrDefault();
				if (x_module != null)
				{
					var x_outdoors = x_module.Elements().Where(o_ => o_.Name.LocalName == "outdoor");
					foreach (var x_od in x_outdoors)
					{
						var od = CreateDvm<DvmModule>(x_od, true);
						subDvms.Add(od);
					}
				}

				var x_indoors = x_outDoor.Elements().Where(o_ => o_.Name.LocalName == "indoor");
				foreach (var x_id in x_indoors)
				{
					var indr = CreateDvm<DvmInDoor>(x_id, true);
					indrs.Add(indr);
				}

				// 자재
				var x_material = xconnection.Elements().Where(o_ => o_.Name.LocalName == "material").FirstOrDefault();
				if (x_material != null)
				{
					var x_materials = x_material.Elements();
					foreach (var x_m in x_materials)
					{
						var mat = CreateDvm<DvmMaterial>(x_m, true);
						mats.Add(mat);
					}
				}
			}

			// The null fallbacks let the comparisons run on an empty layout.
			var currModules = new HashSet<DvmModule>(Modules ?? new List<DvmModule>());
			var currIndrs = new HashSet<DvmInDoor>(InDoors ?? new List<DvmInDoor>());
			var currMats = new HashSet<DvmMaterial>(Materials ?? new List<DvmMaterial>());

			// An outdoor missing from the incoming XML or from the current layout counts as a
			// change.
			var isChanged = outDoor == null || prerOutDoor == null || !(outDoor.ID == prerOutDoor.ID && outDoor.Name == prerOutDoor.Name && outDoor.Class == prerOutDoor.Class);
			// HType is compared only when both outdoors exist, because the || stops at an earlier
			// true.
			isChanged = isChanged || outDoor.HType != prerOutDoor.HType;

			isChanged |= !(subDvms.Count == currModules.Count);
			isChanged |= !(indrs.Count == currIndrs.Count);
			isChanged |= !(mats.Count == currMats.Count);


			if (!isChanged)
			{
				// Modules and indoors pair by ID and are then checked with IsSameWith. A missing
				// partner or a difference ends the search with isChanged true.
				foreach (var mdl in subDvms)
				{
					var otherMdl = currModules.Where(o_ => o_.ID == mdl.ID).FirstOrDefault();
					isChanged = otherMdl == null || mdl.IsSameWith(otherMdl) == false;
					if (isChanged) break;
				}
			}
			if (!isChanged)
			{
				foreach (var indr in indrs)
				{
					var otherIndr = currIndrs.Where(o_ => o_.ID == indr.ID).FirstOrDefault();
					isChanged = otherIndr == null || indr.IsSameWith(otherIndr) == false;
					if (isChanged) break;
				}
			}
			if (!isChanged)
			{
				foreach (var mat in mats)
				{
					// Materials pair on Type, DbID and PortCount instead of ID.
					var otherMat = currMats.Where(o_ => o_.Type == mat.Type && o_.DbID == mat.DbID && o_.PortCount == mat.PortCount).FirstOrDefault();
					isChanged = otherMat == null || mat.IsSameWith(otherMat) == false;
					if (isChanged) break;
				}
			}

			if (!isChanged)
			{
				// Unchanged: the existing OutDoor object is kept and takes the new values, so
				// references to it stay valid. Both layouts then raise a Label change.
				OutDoor.CopyFrom(outDoor);

                PipeLayout.InvokePropertyChanged("Label");
                WireLayout.InvokePropertyChanged("Label");

				return;
			}

			// read from backup
			var xml = (XNamespace)"http://schema.example";
			var xRoot = new XElement(xml + "pipingLayout", new XAttribute(XNamespace.Xmlns + "dvm", "http://schema.example"));
			var lastDvmID = DVMService.Instance.LastDvmID;

			// The piping is written before SetConnection resets PipeLayout, and read back
			// afterwards.
			var  xPiping = this.PipeLayout.WirtePipingLayoutXml(xml, ref lastDvmID, true);

			xRoot.Add(xPiping);

			SetConnection(xconnection);

			// set Group
			this.PipeLayout.ReadPipingLayoutXml(xPiping);
        }
        #endregion
    }
}
