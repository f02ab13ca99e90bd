/*
 * Builds a connections XML document from the current space and unit layouts and from model rows in
 * the product database, and returns it as text. The layouts supply the outdoor, indoor, FCU and
 * accessory elements and their database ids. Those ids become SQL IN lists, and one query per
 * product family loads the rows into DataTables. The rows are then joined back to the layout
 * elements by id. Each outdoor or chiller gets one connection element holding its units, modules
 * and pipe materials, and ERVs are emitted after that, singly or by group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
namespace DVMPro.Data
{
    using System.Xml.Linq;
    public partial class XmlHandler
    {
        /// <summary>
        /// Turns one id into an item for a SQL IN list. A string of digits only goes in bare, and
        /// anything else is quoted with each apostrophe doubled. For example, "42" stays 42, "-5"
        /// becomes '-5', "O'K" becomes 'O''K', and null becomes ''.
        /// </summary>
        private static string FormatSqlListItem(string value)
        {
            // Null is mapped to empty so that Replace below has a string to work on, and the quote
            // path yields '' instead of throwing.
            string text = value ?? string.Empty;
            long number;
            // NumberStyles.None accepts digits only, with no sign, whitespace or separators. A
            // digit string too long for a long fails the parse, so it falls through to the quoted
            // form.
            if (long.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out number))
            {
                return text;
            }
            return string.Format("'{0}'", text.Replace("'", "''"));
        }

        /// <summary>
        /// Runs in three phases that must stay in this order. Section A gathers layout elements and
        /// database ids. Section B turns those ids into IN lists and runs the queries. Section C
        /// joins the query rows back to the layout elements. Only then does the main loop emit
        /// elements, reading the joined pairs and the in-memory tables. The root gets outdoor and
        /// chiller connections first, then ungrouped ERV connections, then one connection per ERV
        /// group.
        /// </summary>
        public static string CreatePipingXml()
        {
            // Attribute들을 활용해서 XML 파일을 만든다.

            #region A. DBID에 해당하는 XML 리스트를 가져온다.

            List<string> lsODUDBID_Anything_SortedByLayout = new List<string>();

            // Collects outdoor database ids in unit-layout order. This list becomes the Outdoors
            // IN list, which the outdoor, outdoor-combination and chiller-combination queries all
            // share.
            GetODU_DBID_SortedByUnitLayout(ref lsODUDBID_Anything_SortedByLayout, string.Empty, true);

            List<XElement> lsODUInSpaceLayout_AnyCapacityChiller_SortedByUnitLayout = new List<XElement>();

            // Collects the matching outdoor elements from the space layout in the same order.
            // Enumerable.Join keeps the order of its outer sequence, so this list fixes the order
            // of the connection elements in the output.
            GetODU_SpaceLayout_SortedByUnitLayout(ref lsODUInSpaceLayout_AnyCapacityChiller_SortedByUnitLayout, string.Empty, true);

            XElement xElemSpaceLayout = GetElementOfSpaceLayout();
            XElement xElemUnitLayout = GetElementOfUnitLayout();
            #endregion
            #region B. 필요한 레코드셋을 가져온다.

            #region 1. ODU 레코드셋을 가져온다
            IEnumerable<XElement> lsODUInSpaceLayout_AnyCapacityChiller_SortedByUnitLayout_IE = lsODUInSpaceLayout_AnyCapacityChiller_SortedByUnitLayout.AsEnumerable();
            // Descendants over a sequence gathers outdoorAccessory elements from every outdoor at
            // once, not per outdoor. The accessory code list below is built from this combined
            // set.
            IEnumerable<XElement> xelemsOutdoorAccessory = lsODUInSpaceLayout_AnyCapacityChiller_SortedByUnitLayout_IE.Descendants(DvmNameSpace + "outdoorAccessory");


            // Pairs each space-layout indoor with the id of the outdoor that is its direct parent
            // in the unit layout, matching on the shared id attribute. The inner join drops an
            // indoor that sits under anything other than an outdoor. An id that appears more than
            // once on either side produces one pair per match.
            var xelemAndOutdoorIDs_Joined = xElemSpaceLayout.Descendants(DvmNameSpace + "indoor").Join(
                xElemUnitLayout.Descendants(DvmNameSpace + "indoor").Where(i => i.Parent.Name == DvmNameSpace + "outdoor"),
                i => i.Attribute("id").Value,
                ui => ui.Attribute("id").Value,
                (i, ui) => new { info = i, outdoorId = ui.Parent.Attribute("id").Value }
                );

            #endregion
            #region 2. FCU

            // Holds every indoor in the space layout, connected or not. It feeds the ERV id list
            // and the ERV join, where only ids found in the ERV table survive.
            IEnumerable<XElement> indoorInLayout = xElemSpaceLayout.Descendants(DvmNameSpace + "indoor").Select(i => i);

            // Applies the same pairing to FCUs whose unit-layout parent is a chiller, producing
            // the chiller id that each FCU is later attached to.
            var xFcuAndChillerIDs_Joined = xElemSpaceLayout.Descendants(DvmNameSpace + "fcu").Join(
                xElemUnitLayout.Descendants(DvmNameSpace + "fcu").Where(i => i.Parent.Name == DvmNameSpace + "chiller"),
                i => i.Attribute("id").Value,
                ui => ui.Attribute("id").Value,
                (i, ui) => new { info = i, chillerId = ui.Parent.Attribute("id").Value }
                );

            #endregion



            IEnumerable<string> Outdoors_AnyClass_SortedByLayout = lsODUDBID_Anything_SortedByLayout.AsEnumerable();

            // Takes the distinct database ids of the connected indoors from the GroupBy keys, so
            // each model appears once in the indoor IN list even when many units share it.
            IEnumerable<string> connectedIndoorIDs = xelemAndOutdoorIDs_Joined.GroupBy(i => i.info.Attribute("dbid").Value).Select(g => g.Key);
            // Takes the distinct database ids of all layout indoors, which feed the ERV query.
            IEnumerable<string> indoorIDs = from e in indoorInLayout
                                            group e by e.Attribute("dbid").Value into g
                                            select g.Key;

            // Takes the distinct accessory codes from the combined accessory set.
            IEnumerable<string> xaqAccessories = from a in xelemsOutdoorAccessory
                                                 group a by a.Attribute("accBCD").Value into g
                                                 select g.Key;


            // Each list string stays null until its first item is added. The IsNullOrEmpty check
            // then places commas only between items, so ids 7 and "A" give 7,'A'. A list with no
            // items stays null, and string.Format writes a null argument as empty text.
            string Outdoors = null;
            string Indoors = null;
            string LayoutIndoors = null;
            string Accessories = null;

            // Outdoor ids keep their layout order here. Unlike the indoor lists, this one does not
            // remove duplicates.
            foreach (string bcd in Outdoors_AnyClass_SortedByLayout)
            {
                if (!string.IsNullOrEmpty(Outdoors)) Outdoors += ",";
                Outdoors += FormatSqlListItem(bcd);
            }
            foreach (string bcd in connectedIndoorIDs)
            {
                if (!string.IsNullOrEmpty(Indoors)) Indoors += ",";
                Indoors += FormatSqlListItem(bcd);
            }
            foreach (string bcd in indoorIDs)
            {
                if (!string.IsNullOrEmpty(LayoutIndoors)) LayoutIndoors += ",";
                LayoutIndoors += FormatSqlListItem(bcd);
            }
            // Accessory codes are quoted even when they are all digits, unlike the other three
            // lists, which go through FormatSqlListItem.
            foreach (string bcd in xaqAccessories)
            {
                if (!string.IsNullOrEmpty(Accessories)) Accessories += ",";
                Accessories += string.Format("'{0}'", bcd.Replace("'", "''"));

            }

            #region 3. Outdoor 레코드셋

            // Unions DVM outdoors with CAC units under one column set, so the rest of the code
            // reads a single outdoor table. The CAC half fills the columns it lacks with
            // constants: pipeCount 1, moduleBCD '02', and empty spec codes. The value {0} is the
            // outdoor IN list and {1} is the UI language code used for the localized names. The
            // class column comes from the first two characters of outdoorClass2BCD, so a code
            // starting '06' gives CHILLER. The htype column falls back to HP for DVM rows and to
            // HR for CAC rows whose code is not '01'. The pipeCount column adds the two liquid
            // pipe counts, with nulls counted as 0.
            string query = string.Format(
                @"Select outdoorID, outdoorClass2BCD, modelNM, coolingCpct, oilPipeID, heatingCpct, currentInput, 
                (Select phase || ',' || wire || ',' || powerSupply || ',' ||
                (Select name From BaseCodeNaming Where groupCD = '04' And baseCD = p.freqBCD And langBCD='{1}')
                From PowerSpec p Where powerSpecID = o.powerSpecID) As power,

                Case (SUBSTR(o.outdoorClass2BCD, 1, 2))
                When '01' Then 'DVM'
                When '02' Then 'FJM'
                When '03' Then 'CAC'
                When '04' Then 'ERV'
                When '05' Then 'EHS'
                When '06' Then 'CHILLER'
                END As class,

                Case (o.hvacTypeBCD)
                When null Then ''
                When '01' Then 'HP'
                When '02' Then 'HR'
                When '03' Then 'CO'
                Else 'HP'
                END As htype,

                IFNULL(liqPipe1Count,0) + IFNULL(liqPipe2Count,0) As pipeCount,image, blockFront, moduleBCD, distKitSpecBCD, 
                distHeaderSpecBCD, MCUSpecBCD, hrcSpecBCD,

                Case (circuitBreaker)
                When null Then ''
                Else circuitBreaker || 'A'
                End As cbrk,

                (Select name From BaseCodeNaming Where groupCD='34' And langBCD='{1}' And baseCD=o.circuitBreakerBCD) As cbrkTypeName,
                ctrlTypeBCD

                From OutdoorDVM o Where outdoorID in ({0})

                Union All

                Select cacID As outdoorID, outdoorClass2BCD, odModelNM As modelNM, coolingCpctStd As coolingCpct, 
                null As oilPipeID, heatingCpctStd As heatingCpct, currentInput, 
                (Select phase || ',' || wire || ',' || powerSupply || ',' ||
                (Select name From BaseCodeNaming Where groupCD = '04' And baseCD = p.freqBCD And langBCD='{1}') 
                 From PowerSpec p Where powerSpecID = o.odPowerSpecID) As power,'CAC' As class,

                Case (o.hvacTypeBCD)
                When null Then ''
                When '01' Then 'HP'
                Else 'HR'
                END As htype,

                1 As pipeCount, odImage As image, odBlockFront As blockFront, '02' As moduleBCD,
                '' As distKitSpecBCD, '' As distHeaderSpecBCD, '' As MCUSpecBCD, '' As hrcSpecBCD,

                Case (circuitBreaker)
                When null Then ''
                Else circuitBreaker || 'A'
                End As cbrk,

                (Select name From BaseCodeNaming Where groupCD='34' And langBCD='{1}' And baseCD=o.circuitBreakerBCD) As cbrkTypeName,
                ctrlTypeBCD

                From CAC o where cacID in ({0});", Outdoors, DVMPro.Resources.LocalStrings.LanguageCode);

            // Only the first table of the returned set is read.
            DataTable tblOutdoor = Globals.DBHandler.GetDataSet(query).Tables[0];
            #endregion
            #region 4. Indoor & FCU 레코드셋

            // Unions DVM indoors with CAC units in one shape. The eevKit column is the text 'true'
            // only when ctrlMethodBCD is '01'. CAC rows get 'false', an empty breaker and null
            // pipe ids. Because their liqMain2ID and liqReheatID are null, a CAC row in the DOAS
            // branch gets -1 for num2 and num3.
            query = string.Format(
                @"Select indoorID, indoorClass2BCD, modelNM, coolingCpct, heatingCpct, coolingCurrent,
                    (Select phase || ',' || wire || ',' || powerSupply || ',' ||
                    (Select name From BaseCodeNaming Where groupCD = '04' And baseCD = p.freqBCD And langBCD='{1}') 
                     From PowerSpec p Where powerSpecID = i.powerSpecID) As power,

                    Case (circuitBreaker)
                    When null Then ''
                    Else circuitBreaker || 'A'
                    End As cbrk,

                    Case (ctrlMethodBCD)
                    When '01' Then 'true'
                    Else 'false'
                    End As eevKit,

                    liqPipeID,liqMain2ID,liqReheatID,image,blockFront,coolingCpctVT,currentInput
                    From IndoorDVM i Where indoorID in ({0})

                    Union All

                    Select cacID As indoorID, indoorClass2BCD, modelNM, coolingCpctStd As coolingCpct, heatingCpctStd As heatingCpct,
                    coolingCurrentStd As coolingCurrent,
                    (Select phase || ',' || wire || ',' || powerSupply || ',' ||
                    (Select name From BaseCodeNaming Where groupCD = '04' And baseCD = p.freqBCD And langBCD='{1}') 
                    From PowerSpec p Where powerSpecID = i.powerSpecID) As power,'' As cbrk, 
                         'false' As eevKit, null as liqPipeID, null as liqMain2ID, null as liqReheatID,
                         image, blockFront, 0 As coolingCpctVT, currentInput
                    From CAC i Where cacID in ({0});", Indoors, DVMPro.Resources.LocalStrings.LanguageCode);

            // The result is joined to the indoor-outdoor pairs by indoorID in section C.
            DataTable tblIndoor = Globals.DBHandler.GetDataSet(query).Tables[0];
            #endregion
            #region 5. Accessory 레코드셋

            // Loads the accessory catalogue with localized names, packing name, image and plane
            // block as name/image/block. It is not filtered by the layout, and the whole table is
            // passed to GetWiredRemoConInfo for each indoor, FCU and ERV.
            query = string.Format(
                @"Select Distinct a.accBCD As accBCD, b.name || '/' || a.image || '/' || a.blockPlane As accInfo 
                    From AccInfo a Inner Join 
                    (Select baseCD, name From BaseCodeNaming Where groupCD = '0701' And (baseCD LIKE '24__')) b
                    On a.accBCD = b.baseCD;");

            // The table is read in the indoor, FCU and ERV loops.
            DataTable tblAccInfo = Globals.DBHandler.GetDataSet(query).Tables[0];
            #endregion
            #region 6. Outdoor Combi 데이터셋

            // Lists the member units of each combination outdoor, one row per single model with
            // its count and that model's ratings. The main loop filters these rows by mixOutdoorID
            // to expand modules.
            query = string.Format(
                @"Select a.mixOutdoorID, a.singleOutdoorID, a.singleOutdoorCount, b.modelNM, 
                b.coolingCpct, b.heatingCpct, b.image, b.blockFront,
                (Select phase || ',' || wire || ',' || powerSupply || ',' ||
                (Select name From BaseCodeNaming Where groupCD = '04' And baseCD = p.freqBCD And langBCD='{1}') 
                From PowerSpec p Where powerSpecID = b.powerSpecID) As power, circuitBreaker || 'A' As cbrk, currentInput As mci,
                (Select name From BaseCodeNaming Where groupCD='34' And langBCD='{1}' And baseCD=b.circuitBreakerBCD) As cbrkTypeName
                From OutdoorCombi a Inner Join OutdoorDVM b On a.singleOutdoorID = b.outdoorID
                Where a.mixOutdoorID in ({0})", Outdoors, DVMPro.Resources.LocalStrings.LanguageCode);

            // Rows are matched to an outdoor by comparing mixOutdoorID text with the layout dbid.
            DataTable tblOutdoorCombi = Globals.DBHandler.GetDataSet(query).Tables[0];
            #endregion
            #region 7. MCU 레코드셋들

            // Loads all pipe-material rows of the listed type codes once. The main loop then
            // filters them in memory per outdoor by spec code, for EEV kits, headers, MCUs and
            // HRCs.
            query = @"Select pipeMatID, pipeMatSpecBCD, modelNM, maxIndoor, eevIncluded, remark, image, blockFront,
                    doorCpctFrom, doorCpctTo, mcu2Port, portMaxVol, isType2MCU, mcuPortCnt, currentInput, mcuConnection,
                    mcu2PortOpr5From, mcu2PortOpr5To
                    From PipeMaterial Where pipeMatTypeBCD IN ('04','05','08','12')";

            DataTable tblPipeMaterial = Globals.DBHandler.GetDataSet(query).Tables[0];
            #endregion
            #region 8. ERV 정보 검색

            // Loads ERV details for any layout indoor found in IndoorERV. The inner joins drop a
            // row whose power spec, or localized frequency name in this language, is missing.
            // Other indoor ids have no row here, which is what limits the ERV join to ERVs.
            query = string.Format(@"Select a.indoorID, a.modelNM, b.phase || ',' || b.wire || ',' || b.powerSupply || ',' || c.name As powerSpec, 
                                a.image,a.blockFront From (IndoorERV a
                                Inner join PowerSpec b on a.powerSpecID = b.powerSpecID)
                                Inner join BaseCodeNaming c on b.freqBCD = c.baseCD
                                Where a.indoorID in ({0}) And c.groupCD='04' And c.langBCD='{1}';", LayoutIndoors, DVMPro.Resources.LocalStrings.LanguageCode);

            DataTable tblERV = Globals.DBHandler.GetDataSet(query).Tables[0];
            #endregion
            #region 9. EEV Kit 데이터셋

            // The query runs only when at least one accessory code was collected, so the IN clause
            // is never built from an empty list here.
            if (!string.IsNullOrEmpty(Accessories))
            {
                query = string.Format(
                    @"Select baseCD,name from BaseCodeNaming 
                                      Where groupCD='25'
                                      And baseCD in ({0})
                                      And langBCD='{1}';", Accessories, DVMPro.Resources.LocalStrings.LanguageCode);

                DataTable tblEEVKit = Globals.DBHandler.GetDataSet(query).Tables[0];
            }
            #endregion
            #region 10. Chiller Combi 데이터셋

            // Collects water-pipe calibers for chillers, formatted as mm(inch). Combination rows
            // come from ChillerCombi, and each single outdoor adds one more row with count 1 and
            // its own cooling capacity. The chiller branch at the end selects these rows by
            // singleOutdoorID.
            query = string.Format(
                @"Select a.capacity as capacity, a.singleOutdoorID as singleOutdoorID, a.singleOutdoorCount as singleOutdoorCount, b.caliberMM || '(' || b.caliberInch || ')' As caliber 
                                  From ChillerCombi a
                                  Inner join PipeCaliberWater b on a.waterPipeID = b.waterPipeID
                                  Where a.singleOutdoorID in ({0})
                                  
                                  Union All
                                  
                                  Select c.coolingCpct as capacity, c.outdoorID as singleOutdoorID, 1 as singleOutdoorCount, d.caliberMM || '(' || d.caliberInch || ')' As caliber 
                                  From OutdoorDVM c
                                  Inner join PipeCaliberWater d on c.waterPipeID = d.waterPipeID
                                  Where c.outdoorID in ({0})", Outdoors);

            DataTable tblChillerCombi = Globals.DBHandler.GetDataSet(query).Tables[0];
            #endregion


            #region 11. DOAS MCU 레코드셋

            // Loads the configured MCU materials and counts per connected indoor. The DOAS branch
            // joins these rows with the pipe materials on pipeMatID.
            query = string.Format(@"Select indoorID, pipeMatID, cnt From DOASConfigMCU Where indoorID in ({0});", Indoors);

            DataTable tblDOASMCU = Globals.DBHandler.GetDataSet(query).Tables[0];
            #endregion
            #endregion



            #region C. 검색필드 인덱싱을 준비한다

            #region 1. Outdoors

            // Pairs each layout outdoor element with its database row, matching the dbid attribute
            // to the outdoorID text. Calling ToString on the field lets a numeric id such as 1203
            // match "1203". An outdoor with no row produces no connection, and pair order follows
            // the layout list.
            var xoutAndRowsJoined =
                lsODUInSpaceLayout_AnyCapacityChiller_SortedByUnitLayout_IE.Join(tblOutdoor.AsEnumerable(),
                xo => xo.Attribute("dbid").Value,
                to => to.Field<object>("outdoorID").ToString(),
                (xo, to) => new { xo, to });
            #endregion

            #region 2. 관련 인도어들

            // Attaches the indoor database row to each indoor-outdoor pair. A pair whose dbid is
            // in neither the DVM nor the CAC indoor table is dropped.
            var xIndoorAndRowsJoined =
                xelemAndOutdoorIDs_Joined.Join(tblIndoor.AsEnumerable(),
                xi => xi.info.Attribute("dbid").Value,
                ti => ti.Field<object>("indoorID").ToString(),
                (xi, ti) => new { xi, ti }
                );

            #endregion

            #region 3. ERVs

            // Keeps only the layout indoors that have an ERV row. These pairs drive the ERV
            // section after the outdoor loop.
            var xErvAndRowsJoined =
                indoorInLayout.Join(tblERV.AsEnumerable(),
                xe => xe.Attribute("dbid").Value,
                te => te.Field<object>("indoorID").ToString(),
                (xe, te) => new { xe, te }
                );
            #endregion
            #endregion

            // XML 생성
            XDocument resultXml = XDocument.Parse(@"<?xml version=""1.0"" encoding=""UTF-8"" standalone=""no""?>
<dvm:connections xmlns:dvm=""http://www.quavilor.com"" appmode=""0""/>");

            // Builds one connection per joined outdoor. It holds the outdoor or chiller element,
            // then a material element for every class except CAC, FJM and CHILLER, and then a
            // chillerPipeSize element for chillers.
            foreach (var outdoor in xoutAndRowsJoined)
            {

                #region Outdoor 데이터셋 불러와서 검색필드 정리하기
                bool acc = false;
                IEnumerable<XElement> accessories = xelemsOutdoorAccessory;
                foreach (var aac in accessories)
                {
                    if (string.Compare(aac.Attribute("accBCD").Value, "02") == 0)
                    {
                        acc = true;
                        break;
                    }
                }

                // Null database values fall back to 0 or empty. A pipeCount of 0 is later written
                // out as 1.
                int pipeCount = outdoor.to.IsNull("pipeCount") ? 0 : Convert.ToInt32(outdoor.to.Field<object>("pipeCount"));
                double currentInput = outdoor.to.IsNull("currentInput") ? 0 : Convert.ToDouble(outdoor.to.Field<object>("currentInput"));
                // The oil pipe flag is true whenever oilPipeID is non-null. CAC rows select null
                // for that column, so it is false for them.
                bool hasOilPipe = (outdoor.to.IsNull("oilPipeID") ? 0 : 1) == 1;
                string odclass = outdoor.to.IsNull("class") ? "" : outdoor.to.Field<string>("class");
                string odhtype = outdoor.to.IsNull("htype") ? "" : outdoor.to.Field<string>("htype");
                bool isWRChargeAvailable = true;
                bool isDOAS = false;
                bool isLargeDOAS = false;
                bool isBimetalHalf = false;

                // A missing sysType means not DOAS. Otherwise the check is an ordinal,
                // case-sensitive match on "DOAS".
                if (outdoor.xo.Attribute("sysType") == null)
                {
                    isDOAS = false;
                }
                else isDOAS = string.CompareOrdinal(outdoor.xo.Attribute("sysType").Value, "DOAS") == 0;

                // When cbOprCpct5 is "1", the flag is written as oprCpct5 and also switches the HR
                // MCU rows to the mcu2PortOpr5From column for cap2Port.
                if (outdoor.xo.Attribute("cbOprCpct5") == null)
                {
                    isBimetalHalf = false;
                }
                else isBimetalHalf = outdoor.xo.Attribute("cbOprCpct5").Value.ToString() == "1";

                // Reclassifies the outdoor: a DVM outdoor marked DOAS is written as class DOAS,
                // and EHS is written as DVM. Later branches test this changed odclass, including
                // the chiller check, the CAC idmci skip and the material block.
                if (string.CompareOrdinal(odclass, "DVM") == 0 && isDOAS != false)
                {
                    odclass = "DOAS";
                }
                else if (string.CompareOrdinal(odclass, "EHS") == 0)
                {
                    odclass = "DVM";
                }

                // Ancestors returns the nearest ancestor first, so these are the enclosing
                // building and floor. First throws if the outdoor is not nested inside both.
                XElement bld = outdoor.xo.Ancestors(DvmNameSpace + "building").First();
                XElement flr = outdoor.xo.Ancestors(DvmNameSpace + "floor").First();
                XElement xConnection = new XElement(DvmNameSpace + "connection");
                double height = 0.0;
                double offset = 0.0;
                // Floor height and ceiling offset are read from the floor element and divided by
                // 1000, so "3000" becomes 3. An empty attribute leaves the value at 0.
                if (!string.IsNullOrEmpty(flr.Attribute("height").Value))
                {
                    height = Convert.ToDouble(flr.Attribute("height").Value) / 1000.0;

                }
                if (!string.IsNullOrEmpty(flr.Attribute("ceilOffset").Value))
                {
                    offset = Convert.ToDouble(flr.Attribute("ceilOffset").Value) / 1000.0;

                }
                // The WR charge flag ends up true only when ctrlTypeBCD is "01". The initial true
                // is overwritten on both paths.
                if (outdoor.to.Field<string>("ctrlTypeBCD") == "01")
                {
                    isWRChargeAvailable = true;
                }
                else
                {
                    isWRChargeAvailable = false;
                }

                // Reset for each outdoor and filled from the first connected indoor whose power is
                // not null. It is then written as the power of every MCU and HRC element for this
                // outdoor.
                string wrDtPwr = string.Empty;
                // A localized label reused as the cbrkName of indoors and MCUs, and as the
                // outdoor's idcbrkName.
                string cbName = DVMPro.Resources.LocalStrings.GetLocalString(40067);

                // The comparison ignores case. CHILLER produces a chiller element, and every other
                // class produces an outdoor element.
                string xclass = string.Compare(odclass, "CHILLER", true) == 0 ? "chiller" : "outdoor";
                #endregion

                #region 생성(자식) Outdoor 요소 및 속성들 초기화

                XElement oChild = null;

                // The outdoor element starts with empty idcbrk and idmci attributes so that the
                // indoor section can fill idmci with SetValue. Chiller elements never get idmci,
                // and they never reach that step. The pipeCount value is written as 1 when the
                // database gives 0.
                if (xclass == "outdoor")
                {
                    XName oName1 = DvmNameSpace + "outdoor";

                    object[] oObj = new object[]
                    {
                        new XAttribute("bldId",bld.Attribute("id").Value),
                        new XAttribute("bldName",bld.Attribute("name").Value),
                        new XAttribute("id", outdoor.xo.Attribute("id").Value),
                        new XAttribute("dbid",outdoor.xo.Attribute("dbid").Value),
                        new XAttribute("name",outdoor.xo.Attribute("name").Value),
                        new XAttribute("model", outdoor.to.Field<string>("modelNM")),
                        new XAttribute("ccap", Convert.ToDouble(outdoor.to.Field<object>("coolingCpct"))),
                        new XAttribute("hcap", outdoor.to.IsNull("heatingCpct") ? "" : outdoor.to.Field<object>("heatingCpct").ToString()),
                        new XAttribute("power", outdoor.to.IsNull("power") ? "" : outdoor.to.Field<string>("power")),
                        new XAttribute("cbrkName", outdoor.to.IsNull("cbrkTypeName") ? "" : outdoor.to.Field<string>("cbrkTypeName")),
                        new XAttribute("idcbrkName", cbName),
                        new XAttribute("cbrk", outdoor.to.IsNull("cbrk") ? "" : outdoor.to.Field<string>("cbrk")),
                        new XAttribute("idcbrk", ""),
                        new XAttribute("mci", string.Format("{0}A",currentInput)),
                        new XAttribute("idmci", ""),
                        new XAttribute("class",odclass),
                        new XAttribute("htype", odhtype),
                        new XAttribute("pipeCount",(pipeCount==0)? 1:pipeCount),
                        new XAttribute("height",GetDoorsHeight(outdoor.xo, "")),
                        new XAttribute("oilpipe", hasOilPipe),
                        new XAttribute("wrcpd", isWRChargeAvailable),
                        new XAttribute("acc", acc? "MCM-C200": ""),
                        new XAttribute("floorHeight", height),
                        new XAttribute("ceilingOffset", offset),
                        new XAttribute("oprCpct5",isBimetalHalf),

                        new XAttribute("image",outdoor.to.IsNull("image")? "": outdoor.to.Field<string>("image")),
                        new XAttribute("block", outdoor.to.IsNull("blockFront")? "": outdoor.to.Field<string>("blockFront"))
                    };

                    oChild = new XElement(oName1, oObj);
                }
                else
                {
                    // The chiller element adds sccap and shcap from the layout's sctc and shtc
                    // attributes, treating an empty value as 0.00. It writes oprCpct5 as false
                    // whatever the layout says.
                    XName oName1 = DvmNameSpace + "chiller";

                    object[] oObj = new object[]
                    {
                        new XAttribute("bldId",bld.Attribute("id").Value),
                        new XAttribute("bldName",bld.Attribute("name").Value),
                        new XAttribute("id", outdoor.xo.Attribute("id").Value),
                        new XAttribute("dbid",outdoor.xo.Attribute("dbid").Value),
                        new XAttribute("name",outdoor.xo.Attribute("name").Value),
                        new XAttribute("model", outdoor.to.Field<string>("modelNM")),
                        new XAttribute("ccap", Convert.ToDouble(outdoor.to.Field<object>("coolingCpct"))),
                        new XAttribute("sccap", Convert.ToDouble(
                            outdoor.xo.Attribute("sctc").Value == "" ? "0.00" : outdoor.xo.Attribute("sctc").Value)),
                        new XAttribute("hcap", outdoor.to.IsNull("heatingCpct") ? "" : outdoor.to.Field<object>("heatingCpct").ToString()),
                        new XAttribute("shcap", Convert.ToDouble(
                            outdoor.xo.Attribute("shtc").Value == "" ? "0.00" : outdoor.xo.Attribute("shtc").Value)),
                        new XAttribute("power", outdoor.to.IsNull("power") ? "" : outdoor.to.Field<string>("power")),
                        new XAttribute("cbrkName", outdoor.to.IsNull("cbrkTypeName") ? "" : outdoor.to.Field<string>("cbrkTypeName")),
                        new XAttribute("cbrk", outdoor.to.IsNull("cbrk") ? "" : outdoor.to.Field<string>("cbrk")),
                        new XAttribute("mci", string.Format("{0}A",currentInput)),
                        new XAttribute("class",odclass),
                        new XAttribute("htype", odhtype),
                        new XAttribute("height",GetDoorsHeight(outdoor.xo, "")),
                        new XAttribute("oilpipe", hasOilPipe),
                        new XAttribute("wrcpd", isWRChargeAvailable),
                        new XAttribute("floorHeight", height),
                        new XAttribute("ceilingOffset", offset),
                        new XAttribute("oprCpct5",false),

                        new XAttribute("image",outdoor.to.IsNull("image")? "": outdoor.to.Field<string>("image")),
                        new XAttribute("block", outdoor.to.IsNull("blockFront")? "": outdoor.to.Field<string>("blockFront"))
                    };

                    oChild = new XElement(oName1, oObj);
                }
                #endregion

                // A non-chiller whose moduleBCD is "01" gets a module child listing its member
                // units. CAC rows select '02' for moduleBCD, so they never get one.
                if (odclass != "CHILLER")
                {
                    #region Module 요소 초기화 및 관련 정보 삽입

                    if (outdoor.to.Field<string>("moduleBCD") == "01")
                    {
                        XElement module = new XElement(DvmNameSpace + "module");


                        // Selects the member rows of this combination outdoor by comparing
                        // mixOutdoorID text with the layout dbid, with the smallest cooling
                        // capacity first.
                        var first = from o in tblOutdoorCombi.AsEnumerable()
                                    where
                                        o.Field<object>("mixOutdoorID").ToString() == outdoor.xo.Attribute("dbid").Value
                                    orderby
                                        Convert.ToDouble(o.Field<object>("coolingCpct"))
                                    select o;


                        foreach (var xa in first)
                        {
                            // Each member row is repeated singleOutdoorCount times, so a row with
                            // count 2 adds two identical outdoor elements. The count is read once,
                            // when c is initialised.
                            for (int c = Convert.ToInt32(xa.Field<object>("singleOutdoorCount")), i = 0; i < c; ++i)
                            {
                                XName oName2 = DvmNameSpace + "outdoor";

                                object[] oObj = new object[]
                                {
                                    new XAttribute("dbid",Convert.ToInt32(xa.Field<object>("singleOutdoorID"))),
                                    new XAttribute("model",xa.Field<string>("modelNM")), 
                                    new XAttribute("ccap",xa.IsNull("coolingCpct")? 0 : Convert.ToDouble(xa.Field<object>("coolingCpct"))),
                                    new XAttribute("hcap",xa.IsNull("heatingCpct")? "": xa.Field<object>("heatingCpct").ToString()),
                                    new XAttribute("power",xa.IsNull("power")? "": xa.Field<string>("power")),
                                    new XAttribute("cbrk",xa.IsNull("cbrk")? "": xa.Field<string>("cbrk")),
                                    new XAttribute("mci",xa.IsNull("mci")? "": string.Format("{0}A",xa.Field<object>("mci").ToString())),
                                    new XAttribute("cbrkName",xa.IsNull("cbrkTypeName")? "": xa.Field<object>("cbrkTypeName").ToString()),
                                    new XAttribute("image", xa.IsNull("image")? "": xa.Field<string>("image")),
                                    new XAttribute("block", xa.IsNull("blockFront")? "": xa.Field<string>("blockFront"))
                                };

                                XElement outElem = new XElement(oName2, oObj);
                                module.Add(outElem);
                            }

                        }
                        oChild.Add(module);
                    }
                    #endregion
                }
                else//Chiller
                {
                    #region Chiller Module 요소 초기화 및 관련 정보 삽입

                    // A missing qty attribute throws inside the try, and so does an unparseable
                    // one; both leave qty at 1. With qty "3" the module holds three copies of the
                    // chiller's own data. A qty of 1 or less adds no module.
                    int qty = 0;

                    try
                    {
                        qty = Convert.ToInt32(outdoor.xo.Attribute("qty").Value);
                    }
                    catch (Exception) { qty = 1; }

                    if (qty > 1)
                    {
                        XElement module = new XElement(DvmNameSpace + "module");
                        for (int i = 0; i < qty; ++i)
                        {
                            XName oName2 = DvmNameSpace + "chiller";

                            object[] oObj = new object[]
                                {
                                    new XAttribute("dbid", outdoor.xo.Attribute("dbid").Value),
                                    new XAttribute("model", outdoor.to.Field<string>("modelNM")), 
                                    new XAttribute("ccap", outdoor.to.IsNull("coolingCpct") ? 0 : Convert.ToDouble(outdoor.to.Field<object>("coolingCpct"))),
                                    new XAttribute("hcap", outdoor.to.IsNull("heatingCpct")? "": outdoor.to.Field<object>("heatingCpct").ToString()),
                                    new XAttribute("power", outdoor.to.IsNull("power")? "": outdoor.to.Field<string>("power")),
                                    new XAttribute("cbrk", outdoor.to.IsNull("cbrk")? "": outdoor.to.Field<string>("cbrk")),
                                    new XAttribute("mci", string.Format("{0}A",currentInput)),
                                    new XAttribute("cbrkName", outdoor.to.IsNull("cbrkTypeName")? "": outdoor.to.Field<string>("cbrkTypeName")),
                                    new XAttribute("image", outdoor.to.IsNull("image")? "": outdoor.to.Field<string>("image")),
                                    new XAttribute("block", outdoor.to.IsNull("blockFront")? "": outdoor.to.Field<string>("blockFront"))
                                };

                            XElement outElem = new XElement(oName2, oObj);
                            module.Add(outElem);
                        }
                        oChild.Add(module);
                    }
                    #endregion
                }


                // Non-chillers collect their connected indoors here. Chillers collect their FCUs
                // in the else branch.
                if (string.Compare(odclass, "chiller", true) != 0)
                {
                    #region Indoor 데이터셋 불러와서 검색필드 정리하고 루프 시작 지점 설정하기
                    // Matches pairs to this outdoor by its layout id attribute, not by its dbid,
                    // because the pairs carry the unit-layout parent id.
                    var indoors = from p in xIndoorAndRowsJoined
                                  where
                                   p.xi.outdoorId == outdoor.xo.Attribute("id").Value
                                  select p;
                    // cnt numbers the indoors 0, 1, 2 in join order. sumcc totals the current that
                    // is written as the outdoor's idmci.
                    int cnt = 0;
                    double sumcc = 0.0;
                    foreach (var inPair in indoors)
                    {
                        var xi = inPair.xi.info;
                        var ti = inPair.ti;
                        double icc = ti.IsNull("coolingCurrent") ? 0 : Convert.ToDouble(ti.Field<object>("coolingCurrent"));
                        double cci = ti.IsNull("currentInput") ? 0 : Convert.ToDouble(ti.Field<object>("currentInput"));
                        WRInfo rci = GetWiredRemoConInfo(xi, tblAccInfo);
                        string mtfci = GetMTFCInfo(xi);
                        string wifiki = GetWiFiKitInfo(xi);//무선 와이 파이 킷
                        bool hasMR205 = false;
                        bool hasMR205_2 = false;
                        bool existHeaterKit = ExistHeaterKit(xi);
                        double vtIcc = 0.0;

                        vtIcc = ti.IsNull("coolingCpctVT") ? 0 : Convert.ToDouble(ti.Field<object>("coolingCpctVT"));
                        string indoorClass = ti.IsNull("indoorClass2BCD") ? "" : ti.Field<string>("indoorClass2BCD");
                        // Maps the class code: 0401 becomes HE, 0403 becomes HT, and every other
                        // code, including an empty one, becomes ID.
                        switch (indoorClass)
                        {
                            case "0401":
                                indoorClass = "HE"; break;
                            case "0403":
                                indoorClass = "HT"; break;
                            default:
                                indoorClass = "ID"; break;
                        }

                        // An ID indoor without a heater kit adds its coolingCurrent, and an HE
                        // indoor adds its currentInput. HT indoors and ID indoors with a heater
                        // kit add nothing. For example, two ID units at 0.5 and 0.3 plus an HE at
                        // 1.2 give 2.0, which is written as "2A".
                        if (indoorClass == "ID" && existHeaterKit == false)
                        {
                            sumcc += icc;
                        }
                        else if (indoorClass == "HE")
                        {
                            sumcc += cci;
                        }

                        // ID indoors report coolingCurrent and all others report currentInput,
                        // each with an A suffix, so 0.5 gives "0.5A". A non-ID indoor with a null
                        // currentInput gets an empty string.
                        string mcInfo = string.Empty;
                        if (indoorClass == "ID")
                        {
                            mcInfo = string.Format("{0}A", icc);
                        }
                        else
                        {
                            mcInfo = ti.IsNull("currentInput") ? "" : string.Format("{0}A", ti.Field<object>("currentInput").ToString());
                        }

                        // The wire flags are set when the first slash-separated part of wr, or of
                        // wr2, is one of the listed remote controller models.
                        if (!string.IsNullOrEmpty(rci.wr))
                        {
                            string[] ck = { "AWR-WE10N", "MWR-WE10N", "MWR-SH00N", "MWR-WW00N", "AWR-WE00N", "MWR-SH10N", "MWR-WE13N" };

                            string[] wrs = rci.wr.Split('/');
                            if (wrs.Length > 0)
                            {
                                if (ck.Contains(wrs[0]))
                                {
                                    hasMR205 = true;
                                }
                            }

                            string[] wr2s = rci.wr2.Split('/');
                            if (wr2s.Length > 0)
                            {
                                if (ck.Contains(wr2s[0]))
                                {
                                    hasMR205_2 = true;
                                }
                            }

                        }

                        // Only the first connected indoor whose power is not null sets this value,
                        // because later passes find it already filled.
                        if (string.IsNullOrEmpty(wrDtPwr))
                        {
                            wrDtPwr = ti.IsNull("power") ? string.Empty : ti.Field<string>("power");
                        }
                        XElement indoor1 = null;
                        // A non-DOAS indoor carries a single num. A DOAS indoor carries num1 to
                        // num3, and its mtfc, wifi and heaterKit values are fixed empty or false.
                        if (!isDOAS)
                        {   // Indoorinfo
                            XName iName = DvmNameSpace + "indoor";

                            object[] obj = new object[]
                            {
                            new XAttribute("id", xi.Attribute("id").Value),
                            new XAttribute("dbid", xi.Attribute("dbid").Value),
                            new XAttribute("num", cnt),
                            new XAttribute("name", xi.Attribute("name").Value),
                            new XAttribute("model", ti.IsNull("modelNM")? "": ti.Field<string>("modelNM")),
                            new XAttribute("ccap", ti.IsNull("coolingCpct")? 0: Convert.ToDouble(ti.Field<object>("coolingCpct"))),
                            new XAttribute("hcap", ti.IsNull("heatingCpct")? "": ti.Field<object>("heatingCpct").ToString()),
                            new XAttribute("ccapvt", vtIcc),
                            new XAttribute("idMode", indoorClass),
                            new XAttribute("power", ti.IsNull("power")? string.Empty: ti.Field<string>("power")),
                            new XAttribute("cbrkName", cbName),
                            new XAttribute("cbrk", ti.IsNull("cbrk")? "": ti.Field<string>("cbrk")),
                            new XAttribute("mci", mcInfo),
                            new XAttribute("eevkit", ti.IsNull("eevKit")? "": ti.Field<string>("eevKit")),
                            new XAttribute("wr", rci.wr),
                            new XAttribute("wr2", rci.wr2),
                            new XAttribute("wr2wire", hasMR205),
                            new XAttribute("wr2wire2",hasMR205_2),
                            new XAttribute("wrclass", rci.wrclass),
                            new XAttribute("wr2class", rci.wr2class),
                            new XAttribute("mtfc", mtfci),
                            new XAttribute("wifi", wifiki),
                            new XAttribute("heaterKit", existHeaterKit),
                            new XAttribute("height",GetDoorsHeight(xi,ti.IsNull("indoorClass2BCD")? "": ti.Field<string>("indoorClass2BCD").Substring(0,2))),
                            new XAttribute("image", ti.IsNull("image")? "": ti.Field<string>("image")),
                            new XAttribute("block", ti.IsNull("blockFront")? "": ti.Field<string>("blockFront"))
                            };

                            indoor1 = new XElement(iName, obj);
                        }
                        else//Indoorinfo
                        {
                            // In a DOAS indoor, num2 is cnt+1 when a reheat liquid pipe id exists
                            // and num3 is cnt+2 when a second main pipe id exists; otherwise each
                            // is -1. With cnt 0 and both present, the values are 0, 1 and 2. The
                            // counter still advances by only one per indoor.
                            bool isMainID2 = !ti.IsNull("liqMain2ID");
                            bool isMainID3 = !ti.IsNull("liqReheatID");
                            double iCpct = ti.IsNull("coolingCpct") ? 0 : Convert.ToDouble(ti.Field<object>("coolingCpct"));

                            // The large-DOAS flag is set again by each DOAS indoor, so the last
                            // one decides it. A cooling capacity above 40 counts as large, and the
                            // flag decides whether the joint image is added to the material
                            // element.
                            if (iCpct > 40.0)
                            {
                                isLargeDOAS = true;
                            }
                            else
                            {
                                isLargeDOAS = false;
                            }

                            XName iName1 = DvmNameSpace + "indoor";
                            object[] obj = new object[]
                            {
                            new XAttribute("id", xi.Attribute("id").Value),
                            new XAttribute("dbid", xi.Attribute("dbid").Value),
                            new XAttribute("num1", cnt), 
                            new XAttribute("num2",isMainID3? cnt+1 : -1),
                            new XAttribute("num3",isMainID2? cnt+2 : -1),
                            new XAttribute("name", xi.Attribute("name").Value),
                            new XAttribute("model", ti.IsNull("modelNM")? "": ti.Field<string>("modelNM")),
                            new XAttribute("ccap", iCpct),
                            new XAttribute("hcap", ti.IsNull("heatingCpct")? "": ti.Field<object>("heatingCpct").ToString()),
                            new XAttribute("ccapvt", vtIcc),
                            new XAttribute("idMode", indoorClass),
                            new XAttribute("power", ti.IsNull("power")? string.Empty: ti.Field<string>("power")),
                            new XAttribute("cbrkName", cbName),
                            new XAttribute("cbrk", ti.IsNull("cbrk")? "": ti.Field<string>("cbrk")),
                            new XAttribute("mci", mcInfo),
                            new XAttribute("eevkit", ti.IsNull("eevKit")? "": ti.Field<string>("eevKit")),
                            new XAttribute("wr", rci.wr),
                            new XAttribute("wr2", rci.wr2),
                            new XAttribute("wr2wire", hasMR205),
                            new XAttribute("wr2wire2",hasMR205_2),
                            new XAttribute("wrclass", rci.wrclass),
                            new XAttribute("wr2class", rci.wr2class),
                            new XAttribute("mtfc", string.Empty),
                            new XAttribute("wifi", string.Empty),
                            new XAttribute("heaterKit", false),
                            new XAttribute("height",GetDoorsHeight(xi,ti.IsNull("indoorClass2BCD")? "": ti.Field<string>("indoorClass2BCD").Substring(0,2))),
                            new XAttribute("image", ti.IsNull("image")? "": ti.Field<string>("image")),
                            new XAttribute("block", ti.IsNull("blockFront")? "": ti.Field<string>("blockFront"))
                            };

                            indoor1 = new XElement(iName1, obj);
                        }

                        // Indoors are nested under the outdoor element in join order.
                        oChild.Add(indoor1);
                        ++cnt;
                    }



                    // CAC outdoors keep an empty idmci. Every other class gets the summed current,
                    // such as "2A".
                    if (string.Compare(odclass, "CAC", true) != 0)
                    {
                        oChild.Attribute("idmci").SetValue(string.Format("{0}A", sumcc));
                    }



                    #endregion
                }
                else
                {
                    #region Indoor - FCU 데이터셋 불러오고 검색 필드 쓰고 루프 시작 지점 설정하기
                    // Selects the FCUs attached to this chiller by its layout id.
                    var indoors = from p in xFcuAndChillerIDs_Joined
                                  where
                                   p.chillerId == outdoor.xo.Attribute("id").Value
                                  select p;

                    int cw = 0;
                    foreach (var ii in indoors)
                    {

                        var xi = ii.info;

                        // Each FCU element takes its model from the layout's modelNM attribute,
                        // not from the database, and wr2wire is written as the text "false".
                        bool hasFCUKit = HasFCUKit(xi);
                        WRInfo rci = GetWiredRemoConInfo(xi, tblAccInfo);

                        XName iName = DvmNameSpace + "fcu";

                        object[] obj = new object[]
                        {
                            new XAttribute("id", xi.Attribute("id").Value),
                            new XAttribute("num", cw),
                            new XAttribute("name", xi.Attribute("name").Value),
                            new XAttribute("model",xi.Attribute("modelNM").Value),
                            new XAttribute("wr",rci.wr),
                            new XAttribute("wr2wire","false"),
                            new XAttribute("height",GetDoorsHeight(xi, "")),
                            new XAttribute("image","FCU KIT"),
                            new XAttribute("block","FCU KIT"),
                            new XAttribute("fcuKit",hasFCUKit)
                        };

                        XElement indoor = new XElement(iName, obj);
                        oChild.Add(indoor);
                        ++cw;
                    }
                    #endregion
                }
                // The outdoor or chiller element is added before the material element, and that
                // order is kept in the output.
                xConnection.Add(oChild);

                // The material block runs for every class except CAC, FJM and CHILLER, which after
                // reclassification includes DVM and DOAS.
                if (odclass != "CAC" && odclass != "FJM" && odclass != "CHILLER")
                {
                    #region MCU, hearderkit, eevkit 데이터셋 검색 필드 정리하고 루프 시작 지점 설정하기

                    // firstInset holds MCU rows and secondInset holds HRC rows. For DOAS,
                    // secondInset stays null, and firstInset also stays null when no indoor is
                    // connected, which skips the matching MCU loops.
                    IEnumerable<DataRow> firstInset = null;
                    IEnumerable<DataRow> secondInset = null;

                    #region 생성(부모) Material 요소 초기화 및 (필요한 경우) Joint 이미지 요소 삽입
                    // A single joint element is built here. Non-DOAS outdoors and large DOAS
                    // outdoors add it now, and a small DOAS outdoor adds it only when more than
                    // one configured MCU matches.
                    var a = new XElement(DvmNameSpace + "material");

                    XName joName = DvmNameSpace + "joint";
                    object[] joObj = new object[]
                    {
                        new XAttribute("image", "AC_PM_JOINT"),
                        new XAttribute("block", "AC_PM_JOINT")
                    };

                    var jo = new XElement(joName, joObj);

                    if (!isDOAS || isLargeDOAS)
                    {
                        a.Add(jo);
                    }
                    #endregion



                    #region EEV Kit 이미지 요소 초기화 및 삽입
                    if (!isDOAS)
                    {
                        // Filters the rows to the outdoor's distribution-kit spec and groups them
                        // by model, summing maxIndoor into that model's port count.
                        // Convert.ToString lets codes of different types compare as text.
                        var group_1 = from e in tblPipeMaterial.AsEnumerable()
                                      where e.Field<string>("modelNM") != null
                                            && e.Field<string>("modelNM") != string.Empty
                                            && Convert.ToString(e["pipeMatSpecBCD"]) == Convert.ToString(outdoor.to["distKitSpecBCD"])
                                      group e by e.Field<string>("modelNM") into g
                                      select new
                                      {
                                          // For example, model A with rows of maxIndoor 2 and 2
                                          // totals 4, and model B with one row of 4 also totals 4.
                                          portCount = g.Sum(e => Convert.ToInt32(e.Field<object>("maxIndoor"))),
                                          image = g.Max(e => e.Field<string>("image")),
                                          block = g.Max(e => e.Field<string>("blockFront"))
                                      };

                        var group_1Enum = from g1 in group_1
                                          group g1 by g1.portCount into group_1_1
                                          select new
                                          {
                                              // Models with equal totals merge here, so the A and
                                              // B example produces a single eevkit element with
                                              // portCount 4.
                                              portCount = group_1_1.Key,
                                              image = group_1_1.Max(e => e.image),
                                              block = group_1_1.Max(e => e.block)
                                          };

                        foreach (var g in group_1Enum)
                        {
                            XName eevName = DvmNameSpace + "eevkit";
                            object[] eevObj = new object[]
                        {
                            new XAttribute("portCount",g.portCount),
                            new XAttribute("image","AC_PM_EEVKIT"),
                            new XAttribute("block","AC_PM_EEVKIT")
                        };


                            XElement eev = new XElement(eevName, eevObj);

                            a.Add(eev);
                        }

                    }
                    #endregion
                    #region Header kit 이미지 요소 초기화 및 삽입
                    if (!isDOAS)
                    {
                        // Filters header rows to the outdoor's distHeaderSpecBCD and groups them
                        // directly by maxIndoor, giving one header element per distinct port
                        // count.
                        var group2 = from e in tblPipeMaterial.AsEnumerable()
                                     where e.Field<string>("modelNM") != null
                                           && e.Field<string>("modelNM") != string.Empty
                                           && Convert.ToString(e["pipeMatSpecBCD"]) == Convert.ToString(outdoor.to["distHeaderSpecBCD"])
                                     group e by Convert.ToInt32(e.Field<object>("maxIndoor")) into g
                                     select new
                                     {
                                         // The group key is the converted maxIndoor, so rows of 8
                                         // and "8" fall into the same group.
                                         portCount = g.Key,
                                         image = g.Max(e => e.Field<string>("image")),
                                         block = g.Max(e => e.Field<string>("blockFront"))
                                     };

                        foreach (var l in group2)
                        {
                            XName eevName2 = DvmNameSpace + "header";
                            object[] eevObj2 = new object[]
                            {
                                new XAttribute("portCount",l.portCount),
                                new XAttribute("image","AC_PM_HEADER"),
                                new XAttribute("block","AC_PM_HEADER")
                            };

                            XElement eev2 = new XElement(eevName2, eevObj2);

                            a.Add(eev2);
                        }
                    }
                    #endregion


                    #region MCU 리스트 취합 정리 및 (필요한 경우) Header Kit 판단하기

                    if (!isDOAS)
                    {
                        // Selects the MCU rows for MCUSpecBCD, placing type-2 rows first because
                        // true sorts before false when descending, then ordering by port count
                        // ascending. Nulls count as false and 0. For example, (true,4), (false,2),
                        // (true,2) become (true,2), (true,4), (false,2). HRC rows for hrcSpecBCD
                        // are ordered the same way.
                        firstInset = from m in tblPipeMaterial.AsEnumerable()
                                     where
                                        m.Field<string>("modelNM") != null
                                        && m.Field<string>("modelNM") != string.Empty
                                        && Convert.ToString(m["pipeMatSpecBCD"]) == Convert.ToString(outdoor.to["MCUSpecBCD"])
                                     orderby
                                     (!m.IsNull("isType2MCU") ? m.Field<bool>("isType2MCU") : false) descending, // 값 있으면 사용, 없으면 0
                                        (!m.IsNull("mcuPortCnt") ? Convert.ToInt32(m.Field<object>("mcuPortCnt")) : 0)
                                     select m;

                        secondInset = from m in tblPipeMaterial.AsEnumerable()
                                      where
                                         m.Field<string>("modelNM") != null
                                         && m.Field<string>("modelNM") != string.Empty
                                         && Convert.ToString(m["pipeMatSpecBCD"]) == Convert.ToString(outdoor.to["hrcSpecBCD"])
                                      orderby
                                       (!m.IsNull("isType2MCU") ? m.Field<bool>("isType2MCU") : false) descending, // 값 있으면 사용, 없으면 0
                                        (!m.IsNull("mcuPortCnt") ? Convert.ToInt32(m.Field<object>("mcuPortCnt")) : 0)
                                      select m;

                    }
                    else
                    {
                        // A DOAS outdoor takes the first connected indoor. Its configured MCU rows
                        // from DOASConfigMCU are kept when they also match the outdoor's
                        // MCUSpecBCD.
                        var doasIndoors = from p in xIndoorAndRowsJoined
                                          where p.xi.outdoorId == outdoor.xo.Attribute("id").Value
                                          select p;

                        if (doasIndoors.Any())
                        {
                            XElement xChildDOAS = doasIndoors.First().xi.info;

                            firstInset =
                            from m in tblPipeMaterial.AsEnumerable()
                            join t in tblDOASMCU.AsEnumerable()
                            on m["pipeMatID"] equals t["pipeMatID"]
                            where
                                Convert.ToString(t["indoorID"]) == xChildDOAS.Attribute("dbid").Value
                                && Convert.ToString(m["pipeMatSpecBCD"]) == Convert.ToString(outdoor.to["MCUSpecBCD"])
                            select m;

                            // Count enumerates the deferred query once, and the MCU loop
                            // enumerates it again.
                            if (firstInset.Count() > 1)
                            {
                                a.Add(jo);
                            }
                        }
                    }
                    #endregion



                    // MCU elements are written only for HR systems. HRC elements below depend only
                    // on secondInset being set, which happens for non-DOAS outdoors.
                    if (string.CompareOrdinal(odhtype, "HR") == 0 && firstInset != null)
                    {
                        foreach (var r in firstInset)
                        {
                            double currentInput2 = r.IsNull("currentInput") ? 0 : Convert.ToDouble(r.Field<object>("currentInput"));
                            bool isType2 = false;
                            // DOAS forces mcuConnection to false even when the row has a value.
                            if (r.IsNull("mcuConnection") || isDOAS)
                            {
                                isType2 = false;
                            }
                            else
                            {
                                isType2 = r.Field<bool>("mcuConnection"); // XML 저장을 위한 속성.
                            }


                            // cap2Port normally comes from mcu2Port. When cbOprCpct5 is "1" it
                            // comes from mcu2PortOpr5From instead, and a null value gives 0.
                            double mcu2portCnt = 0;
                            if (!isBimetalHalf)
                                mcu2portCnt = r.IsNull("mcu2Port") ? 0 : Convert.ToDouble(r.Field<object>("mcu2Port"));
                            else
                                mcu2portCnt = r.IsNull("mcu2PortOpr5From") ? 0 : Convert.ToDouble(r.Field<object>("mcu2PortOpr5From"));

                            XName groupName = DvmNameSpace + "mcu";
                            // capTot repeats doorCpctTo. The power value is the one taken from the
                            // indoors, and the element is marked isHRC "false".
                            object[] groupObj = new object[]
                            {
                            new XAttribute("dbid", Convert.ToInt32(r.Field<object>("pipeMatID"))),
                            new XAttribute("model", (r.IsNull("modelNM"))? "": r.Field<string>("modelNM")),
                            new XAttribute("portCount", (r.IsNull("mcuPortCnt"))? 0: Convert.ToInt32(r.Field<object>("mcuPortCnt"))),
                            new XAttribute("eevkit",(!r.IsNull("eevIncluded") && r.Field<bool>("eevIncluded"))),
                            new XAttribute("remark", (r.IsNull("remark"))? "": r.Field<string>("remark")),
                            new XAttribute("image","AC_PM_MCU" ),
                            new XAttribute("block","AC_PM_MCU" ),
                            new XAttribute("capFrom", (r.IsNull("doorCpctFrom"))? 0.0: Convert.ToDouble(r.Field<object>("doorCpctFrom"))),
                            new XAttribute("capTo",(r.IsNull("doorCpctTo"))? 0.0: Convert.ToDouble(r.Field<object>("doorCpctTo"))),
                            new XAttribute("cap2Port",mcu2portCnt),
                            new XAttribute("capTot",(r.IsNull("doorCpctTo"))? 0.0: Convert.ToDouble(r.Field<object>("doorCpctTo"))),
                            new XAttribute("isType2MCU",(!r.IsNull("isType2MCU") && r.Field<bool>("isType2MCU"))),
                            new XAttribute("power", wrDtPwr),
                            new XAttribute("cbrkName", cbName),
                            new XAttribute("mci", string.Format("{0}A",currentInput2)),
                            new XAttribute("mcuConnection", isType2),
                            new XAttribute("isHRC", "false")
                            };

                            XElement oRowElem2 = new XElement(groupName, groupObj);
                            a.Add(oRowElem2);
                        }
                    }
                    // HRC rows produce the same element shape, with cap2Port always from mcu2Port
                    // and isHRC "true".
                    if (secondInset != null)
                    {
                        foreach (var r in secondInset)
                        {
                            double currentInput2 = r.IsNull("currentInput") ? 0 : Convert.ToDouble(r.Field<object>("currentInput"));
                            bool isType2 = false;
                            if (r.IsNull("mcuConnection"))
                            {
                                isType2 = false;
                            }
                            else
                            {
                                isType2 = r.Field<bool>("mcuConnection"); // XML 저장을 위한 속성.
                            }

                            XName groupName = DvmNameSpace + "mcu";
                            object[] groupObj = new object[]
                            {
                            new XAttribute("dbid", Convert.ToInt32(r.Field<object>("pipeMatID"))),
                            new XAttribute("model", (r.IsNull("modelNM"))? "": r.Field<string>("modelNM")),
                            new XAttribute("portCount", (r.IsNull("mcuPortCnt"))? 0: Convert.ToInt32(r.Field<object>("mcuPortCnt"))),
                            new XAttribute("eevkit",(!r.IsNull("eevIncluded") && r.Field<bool>("eevIncluded"))),
                            new XAttribute("remark", (r.IsNull("remark"))? "": r.Field<string>("remark")),
                            new XAttribute("image","AC_PM_MCU" ),
                            new XAttribute("block","AC_PM_MCU" ),
                            new XAttribute("capFrom", (r.IsNull("doorCpctFrom"))? 0.0: Convert.ToDouble(r.Field<object>("doorCpctFrom"))),
                            new XAttribute("capTo",(r.IsNull("doorCpctTo"))? 0.0: Convert.ToDouble(r.Field<object>("doorCpctTo"))),
                            new XAttribute("cap2Port",(r.IsNull("mcu2Port"))? 0.0: Convert.ToDouble(r.Field<object>("mcu2Port"))),
                            new XAttribute("capTot",(r.IsNull("doorCpctTo"))? 0.0: Convert.ToDouble(r.Field<object>("doorCpctTo"))),
                            new XAttribute("isType2MCU",(!r.IsNull("isType2MCU") && r.Field<bool>("isType2MCU"))),
                            new XAttribute("power", wrDtPwr),
                            new XAttribute("cbrkName", cbName),
                            new XAttribute("mci", string.Format("{0}A",currentInput2)),
                            new XAttribute("mcuConnection", isType2),
                            new XAttribute("isHRC", "true")
                            };

                            XElement oRowElem2 = new XElement(groupName, groupObj);
                            a.Add(oRowElem2);
                        }
                    }
                    // The material element is added even when no joint, kit, header or MCU was
                    // placed in it.
                    xConnection.Add(a);
                    #endregion
                }
                #region chiller라면 chiller에 연결된 배관정보 넣어주기
                if (string.Compare(odclass, "chiller", true) == 0)
                {
                    int idx = 1;
                    XElement result = new XElement(DvmNameSpace + "chillerPipeSize");
                    // The filter text is built from the dbid, for example "singleOutdoorID =
                    // 1203", and the rows are sorted by unit count ascending. The seq numbers
                    // start at 1 in that order, so counts 1, 2 and 3 get seq 1, 2 and 3.
                    DataRow[] rows = tblChillerCombi.Select(string.Format("singleOutdoorID = {0}", outdoor.xo.Attribute("dbid").Value), "singleOutdoorCount ASC");
                    foreach (DataRow row in rows)
                    {
                        XName cpName = DvmNameSpace + "chillerPipe";

                        object[] cpObj = new object[]
                        {
                            new XAttribute("seq", idx),
                            new XAttribute("size", row["caliber"])
                        };

                        XElement cpElem = new XElement(cpName, cpObj);

                        result.Add(cpElem);

                        ++idx;
                    }
                    xConnection.Add(result);
                }

                #endregion
                // Each connection is appended to the root in outdoor join order.
                resultXml.Root.Add(xConnection);
                
            }

            #region ERV Control

            // Maps each ERV group name to its ervgroup element. Grouped ERVs are collected here
            // and emitted only after every individual connection.
            Dictionary<string, XElement> ervGroups = new Dictionary<string, XElement>();
            foreach (var erv in xErvAndRowsJoined)
            {
                XElement xConnection = new XElement(DvmNameSpace + "connection");
                XElement bld = erv.xe.Ancestors(DvmNameSpace + "building").First();
                XElement xi = erv.xe;
                DataRow ti = erv.te;
                string ervGroupName = "";
                string cbName = DVMPro.Resources.LocalStrings.GetLocalString(40067);
                string ervId = xi.Attribute("id").Value;
                // An ERV whose unit-layout element is a child of a group element takes that
                // group's name. Otherwise it is emitted in its own connection.
                XElement xUnitIndoor = GetElementOfIndoorInUnitLayout(ervId);

                if (xUnitIndoor != null && xUnitIndoor.Parent.Name.LocalName == "group")
                {
                    ervGroupName = xUnitIndoor.Parent.Attribute("name").Value;
                }

                WRInfo rci = GetWiredRemoConInfo(xi, tblAccInfo);
                bool hasMR205 = false;
                bool hasMR205_2 = false;

                // Applies the same remote controller check as the indoors, on the first
                // slash-separated part of wr and of wr2.
                if (!string.IsNullOrEmpty(rci.wr))
                {
                    string[] ck = { "AWR-WE10N", "MWR-WE10N", "MWR-SH00N", "MWR-WW00N", "AWR-WE00N", "MWR-SH10N", "MWR-WE13N" };

                    string[] wrs = rci.wr.Split('/');
                    if (wrs.Length > 0)
                    {
                        if (ck.Contains(wrs[0]))
                        {
                            hasMR205 = true;
                        }
                    }

                    string[] wr2s = rci.wr2.Split('/');
                    if (wr2s.Length > 0)
                    {
                        if (ck.Contains(wr2s[0]))
                        {
                            hasMR205_2 = true;
                        }
                    }
                }

                XName ervName = DvmNameSpace + "erv";
                // The ERV element writes cbrk and mci as the fixed text "0.00A", and its class as
                // ERV.
                object[] ervObj = new object[]
                {
                    new XAttribute("bldId", bld.Attribute("id").Value),
                    new XAttribute("bldName", bld.Attribute("name").Value),
                    new XAttribute("id", ervId),
                    new XAttribute("dbid", xi.Attribute("dbid").Value),
                    new XAttribute("name", xi.Attribute("name").Value),
                    new XAttribute("model", ti.IsNull("modelNM")? "": ti.Field<string>("modelNM")),
                    new XAttribute("power", ti.IsNull("powerSpec")? "": ti.Field<string>("powerSpec")),
                    new XAttribute("cbrkname", cbName),
                    new XAttribute("cbrk", "0.00A"),
                    new XAttribute("mci", "0.00A"),
                    new XAttribute("wr", rci.wr),
                    new XAttribute("wr2", rci.wr2),
                    new XAttribute("wr2wire", hasMR205),
                    new XAttribute("wr2wire2", hasMR205_2),
                    new XAttribute("wrclass", rci.wrclass),
                    new XAttribute("wr2class", rci.wr2class),
                    new XAttribute("class", "ERV"),
                    new XAttribute("image", ti.IsNull("image")? "": ti.Field<string>("image")),
                    new XAttribute("block", ti.IsNull("blockFront")? "": ti.Field<string>("blockFront"))
                };

                XElement xErv = new XElement(ervName, ervObj);

                // A grouped ERV is added to its group and skips its own connection through
                // continue. The group element is created at the group's first member, with a fixed
                // controller image and name.
                if (!string.IsNullOrEmpty(ervGroupName))
                {
                    if (!ervGroups.ContainsKey(ervGroupName))
                    {
                        XName grpName = DvmNameSpace + "ervgroup";
                        object[] grpObj = new object[]
                        {
                            new XAttribute("name", ervGroupName),
                            new XAttribute("cimage", "SOL_A202D"),
                            new XAttribute("cblock", "SOL_A202D"),
                            new XAttribute("cname", "Controller")
                        };

                        ervGroups.Add(ervGroupName, new XElement(grpName, grpObj));
                    }

                    ervGroups[ervGroupName].Add(xErv);
                    continue;
                }

                xConnection.Add(xErv);
                resultXml.Root.Add(xConnection);
            }

            // Each ERV group becomes its own connection, placed after all outdoor connections and
            // ungrouped ERV connections.
            foreach (KeyValuePair<string, XElement> ervGroup in ervGroups)
            {
                XElement xGroupConnection = new XElement(DvmNameSpace + "connection");
                xGroupConnection.Add(ervGroup.Value);
                resultXml.Root.Add(xGroupConnection);
            }

            #endregion
            // XDocument.ToString returns indented text without the XML declaration parsed above,
            // so the result starts at the connections root element.
            return resultXml.ToString();
        }
    }
}
