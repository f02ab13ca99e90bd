// Stand-in for the program's native calculation engine: the library behind DvmCoreWrapper's
// NativeMethods class and its opaque structs DvmCapacityRevision, DvmCpctRevDoas,
// DvmCpctRevSelectChillers, DvmPriceLayout, DvmSystemLayout and DvmUnitsMan, which can't be had.
// It is managed code with the entry points DvmCoreWrapper calls, pointer for pointer: Alloc takes a block of
// unmanaged memory, Create puts a GCHandle to a managed engine object into it, Destroy frees the
// handle and Delete frees the block. The engine objects (the other files of this folder) convert
// units for real and compute capacity revision, chiller selection, price tables and the piping
// system check plainly from their inputs and the program's SQLite database.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DvmCoreWrapper
{
    // Each opaque engine object is one block holding a GCHandle to its managed engine.
    public struct DvmCapacityRevision { IntPtr engine; }
    public struct DvmCpctRevDoas { IntPtr engine; }
    public struct DvmCpctRevSelectChillers { IntPtr engine; }
    public struct DvmPriceLayout { IntPtr engine; }
    public struct DvmSystemLayout { IntPtr engine; }
    public struct DvmUnitsMan { IntPtr engine; }

    public static unsafe class NativeMethods
    {
        #region handles
        static T* Alloc<T>() where T : unmanaged
        {
            T* p = (T*)Marshal.AllocHGlobal(sizeof(T));
            *(IntPtr*)p = IntPtr.Zero;
            return p;
        }

        static T* Create<T>(T* p, object engine) where T : unmanaged
        {
            *(IntPtr*)p = GCHandle.ToIntPtr(GCHandle.Alloc(engine));
            return p;
        }

        static void Destroy(void* p)
        {
            IntPtr h = *(IntPtr*)p;
            if (h != IntPtr.Zero)
                GCHandle.FromIntPtr(h).Free();
            *(IntPtr*)p = IntPtr.Zero;
        }

        static void Delete(void* p)
        {
            Marshal.FreeHGlobal((IntPtr)p);
        }

        static E Get<E>(void* p) where E : class
        {
            if (p == null || *(IntPtr*)p == IntPtr.Zero)
                throw new ObjectDisposedException(typeof(E).Name);
            return (E)GCHandle.FromIntPtr(*(IntPtr*)p).Target;
        }
        #endregion

        #region DvmCapacityRevision
        public static DvmCapacityRevision* AllocJ_DvmCapacityRevision() { return Alloc<DvmCapacityRevision>(); }
        public static DvmCapacityRevision* CreateJ_DvmCapacityRevision(DvmCapacityRevision* p) { return Create(p, new CapacityRevisionEngine()); }
        public static void DestroyJ_DvmCapacityRevision(DvmCapacityRevision* p) { Destroy(p); }
        public static void DeleteJ_DvmCapacityRevision(DvmCapacityRevision* p) { Delete(p); }
        static CapacityRevisionEngine Cr(DvmCapacityRevision* p) { return Get<CapacityRevisionEngine>(p); }

        public static void J_DvmCapacityRevision_setIndoorTemp(DvmCapacityRevision* p, double cWB, double hDB) { Cr(p).SetIndoorTemp(cWB, hDB); }
        public static void J_DvmCapacityRevision_setOutdoorTemp(DvmCapacityRevision* p, double cDB, double hDB) { Cr(p).SetOutdoorTemp(cDB, hDB); }
        public static void J_DvmCapacityRevision_setMaxPipeLength(DvmCapacityRevision* p, double length) { Cr(p).PipeLength = length; }
        public static void J_DvmCapacityRevision_setHighHead(DvmCapacityRevision* p, double head) { Cr(p).Head = head; }
        public static void J_DvmCapacityRevision_setAltitude(DvmCapacityRevision* p, bool bApply, double dAltitude) { Cr(p).SetAltitude(bApply, dAltitude); }
        public static void J_DvmCapacityRevision_addIndoor(DvmCapacityRevision* p, int objID, int indoorID, int hyMode, double cWB, double hDB,
            double cTC, double cSHC, double hTC, double wFlowRate, double cInlet, double cLpm, double hInlet, double hLpm,
            int nAfMode, double dAfHigh, double dAfMid, double dAfLow)
        {
            Cr(p).AddIndoor(objID, indoorID, cTC, cSHC, hTC);
        }
        public static void J_DvmCapacityRevision_clearIndoor(DvmCapacityRevision* p) { Cr(p).ClearIndoor(); }
        public static int J_DvmCapacityRevision_reviseCapacity(DvmCapacityRevision* p) { return Cr(p).Revise(); }
        public static bool J_DvmCapacityRevision_getIndoorRevCapacity(DvmCapacityRevision* p, int objID, ref double cTC, ref double cSHC, ref double hTC)
        {
            return Cr(p).GetRevCapacity(objID, ref cTC, ref cSHC, ref hTC);
        }
        #endregion

        #region DvmCpctRevDoas
        public static DvmCpctRevDoas* AllocJ_DvmCpctRevDoas() { return Alloc<DvmCpctRevDoas>(); }
        public static DvmCpctRevDoas* CreateJ_DvmCpctRevDoas(DvmCpctRevDoas* p) { return Create(p, new DoasRevisionEngine()); }
        public static void DestroyJ_DvmCpctRevDoas(DvmCpctRevDoas* p) { Destroy(p); }
        public static void DeleteJ_DvmCpctRevDoas(DvmCpctRevDoas* p) { Delete(p); }
        static DoasRevisionEngine Doas(DvmCpctRevDoas* p) { return Get<DoasRevisionEngine>(p); }

        public static int J_DvmCpctRevDoas_setDatabaseFile(DvmCpctRevDoas* p, string dbFile) { return Doas(p).SetDatabaseFile(dbFile); }
        public static void J_DvmCpctRevDoas_setCoolingDesignOpt(DvmCpctRevDoas* p, double temper, double rh) { Doas(p).SetCoolingDesign(temper, rh); }
        public static void J_DvmCpctRevDoas_setHeatingDesignOpt(DvmCpctRevDoas* p, double temper, double rh) { Doas(p).SetHeatingDesign(temper, rh); }
        public static void J_DvmCpctRevDoas_setLongPipeHead(DvmCpctRevDoas* p, double length, double head) { Doas(p).SetLongPipeHead(length, head); }
        public static void J_DvmCpctRevDoas_setOutdoorInfo(DvmCpctRevDoas* p, int objID, int outdoorID, string hvacTypeBCD, double cTC, double hTC) { Doas(p).SetOutdoor(objID, outdoorID, hvacTypeBCD, cTC, hTC); }
        public static void J_DvmCpctRevDoas_clearIndoorInfo(DvmCpctRevDoas* p) { Doas(p).ClearIndoor(); }
        public static void J_DvmCpctRevDoas_addIndoorInfo(DvmCpctRevDoas* p, int objID, int indoorID, double airflowRate, double cTC, double hTC) { Doas(p).AddIndoor(objID, indoorID, airflowRate, cTC, hTC); }
        public static int J_DvmCpctRevDoas_reviseCapacity(DvmCpctRevDoas* p) { return Doas(p).Revise(); }
        public static bool J_DvmCpctRevDoas_getIndoorRevCapacity(DvmCpctRevDoas* p, int objID, ref double cTC, ref double cSHC, ref double hTC) { return Doas(p).GetRevCapacity(objID, ref cTC, ref cSHC, ref hTC); }
        public static bool J_DvmCpctRevDoas_getIndoorDischargeAirTemp(DvmCpctRevDoas* p, int objID, ref double cTemp, ref double hTemp) { return Doas(p).GetDischargeAirTemp(objID, ref cTemp, ref hTemp); }
        #endregion

        #region DvmSelectChillers
        public static DvmCpctRevSelectChillers* AllocJ_DvmSelectChillers() { return Alloc<DvmCpctRevSelectChillers>(); }
        public static DvmCpctRevSelectChillers* CreateJ_DvmSelectChillers(DvmCpctRevSelectChillers* p) { return Create(p, new SelectChillersEngine()); }
        public static void DestroyJ_DvmSelectChillers(DvmCpctRevSelectChillers* p) { Destroy(p); }
        public static void DeleteDvmSelectChillers(DvmCpctRevSelectChillers* p) { Delete(p); }
        static SelectChillersEngine Sc(DvmCpctRevSelectChillers* p) { return Get<SelectChillersEngine>(p); }

        public static int J_DvmSelectChillers_setDatabaseFile(DvmCpctRevSelectChillers* p, string dbFile) { return Sc(p).SetDatabaseFile(dbFile); }
        public static void J_DvmSelectChillers_setBaseInfo(DvmCpctRevSelectChillers* p, int nationID, string class2BCD, string hvacTypeBCD, string class3BCD, string opModeBCD, string pumpInclBCD)
        {
            Sc(p).SetBaseInfo(nationID, class2BCD, hvacTypeBCD, class3BCD, opModeBCD, pumpInclBCD);
        }
        public static void J_DvmSelectChillers_setOutTemp(DvmCpctRevSelectChillers* p, double cOT, double hOT) { Sc(p).Cooling.OutTemp = cOT; Sc(p).Heating.OutTemp = hOT; }
        public static void J_DvmSelectChillers_setLWTemp(DvmCpctRevSelectChillers* p, double cLWT, double hLWT) { Sc(p).Cooling.LWT = cLWT; Sc(p).Heating.LWT = hLWT; }
        public static void J_DvmSelectChillers_setIsInputEWTemp(DvmCpctRevSelectChillers* p, bool isInputCEWTemp, bool isInputHEWTemp) { Sc(p).Cooling.IsInputEWT = isInputCEWTemp; Sc(p).Heating.IsInputEWT = isInputHEWTemp; }
        public static void J_DvmSelectChillers_setEWTemp(DvmCpctRevSelectChillers* p, double cEWT, double hEWT) { Sc(p).Cooling.EWT = cEWT; Sc(p).Heating.EWT = hEWT; }
        public static void J_DvmSelectChillers_setFlowRate(DvmCpctRevSelectChillers* p, double cFR, double hFR) { Sc(p).Cooling.FlowRate = cFR; Sc(p).Heating.FlowRate = hFR; }
        public static void J_DvmSelectChillers_setSysLoad(DvmCpctRevSelectChillers* p, double cLoad, double hLoad) { Sc(p).Cooling.Load = cLoad; Sc(p).Heating.Load = hLoad; }
        public static void J_DvmSelectChillers_setAntifreeze(DvmCpctRevSelectChillers* p, bool isApply, string glycolID, int concentration) { Sc(p).SetAntifreeze(isApply, glycolID, concentration); }
        public static void J_DvmSelectChillers_setAltitude(DvmCpctRevSelectChillers* p, bool isApply, double altitude) { Sc(p).SetAltitude(isApply, altitude); }
        public static void J_DvmSelectChillers_setDefrost(DvmCpctRevSelectChillers* p, bool isApply) { Sc(p).Defrost = isApply; }
        public static int J_DvmSelectChillers_Excute(DvmCpctRevSelectChillers* p) { return Sc(p).Execute(); }
        public static int J_DvmSelectChillers_getCountAllChillers(DvmCpctRevSelectChillers* p) { return Sc(p).All.Count; }
        public static int J_DvmSelectChillers_getCountBestChillers(DvmCpctRevSelectChillers* p) { return Sc(p).Best.Count; }
        public static bool J_DvmSelectChillers_getBestChillerBaseInfo(DvmCpctRevSelectChillers* p, int index, ref int modelID, ref string modelName, ref int qty, ref int powerSpecID)
        {
            return Sc(p).GetBaseInfo(index, ref modelID, ref modelName, ref qty, ref powerSpecID);
        }
        public static bool J_DvmSelectChillers_getBestChillerCoolingInfo(DvmCpctRevSelectChillers* p, int index, ref double cpct, ref double sCpct, ref double cbRate,
            ref double ewt, ref double flowRate, ref double pressure, ref double spi)
        {
            double wb = 0;
            return Sc(p).GetModeInfo(index, true, ref cpct, ref sCpct, ref cbRate, ref ewt, ref flowRate, ref pressure, ref spi, ref wb);
        }
        public static bool J_DvmSelectChillers_getBestChillerHeatingInfo(DvmCpctRevSelectChillers* p, int index, ref double cpct, ref double sCpct, ref double cbRate,
            ref double ewt, ref double flowRate, ref double pressure, ref double spi, ref double revWBTemp)
        {
            return Sc(p).GetModeInfo(index, false, ref cpct, ref sCpct, ref cbRate, ref ewt, ref flowRate, ref pressure, ref spi, ref revWBTemp);
        }
        #endregion

        #region DvmPriceLayout
        public static DvmPriceLayout* AllocJ_DvmPriceLayout() { return Alloc<DvmPriceLayout>(); }
        public static DvmPriceLayout* CreateJ_DvmPriceLayout(DvmPriceLayout* p) { return Create(p, new PriceLayoutEngine()); }
        public static void DestroyJ_DvmPriceLayout(DvmPriceLayout* p) { Destroy(p); }
        public static void DeleteJ_DvmPriceLayout(DvmPriceLayout* p) { Delete(p); }
        static PriceLayoutEngine Pr(DvmPriceLayout* p) { return Get<PriceLayoutEngine>(p); }

        public static void J_DvmPriceLayout_clearTable(DvmPriceLayout* p) { Pr(p).ClearTables(); }
        public static int J_DvmPriceLayout_getPriceRecordCountOfCurPriceTable(DvmPriceLayout* p) { return Pr(p).CurrentRecordCount(); }
        public static bool J_DvmPriceLayout_clearPriceRecordOfCurPriceTable(DvmPriceLayout* p) { return Pr(p).ClearCurrentRecords(); }
        public static bool J_DvmPriceLayout_isValidCurPriceTable(DvmPriceLayout* p) { return Pr(p).Current != null; }
        public static uint J_DvmPriceLayout_getPriceTableCount(DvmPriceLayout* p) { return (uint)Pr(p).Tables.Count; }
        public static bool J_DvmPriceLayout_readInnerXml(DvmPriceLayout* p) { return Pr(p).Read(); }
        public static bool J_DvmPriceLayout_writeInnerXml(DvmPriceLayout* p) { return Pr(p).Write(); }
        public static void J_DvmPriceLayout_setInnerXmlPath(DvmPriceLayout* p, string path) { Pr(p).Path = path; }
        public static string J_DvmPriceLayout_getPriceTableName(DvmPriceLayout* p, uint index) { return Pr(p).TableName(index); }
        public static string J_DvmPriceLayout_getCurPriceTable(DvmPriceLayout* p) { return Pr(p).Current?.Name ?? ""; }
        public static bool J_DvmPriceLayout_setCurPriceTable(DvmPriceLayout* p, string name) { return Pr(p).SetCurrent(name); }
        public static string J_DvmPriceLayout_getCurPriceTableUnitName(DvmPriceLayout* p) { return Pr(p).Current?.Unit ?? ""; }
        public static bool J_DvmPriceLayout_getPriceRecordInfoOfCurPriceTable(DvmPriceLayout* p, string model, ref double price, ref double quantity, ref double combinationPrice)
        {
            return Pr(p).GetRecord(model, ref price, ref quantity, ref combinationPrice);
        }
        #endregion

        #region DvmSystemLayout
        public static DvmSystemLayout* AllocJ_DvmSystemLayout() { return Alloc<DvmSystemLayout>(); }
        public static DvmSystemLayout* CreateJ_DvmSystemLayout(DvmSystemLayout* p) { return Create(p, new SystemLayoutEngine()); }
        public static void DestroyJ_DvmSystemLayout(DvmSystemLayout* p) { Destroy(p); }
        public static void DeleteJ_DvmSystemLayout(DvmSystemLayout* p) { Delete(p); }
        static SystemLayoutEngine Sl(DvmSystemLayout* p) { return Get<SystemLayoutEngine>(p); }

        public static void J_DvmSystemLayout_initialize(DvmSystemLayout* p) { Sl(p).Initialize(); }
        public static void J_DvmSystemLayout_setNationID(DvmSystemLayout* p, int nationId) { Sl(p).NationID = nationId; }
        public static int J_DvmSystemLayout_addOutdoorPipe(DvmSystemLayout* p, int nIndex, double length, int bandingCount) { return Sl(p).AddOutdoorPipe(nIndex, length, bandingCount); }
        public static void J_DvmSystemLayout_setDatabaseFile(DvmSystemLayout* p, string dbFile) { Sl(p).DatabaseFile = dbFile; }
        public static void J_DvmSystemLayout_setLanguageInfo(DvmSystemLayout* p, string langCode, string languageDbFile) { Sl(p).SetLanguage(langCode, languageDbFile); }
        public static bool J_DvmSystemLayout_readXmlData(DvmSystemLayout* p, string xml) { return Sl(p).ReadXml(xml); }
        public static bool J_DvmSystemLayout_checkSystem(DvmSystemLayout* p, ref string resultList) { return Sl(p).CheckSystem(ref resultList); }
        public static bool J_DvmSystemLayout_getReportInfo(DvmSystemLayout* p, ref string reportXml) { return Sl(p).GetReport(ref reportXml); }
        public static bool J_DvmSystemLayout_getPipeMaterialInfo(DvmSystemLayout* p, int objId, ref string info) { return Sl(p).GetPipeMaterialInfo(objId, ref info); }
        public static bool J_DvmSystemLayout_getJointInfo(DvmSystemLayout* p, int objId, ref string info) { return Sl(p).GetJointInfo(objId, ref info); }
        public static bool J_DvmSystemLayout_getOutdoorJointInfo(DvmSystemLayout* p, int objId, List<string> infoList) { return Sl(p).GetOutdoorJointInfo(objId, infoList); }
        public static bool J_DvmSystemLayout_getPipeInfo(DvmSystemLayout* p, int objId, ref string info) { return Sl(p).GetPipeInfo(objId, ref info); }
        public static bool J_DvmSystemLayout_getOutdoorPipeInfo(DvmSystemLayout* p, int objId, List<string> infoList) { return Sl(p).GetOutdoorPipeInfo(objId, infoList); }
        public static bool J_DvmSystemLayout_getEquipPipeLength(DvmSystemLayout* p, int objId, ref string eqLen) { return Sl(p).GetEquipPipeLength(objId, ref eqLen); }
        public static bool J_DvmSystemLayout_getOutdoorEquipPipeLength(DvmSystemLayout* p, int objId, List<string> eqLenList) { return Sl(p).GetOutdoorEquipPipeLength(objId, eqLenList); }
        public static bool J_DvmSystemLayout_controlSolutionSystemCheck(DvmSystemLayout* p, string layout, ref string result) { return ControlCheck.Run(layout, ref result); }
        #endregion

        #region DvmLayoutExport
        public static bool J_DvmLayoutExport_exportLayout(string file, string xml) { return LayoutExport.Write(file, xml); }
        #endregion

        #region DvmUnitsMan
        public static DvmUnitsMan* AllocJ_DvmUnitsMan() { return Alloc<DvmUnitsMan>(); }
        public static DvmUnitsMan* CreateJ_DvmUnitsMan(DvmUnitsMan* p) { return Create(p, new UnitsEngine()); }
        public static void DestroyJ_DvmUnitsMan(DvmUnitsMan* p) { Destroy(p); }
        public static void DeleteJ_DvmUnitsMan(DvmUnitsMan* p) { Delete(p); }
        static UnitsEngine U(DvmUnitsMan* p) { return Get<UnitsEngine>(p); }

        public static double J_DvmUnitsMan_ToDisplayCapacity(DvmUnitsMan* p, double v) { return U(p).ToDisplay(Qty.Capacity, v); }
        public static double J_DvmUnitsMan_ToDisplayWeight(DvmUnitsMan* p, double v) { return U(p).ToDisplay(Qty.Weight, v); }
        public static double J_DvmUnitsMan_ToDisplayLength(DvmUnitsMan* p, double v) { return U(p).ToDisplay(Qty.Length, v); }
        public static double J_DvmUnitsMan_ToDisplayPipeLength(DvmUnitsMan* p, double v) { return U(p).ToDisplay(Qty.PipeLength, v); }
        public static double J_DvmUnitsMan_ToDisplaySquare(DvmUnitsMan* p, double v) { return U(p).ToDisplay(Qty.Square, v); }
        public static double J_DvmUnitsMan_ToDisplayCubic(DvmUnitsMan* p, double v) { return U(p).ToDisplay(Qty.Cubic, v); }
        public static double J_DvmUnitsMan_ToDisplayAirVolume(DvmUnitsMan* p, double v) { return U(p).ToDisplay(Qty.AirVolume, v); }
        public static double J_DvmUnitsMan_ToDisplayTemperature(DvmUnitsMan* p, double v) { return U(p).ToDisplay(Qty.Temperature, v); }
        public static double J_DvmUnitsMan_ToDisplayStPress(DvmUnitsMan* p, double v) { return U(p).ToDisplay(Qty.StPress, v); }
        public static double J_DvmUnitsMan_ToDisplayFlowRate(DvmUnitsMan* p, double v) { return U(p).ToDisplay(Qty.FlowRate, v); }
        public static double J_DvmUnitsMan_ToDisplayWaterVolume(DvmUnitsMan* p, double v) { return U(p).ToDisplay(Qty.WaterVolume, v); }
        public static double J_DvmUnitsMan_ToDisplayEfficiency(DvmUnitsMan* p, double v) { return U(p).ToDisplay(Qty.Efficiency, v); }
        public static string J_DvmUnitsMan_ToDisplayPipeDia(DvmUnitsMan* p, string mm) { return U(p).ToDisplayPipeDia(mm); }

        public static double J_DvmUnitsMan_ToInnerCapacity(DvmUnitsMan* p, double v) { return U(p).ToInner(Qty.Capacity, v); }
        public static double J_DvmUnitsMan_ToInnerWeight(DvmUnitsMan* p, double v) { return U(p).ToInner(Qty.Weight, v); }
        public static double J_DvmUnitsMan_ToInnerLength(DvmUnitsMan* p, double v) { return U(p).ToInner(Qty.Length, v); }
        public static double J_DvmUnitsMan_ToInnerPipeLength(DvmUnitsMan* p, double v) { return U(p).ToInner(Qty.PipeLength, v); }
        public static double J_DvmUnitsMan_ToInnerSquare(DvmUnitsMan* p, double v) { return U(p).ToInner(Qty.Square, v); }
        public static double J_DvmUnitsMan_ToInnerCubic(DvmUnitsMan* p, double v) { return U(p).ToInner(Qty.Cubic, v); }
        public static double J_DvmUnitsMan_ToInnerAirVolume(DvmUnitsMan* p, double v) { return U(p).ToInner(Qty.AirVolume, v); }
        public static double J_DvmUnitsMan_ToInnerTemperature(DvmUnitsMan* p, double v) { return U(p).ToInner(Qty.Temperature, v); }
        public static double J_DvmUnitsMan_ToInnerStPress(DvmUnitsMan* p, double v) { return U(p).ToInner(Qty.StPress, v); }
        public static double J_DvmUnitsMan_ToInnerFlowRate(DvmUnitsMan* p, double v) { return U(p).ToInner(Qty.FlowRate, v); }
        public static double J_DvmUnitsMan_ToInnerWaterVolume(DvmUnitsMan* p, double v) { return U(p).ToInner(Qty.WaterVolume, v); }
        public static double J_DvmUnitsMan_ToInnerEfficiency(DvmUnitsMan* p, double v) { return U(p).ToInner(Qty.Efficiency, v); }

        public static void J_DvmUnitsMan_SetCurCapacityUnit(DvmUnitsMan* p, int unit) { U(p).SetCurrent(Qty.Capacity, unit); }
        public static void J_DvmUnitsMan_SetCurWeightUnit(DvmUnitsMan* p, int unit) { U(p).SetCurrent(Qty.Weight, unit); }
        public static void J_DvmUnitsMan_SetCurLenUnit(DvmUnitsMan* p, int unit) { U(p).SetCurrent(Qty.Length, unit); }
        public static void J_DvmUnitsMan_SetCurPipeLenUnit(DvmUnitsMan* p, int unit) { U(p).SetCurrent(Qty.PipeLength, unit); }
        public static void J_DvmUnitsMan_SetCurPipeDiaUnit(DvmUnitsMan* p, int unit) { U(p).SetCurrent(Qty.PipeDia, unit); }
        public static void J_DvmUnitsMan_SetCurSquareUnit(DvmUnitsMan* p, int unit) { U(p).SetCurrent(Qty.Square, unit); }
        public static void J_DvmUnitsMan_SetCurCubicUnit(DvmUnitsMan* p, int unit) { U(p).SetCurrent(Qty.Cubic, unit); }
        public static void J_DvmUnitsMan_SetCurAirVolumeUnit(DvmUnitsMan* p, int unit) { U(p).SetCurrent(Qty.AirVolume, unit); }
        public static void J_DvmUnitsMan_SetCurTemperUnit(DvmUnitsMan* p, int unit) { U(p).SetCurrent(Qty.Temperature, unit); }
        public static void J_DvmUnitsMan_SetCurStPressUnit(DvmUnitsMan* p, int unit) { U(p).SetCurrent(Qty.StPress, unit); }
        public static void J_DvmUnitsMan_SetCurFlowRateUnit(DvmUnitsMan* p, int unit) { U(p).SetCurrent(Qty.FlowRate, unit); }
        public static void J_DvmUnitsMan_SetCurWaterVolumeUnit(DvmUnitsMan* p, int unit) { U(p).SetCurrent(Qty.WaterVolume, unit); }
        public static void J_DvmUnitsMan_SetCurEfficiencyUnit(DvmUnitsMan* p, int unit) { U(p).SetCurrent(Qty.Efficiency, unit); }

        public static int J_DvmUnitsMan_GetCurCapacityUnit(DvmUnitsMan* p) { return U(p).Current(Qty.Capacity).Code; }
        public static int J_DvmUnitsMan_GetCurWeightUnit(DvmUnitsMan* p) { return U(p).Current(Qty.Weight).Code; }
        public static int J_DvmUnitsMan_GetCurLenUnit(DvmUnitsMan* p) { return U(p).Current(Qty.Length).Code; }
        public static int J_DvmUnitsMan_GetCurPipeLenUnit(DvmUnitsMan* p) { return U(p).Current(Qty.PipeLength).Code; }
        public static int J_DvmUnitsMan_GetCurPipeDiaUnit(DvmUnitsMan* p) { return U(p).Current(Qty.PipeDia).Code; }
        public static int J_DvmUnitsMan_GetCurSquareUnit(DvmUnitsMan* p) { return U(p).Current(Qty.Square).Code; }
        public static int J_DvmUnitsMan_GetCurCubicUnit(DvmUnitsMan* p) { return U(p).Current(Qty.Cubic).Code; }
        public static int J_DvmUnitsMan_GetCurAirVolumeUnit(DvmUnitsMan* p) { return U(p).Current(Qty.AirVolume).Code; }
        public static int J_DvmUnitsMan_GetCurTemperUnit(DvmUnitsMan* p) { return U(p).Current(Qty.Temperature).Code; }
        public static int J_DvmUnitsMan_GetCurStPressUnit(DvmUnitsMan* p) { return U(p).Current(Qty.StPress).Code; }
        public static int J_DvmUnitsMan_GetCurFlowRateUnit(DvmUnitsMan* p) { return U(p).Current(Qty.FlowRate).Code; }
        public static int J_DvmUnitsMan_GetCurWaterVolumeUnit(DvmUnitsMan* p) { return U(p).Current(Qty.WaterVolume).Code; }
        public static int J_DvmUnitsMan_GetCurEfficiencyUnit(DvmUnitsMan* p) { return U(p).Current(Qty.Efficiency).Code; }

        public static string J_DvmUnitsMan_GetCapacityString(DvmUnitsMan* p) { return U(p).Current(Qty.Capacity).Symbol; }
        public static string J_DvmUnitsMan_GetWeightString(DvmUnitsMan* p) { return U(p).Current(Qty.Weight).Symbol; }
        public static string J_DvmUnitsMan_GetLengthString(DvmUnitsMan* p) { return U(p).Current(Qty.Length).Symbol; }
        public static string J_DvmUnitsMan_GetPipeLengthString(DvmUnitsMan* p) { return U(p).Current(Qty.PipeLength).Symbol; }
        public static string J_DvmUnitsMan_GetPipeDiaString(DvmUnitsMan* p) { return U(p).Current(Qty.PipeDia).Symbol; }
        public static string J_DvmUnitsMan_GetSquareString(DvmUnitsMan* p) { return U(p).Current(Qty.Square).Symbol; }
        public static string J_DvmUnitsMan_GetCubicString(DvmUnitsMan* p) { return U(p).Current(Qty.Cubic).Symbol; }
        public static string J_DvmUnitsMan_GetAirVolumeString(DvmUnitsMan* p) { return U(p).Current(Qty.AirVolume).Symbol; }
        public static string J_DvmUnitsMan_GetTemperatureString(DvmUnitsMan* p) { return U(p).Current(Qty.Temperature).Symbol; }
        public static string J_DvmUnitsMan_GetStPressString(DvmUnitsMan* p) { return U(p).Current(Qty.StPress).Symbol; }
        public static string J_DvmUnitsMan_GetFlowRateString(DvmUnitsMan* p) { return U(p).Current(Qty.FlowRate).Symbol; }
        public static string J_DvmUnitsMan_GetWaterVolumeString(DvmUnitsMan* p) { return U(p).Current(Qty.WaterVolume).Symbol; }
        public static string J_DvmUnitsMan_GetEfficiencyString(DvmUnitsMan* p) { return U(p).Current(Qty.Efficiency).Symbol; }

        public static void J_DvmUnitsMan_initUnits(DvmUnitsMan* p, string dbFile) { U(p).Init(dbFile); }
        public static bool J_DvmUnitsMan_LoadUnits(DvmUnitsMan* p, string file) { return U(p).Load(file); }
        public static bool J_DvmUnitsMan_SaveUnits(DvmUnitsMan* p, string file) { return U(p).Save(file); }
        #endregion
    }
}
