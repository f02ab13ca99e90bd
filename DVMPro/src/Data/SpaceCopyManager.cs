/*
 * Keeps a buffer of cloned space-layout elements (floors, rooms, outdoor units or indoor units)
 * and pastes copies of them under a floor or room of the current building. Copy selects elements
 * by id from the live space layout and checks that they all share one element name and that the
 * outdoor units involved have placed indoors. Only then does it replace the buffer with deep
 * clones. Each paste dispatches on the name of the first buffered element to one of four duplicate
 * routines. Those routines clone again, issue new ids through XmlHandler.CreateId, attach the
 * clones and register units through XmlHandler.AddElementOfUnitLayout. Floor levels are integer
 * "code" attributes in which 10000 is swapped for XmlHandler.GetFloorMaxLevel before any
 * arithmetic, and BuildKey must be set before pasting floors or systems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;

using DVMPro;
using DVMPro.Data;

namespace DVMPro.Data
{
    public class SpaceCopyManager
    {
        /// <summary>
        /// Result codes shared by Copy and the paste methods; only E_OK means the operation went
        /// through, and E_ERROR is the zero value.
        /// </summary>
        public enum SPACECODE
        {
            E_ERROR = 0,
            E_OK = 1,
            E_REQ_PASTE_FLOOR = 2,          // 붙혀넣기는 층에서만 가능합니다
            E_INSUFF_SPACE = 3,             // 붙혀넣기 위한 공간이 충분하지 않습니다
            E_INCOMP_INTDOOR = 4            // 실내외 매칭이 다른 경우는 실외를 미리 복사하여 실내를 연결해야 합니다
        };
        /// <summary>
        /// Copy buffer of deep clones; a successful Copy replaces it and Flush empties it, and the
        /// name of its first element decides which duplicate routine a paste uses.
        /// </summary>
        private List<XElement> _xCurrentSrcList = new List<XElement>();

        /// <summary>
        /// Building key combined with a level number to look up target floors and rooms in
        /// DuplicateFloor and DuplicateSystem; it is empty until a caller sets it.
        /// </summary>
        private string _buildKey = string.Empty;
        public string BuildKey
        {
            get { return _buildKey; }
            set { this._buildKey = value; }
        }

        /// <summary>
        /// 복사할 산하의 요소만 식별하고, 실내기는 연결된 실외기가 있어야만 가능, 최상위는 복사가능이니 단 하나
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public SpaceCopyManager.SPACECODE Copy(string[] id)
        {
            // Deferred query over every descendant of the space layout whose id is in the array,
            // in document order; every descendant must carry an id attribute because Value is read
            // unguarded, and a parent and its child can both be selected.
            IEnumerable<XElement> ixSource = from c in XmlHandler.GetElementOfSpaceLayout().Descendants()
                                                  where id.Contains(c.Attribute("id").Value)
                                                  select c;
            // A rejected selection returns before Flush, so the previous buffer stays pasteable.
            if (this.CheckCopyable(ixSource) == false) return SpaceCopyManager.SPACECODE.E_ERROR;
            // Outdoor units in or under the selection must have connected indoors on a nonzero
            // level, otherwise the copy is refused with the indoor/outdoor matching code.
            if (this.CheckSolelyOutdoor(ixSource) == false) return SpaceCopyManager.SPACECODE.E_INCOMP_INTDOOR;

            // The buffer is cleared only after both checks pass; an empty id array passes them,
            // leaves the buffer empty and still returns E_OK.
            this.Flush();
            foreach (XElement cp in ixSource)
            {
                // Each match is deep-cloned so later edits to the live layout do not reach the
                // buffer.
                _xCurrentSrcList.Add(new XElement(cp));
            }

            return SpaceCopyManager.SPACECODE.E_OK;
        }

        /// <summary>
        /// Same as PasteToRoom: the routine used depends on the buffered element type, not on which
        /// entry point is called.
        /// </summary>
        public SpaceCopyManager.SPACECODE PasteToFloor(string destID)
        {
            return this.Paste(destID);
        }

        public SpaceCopyManager.SPACECODE PasteToRoom(string destID)
        {
            return this.Paste(destID);
        }

        private SpaceCopyManager.SPACECODE Paste(string destID)
        {
            if (_xCurrentSrcList == null)
                return SpaceCopyManager.SPACECODE.E_ERROR;

            SpaceCopyManager.SPACECODE nResult = SpaceCopyManager.SPACECODE.E_ERROR;
            // Example: a buffer of room elements goes to DuplicateRoom; an empty buffer or an
            // unknown first name gives NONE and E_ERROR.
            switch (this.CheckSourceType())
            {
                case EntityType.FLOOR: nResult = this.DuplicateFloor(destID); break;
                case EntityType.ROOM: nResult = this.DuplicateRoom(destID); break;
                case EntityType.OUTDOOR: nResult = this.DuplicateSystem(destID); break;
                case EntityType.INDOOR: nResult = this.DuplicateIndoor(destID); break;
                default: return SpaceCopyManager.SPACECODE.E_ERROR;
            }

            return nResult;
        }

        /// <summary>
        /// Returns true for a null or empty selection; otherwise records the first element's local
        /// name and fails on the first element with a different one, so [room, room, indoor] fails.
        /// Namespaces are ignored in the comparison.
        /// </summary>
        private bool CheckCopyable(IEnumerable<XElement> ixSource)
        {
            if (ixSource == null || ixSource.Count() <= 0)
                return true;

            string strElement = "";
            foreach( XElement each in ixSource )
            {
                if( string.IsNullOrEmpty(strElement) )
                {
                    strElement = each.Name.LocalName;
                    continue;
                }
                    
                if( strElement != each.Name.LocalName ) 
                    return false;              
            }
            return true;
        }

        private enum EntityType { NONE, FLOOR, ROOM, OUTDOOR, INDOOR }
        /// <summary>
        /// Looks only at the first buffered element, which stands for all of them because
        /// CheckCopyable admitted only single-type selections; names such as building map to NONE.
        /// </summary>
        private EntityType CheckSourceType()
        {
            int nCount = _xCurrentSrcList.Count();
            if (nCount <= 0)
                return EntityType.NONE;

            string strRoot = _xCurrentSrcList.First().Name.LocalName;
            switch (strRoot)
            {
                case "floor":       return EntityType.FLOOR;
                case "room":        return EntityType.ROOM;
                case "outdoor":     return EntityType.OUTDOOR;
                case "indoor":      return EntityType.INDOOR;
            }

            return EntityType.NONE;
        }

        /// <summary>
        /// Searches below the selection for DVM-namespace elements of the given name, and only if
        /// none exist falls back to selected elements of that name. Selecting floors therefore
        /// yields the outdoors inside them, and selecting outdoors yields the outdoors themselves.
        /// </summary>
        private IEnumerable<XElement> GetSourceElements(IEnumerable<XElement> ixSource, string elementName)
        {
            if (ixSource == null) return null;

            IEnumerable<XElement> ixQuery = ixSource.Descendants(XmlHandler.DvmNameSpace + elementName);
            if (ixQuery == null || ixQuery.Count() <= 0)
            {
                ixQuery = ixSource.Where(x => x.Name.LocalName == elementName);
            }

            return ixQuery;
        }

        private SpaceCopyManager.SPACECODE DuplicateFloor(string destID)
        {
            // The paste target must resolve as a floor; a room or any other id yields
            // E_REQ_PASTE_FLOOR.
            XElement xDestination = XmlHandler.GetElementOfFloor(destID);
            if (xDestination == null)
            {
                // 층 공간에만 가능합니다
                return SpaceCopyManager.SPACECODE.E_REQ_PASTE_FLOOR;
            }
            XElement xUnit = XmlHandler.GetElementOfUnitLayout();

            // Sorted by level, highest first, so the loop pastes from the top source floor
            // downward. Afterwards First holds the highest code and Last the lowest.
            List<XElement> xSources = _xCurrentSrcList.OrderByDescending(f => Convert.ToInt32(f.Attribute("code").Value)).ToList();
            int nDestLevel = Convert.ToInt32(xDestination.Attribute("code").Value);
            int nSrcLevelMax = Convert.ToInt32(xSources.Last().Attribute("code").Value);
            // The check below receives the highest source level as maxLevel and the lowest as
            // minLevel.
            int nSrcLevelMin = Convert.ToInt32(xSources.First().Attribute("code").Value);

            // 대상층에. 단순복사가 가능 한지 체킹. 건물제한사항은 이경우 해당 없겠으며...
            bool bCheck = this.CheckAvaliablePasteSpaceFloor(nDestLevel, nSrcLevelMin, nSrcLevelMax);
            bool bAddedUnit = false;
            if (bCheck == false)
            {
                return SpaceCopyManager.SPACECODE.E_INSUFF_SPACE;
            }

            // Each source floor's rooms, loose indoors and CAC indoors go into the current
            // destination, and the destination then steps down. Example: sources 3 and 2 pasted
            // onto 5: floor 3 goes to 5, the adjustment is 5-(3-2)=4, and floor 2 goes to 4.
            for (int i = 0; i < xSources.Count(); ++i)
            {
                int nAdjustLevel = 0;
                if (i != xSources.Count() - 1)
                {
                    int nPrev = Convert.ToInt32(xSources[i].Attribute("code").Value);
                    int nNext = Convert.ToInt32(xSources[i + 1].Attribute("code").Value);
                    // The destination code is re-read on each pass because xDestination is
                    // replaced at the end of the previous pass.
                    int nDest = Convert.ToInt32(xDestination.Attribute("code").Value);

                    // The 10000 top-floor code is turned into the real top level so the
                    // subtraction works on plain numbers.
                    if (nDest == 10000) nDest = XmlHandler.GetFloorMaxLevel();
                    if (nPrev == 10000) nPrev = XmlHandler.GetFloorMaxLevel();

                    nAdjustLevel = nDest - (nPrev - nNext);
                    // Level 0 does not exist as a floor here, so a computed 0 becomes -1; for
                    // example, destination 1 with sources 2 and 1 steps to -1.
                    if (nAdjustLevel == 0)
                        nAdjustLevel = -1;
                }
                else
                {
                    // The last source floor needs no next destination, and 0 suppresses the floor
                    // lookup below.
                    nAdjustLevel = 0;
                }

                // Descendants also picks rooms nested deeper than direct children of the floor.
                IEnumerable<XElement> ixSrcRoom = xSources[i].Descendants(XmlHandler.DvmNameSpace + "room");
                foreach (XElement ixRoom in ixSrcRoom)
                {
                    XElement xNew = new XElement(ixRoom);
                    // Only the room element itself gets a new id here; its indoors are renumbered
                    // in the next step.
                    this.ReIssueElementID(ref xNew, "room");

                    // Deferred query over the clone's positive-dbid indoors; it is enumerated
                    // again after the outdoor removal and attach, and still returns the same
                    // renumbered elements.
                    IEnumerable<XElement> xNewIndoor = xNew.Descendants(XmlHandler.DvmNameSpace + "indoor")
                                                            .Where(indoor => Convert.ToInt32(indoor.Attribute("dbid").Value) > 0);
                    ReIssueElementID(ref xNewIndoor, "indoor");

                    // 대상이 룸인 경우라면 실외기를 복사하지 않음으로써 아마도 실내기에 과부하로 표시 될것으로 예상됨
                    // (과부하는 버그가 아닌 예상된 픽스임)
                    this.RemoveSrcOutdoorElement(ref xNew);

                    xDestination.Add(xNew);
                    foreach (XElement xNewIndoorindoor in xNewIndoor)
                    {
                        // Registration uses the ids just issued, so the unit-layout entries match
                        // the pasted elements.
                        XmlHandler.AddElementOfUnitLayout("indoor", xNewIndoorindoor.Attribute("id").Value);
                    }

                    // Negative dbid marks CAC indoors; CopyCACUnits renumbers them in place inside
                    // the attached room and clones their outdoor. Indoors with dbid 0 fall into
                    // neither filter.
                    IEnumerable<XElement> xNewCAC = xNew.Descendants(XmlHandler.DvmNameSpace + "indoor")
                                                            .Where(cac => Convert.ToInt32(cac.Attribute("dbid").Value) < 0);

                    if (xNewCAC.Count() > 0)
                    {
                        this.CopyCACUnits(ref xNewCAC);
                    }
                    // 단순 복사가 있으면 그냥 단순층으로 체크함 (복사본이 계산되는 영향이 있을매 새로 고침해야함)
                    bAddedUnit = true;
                }

                // Elements, not Descendants, so only indoors placed directly on the floor are
                // taken and indoors inside rooms are not handled twice.
                IEnumerable<XElement> ixIndoors = xSources[i].Elements(XmlHandler.DvmNameSpace + "indoor")
                                                             .Where(FIndoor => Convert.ToInt32(FIndoor.Attribute("dbid").Value) > 0);
                if (ixIndoors.Count() > 0)
                {
                    // The new ids are written onto the buffered elements before they are cloned,
                    // so the buffer keeps the last ids issued.
                    ReIssueElementID(ref ixIndoors, "indoor");
                    foreach (XElement ixIndoor in ixIndoors)
                    {
                        xDestination.Add(new XElement(ixIndoor));
                        XmlHandler.AddElementOfUnitLayout("indoor", ixIndoor.Attribute("id").Value);
                    }
                    bAddedUnit = true;
                }

                IEnumerable<XElement> ixCAC = xSources[i].Elements(XmlHandler.DvmNameSpace + "indoor")
                                                            .Where(FCAC => Convert.ToInt32(FCAC.Attribute("dbid").Value) < 0);
                if (ixCAC.Count() > 0)
                {
                    // CopyCACUnits also renumbers the buffered CAC elements themselves, and clones
                    // of them are then attached.
                    this.CopyCACUnits(ref ixCAC);
                    foreach (XElement cac in ixCAC)
                    {
                        xDestination.Add(new XElement(cac));
                    }
                    bAddedUnit = true;
                }

                if (nAdjustLevel != 0)
                {
                    // Moves to the next lower target floor of this building; if it is missing,
                    // E_ERROR is returned while floors already pasted stay in place.
                    XElement newDest = XmlHandler.GetElementOfFloor(_buildKey, nAdjustLevel);
                    if (newDest == null)
                        return SpaceCopyManager.SPACECODE.E_ERROR;
                    xDestination = newDest;
                }
            }

            if (bAddedUnit)
                Globals.MainForm.CheckStep(1);

            return SpaceCopyManager.SPACECODE.E_OK;
        }

        /// <summary>
        /// 실질적으로는 Room을 카피해서 붙혀넣기를 하도록 함
        /// </summary>
        /// <param name="destID"></param>
        /// <returns></returns>
        private SpaceCopyManager.SPACECODE DuplicateRoom(string destID)
        {
            // Set once any room was pasted, and used to decide the CheckStep call at the end.
            bool bAddedUnit = false;

            XElement xDestination = XmlHandler.GetElementOfFloor(destID);
            if (xDestination == null)
            {
                // When the target is a room, the copied rooms' indoors are poured into it flat;
                // room wrappers and outdoor units are not copied.
                xDestination = XmlHandler.GetElementOfRoom(destID);
                if (xDestination == null) return SpaceCopyManager.SPACECODE.E_ERROR;

                // 룸 위에 복사하는 경우
                IEnumerable<XElement> ixRooms = _xCurrentSrcList.Where(r => r.Name.LocalName == "room");
                if (ixRooms.Count() > 0)
                {
                    foreach (XElement room in ixRooms)
                    {
                        foreach (XElement indoor in room.Descendants(XmlHandler.DvmNameSpace + "indoor").Where(indoor => Convert.ToInt32(indoor.Attribute("dbid").Value) > 0))
                        {
                            XElement temp = new XElement(indoor);
                            // The single-element overload calls CreateId on each pass, so every
                            // poured indoor gets its own fresh id.
                            this.ReIssueElementID(ref temp, "indoor");
                            xDestination.Add(temp);
                            XmlHandler.AddElementOfUnitLayout("indoor", temp.Attribute("id").Value);
                        }
                        IEnumerable<XElement> ixCAC = room.Descendants(XmlHandler.DvmNameSpace + "indoor").Where(cac => Convert.ToInt32(cac.Attribute("dbid").Value) < 0);
                        // CAC indoors of the buffered room are renumbered in place and paired with
                        // new outdoor clones; clones of the renumbered elements are then added to
                        // the target room.
                        this.CopyCACUnits(ref ixCAC);
                        foreach (XElement cac in ixCAC)
                        {
                            XElement newCAC = new XElement(cac);
                            xDestination.Add(newCAC);
                        }
                    }
                    // Set whenever the buffer held rooms, even if they contained no indoors.
                    bAddedUnit = true;
                }
            }
            else
            {
                // 층 위에 직접 룸을 붙혀넣는 경우
                IEnumerable<XElement> ixRooms = _xCurrentSrcList.Where(r => r.Name.LocalName == "room");
                if (ixRooms.Count() > 0)
                {
                    foreach (XElement room in ixRooms)
                    {
                        // Pasting onto a floor keeps each room whole: new room id, new ids for
                        // positive-dbid indoors, and all outdoor subtrees removed.
                        XElement temp = new XElement(room);
                        this.ReIssueElementID(ref temp, "room");

                        IEnumerable<XElement> newIndoor = temp.Descendants(XmlHandler.DvmNameSpace + "indoor").Where(indoor => Convert.ToInt32(indoor.Attribute("dbid").Value) > 0);
                        this.ReIssueElementID(ref newIndoor, "indoor");

                        // 룸사이에 룸이 있는 경우임으로 실외기를 완전히 제거함 (과부하가 표시될 예정임)
                        this.RemoveSrcOutdoorElement(ref temp);

                        xDestination.Add(temp);

                        foreach (XElement indoor in newIndoor)
                        {
                            XmlHandler.AddElementOfUnitLayout("indoor", indoor.Attribute("id").Value);
                        }

                        // These CAC indoors already sit inside the attached room, so renumbering
                        // them in place is enough and nothing more is added.
                        IEnumerable<XElement> ixCAC = temp.Descendants(XmlHandler.DvmNameSpace + "indoor").Where(cac => Convert.ToInt32(cac.Attribute("dbid").Value) < 0);
                        this.CopyCACUnits(ref ixCAC);
                    }
                    bAddedUnit = true;
                }
            }

            if (bAddedUnit)
                Globals.MainForm.CheckStep(1);

            return SpaceCopyManager.SPACECODE.E_OK;
        }

        private SpaceCopyManager.SPACECODE DuplicateSystem(string destID)
        {
            bool bAddedUnit = false;

            // The target may be a floor or a room; a room target must also carry a code attribute,
            // which is read next.
            XElement xDestination = XmlHandler.GetElementOfFloor(destID);
            if (xDestination == null)
            {
                xDestination = XmlHandler.GetElementOfRoom(destID);
                if (xDestination == null)
                    return SpaceCopyManager.SPACECODE.E_ERROR;
            }

            int nOriginalDestLevel = Convert.ToInt32(xDestination.Attribute("code").Value);
            IEnumerable<XElement> ixSources = _xCurrentSrcList.Where(o => o.Name.LocalName == "outdoor");
            Dictionary<string, int> dicUnitCode = new Dictionary<string, int>();
            // First pass is validation only: any outdoor without connected indoors, without
            // resolvable levels or with too little room returns before anything is added.
            foreach (XElement src in ixSources)
            {
                string srcID = src.Attribute("id").Value;
                // Connections are looked up in the live layout by the buffered outdoor's original
                // id, which the paste never changes because only clones are renumbered.
                IEnumerable<XElement> ixConnectedIndoor = XmlHandler.GetElementsOfConnectedIndoors(srcID);
                if (ixConnectedIndoor == null || ixConnectedIndoor.Count() <= 0)
                    return SpaceCopyManager.SPACECODE.E_ERROR;

                dicUnitCode.Clear();
                foreach (XElement indoor in ixConnectedIndoor)
                {
                    // The dictionary is cleared for each source, so the level range checked for
                    // each outdoor unit covers only its own indoors.
                    dicUnitCode[indoor.Attribute("id").Value] = 0;
                }

                // The by-ref overload fills each indoor id's level into the dictionary; false
                // aborts the paste.
                if (XmlHandler.GetFloorLevelOfUnit(ref dicUnitCode) == false)
                    return SpaceCopyManager.SPACECODE.E_ERROR;

                int nSrcMinLevel = XmlHandler.GetFloorLevelOfUnit(srcID);
                int nMaxLevel = dicUnitCode.Max(max => max.Value);
                int nMinLevel = dicUnitCode.Min(min => min.Value);
                
                bool bCheck = this.CheckAvaliablePasteSpaceSystem(nOriginalDestLevel, nMaxLevel, nMinLevel, nSrcMinLevel);
                if (bCheck == false)
                    return SpaceCopyManager.SPACECODE.E_INSUFF_SPACE;
            }


            // Second pass places the copies; levels are compared with 10000 already replaced by
            // the top floor.
            int nAdjustLevelMax = XmlHandler.GetFloorMaxLevel();
            int nDestLevel = nOriginalDestLevel == 10000 ? nAdjustLevelMax : nOriginalDestLevel;

            foreach (XElement src in ixSources)
            {
                string srcID = src.Attribute("id").Value;

                int nOutdoorLevel = XmlHandler.GetFloorLevelOfUnit(srcID);
                int nOutdoorCode = nOutdoorLevel == 10000 ? nAdjustLevelMax : nOutdoorLevel;

                XElement xNewSystem = new XElement(src);

                IEnumerable<XElement> ixConnectedIndoor = XmlHandler.GetElementsOfConnectedIndoors(srcID);

                Dictionary<XElement, int> dicIndoorCode = new Dictionary<XElement, int>();
                List<string> relationIndoors = new List<string>();

                // Each connected indoor keeps its level offset from the outdoor relative to the
                // destination. Example: with the outdoor on 5 and the destination 2, an indoor on
                // 7 gives 2+2=4, and one on 3 gives 2-2=0, which becomes -1.
                foreach (XElement indoor in ixConnectedIndoor)
                {
                    int nIndoorLevel = XmlHandler.GetFloorLevelOfUnit(indoor.Attribute("id").Value);
                    // Indoors whose level lookup returns 0 are left out of the copy.
                    if (nIndoorLevel == 0)
                        continue;

                    int nNeededAdjust = 0;
                    if (nIndoorLevel == 10000)
                    {
                        nNeededAdjust = nAdjustLevelMax;
                    }
                    else
                    {
                        nNeededAdjust = nIndoorLevel;
                    }

                    int nDiff = nOutdoorCode - nNeededAdjust;

                    if (nDiff == 0)
                    {
                        dicIndoorCode.Add(indoor, nDestLevel);
                    }
                    else if (nDiff < 0)
                    {
                        int nVal = nDestLevel + (-nDiff);
                        // Moving upward from a basement can land on 0, which is pushed up to 1.
                        if (nVal == 0)
                            nVal = 1;
                        dicIndoorCode.Add(indoor, nVal);
                    }
                    else
                    {
                        int nVal = nDestLevel - nDiff;
                        if (nVal == 0)
                            nVal = -1;
                        dicIndoorCode.Add(indoor, nVal);
                    }
                }

                // The cloned outdoor gets a new id and is attached at the paste target itself,
                // whatever level its indoors go to.
                this.ReIssueElementID(ref xNewSystem, "outdoor");
                xDestination.Add(xNewSystem);
                // 복사한 실외기를 realUnitList에 등록한 후 연결되는 실내기도 적재함
                foreach (KeyValuePair<XElement, int> item in dicIndoorCode)
                {
                    // Indoors whose parent is neither a room nor a floor are not copied.
                    if (item.Key.Parent.Name.LocalName == "room")
                    {
                        XElement xRoom = XmlHandler.GetElementOfRoom(item.Key.Parent.Attribute("id").Value);
                        if (xRoom != null)
                        {
                            // The computed top level is converted back to the 10000 code that
                            // floors are searched by.
                            int nDestForRoom = item.Value == nAdjustLevelMax ? 10000 : item.Value;
                            // Looks for a room with the same name on the target level; if one
                            // exists, the indoor joins it instead of creating another room.
                            IEnumerable<XElement> ixExistingRoom = XmlHandler.SearchRoomByName(_buildKey, nDestForRoom, xRoom.Attribute("name").Value);
                            if (ixExistingRoom != null)
                            {
                                XElement xNewIndoorInRoom = new XElement(item.Key);
                                this.ReIssueElementID(ref xNewIndoorInRoom, "indoor");
                                if (ixExistingRoom.Count() > 1)
                                {
                                    // Search된 공간에 동일 ID가 있는지를 체킹
                                    // 동일 ID면 거기에만 실을 이동
                                    // 그전까지는 무작위 삽임으로 Room이 조각나는 현상을 확인(검수이벤트에서 관측됨)
                                    string originalRoomID = xRoom.Attribute("id").Value;
                                    IEnumerable<XElement> ixFinalCandidates = ixExistingRoom.Where( _r => _r.Attribute("id").Value == originalRoomID );
                                    (ixFinalCandidates.FirstOrDefault() ?? ixExistingRoom.First()).Add(xNewIndoorInRoom);
                                }
                                else
                                {
                                    // 기존의 관계로직 유지 수정되지 않은 상황임으로
                                    ixExistingRoom.First().Add(xNewIndoorInRoom);
                                }
                                relationIndoors.Add(xNewIndoorInRoom.Attribute("id").Value);
                            }
                            else
                            {
                                // No same-named room exists on the target level, so the original
                                // room is cloned as a carrier for this one indoor.
                                XElement xNewRoom = new XElement(xRoom);
                                XElement xNewDestFloor = XmlHandler.GetElementOfFloor(_buildKey, nDestForRoom);
                                if (xNewDestFloor != null)
                                {
                                    // Keeps only the indoor being placed: every other indoor in
                                    // the cloned room is removed, leaving exactly one for the
                                    // Single below.
                                    IEnumerable<XElement> ixUnnecessaryOutdoor = xNewRoom.Descendants(XmlHandler.DvmNameSpace + "indoor").Where(indoor => indoor.Attribute("id").Value != item.Key.Attribute("id").Value);
                                    ixUnnecessaryOutdoor.Remove();

                                    IEnumerable<XElement> ixConnIndoors = xNewRoom.Descendants(XmlHandler.DvmNameSpace + "indoor");

                                    this.ReIssueElementID(ref xNewRoom, "room");
                                    this.ReIssueElementID(ref ixConnIndoors, "indoor");
                                    xNewDestFloor.Add(xNewRoom);
                                    if (ixConnIndoors.Count() > 0)
                                        relationIndoors.Add((ixConnIndoors.Single()).Attribute("id").Value);
                                }
                            }
                        }
                    }
                    else if (item.Key.Parent.Name.LocalName == "floor")
                    {
                        int nDestForFloor = item.Value;
                        if( nDestForFloor == nAdjustLevelMax )
                            nDestForFloor = 10000;

                        // Target floor is found by level within BuildKey; the new indoor is added
                        // directly to that floor.
                        XElement xFloor = XmlHandler.GetElementOfFloor(_buildKey, nDestForFloor);
                        XElement xNewIndoor = new XElement(item.Key);

                        this.ReIssueElementID(ref xNewIndoor, "indoor");
                        xFloor.Add(xNewIndoor);
                        relationIndoors.Add(xNewIndoor.Attribute("id").Value);
                    }
                }

                // Registers the new outdoor together with the new ids of every indoor placed for
                // it.
                XmlHandler.AddElementOfUnitLayout(xNewSystem.Attribute("id").Value, relationIndoors);
                bAddedUnit = true;
            }

            if (bAddedUnit)
                Globals.MainForm.CheckStep(1);

            return SpaceCopyManager.SPACECODE.E_OK;
        }
        private SpaceCopyManager.SPACECODE DuplicateIndoor(string destID)
        {
            bool bAddedUnit = false;

            // Indoor copies may land on a floor or in a room.
            XElement xDestination = XmlHandler.GetElementOfFloor(destID);
            if (xDestination == null)
            {
                xDestination = XmlHandler.GetElementOfRoom(destID);
                if (xDestination == null)
                    return SpaceCopyManager.SPACECODE.E_ERROR;
            }

            foreach (XElement src in _xCurrentSrcList)
            {
                XElement xNewIndoor = new XElement(src);
                // A positive dbid is a plain indoor: it is cloned, renumbered, added and
                // registered on its own.
                if (Convert.ToInt32(xNewIndoor.Attribute("dbid").Value) > 0)
                {
                    ReIssueElementID(ref xNewIndoor, "indoor");
                    xDestination.Add(xNewIndoor);
                    XmlHandler.AddElementOfUnitLayout("indoor", xNewIndoor.Attribute("id").Value);
                }
                else
                {
                    // Otherwise the indoor is paired with a copy of its current outdoor, found
                    // through the live layout by the buffered id.
                    string originalUnitID = xNewIndoor.Attribute("id").Value;
                    string srcOutdoorID = XmlHandler.GetOutdoorIDOfIndoorUnit(originalUnitID);
                    XElement xSrcOutdoor = XmlHandler.GetElementOfOutdoor(srcOutdoorID);
                    if (xSrcOutdoor != null)
                    {
                        string targetIDofSrcOutdoor = "";
                        XElement xTrgOutdoor = null;
                        // Climbs to the building from the outdoor's parent: building directly,
                        // floor's parent, or room's grandparent; any other parent skips this
                        // element.
                        if (xSrcOutdoor.Parent.Name.LocalName == "building")
                        {
                            targetIDofSrcOutdoor = xSrcOutdoor.Parent.Attribute("id").Value;
                        }
                        else if (xSrcOutdoor.Parent.Name.LocalName == "floor")
                        {
                            targetIDofSrcOutdoor = xSrcOutdoor.Parent.Parent.Attribute("id").Value;
                        }
                        else if (xSrcOutdoor.Parent.Name.LocalName == "room")
                        {
                            targetIDofSrcOutdoor = xSrcOutdoor.Parent.Parent.Parent.Attribute("id").Value;
                        }
                        else
                        {
                            continue;
                        }
                        xTrgOutdoor = XmlHandler.GetElementOfBuilding(targetIDofSrcOutdoor);
                        XElement xNewOutdoor = new XElement(xSrcOutdoor);

                        this.ReIssueElementID(ref xNewIndoor, "indoor");
                        this.ReIssueElementID(ref xNewOutdoor, "outdoor");
                        xDestination.Add(xNewIndoor);
                        // The outdoor copy goes into the source outdoor's building, not next to
                        // the pasted indoor.
                        xTrgOutdoor.Add(xNewOutdoor);
                        XmlHandler.AddElementOfUnitLayout(xNewOutdoor.Attribute("id").Value, new string[] { xNewIndoor.Attribute("id").Value });
                    }
                }
                // Reached for every element except those skipped by the continue above.
                bAddedUnit = true;
            }

            if (bAddedUnit)
                Globals.MainForm.CheckStep(1);

            return SpaceCopyManager.SPACECODE.E_OK;
        }

        /// <summary>
        /// Only the downward room is checked, because multi-floor pastes step down from the
        /// destination. Example: sources 4..2 give a span of 2; destination 1 with a lowest floor
        /// of -1 passes, since 1-2=-1.
        /// </summary>
        private bool CheckAvaliablePasteSpaceFloor(int destLevel, int maxLevel, int minLevel)
        {
            int nDest = 0;
            int nMax = 0;

            nDest = destLevel == 10000 ? XmlHandler.GetFloorMaxLevel() : destLevel;
            nMax = maxLevel == 10000 ? XmlHandler.GetFloorMaxLevel() : maxLevel;

            int nDiffValue = nMax - minLevel;
            // A single source floor always fits on any existing destination.
            if (nDiffValue == 0)
                return true;

            int nFloorMin = XmlHandler.GetFloorMinLevel();
            if ((nDest - nDiffValue) >= nFloorMin)
                return true;

            return false;
        }

        /// <summary>
        /// Checks that shifting an outdoor and its indoors so the outdoor lands on destLevel keeps
        /// every indoor between the lowest and highest floor. All inputs have 10000 replaced first.
        /// </summary>
        private bool CheckAvaliablePasteSpaceSystem(int destLevel, int indoorMaxLevel, int indoorMinLevel, int outdoorLevel)
        {
            int nDest = 0;
            int nIndoorMax = 0;
            int nIndoorMin = 0;
            int nOutdoor = 0;


            int nFloorMaxLevel = XmlHandler.GetFloorMaxLevel();
            int nFloorMinLevel = XmlHandler.GetFloorMinLevel();
            
            nDest = destLevel == 10000 ? nFloorMaxLevel : destLevel;
            nIndoorMax = indoorMaxLevel == 10000 ? nFloorMaxLevel : indoorMaxLevel;
            nIndoorMin = indoorMinLevel == 10000 ? nFloorMaxLevel : indoorMinLevel;
            nOutdoor = outdoorLevel == 10000 ? nFloorMaxLevel : outdoorLevel;


            // All indoors on one level: only the offset between that level and the outdoor
            // matters. Example: outdoor 1, indoors 3 and destination 4 need 4+2=6 to be at most
            // the top floor.
            if (nIndoorMax == nIndoorMin)
            {
                int nDiffValue = nOutdoor - nIndoorMax;
                if (nDiffValue == 0)
                    return true;

                if (nDiffValue < 0)
                {
                    if ((nDest - nDiffValue) <= nFloorMaxLevel)
                        return true;
                    return false;
                }

                // A basement destination is moved one step toward zero before subtracting, to
                // account for the missing level 0.
                nDest = nDest < 0 ? (nDest + 1) : nDest;
                if ((nDest - nDiffValue) >= nFloorMinLevel)
                    return true;

                return false;
            }
            
            // Negative levels are moved up by one so basements follow floor 1 without a gap (-1
            // becomes 0), keeping the differences below true floor counts.
            nIndoorMax = nIndoorMax < 0 ? (nIndoorMax + 1) : nIndoorMax;
            nIndoorMin = nIndoorMin < 0 ? (nIndoorMin + 1) : nIndoorMin;
            nOutdoor = nOutdoor < 0 ? (nOutdoor + 1) : nOutdoor;

            // Outdoor strictly between its indoors: both the span above it and the span below it
            // must fit. Example: indoors 2 and -1 (now 0), outdoor 1 and destination 5 need 6 at
            // most the top floor and 4 at least the bottom floor.
            if (nOutdoor < nIndoorMax && nOutdoor > nIndoorMin)
            {
                int nUpDiff = nIndoorMax - nOutdoor;
                int nDnDiff = nOutdoor - nIndoorMin;
                if ((nDest + nUpDiff) > nFloorMaxLevel)
                    return false;
                if ((nDest - nDnDiff) < nFloorMinLevel)
                    return false;
                return true;
            }

            // Outdoor at or above all indoors needs room only below; at or below all indoors it
            // needs room only above.
            if (nOutdoor >= nIndoorMax)
            {
                int nDifference = nOutdoor - nIndoorMin;
                if ((nDest - nDifference) >= nFloorMinLevel)
                    return true;
            }
            else if (nOutdoor <= nIndoorMin)
            {
                int nDifference = nIndoorMax - nOutdoor;
                if ((nDest + nDifference) <= nFloorMaxLevel)
                    return true;
            }
            
            return false;
        }

        /// <summary>
        /// Gives one element a fresh id. CreateId is called for all three types, and the one
        /// matching the element's name is used. Callers pass the element's own name; a mismatch
        /// leaves nNewKey at 0, which is then written.
        /// </summary>
        private bool ReIssueElementID(ref XElement xElement, string elementName)
        {
            if (xElement == null)
                return false;

            List<XElement> ixElements = new List<XElement>();
            int maxRoomID = XmlHandler.CreateId(XmlHandler.TypeOfElement.Room);
            int maxIndoorID = XmlHandler.CreateId(XmlHandler.TypeOfElement.Indoor);
            int maxOutdoorID = XmlHandler.CreateId(XmlHandler.TypeOfElement.Outdoor);

            int nNewKey = 0;
            if (xElement.Name.LocalName == elementName)
            {
                switch (xElement.Name.LocalName)
                {
                    case "room"     : nNewKey = maxRoomID; break;
                    case "indoor"   : nNewKey = maxIndoorID; break;
                    case "outdoor"  : nNewKey = maxOutdoorID; break;
                    default:
                        return false;
                }
            }

            xElement.SetAttributeValue("id", nNewKey);
            return true;
        }

        /// <summary>
        /// Renumbers every element of a deferred sequence; Count and foreach each enumerate it.
        /// Room and indoor ids count up locally from the value CreateId returned once, while each
        /// outdoor calls CreateId again.
        /// </summary>
        private bool ReIssueElementID(ref IEnumerable<XElement> ixElement, string elementName)
        {
            if (ixElement == null)
                return false;

            if (ixElement.Count() <= 0)
                return true;

            List<XElement> ixElements = new List<XElement>();
            int maxRoomID = XmlHandler.CreateId(XmlHandler.TypeOfElement.Room);
            int maxIndoorID = XmlHandler.CreateId(XmlHandler.TypeOfElement.Indoor);
            
            foreach (XElement element in ixElement)
            {
                int nNewKey = 0;
                if (element.Name.LocalName == elementName)
                {
                    switch (element.Name.LocalName)
                    {
                        case "room"     : nNewKey = maxRoomID; maxRoomID++; break;
                        case "indoor"   : nNewKey = maxIndoorID; maxIndoorID++; break;
                        case "outdoor"  :
                            nNewKey = XmlHandler.CreateId(XmlHandler.TypeOfElement.Outdoor);
                            break;
                        default:
                            // Names other than room, indoor or outdoor are left unchanged.
                            continue;
                    }
                }
                element.SetAttributeValue("id", nNewKey);
            }
            return true;
        }

        /// <summary>
        /// For each CAC indoor, clones the outdoor it is linked to in the live layout and places
        /// the clone in that outdoor's building. The indoor gets the next local indoor id, and the
        /// new pair is registered; the edits are made on the elements themselves, so the caller
        /// sees them.
        /// </summary>
        private void CopyCACUnits(ref IEnumerable<XElement> ixCAC)
        {
            XElement xUnitLayout = XmlHandler.GetElementOfUnitLayout();
            if (xUnitLayout == null || ixCAC == null) return;

            // Indoor ids count up locally from this value, advancing only when a pair is actually
            // registered.
            int nMaxIndoorID = XmlHandler.CreateId(XmlHandler.TypeOfElement.Indoor);
            List<XElement> ixCACLists = ixCAC.ToList();

            for (int c = 0; c < ixCACLists.Count(); ++c)
            {
                int newOutdoorID = XmlHandler.CreateId(XmlHandler.TypeOfElement.Outdoor);
                XElement entity = ixCACLists[c];
                // Same test as the negative-dbid filters the callers apply, done on the text.
                if (entity.Attribute("dbid").Value.StartsWith("-"))
                {
                    string id = entity.Attribute("id").Value;
                    // The outdoor link is resolved before the indoor's id is overwritten below,
                    // since the lookup uses the old id.
                    string outdoorID = XmlHandler.GetOutdoorIDOfIndoorUnit(id);
                    XElement existingOutdoor = XmlHandler.GetElementOfOutdoor(outdoorID);
                    if (existingOutdoor != null)
                    {
                        string targetIDofSrcOutdoor = "";
                        XElement xTrgOutdoor = null;
                        // Same building climb as in DuplicateIndoor: building directly, floor's
                        // parent, or room's grandparent.
                        if (existingOutdoor.Parent.Name.LocalName == "building")
                        {
                            targetIDofSrcOutdoor = existingOutdoor.Parent.Attribute("id").Value;
                        }
                        else if (existingOutdoor.Parent.Name.LocalName == "floor")
                        {
                            targetIDofSrcOutdoor = existingOutdoor.Parent.Parent.Attribute("id").Value;
                        }
                        else if (existingOutdoor.Parent.Name.LocalName == "room")
                        {
                            targetIDofSrcOutdoor = existingOutdoor.Parent.Parent.Parent.Attribute("id").Value;
                        }
                        else
                        {
                            continue;
                        }
                        XElement newOutdoor = new XElement(existingOutdoor);
                        newOutdoor.Attribute("id").SetValue(newOutdoorID);
                        entity.Attribute("id").SetValue(nMaxIndoorID);

                        xTrgOutdoor = XmlHandler.GetElementOfBuilding(targetIDofSrcOutdoor);
                        if (xTrgOutdoor != null)
                        {
                        xTrgOutdoor.Add(newOutdoor);
                            XmlHandler.AddElementOfUnitLayout(newOutdoorID.ToString(), new string[] { nMaxIndoorID.ToString() });

                        nMaxIndoorID++;
                    }
                }
            }
            }
        }

        /// <summary>
        /// Removes every outdoor subtree anywhere below the element, so pasted rooms carry indoors
        /// only.
        /// </summary>
        private void RemoveSrcOutdoorElement(ref XElement rTarget)
        {
            if (rTarget == null) return;

            IEnumerable<XElement> ixQuery = rTarget.Descendants(XmlHandler.DvmNameSpace + "outdoor");
            if (ixQuery.Count() > 0)
            {
                ixQuery.Remove();
            }
        }

        /// <summary>
        /// Empties the buffer; Copy also calls this after its checks pass.
        /// </summary>
        public void Flush()
        {
            _xCurrentSrcList.Clear();
            return;
        }

        /// <summary>
        /// True only while the buffer holds at least one element, which is the precondition every
        /// paste needs to do anything.
        /// </summary>
        public bool CheckPasteableData()
        {
            if (_xCurrentSrcList == null || _xCurrentSrcList.Count <= 0)
                return false;
            return true;
        }

        /// <summary>
        /// Backs the E_INCOMP_INTDOOR result of Copy: every outdoor found by GetSourceElements must
        /// have at least one connected indoor, and none of them may report level 0.
        /// </summary>
        private bool CheckSolelyOutdoor(IEnumerable<XElement> ixSource)
        {
            if (ixSource == null)
                return false;

            IEnumerable<XElement> ixSrcOutdoors = GetSourceElements(ixSource, "outdoor");

            foreach (XElement outdoor in ixSrcOutdoors)
            {
                IEnumerable<XElement> ixConnectedIndoor = XmlHandler.GetElementsOfConnectedIndoors(outdoor.Attribute("id").Value);
                if (ixConnectedIndoor == null || ixConnectedIndoor.Count() <= 0)
                    return false;

                foreach (XElement indoor in ixConnectedIndoor)
                {
                    int nLevel = XmlHandler.GetFloorLevelOfUnit(indoor.Attribute("id").Value);
                    if (nLevel == 0)
                        return false;
                }
            }

            return true;
        }
    }
}
