/*
 * Models a remote controller attached to an indoor unit, a fan coil unit or another node in the
 * wiring document. An indoor unit can carry two remotes. Most properties first check whether this
 * remote is the indoor's Remote or Remote2, then read or write the matching first or second field
 * on the indoor (wrsign/wrsign2, wrmaster/wrmaster2, wrgrp/wrgrp2). Grouping spans every layout in
 * WiringService.Instance.LayoutList. Indoors join a remote's group by sharing its wrgrp string and
 * receive a sequence number, and two remotes can be linked as group ends, one master and one
 * slave. GetXProperties exposes the sign, the master flag and a group panel for editing.
 */
using Elravex.DVM.Layouts;
using Elravex.DVM.Panels.Wiring;
using Elravex.DVM.Services;
using Core.Documents;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Elravex.DVM.Models.Wiring
{
    [XElement]
    public class W_Remote : W_Node
    {
        String _wrclass;
        /// <summary>
        /// Group identifier; indoors whose wrgrp or wrgrp2 equals it are members of this remote's
        /// group.
        /// </summary>
        String _wrgrp;

        public override string Label
        {
            get { return "Remote control".TR(); }
        }

        public override string Block
        {
            // The block comes from the parent's device data: the first or second remocon block on
            // an indoor, or the FCU's block. Otherwise the base value is used, with "REMOTE" as
            // the fallback. A remote under an indoor that is neither its Remote nor its Remote2
            // yields null.
            get
            {
                if (Parent is W_InDoor)
                {
                    if (InDoor.Remote == this)
                        return InDoor.DvmInDoor.RemoconBlock;
                    else if (InDoor.Remote2 == this)
                        return InDoor.DvmInDoor.RemoconBlock2;
                    else
                        return null;
                }
                else if (Parent is W_FCU)
                {
                    return ((W_FCU)Parent).DvmFCU.RemoconBlock;
                }
                else
                {
                    var s = base.Block;
                    return s == null ? "REMOTE" : s;
                }
            }
        }

        /// <summary>
        /// Null when the parent is not an indoor; the sign, master and slave accessors then return
        /// null or false and ignore writes.
        /// </summary>
        public W_InDoor InDoor
        {
            get { return Parent as W_InDoor; }
        }

        public String wrclass
        {
            get { return _wrclass; }
            set { _wrclass = value; }
        }

        /// <summary>
        /// Stored on the parent indoor rather than here, so each of the indoor's two remotes maps
        /// to its own field.
        /// </summary>
        public String wrsign
        {
            get 
            {
                if (InDoor == null)
                    return null;

                return InDoor.Remote == this ? InDoor.wrsign
                    : InDoor.Remote2 == this ? InDoor.wrsign2
                    : null;
            }
            set
            {
                if (InDoor == null) return;

                if (InDoor.Remote == this) InDoor.wrsign = value;
                else if (InDoor.Remote2 == this) InDoor.wrsign2 = value;
            }
        }

        public String wrgrp
        {
            get { return _wrgrp; }
            set { _wrgrp = value; }
        }

        /// <summary>
        /// The indoor's wrmaster field encodes the role: 1 is master, 2 is slave, 0 is neither.
        /// Setting IsMaster to false writes 0, which also clears a slave role.
        /// </summary>
        public bool IsMaster
        {
            get { return
                InDoor == null ? false :
                InDoor.Remote == this ? InDoor.wrmaster == 1 :
                InDoor.Remote2 == this ? InDoor.wrmaster2 == 1 :
                false;
            }
            set 
            {
                if (InDoor == null) return;

                if (InDoor.Remote == this) InDoor.wrmaster = value ? 1 : 0;
                else if (InDoor.Remote2 == this) InDoor.wrmaster2 = value ? 1 : 0;
            }
        }

        /// <summary>
        /// Shares the wrmaster field with IsMaster, so setting one role overwrites the other; for
        /// example, IsSlave = true after IsMaster = true leaves the field at 2.
        /// </summary>
        public bool IsSlave
        {
            get { return
                InDoor == null ? false :
                InDoor.Remote == this ? InDoor.wrmaster == 2 :
                InDoor.Remote2 == this ? InDoor.wrmaster2 == 2 :
                false;
            }
            set 
            {
                if (InDoor == null) return;

                if (InDoor.Remote == this) InDoor.wrmaster = value ? 2 : 0;
                else if (InDoor.Remote2 == this) InDoor.wrmaster2 = value ? 2 : 0;
            }
        }

        /// <summary>
        /// True when any layout holds a W_RemoteR that resolves to this group id but does not point
        /// to this remote. If wrgrp is null, W_RemoteR entries whose group is also null match.
        /// </summary>
        public bool HasGroup
        {
            get
            {
                foreach (WireLayout l in WiringService.Instance.LayoutList)
                {
                    W_RemoteR remoteR = l.Document.Elements.OfType<W_RemoteR>()
                        .Where(o_ => o_.Remote != this && o_.wrgrp == wrgrp).FirstOrDefault();

                    if (remoteR != null)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gathers indoors from every layout that hold this group in either slot. Within each
        /// layout they are ordered by the sequence number of the matching slot. A new list is built
        /// on each access.
        /// </summary>
        public List<W_InDoor> InDoorGroup
        {
            get
            {
                List<W_InDoor> indoors = new List<W_InDoor>();

                foreach (WireLayout l in WiringService.Instance.LayoutList)
                {
                    indoors.AddRange(
                        l.Document.Elements.OfType<W_InDoor>()
                        .Where(o_ => o_.wrgrp == wrgrp || o_.wrgrp2 == wrgrp)
                        .OrderBy(o_ => o_.wrgrp == wrgrp ? o_.wrgrpnum : o_.wrgrpnum2)
                        .ToList());
                }
                return indoors;
            }
        }

        /// <summary>
        /// When the indoor has both remotes, the other one is the opposite end. Otherwise the
        /// indoor's other group slot names the opposite group, and the first remote with that wrgrp
        /// in any layout is returned. Requires the parent to be an indoor.
        /// </summary>
        public W_Remote RemoteGroupEnd
        {
            get
            {
                if (InDoor.Remote != null && InDoor.Remote2 != null)
                {
                    return InDoor.Remote == this ? InDoor.Remote2 : InDoor.Remote;
                }
                else
                {
                    String wrgrp_opp = InDoor.Remote == this ? InDoor.wrgrp2 : InDoor.wrgrp;

                    foreach (WireLayout l in WiringService.Instance.LayoutList)
                    {
                        W_Remote ret = l.Document.Elements.OfType<W_Remote>().Where(o_ => o_.wrgrp == wrgrp_opp).FirstOrDefault();
                        if (ret != null)
                            return ret;
                    }
                    return null;
                }
            }
        }

        /// <summary>
        /// Highest member sequence number, or 0 for an empty group; members numbered 1, 3 and 2
        /// give 3, so AddToGroup assigns 4 next.
        /// </summary>
        public int GetLastNum()
        {
            return InDoorGroup.Select(o_ => wrgrp == o_.wrgrp ? o_.wrgrpnum : o_.wrgrpnum2).OrderBy(o_ => o_).LastOrDefault();
        }

        /// <summary>
        /// Detaches every other member by nulling whichever slot held this group; the remote's own
        /// indoor keeps its slots.
        /// </summary>
        public void ClearIndoorGroup()
        {
            foreach(W_InDoor indoor in InDoorGroup)
            {
                if (indoor == InDoor)
                {
                    continue;
                }

                if (indoor.wrgrp == wrgrp) indoor.wrgrp = null;
                if (indoor.wrgrp2 == wrgrp) indoor.wrgrp2 = null;
            }
            InDoor.Remote.IsSlave = false;
        }

        /// <summary>
        /// Links this remote's group with opp's. Members of both groups and the two owning indoors
        /// are walked. Indoors without a first remote get this group in slot one and opp's in slot
        /// two. Each owning indoor records the other remote's group in its second slot.
        /// </summary>
        public void SetGroupEnd(W_Remote opp)
        {
            if (opp == this)
                return;

            List<W_InDoor> from = InDoorGroup;
            List<W_InDoor> to = opp.InDoorGroup;

            List<W_InDoor> indoors = from.ToList();
            // Only members of opp's group not already in the list are added, so no indoor is
            // collected twice from the two groups.
            indoors.AddRange(to.Where(o_=> indoors.IndexOf(o_) < 0));
            indoors.Add(opp.InDoor);
            indoors.Add(InDoor);
            int num = 1;
            foreach (W_InDoor indoor in indoors)
            {
                if (indoor.Remote == null)
                {
                    indoor.wrgrp = wrgrp;
                    indoor.wrgrp2 = opp.wrgrp;
                    num++;
                }
                else if (indoor == InDoor)
                {
                    InDoor.wrgrp2 = opp.wrgrp;
                    num++;
                }
                else if(indoor == opp.InDoor)
                {
                    opp.InDoor.wrgrp2 = wrgrp;
                    num++;
                }
            }
        }

        /// <summary>
        /// An indoor that has its own remote does not become a member; instead its remote and this
        /// one become linked ends, with that remote as slave and this one as master. A plain indoor
        /// gets this group in slot idx (0 for the first slot, otherwise the second) and the next
        /// number; for example, a last number of 3 gives 4.
        /// </summary>
        public void AddToGroup(W_InDoor indoor, int idx = 0)
        {
            if (indoor.Remote != null)
            {
                indoor.Remote.SetGroupEnd(this);
                indoor.Remote.IsSlave = true;
                this.IsMaster = true;
            }
            else
            {
                int num = GetLastNum();

                if (idx == 0)
                {
                    indoor.wrgrp = wrgrp;
                    indoor.wrgrpnum = ++num;
                }
                else
                {
                    indoor.wrgrp2 = wrgrp;
                    indoor.wrgrpnum2 = ++num;
                }
                


                // After filling the first slot, the indoor is also added in its second slot to the
                // owning indoor's second group, if that group belongs to another remote. Because
                // idx is then 1, the recursion stops after one step.
                if (idx == 0)
                {
                    W_Remote rc2 = InDoor.RemoteGroup2;

                    if (rc2 != null && rc2 != this)
                    {
                        rc2.AddToGroup(indoor, idx + 1);
                    }
                }
            }
        }

        /// <summary>
        /// A plain member held through slot one has both slots cleared. An indoor holding this
        /// group in slot two without a second remote either has its end link undone, if it has a
        /// first remote, or has its slots cleared.
        /// </summary>
        public void RemoveFromGroup(W_InDoor indoor)
        {
            if (indoor.Remote == null && indoor.wrgrp == wrgrp)
            {
                indoor.wrgrp = null;
                indoor.wrgrp2 = null;
            }
            else if (indoor.Remote2 == null && indoor.wrgrp2 == wrgrp)
            {
                if (indoor.Remote != null)
                {
                    this.RemoveGroupEnd(indoor.Remote);
                }
                else
                {
                    if (indoor.Remote == null) indoor.wrgrp = null;
                    indoor.wrgrp2 = null;
                }
            }
        }

        /// <summary>
        /// Removes opp's group from every member and from this remote's indoor, clears the back
        /// reference on opp's indoor, and sets both remotes' roles to 0.
        /// </summary>
        public void RemoveGroupEnd(W_Remote opp)
        {
            List<W_InDoor> indoors = InDoorGroup;
            // InDoorGroup returns a fresh list, so adding the own indoor here only widens the
            // loop.
            indoors.Add(InDoor);

            foreach (W_InDoor indoor in indoors)
            {
                if (indoor.wrgrp == opp.wrgrp) indoor.wrgrp = null;
                if (indoor.wrgrp2 == opp.wrgrp) indoor.wrgrp2 = null;
            }

            // As its indoor's first remote, opp's link was held in slot two; as the second remote,
            // in slot one.
            if (opp.InDoor.Remote == opp) opp.InDoor.wrgrp2 = null;
            else opp.InDoor.wrgrp = null;

            opp.IsMaster = false;
            this.IsMaster = false;
        }

        /// <summary>
        /// Splits a sign into its non-digit prefix and trailing number: "R05" gives "R" and 5, "AB"
        /// gives "AB" and 0, and null gives "R" and 0. A sign made only of digits, such as "12", is
        /// returned whole with 0 because index ends at -1.
        /// </summary>
        public static string ReadPrefix(string wrsign, out int num)
        {
            num = 0;
            if (wrsign == null) return "R";
            int index = -1;
            for (index = wrsign.Length - 1; index >= 0; index--)
            {
                if (!char.IsDigit(wrsign[index]))
                {
                    break;
                }
            }
            if (index >= 0)
            {
                int.TryParse(wrsign.Substring(index + 1), out num);
                wrsign = wrsign.Substring(0, index + 1);
            }
            return wrsign;
        }

        /// <summary>
        /// Only a sign with the default R prefix and no number gets a new one. A null sign becomes
        /// R plus the service's next number in two digits; for example, 7 gives "R07". Custom
        /// prefixes and signs that already have a number are kept.
        /// </summary>
        public void ResetSign()
        {
            int num = 0;
            string code = W_Remote.ReadPrefix(this.wrsign, out num);
            if (code != null && code != "R")
                return;

            if (num > 0)
                return;

            num = WiringService.Instance.GetNextRemoteSignNum();
            this.wrsign = code + num.ToString("00");
        }

        /// <summary>
        /// Adds the remote-specific properties only when the parent is an indoor; otherwise only
        /// the base list is returned.
        /// </summary>
        public override List<XProperty> GetXProperties()
        {
            List<XProperty> ret = base.GetXProperties();
            if (ret == null) ret = new List<XProperty>();

            W_InDoor indoor = this.Parent as W_InDoor;
            if (indoor == null) return ret;

            XStringProperty wrsign = new XStringProperty
            {
                Category = "Remote",
                Source = indoor,
                IsReadOnly = false,
                SourceProperty = InDoor.Remote == this ? "wrsign" : "wrsign2",
                Label = "remote control sign".TR(),
                MaxLength = 4,
                GetValue = p_ => this.wrsign,
                SetValue = (p_, v_) => 
                {
                    // Input longer than four characters is cut to four, matching MaxLength, before
                    // it is stored on the indoor.
                    if (v_.Length > 4)
                    {
                        v_ = v_.Substring(0, 4);
                    }
                    this.wrsign = v_;
                },
            };
            // The master flag is editable only when both of the indoor's group slots resolve to
            // remotes, and either both groups are referenced by another remote or the indoor
            // carries two remotes.
            bool canGroup = false;

            if (indoor.RemoteGroup != null && indoor.RemoteGroup2 != null)
            {
                if (indoor.RemoteGroup.HasGroup && indoor.RemoteGroup2.HasGroup)
                {
                    canGroup = true;
                }
                else if (indoor.Remote != null && indoor.Remote2 != null)
                {
                    canGroup = true;
                }
            }

            var master = new XBoolProperty
            {
                Category = "Remote",
                Source = indoor,
                SourceProperty = InDoor.Remote == this ? "wrmaster" : "wrmaster2",
                Label = "master remote control".TR(),
                IsReadOnly = !canGroup,
                GetValue = p_ => IsMaster,
                SetValue = (p_, v_) =>
                {
                    // Unchecking makes this remote a slave rather than neutral. The opposite end,
                    // if one is found, gets the reverse role, so one master and one slave remain.
                    if (v_) IsMaster = true;
                    else IsSlave = true;

                    W_Remote end = this.RemoteGroupEnd;
                    if (end != null)
                    {
                        if (v_) end.IsSlave = true;
                        else end.IsMaster = true;
                    }
                },
            };

            var groupUI = new XPropertyCustomUI
            {
                Category = "Remote",
                CreateUI = p_ =>
                {
                    var panel = new RemoteControlGroupPanel();
                    panel.RemoteContrl = this;
                    // The panel is kept in the property's Tag.
                    p_.Tag = panel;
                    return panel;
                },
                DisposingAction = p_ =>
                {
                },
            };

            ret.Add(wrsign);
            ret.Add(master);
            // The group panel is offered only when the indoor has a first remote and no second
            // one.
            if(InDoor.Remote != null && InDoor.Remote2 == null) ret.Add(groupUI);

            return ret;
        }
    }
}
