/*
 * Wraps native engine objects behind managed IDisposable classes: capacity revision, Doas
 * revision, chiller selection, layout export, price tables, system piping layout and unit
 * conversion. Each class except DvmLayoutExportWrapper holds one native pointer, built in the
 * constructor by an Alloc call followed by a Create call, and released by a Destroy call followed
 * by a Delete call. Every public method forwards that pointer and its arguments to a NativeMethods
 * entry and hands back the result as a return value, a cast enum code or ref outputs. Setters, run
 * calls and getters all act on the same native object, so one wrapper instance carries a whole
 * calculation from inputs to results.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace DvmCoreWrapper
{
    /// <summary>
    /// 提供将Core的数据类中的内容与 .Net的数据结构相互转换的接口方法
    /// </summary>
    public unsafe class DvmCapacityRevisionWrapper : IDisposable
    {
        /// <summary>
        /// Construction has two steps: AllocJ provides the storage and CreateJ builds the object in
        /// it, returning the pointer that is kept. If CreateJ throws, the storage goes back through
        /// DeleteJ alone and the exception is rethrown, so the caller still sees the original
        /// failure.
        /// </summary>
        public DvmCapacityRevisionWrapper()
        {
            DvmCapacityRevision* p = NativeMethods.AllocJ_DvmCapacityRevision();
            try
            {
                // The field is assigned only when CreateJ returns normally; if CreateJ throws, the
                // field keeps its default of null.
                m_pDvmCapacityRevision = NativeMethods.CreateJ_DvmCapacityRevision(p);
            }
            catch
            {
                // Only DeleteJ runs on this path, because no CreateJ succeeded. DestroyJ is always
                // paired with a created object, in Destroy and uninitialize.
                NativeMethods.DeleteJ_DvmCapacityRevision(p);
                throw;
            }
        }

        /// <summary>
        /// Native handle that every method of this class passes first. It is null before
        /// construction succeeds and after Destroy or uninitialize, and methods forward it
        /// unchanged even then.
        /// </summary>
        unsafe DvmCapacityRevision* m_pDvmCapacityRevision ;
        /// <summary>
        /// Teardown runs in the reverse order of construction: DestroyJ on the object, then DeleteJ
        /// on its storage, then the field is set to null. Because of the null check, a second call
        /// does nothing, whether it comes from Dispose after uninitialize or the other way round.
        /// </summary>
        void Destroy()
        {
            DvmCapacityRevision* p = m_pDvmCapacityRevision;

            if (p != null)
            {
                NativeMethods.DestroyJ_DvmCapacityRevision(p);
                NativeMethods.DeleteJ_DvmCapacityRevision(p);
                m_pDvmCapacityRevision = null;
            }

        }

        /// <summary>
        /// Runs the same three steps as Destroy, so a caller can release the native object without
        /// disposing the wrapper. Afterwards every other method passes a null handle to its native
        /// call.
        /// </summary>
        public void uninitialize()
        {
            DvmCapacityRevision* p = m_pDvmCapacityRevision;

            if (p != null)
            {
                NativeMethods.DestroyJ_DvmCapacityRevision(p);
                NativeMethods.DeleteJ_DvmCapacityRevision(p);
                m_pDvmCapacityRevision = null;
            }
        }

        /// <summary>
        /// The two temperatures are forwarded unchanged and in the order given. The managed side
        /// does no range or unit check.
        /// </summary>
        public void setIndoorTemp(double cWB, double hDB)
        {
            NativeMethods.J_DvmCapacityRevision_setIndoorTemp(m_pDvmCapacityRevision, cWB, hDB);

        }

        public void setOutdoorTemp(double cDB, double hDB)
        {
            NativeMethods.J_DvmCapacityRevision_setOutdoorTemp(m_pDvmCapacityRevision, cDB, hDB);

        }

        /// <summary>
        /// Forwarded as given; the wrapper keeps no copy, so the value can be read back only
        /// through the native object.
        /// </summary>
        public void setMaxPipeLength(double length)
        {
            NativeMethods.J_DvmCapacityRevision_setMaxPipeLength(m_pDvmCapacityRevision, length);

        }

        /// <summary>
        /// The head is forwarded unchanged, with no check on sign or range here.
        /// </summary>
        public void setHighHead(double head)
        {
            NativeMethods.J_DvmCapacityRevision_setHighHead(m_pDvmCapacityRevision, head);

        }

        /// <summary>
        /// The flag and the altitude always travel together. The wrapper forwards dAltitude even
        /// when bApply is false, so a caller must still supply some number.
        /// </summary>
        public void setAltitude([MarshalAs(UnmanagedType.U1)]bool bApply, double dAltitude)
        {
            NativeMethods.J_DvmCapacityRevision_setAltitude(m_pDvmCapacityRevision, bApply, dAltitude);

        }

        /// <summary>
        /// Adds one indoor entry under objID, the same key that getIndoorRevCapacity later takes.
        /// hyMode goes to the native call as its underlying int. The other arguments pass by
        /// position, so their order here must match the native declaration exactly.
        /// </summary>
        public void addIndoor(int objID, int indoorID, DvmHyMode hyMode, double cWB, double hDB, double cTC, double cSHC, double hTC, double wFlowRate, double cInlet, double cLpm, double hInlet, double hLpm, int nAfMode, double dAfHigh, double dAfMid, double dAfLow)
        {
            NativeMethods.J_DvmCapacityRevision_addIndoor(m_pDvmCapacityRevision, objID, indoorID, (int)hyMode, cWB, hDB, cTC, cSHC, hTC, wFlowRate, cInlet, cLpm, hInlet, hLpm, (int)nAfMode, dAfHigh, dAfMid, dAfLow);

        }

        /// <summary>
        /// Only the native call runs. The handle and the wrapper stay usable, so new entries can be
        /// added with addIndoor without building a new object.
        /// </summary>
        public void clearIndoor()
        {
            NativeMethods.J_DvmCapacityRevision_clearIndoor(m_pDvmCapacityRevision);

        }

        /// <summary>
        /// The native int code is cast to DvmCapRevErr without any check, so a code with no
        /// matching member comes back as that bare number rather than as an error.
        /// </summary>
        public DvmCapRevErr reviseCapacity()
        {

            return (DvmCapRevErr)NativeMethods.J_DvmCapacityRevision_reviseCapacity(m_pDvmCapacityRevision);

        }

        /// <summary>
        /// Reads back the revised capacities of the indoor added with objID; false when there is
        /// none.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool getIndoorRevCapacity(int objID, ref double cTC, ref double cSHC, ref double hTC)
        {
            // The three outputs are ref arguments that the caller initialises. Check the bool
            // result before using them, because on false they may still hold the values the caller
            // passed in.
            return NativeMethods.J_DvmCapacityRevision_getIndoorRevCapacity(m_pDvmCapacityRevision, objID, ref cTC, ref cSHC, ref hTC);
        }

        #region IDisposable Members

        /// <summary>
        /// Only the disposing path frees the native object; Dispose(false) does nothing at all.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool t)
        {
            if (t)
            {
                Destroy();
            }
        }

        /// <summary>
        /// Calls Dispose(true) and then GC.SuppressFinalize. Repeated Dispose calls are harmless
        /// because Destroy checks the field for null.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        } 

        #endregion


    }
    /// <summary>
    /// 实现对航空空调的新风修正的接口
    /// 调用该接口需要先行调用DvmLoadData中的相关函数读入空调相关数据，包括线制空调数据集和新风空调数据集
    /// </summary>
    public unsafe class DvmCpctRevDoasWrapper : IDisposable
    {
        /// <summary>
        /// Follows the same Alloc, Create, Delete-on-failure sequence as
        /// DvmCapacityRevisionWrapper, using the DvmCpctRevDoas native entries.
        /// </summary>
        public DvmCpctRevDoasWrapper()
        {
            DvmCpctRevDoas* p = NativeMethods.AllocJ_DvmCpctRevDoas();
            try
            {
                m_pDvmCapacityRevision = NativeMethods.CreateJ_DvmCpctRevDoas(p);
            }
            catch
            {
                NativeMethods.DeleteJ_DvmCpctRevDoas(p);
                throw;
            }
        }

        /// <summary>
        /// Holds a DvmCpctRevDoas pointer even though it shares its name with the field of the
        /// capacity revision class. It is the only handle this class uses.
        /// </summary>
        unsafe DvmCpctRevDoas* m_pDvmCapacityRevision;
        /// <summary>
        /// Uses the same DestroyJ, DeleteJ, null-the-field order and the same null guard as the
        /// capacity revision wrapper, so repeat calls do nothing.
        /// </summary>
        void Destroy()
        {
            DvmCpctRevDoas* p = m_pDvmCapacityRevision;

            if (p != null)
            {
                NativeMethods.DestroyJ_DvmCpctRevDoas(p);
                NativeMethods.DeleteJ_DvmCpctRevDoas(p);
                m_pDvmCapacityRevision = null;
            }

        }


        /// <summary>
        /// 销毁包裹类对象
        /// </summary>
        public void uninitialize()
        {
            DvmCpctRevDoas* p = m_pDvmCapacityRevision;

            if (p != null)
            {
                NativeMethods.DestroyJ_DvmCpctRevDoas(p);
                NativeMethods.DeleteJ_DvmCpctRevDoas(p);
                m_pDvmCapacityRevision = null;
            }
        }

        /// <summary>
        /// Gives the engine the program's database; the result is OK when it can be read.
        /// </summary>
        public DvmCapRevErr setDatabaseFile(string dbFile)
        {
            // Unlike the other setters, this one returns a DvmCapRevErr code cast straight from
            // the native int, so a caller can stop before adding data when the result is not OK.
            return (DvmCapRevErr)NativeMethods.J_DvmCpctRevDoas_setDatabaseFile(m_pDvmCapacityRevision, dbFile);
        }

        /// <summary>
        /// The outdoor data is forwarded by position in a single call, so cTC and hTC must not be
        /// swapped. hvacTypeBCD passes through as text.
        /// </summary>
        public void setOutdoorInfo(int objID, int outdoorID, string hvacTypeBCD, double cTC, double hTC)
        {
            NativeMethods.J_DvmCpctRevDoas_setOutdoorInfo(m_pDvmCapacityRevision, objID, outdoorID, hvacTypeBCD, cTC, hTC);
        }

        /// <summary>
        /// 设定新风参数设计工况，available on Doas engine
        /// </summary>
        /// <param name="temper"> 计算机温度，单位：℃F</param>
        public void setCoolingDesignOpt(double temper, double rh)
        {
            // Both values are forwarded as given. The wrapper does no conversion between the unit
            // noted in the summary and any other unit.
            NativeMethods.J_DvmCpctRevDoas_setCoolingDesignOpt(m_pDvmCapacityRevision, temper, rh);

        }

        /// <summary>
        /// 设定采暖设计工况 available on Doas engine
        /// </summary>
        /// <param name="temper">采暖温度，单位：℃F</param>
        public void setHeatingDesignOpt(double temper, double rh)
        {
            // Works the same way as setCoolingDesignOpt, through its own native entry.
            NativeMethods.J_DvmCpctRevDoas_setHeatingDesignOpt(m_pDvmCapacityRevision, temper, rh);
        }

        /// <summary>
        /// 设定换热器对应的最长配管及其等效长度 available on Doas engine
        /// </summary>
        public void setLongPipeHead(double length, double head)
        {
            // Length and head go to the native side in one call here, whereas
            // DvmCapacityRevisionWrapper sets them through two separate methods.
            NativeMethods.J_DvmCpctRevDoas_setLongPipeHead(m_pDvmCapacityRevision, length, head);

        }

        /// <summary>
        /// 清空换热器列表
        /// </summary>
        public void clearIndoorInfo()
        {
            // Clears the native exchanger list; the handle and the earlier settings are not
            // touched by the wrapper.
            NativeMethods.J_DvmCpctRevDoas_clearIndoorInfo(m_pDvmCapacityRevision);
        }

        /// <summary>
        /// 添加新风换热器信息 available on Doas engine
        /// </summary>
        /// <param name="objID">　　　　对象ＩＤ</param>
        /// <param name="airflowRate">　新风量，单位：CMH/USTon。对所有多转速机组，需要带入参数；</param>
        public void addIndoorInfo(int objID, int indoorID, double airflowRate, double cTC, double hTC)
        {
            // Each entry is identified by objID, which getIndoorRevCapacity and
            // getIndoorDischargeAirTemp take to read results back. No sensible-capacity input is
            // passed here, although getIndoorRevCapacity returns a cSHC.
            NativeMethods.J_DvmCpctRevDoas_addIndoorInfo(m_pDvmCapacityRevision, objID, indoorID, airflowRate, cTC, hTC);

        }

        /// <summary>
        /// 执行新风参数修正 available on Doas engine
        /// </summary>
        public DvmCapRevErr reviseCapacity()
        {
            // The native int is cast to DvmCapRevErr unchecked, the same way as in the other
            // reviseCapacity.
            return (DvmCapRevErr)NativeMethods.J_DvmCpctRevDoas_reviseCapacity(m_pDvmCapacityRevision);
        }

        /// <summary>
        /// Reads back the revised capacities of the indoor added with objID; false when there is
        /// none.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool getIndoorRevCapacity(int objID, ref double cTC, ref double cSHC, ref double hTC)
        {
            // The outputs travel through ref arguments keyed by the objID given to addIndoorInfo.
            // Check the bool result before using them.
            return NativeMethods.J_DvmCpctRevDoas_getIndoorRevCapacity(m_pDvmCapacityRevision, objID, ref cTC, ref cSHC, ref hTC);
        }

        /// <summary>
        /// Follows the same pattern as getIndoorRevCapacity: the entry is found by objID, the two
        /// temperatures come back through ref arguments and the outcome is returned as a bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool getIndoorDischargeAirTemp(int objID, ref double cTemp, ref double hTemp)
        {
            return NativeMethods.J_DvmCpctRevDoas_getIndoorDischargeAirTemp(m_pDvmCapacityRevision, objID, ref cTemp, ref hTemp);
        }

        #region IDisposable Members

        /// <summary>
        /// Does nothing unless t is true, exactly as in the other wrappers.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool t)
        {
            if (t)
            {
                Destroy();
            }
        }

        /// <summary>
        /// Safe to call more than once, because Destroy clears the handle the first time.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        } 

        #endregion


    }
    /// <summary>
    /// 对外提供冷机选型计算功能
    /// </summary>
    public unsafe class DvmCpctRevSelectChillersWrapper : IDisposable
    {
        /// <summary>
        /// Uses AllocJ, CreateJ and DestroyJ like the other wrappers, but releases the storage
        /// through DeleteDvmSelectChillers, which has no J_ in its name. Both the failure path here
        /// and Destroy call that same function.
        /// </summary>
        public DvmCpctRevSelectChillersWrapper()
        {
            DvmCpctRevSelectChillers* p = NativeMethods.AllocJ_DvmSelectChillers();
            try
            {
                m_pDvmSelectChillers = NativeMethods.CreateJ_DvmSelectChillers(p);
            }
            catch
            {
                NativeMethods.DeleteDvmSelectChillers(p);
                throw;
            }
        }
        /// <summary>
        /// The single native handle for chiller selection. It is private and is set to null after
        /// teardown.
        /// </summary>
        unsafe DvmCpctRevSelectChillers* m_pDvmSelectChillers;
        /// <summary>
        /// Same teardown order and null guard as the other wrappers.
        /// </summary>
        void Destroy()
        {
            DvmCpctRevSelectChillers* p = m_pDvmSelectChillers;

            if (p != null)
            {
                NativeMethods.DestroyJ_DvmSelectChillers(p);
                NativeMethods.DeleteDvmSelectChillers(p);
                m_pDvmSelectChillers = null;
            }

        }

        /// <summary>
        /// Repeats Destroy's steps, so it can be called before Dispose without freeing the native
        /// object twice.
        /// </summary>
        public void uninitialize()
        {
            DvmCpctRevSelectChillers* p = m_pDvmSelectChillers;

            if (p != null)
            {
                NativeMethods.DestroyJ_DvmSelectChillers(p);
                NativeMethods.DeleteDvmSelectChillers(p);
                m_pDvmSelectChillers = null;
            }
        }

        /// <summary>
        /// The result is cast from the native int without validation. Check it before making the
        /// other setter calls.
        /// </summary>
        public DvmCapRevErr setDatabaseFile(string dbFile)
        {
            return (DvmCapRevErr)NativeMethods.J_DvmSelectChillers_setDatabaseFile(m_pDvmSelectChillers, dbFile);
        }

        /// <summary>
        /// All five codes pass as strings in the listed order, and nationID is the only numeric
        /// selector. Because arguments are matched by position, swapping two of the strings would
        /// go unnoticed.
        /// </summary>
        public void setBaseInfo(int nationID, string class2BCD, string hvacTypeBCD, string class3BCD, string opModeBCD, string pumpInclBCD)
        {
            NativeMethods.J_DvmSelectChillers_setBaseInfo(m_pDvmSelectChillers, nationID, class2BCD, hvacTypeBCD, class3BCD, opModeBCD, pumpInclBCD);
        }

        /// <summary>
        /// glycolID and concentration are forwarded even when isApply is false, so callers pass
        /// placeholder values in that case.
        /// </summary>
        public void setAntifreeze([MarshalAs(UnmanagedType.U1)]bool isApply, string glycolID, int concentration)
        {
            NativeMethods.J_DvmSelectChillers_setAntifreeze(m_pDvmSelectChillers, isApply, glycolID, concentration);
        }

        /// <summary>
        /// Each paired setter in this class forwards both of its values in one call, so a caller
        /// must supply both even when it only wants to change one.
        /// </summary>
        public void setOutTemp(double cOT, double hOT)
        {

            NativeMethods.J_DvmSelectChillers_setOutTemp(m_pDvmSelectChillers, cOT, hOT);


        }

        public void setLWTemp(double cLWT, double hLWT)
        {
            NativeMethods.J_DvmSelectChillers_setLWTemp(m_pDvmSelectChillers, cLWT, hLWT);

        }

        /// <summary>
        /// The flags are set apart from setEWTemp. The wrapper stores nothing itself, so any link
        /// between these flags and the entered temperatures exists only in the native object.
        /// </summary>
        public void setIsInputEWTemp([MarshalAs(UnmanagedType.U1)]bool  isInputCEWTemp,[MarshalAs(UnmanagedType.U1)]bool isInputHEWTemp)
        {

            NativeMethods.J_DvmSelectChillers_setIsInputEWTemp(m_pDvmSelectChillers, isInputCEWTemp, isInputHEWTemp);

        }

        public void setEWTemp(double cEWT, double hEWT)
        {

            // Both temperatures are forwarded every time, including whichever ones the flags above
            // mark as not entered.
            NativeMethods.J_DvmSelectChillers_setEWTemp(m_pDvmSelectChillers, cEWT, hEWT);


        }

        public void setFlowRate(double cFR, double hFR)
        {

            NativeMethods.J_DvmSelectChillers_setFlowRate(m_pDvmSelectChillers, cFR, hFR);


        }

        public void setSysLoad(double cLoad, double hLoad)
        {

            NativeMethods.J_DvmSelectChillers_setSysLoad(m_pDvmSelectChillers, cLoad, hLoad);


        }

        public void setAltitude([MarshalAs(UnmanagedType.U1)]bool isApply, double  altitude)
        {

            // Like setAntifreeze, this passes the value whether or not the flag is set.
            NativeMethods.J_DvmSelectChillers_setAltitude(m_pDvmSelectChillers, isApply, altitude);

        }

        public void setDefrost([MarshalAs(UnmanagedType.U1)]bool isApply)
        {
            NativeMethods.J_DvmSelectChillers_setDefrost(m_pDvmSelectChillers, isApply);

        }

        public DvmCapRevErr Excute()
        {
            // Runs the selection on the native object's current settings. The count and
            // getBestChiller methods then query that same object. The returned code is cast to
            // DvmCapRevErr unchecked.
            return (DvmCapRevErr)NativeMethods.J_DvmSelectChillers_Excute(m_pDvmSelectChillers);

        }

        public int getCountAllChillers()
        {

            // Returns the native int unchanged; the wrapper neither caches it nor checks it.
            return NativeMethods.J_DvmSelectChillers_getCountAllChillers(m_pDvmSelectChillers);

        }

        public int getCountBestChillers()
        {
            return NativeMethods.J_DvmSelectChillers_getCountBestChillers(m_pDvmSelectChillers);


        }

        /// <summary>
        /// The best chillers are read by index, from 0 to getCountBestChillers() - 1; false for an
        /// index outside that range.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool getBestChillerBaseInfo(int index, ref int modelID, ref string modelName, ref int qty, ref int powerSpecID)
        {
            // modelName is a ref string, so the native side can replace the caller's string. On a
            // false result, do not rely on modelName or the other ref outputs.
            return NativeMethods.J_DvmSelectChillers_getBestChillerBaseInfo(m_pDvmSelectChillers, index, ref modelID, ref modelName, ref qty, ref powerSpecID);
        }

        /// <summary>
        /// Takes the same index range as getBestChillerBaseInfo. For example, with a best count of
        /// 3, indexes 0, 1 and 2 return true and index 3 returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool getBestChillerCoolingInfo(int index, ref double cpct, ref double sCpct, ref double cbRate, ref double ewt, ref double flowRate, ref double pressure, ref double spi)
        {
            return NativeMethods.J_DvmSelectChillers_getBestChillerCoolingInfo(m_pDvmSelectChillers, index, ref cpct, ref sCpct, ref cbRate, ref ewt, ref flowRate, ref pressure, ref spi);
        }

        /// <summary>
        /// Has one more output, revWBTemp, than the cooling variant. The arguments pass by
        /// position, so their order must follow the native declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool getBestChillerHeatingInfo(int index, ref double cpct, ref double sCpct, ref double cbRate, ref double ewt, ref double flowRate, ref double pressure, ref double spi, ref double revWBTemp)
        {
            return NativeMethods.J_DvmSelectChillers_getBestChillerHeatingInfo(m_pDvmSelectChillers, index, ref cpct, ref sCpct, ref cbRate, ref ewt, ref flowRate, ref pressure, ref spi, ref revWBTemp);
        }

#region IDisposable Members

        /// <summary>
        /// Frees the native object only when t is true.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool t)
        {
            if (t)
            {
                Destroy();
            }
        }

        /// <summary>
        /// Calls Dispose(true) and then suppresses finalization, as in the other wrappers.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
#endregion
    }
    /// <summary>
    /// Holds no native handle, and exportLayout calls a native function that takes no object
    /// pointer. As a result, Dispose has no effect and the instance still works after Dispose.
    /// </summary>
    public class DvmLayoutExportWrapper : IDisposable
    {
        public DvmLayoutExportWrapper()
        {

        }

        /// <summary>
        /// Writes the drawing XML to the file; false when it could not be written.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool exportLayout(string fileName, string xmlData)
        {
            // Both strings are forwarded unchanged, and the bool is returned as the native call
            // gives it.
            return NativeMethods.J_DvmLayoutExport_exportLayout(fileName, xmlData);
        }

       /// <summary>
       /// Empty, so Dispose(true) has nothing to release in this class.
       /// </summary>
       void Destroy()
        {

        }

        #region IDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool t)
        {
            if (t)
            {
                Destroy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        } 

        #endregion


    }

    /// <summary>
    /// 对外提供接口，以对从Coustom端读入的价格表进行操作
    /// </summary>
    public unsafe class DvmPriceLayoutWrapper : IDisposable
    {
        /// <summary>
        /// Same two-step native setup as the other wrappers, with DeleteJ_DvmPriceLayout releasing
        /// the storage if CreateJ throws.
        /// </summary>
        public DvmPriceLayoutWrapper()
        {
            DvmPriceLayout* p = NativeMethods.AllocJ_DvmPriceLayout();
            try
            {
                m_pDvmPriceLayout = NativeMethods.CreateJ_DvmPriceLayout(p);
            }
            catch
            {
                NativeMethods.DeleteJ_DvmPriceLayout(p);
                throw;
            }
        }


        /// <summary>
        /// This class has no uninitialize method, so the handle is freed only through Dispose.
        /// </summary>
        DvmPriceLayout* m_pDvmPriceLayout;

        /// <summary>
        /// Same DestroyJ, DeleteJ, then null order as the other wrappers. The null check makes
        /// repeated Dispose calls do nothing.
        /// </summary>
        void Destroy()
        {
            DvmPriceLayout* p = m_pDvmPriceLayout;

            if (p != null)
            {
                NativeMethods.DestroyJ_DvmPriceLayout(p);
                NativeMethods.DeleteJ_DvmPriceLayout(p);
                m_pDvmPriceLayout = null;
            }

        }

        public void clearTable()
        {
            NativeMethods.J_DvmPriceLayout_clearTable(m_pDvmPriceLayout);

        }

        /// <summary>
        /// Works on the current table, the one that getCurPriceTable names and setCurPriceTable
        /// selects.
        /// </summary>
        public int getPriceRecordCountOfCurPriceTable()
        {
            return NativeMethods.J_DvmPriceLayout_getPriceRecordCountOfCurPriceTable(m_pDvmPriceLayout);

        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool clearPriceRecordOfCurPriceTable()
        {
            // Returns the native bool as is; the wrapper keeps no record count of its own to
            // update.
            return NativeMethods.J_DvmPriceLayout_clearPriceRecordOfCurPriceTable(m_pDvmPriceLayout);

        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool isValidCurPriceTable()
        {
            return NativeMethods.J_DvmPriceLayout_isValidCurPriceTable(m_pDvmPriceLayout);

        }

        public uint getPriceTableCount()
        {
            // Returned as uint, the same type that getPriceTableName takes as its index argument.
            return NativeMethods.J_DvmPriceLayout_getPriceTableCount(m_pDvmPriceLayout);

        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool readInnerXml()
        {
            // Reads from the path set by setInnerXmlPath, so that setter must be called first.
            return NativeMethods.J_DvmPriceLayout_readInnerXml(m_pDvmPriceLayout);

        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool writeInnerXml()
        {
            // Writes to the same path that setInnerXmlPath stores for readInnerXml.
            return NativeMethods.J_DvmPriceLayout_writeInnerXml(m_pDvmPriceLayout);

        }

        /// <summary>
        /// The price XML that readInnerXml reads and writeInnerXml writes.
        /// </summary>
        public void setInnerXmlPath(string path)
        {
            NativeMethods.J_DvmPriceLayout_setInnerXmlPath(m_pDvmPriceLayout, path);
        }

        public string getPriceTableName(uint index)
        {
            return NativeMethods.J_DvmPriceLayout_getPriceTableName(m_pDvmPriceLayout, index);
        }

        public string getCurPriceTable()
        {
            return NativeMethods.J_DvmPriceLayout_getCurPriceTable(m_pDvmPriceLayout);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool setCurPriceTable(string tableName)
        {
            // Selects a table by name. The methods with CurPriceTable in their name then act on
            // the chosen table. A false result reports that the selection failed.
            return NativeMethods.J_DvmPriceLayout_setCurPriceTable(m_pDvmPriceLayout, tableName);
        }

        public string getCurPriceTableUnitName()
        {
            return NativeMethods.J_DvmPriceLayout_getCurPriceTableUnitName(m_pDvmPriceLayout);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool getPriceRecordInfoOfCurPriceTable(string modelName, ref double price, ref double quantity, ref double combinationPrice)
        {
            // Finds one record by modelName in the current table. Price, quantity and combination
            // price come back through ref arguments, so check the bool result before using them.
            return NativeMethods.J_DvmPriceLayout_getPriceRecordInfoOfCurPriceTable(m_pDvmPriceLayout, modelName, ref price, ref quantity, ref combinationPrice);
        }

        #region IDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool t)
        {
            if (t)
            {
                Destroy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        } 

        #endregion


    }

    /// <summary>
    /// 在对外提供对系统参数进行指定修改的接口
    /// </summary>
    public unsafe class DvmSystemLayoutWrapper : IDisposable
    {
        /// <summary>
        /// Same Alloc, Create, Delete-on-failure construction as the other wrappers.
        /// </summary>
        public DvmSystemLayoutWrapper()
        {
            DvmSystemLayout* p = NativeMethods.AllocJ_DvmSystemLayout();
            try
            {
                m_pDvmSystemLayout = NativeMethods.CreateJ_DvmSystemLayout(p);
            }
            catch
            {
                NativeMethods.DeleteJ_DvmSystemLayout(p);
                throw;
            }
        }

        /// <summary>
        /// Private handle for the system layout object, set to null by both Destroy and
        /// uninitialize.
        /// </summary>
        DvmSystemLayout* m_pDvmSystemLayout;

        void Destroy()
        {
            DvmSystemLayout* p= m_pDvmSystemLayout;

            if (p != null)
            {
                NativeMethods.DestroyJ_DvmSystemLayout(p);
                NativeMethods.DeleteJ_DvmSystemLayout(p);
                m_pDvmSystemLayout = null;
            }

        }

        /// <summary>
        /// The constructor does not call this method, so it is up to the caller to run it on the
        /// newly created object.
        /// </summary>
        public void initialize()
        {
            NativeMethods.J_DvmSystemLayout_initialize(m_pDvmSystemLayout);
        }
        /// <summary>
        /// Same release steps as Destroy; with the null guard, a later Dispose does nothing.
        /// </summary>
        public void uninitialize()
        {
            DvmSystemLayout* p = m_pDvmSystemLayout;

            if (p != null)
            {
                NativeMethods.DestroyJ_DvmSystemLayout(p);
                NativeMethods.DeleteJ_DvmSystemLayout(p);
                m_pDvmSystemLayout = null;
            }
        }
        public void setNationID(int nationId)
{
            NativeMethods.J_DvmSystemLayout_setNationID(m_pDvmSystemLayout, nationId);

}
        public int addOutdoorPipe(int nIndex, double length, int bandingCount)
        {

            // The native int result is returned unchanged. nIndex, length and bandingCount are
            // forwarded as given.
            return NativeMethods.J_DvmSystemLayout_addOutdoorPipe(m_pDvmSystemLayout, nIndex, length, bandingCount);
        }

        public void setDatabaseFile(string dbFile)
        {
            // Unlike setDatabaseFile in the revision and chiller wrappers, this one returns
            // nothing, so the caller gets no status from it.
            NativeMethods.J_DvmSystemLayout_setDatabaseFile(m_pDvmSystemLayout, dbFile);
        }

        public void setLanguageInfo(string languageCode, string languageDbFile)
        {
            NativeMethods.J_DvmSystemLayout_setLanguageInfo(m_pDvmSystemLayout, languageCode, languageDbFile);
        }

        /// <summary>
        /// Reads the piping XML of one outdoor system; the queries below answer for the last
        /// system read and checked.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool readXmlData(string xmlData)
        {
            return NativeMethods.J_DvmSystemLayout_readXmlData(m_pDvmSystemLayout, xmlData);
        }

        /// <summary>
        /// resultList is passed by ref and may be replaced with the native check output, separately
        /// from the bool result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool checkSystem(ref string resultList)
        {
            return NativeMethods.J_DvmSystemLayout_checkSystem(m_pDvmSystemLayout, ref resultList);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool getReportInfo(ref string reportXmlData)
        {
            return NativeMethods.J_DvmSystemLayout_getReportInfo(m_pDvmSystemLayout, ref reportXmlData);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool getPipeMaterialInfo(int objId, ref string strInfo)
        {
            // objId selects one element; its text comes back through strInfo, replacing what the
            // caller passed in.
            return NativeMethods.J_DvmSystemLayout_getPipeMaterialInfo(m_pDvmSystemLayout, objId, ref strInfo);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool getJointInfo(int objId, ref string strInfo)
        {
            return NativeMethods.J_DvmSystemLayout_getJointInfo(m_pDvmSystemLayout, objId, ref strInfo);
        }

        /// <summary>
        /// The list versions add one entry per outdoor module pipe (or joint) to the list passed in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool getOutdoorJointInfo(int objId, System.Collections.Generic.List<string> infoList)
        {
            // The list is passed as an object, not by ref, so entries go into the caller's own
            // list. Entries from an earlier call stay there unless the caller clears the list
            // first.
            return NativeMethods.J_DvmSystemLayout_getOutdoorJointInfo(m_pDvmSystemLayout, objId, infoList);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool getPipeInfo(int objId, ref string strInfo)
        {
            return NativeMethods.J_DvmSystemLayout_getPipeInfo(m_pDvmSystemLayout, objId, ref strInfo);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool getOutdoorPipeInfo(int objId, System.Collections.Generic.List<string> infoList)
        {
            // Follows the same list contract as getOutdoorJointInfo: entries are added to the list
            // the caller supplies.
            return NativeMethods.J_DvmSystemLayout_getOutdoorPipeInfo(m_pDvmSystemLayout, objId, infoList);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool getEquipPipeLength(int objId, ref string strEqLen)
        {
            return NativeMethods.J_DvmSystemLayout_getEquipPipeLength(m_pDvmSystemLayout, objId, ref strEqLen);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool getOutdoorEquipPipeLength(int objId, System.Collections.Generic.List<string> eqLenList)
        {
            // Same contract as the other list methods; equivalent lengths are added to eqLenList
            // as strings.
            return NativeMethods.J_DvmSystemLayout_getOutdoorEquipPipeLength(m_pDvmSystemLayout, objId, eqLenList);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool controlSolutionSystemCheck(string strLayout, ref string strResult)
        {
            // Takes its own layout text in strLayout and returns result text through strResult,
            // with the bool as a separate status.
            return NativeMethods.J_DvmSystemLayout_controlSolutionSystemCheck(m_pDvmSystemLayout, strLayout, ref strResult);
        }

        #region IDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool t)
        {
            if (t)
            {
                Destroy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        } 

        #endregion


    }

    /// <summary>
    /// 负责各个物理量之间的单位的换算
    /// </summary>
    public unsafe class DvmUnitsManWrapper : IDisposable
    {
        /// <summary>
        /// Two-step native setup for the units object; if CreateJ throws, DeleteJ runs and the
        /// exception is rethrown.
        /// </summary>
        public DvmUnitsManWrapper()
        {
            DvmUnitsMan* p = NativeMethods.AllocJ_DvmUnitsMan();
            try
            {
                m_pUnitsMan = NativeMethods.CreateJ_DvmUnitsMan(p);
            }
            catch
            {
                NativeMethods.DeleteJ_DvmUnitsMan(p);
                throw;
            }
        }

       /// <summary>
       /// Protected, unlike the private handles of the other wrappers, so a derived class can reach
       /// the native units object directly.
       /// </summary>
       protected unsafe DvmUnitsMan* m_pUnitsMan;

        /// <summary>
        /// Frees the units object in the same order as the other wrappers and nulls the field.
        /// </summary>
        void Destroy()
        {
            DvmUnitsMan* p = m_pUnitsMan;

            if (p != null)
            {
                NativeMethods.DestroyJ_DvmUnitsMan(p);
                NativeMethods.DeleteJ_DvmUnitsMan(p);
                m_pUnitsMan = null;
            }

        }

        public double ToDisplayCapacity(double dValue)
        {
            // Each ToDisplay method passes one value with the shared handle and returns the native
            // result. The conversion itself happens entirely on the native side.
            return NativeMethods.J_DvmUnitsMan_ToDisplayCapacity(m_pUnitsMan, dValue);
        }
        public double ToDisplayWeight(double dValue)
        {
            return NativeMethods.J_DvmUnitsMan_ToDisplayWeight(m_pUnitsMan, dValue);

        }
        public double ToDisplayLength(double dValue)
        {
            return NativeMethods.J_DvmUnitsMan_ToDisplayLength(m_pUnitsMan, dValue);
        }
        public double ToDisplayPipeLength(double dValue)
        {
            return NativeMethods.J_DvmUnitsMan_ToDisplayPipeLength(m_pUnitsMan, dValue);

        }
        public double ToDisplaySquare(double dValue)
        {
            return NativeMethods.J_DvmUnitsMan_ToDisplaySquare(m_pUnitsMan, dValue);

        }
        public double ToDisplayCubic(double dValue)
        {
            return NativeMethods.J_DvmUnitsMan_ToDisplayCubic(m_pUnitsMan, dValue);

        }
        public double ToDisplayAirVolume(double dValue)
        {
            return NativeMethods.J_DvmUnitsMan_ToDisplayAirVolume(m_pUnitsMan, dValue);

        }
        public double ToDisplayTemperature(double dValue)
        {
            return NativeMethods.J_DvmUnitsMan_ToDisplayTemperature(m_pUnitsMan, dValue);

        }

        public double ToDisplayStPress(double dValue)
        {
            return NativeMethods.J_DvmUnitsMan_ToDisplayStPress(m_pUnitsMan, dValue);

        }
        public double ToDisplayFlowRate(double dValue)
        {
            return NativeMethods.J_DvmUnitsMan_ToDisplayFlowRate(m_pUnitsMan, dValue);

        }
        public double ToDisplayWaterVolume(double dValue)
        {
            return NativeMethods.J_DvmUnitsMan_ToDisplayWaterVolume(m_pUnitsMan, dValue);

        }
        public double ToDisplayEfficiency(double dValue)
        {
            return NativeMethods.J_DvmUnitsMan_ToDisplayEfficiency(m_pUnitsMan, dValue);

        }
        // Convert value from display unit to inner standard unit
        public double ToInnerCapacity(double dValue)
        {
            return NativeMethods.J_DvmUnitsMan_ToInnerCapacity(m_pUnitsMan, dValue);

        }
        public double ToInnerWeight(double dValue)
        {

            return NativeMethods.J_DvmUnitsMan_ToInnerWeight(m_pUnitsMan, dValue);

        }
        public double ToInnerLength(double dValue)
        {

            return NativeMethods.J_DvmUnitsMan_ToInnerLength(m_pUnitsMan, dValue);

        }
        public double ToInnerPipeLength(double dValue)
        {

            return NativeMethods.J_DvmUnitsMan_ToInnerPipeLength(m_pUnitsMan, dValue);

        }
        public double ToInnerSquare(double dValue)
        {

            return NativeMethods.J_DvmUnitsMan_ToInnerSquare(m_pUnitsMan, dValue);

        }
        public double ToInnerCubic(double dValue)
        {
            return NativeMethods.J_DvmUnitsMan_ToInnerCubic(m_pUnitsMan, dValue);


        }
        public double ToInnerAirVolume(double dValue)
        {

            return NativeMethods.J_DvmUnitsMan_ToInnerAirVolume(m_pUnitsMan, dValue);

        }
        public double ToInnerTemperature(double dValue)
        {

            return NativeMethods.J_DvmUnitsMan_ToInnerTemperature(m_pUnitsMan, dValue);

        }
        public double ToInnerStPress(double dValue)
        {

            return NativeMethods.J_DvmUnitsMan_ToInnerStPress(m_pUnitsMan, dValue);

        }
        public double ToInnerFlowRate(double dValue)
        {

            return NativeMethods.J_DvmUnitsMan_ToInnerFlowRate(m_pUnitsMan, dValue);

        }
        public double ToInnerWaterVolume(double dValue)
        {

            return NativeMethods.J_DvmUnitsMan_ToInnerWaterVolume(m_pUnitsMan, dValue);


        }
        public double ToInnerEfficiency(double dValue)
        {

            return NativeMethods.J_DvmUnitsMan_ToInnerEfficiency(m_pUnitsMan, dValue);


        }

        public void SetCurCapacityUnit(DvmUnitConst nCurCapacityUnit)
        {
            // DvmUnitConst goes to the native call as its int value. The wrapper does not check
            // that the constant is a capacity unit, and every SetCur method works the same way.
            NativeMethods.J_DvmUnitsMan_SetCurCapacityUnit(m_pUnitsMan, (int)nCurCapacityUnit);

        }

        public void SetCurWeightUnit(DvmUnitConst nCurWeightUnit)
        {

            NativeMethods.J_DvmUnitsMan_SetCurWeightUnit(m_pUnitsMan, (int)nCurWeightUnit);


        }

        public void SetCurLenUnit(DvmUnitConst nCurLenUnit)
        {
            NativeMethods.J_DvmUnitsMan_SetCurLenUnit(m_pUnitsMan, (int)nCurLenUnit);


        }

        public void SetCurPipeLenUnit(DvmUnitConst nCurLenUnit)
        {
            NativeMethods.J_DvmUnitsMan_SetCurPipeLenUnit(m_pUnitsMan, (int)nCurLenUnit);

        }

        public void SetCurPipeDiaUnit(DvmUnitConst nCurDiaUnit)
        {
            NativeMethods.J_DvmUnitsMan_SetCurPipeDiaUnit(m_pUnitsMan, (int)nCurDiaUnit);


        }

        public void SetCurSquareUnit(DvmUnitConst nCurSquareUnit)
        {
            NativeMethods.J_DvmUnitsMan_SetCurSquareUnit(m_pUnitsMan, (int)nCurSquareUnit);

        }

        public void SetCurCubicUnit(DvmUnitConst nCurCubicUnit)
        {
            NativeMethods.J_DvmUnitsMan_SetCurCubicUnit(m_pUnitsMan, (int)nCurCubicUnit);


        }

        public void SetCurAirVolumeUnit(DvmUnitConst nCurAirVolumeUnit)
        {
            NativeMethods.J_DvmUnitsMan_SetCurAirVolumeUnit(m_pUnitsMan, (int)nCurAirVolumeUnit);

        }

        public void SetCurTemperUnit(DvmUnitConst nCurTemperUnit)
        {
            NativeMethods.J_DvmUnitsMan_SetCurTemperUnit(m_pUnitsMan, (int)nCurTemperUnit);

        }

        public void SetCurStPressUnit(DvmUnitConst nCurStPressUnit)
        {
            NativeMethods.J_DvmUnitsMan_SetCurStPressUnit(m_pUnitsMan, (int)nCurStPressUnit);

        }

        public void SetCurFlowRateUnit(DvmUnitConst nCurFlowRateUnit)
        {
            NativeMethods.J_DvmUnitsMan_SetCurFlowRateUnit(m_pUnitsMan, (int)nCurFlowRateUnit);

        }

        public void SetCurWaterVolumeUnit(DvmUnitConst nCurWaterVolumeUnit)
        {
            NativeMethods.J_DvmUnitsMan_SetCurWaterVolumeUnit(m_pUnitsMan, (int)nCurWaterVolumeUnit);

        }

        public void SetCurEfficiencyUnit(DvmUnitConst nCurEfficiencyUnit)
        {

            NativeMethods.J_DvmUnitsMan_SetCurEfficiencyUnit(m_pUnitsMan, (int)nCurEfficiencyUnit);

        }


        public DvmUnitConst GetCurCapacityUnit()
        {

            // The native int is cast to DvmUnitConst without validation, as in every GetCur method
            // here, so an unknown value comes back as a bare number.
            return (DvmUnitConst)NativeMethods.J_DvmUnitsMan_GetCurCapacityUnit(m_pUnitsMan);

        }

        public DvmUnitConst GetCurWeightUnit()
        {
            return (DvmUnitConst)NativeMethods.J_DvmUnitsMan_GetCurWeightUnit(m_pUnitsMan);
        }


        public DvmUnitConst GetCurLenUnit()
        {
            return (DvmUnitConst)NativeMethods.J_DvmUnitsMan_GetCurLenUnit(m_pUnitsMan);

        }


        public DvmUnitConst GetCurPipeLenUnit()
        {
            return (DvmUnitConst)NativeMethods.J_DvmUnitsMan_GetCurPipeLenUnit(m_pUnitsMan);


        }


        public DvmUnitConst GetCurPipeDiaUnit()
        {
            return (DvmUnitConst)NativeMethods.J_DvmUnitsMan_GetCurPipeDiaUnit(m_pUnitsMan);

        }


        public DvmUnitConst GetCurSquareUnit()
        {
            return (DvmUnitConst)NativeMethods.J_DvmUnitsMan_GetCurSquareUnit(m_pUnitsMan);

        }

        public DvmUnitConst GetCurCubicUnit()
        {
            return (DvmUnitConst)NativeMethods.J_DvmUnitsMan_GetCurCubicUnit(m_pUnitsMan);

        }


        public DvmUnitConst GetCurAirVolumeUnit()
        {
            return (DvmUnitConst)NativeMethods.J_DvmUnitsMan_GetCurAirVolumeUnit(m_pUnitsMan);

        }


        public DvmUnitConst GetCurTemperUnit()
        {
            return (DvmUnitConst)NativeMethods.J_DvmUnitsMan_GetCurTemperUnit(m_pUnitsMan);
        }

        public DvmUnitConst GetCurStPressUnit()
        {
            return (DvmUnitConst)NativeMethods.J_DvmUnitsMan_GetCurStPressUnit(m_pUnitsMan);

        }


        public DvmUnitConst GetCurFlowRateUnit()
        {
            return (DvmUnitConst)NativeMethods.J_DvmUnitsMan_GetCurFlowRateUnit(m_pUnitsMan);

        }


        public DvmUnitConst GetCurWaterVolumeUnit()
        {
            return (DvmUnitConst)NativeMethods.J_DvmUnitsMan_GetCurWaterVolumeUnit(m_pUnitsMan);


        }


        public DvmUnitConst GetCurEfficiencyUnit()
        {
            return (DvmUnitConst)NativeMethods.J_DvmUnitsMan_GetCurEfficiencyUnit(m_pUnitsMan);


        }

        /// <summary>
        /// Starts over with the inner units; LoadUnits then applies the saved choice.
        /// </summary>
        public void initUnits(string dbFile)
        {
            NativeMethods.J_DvmUnitsMan_initUnits(m_pUnitsMan, dbFile);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool LoadUnits(string fileName)
        {
            // Returns the native bool unchanged. The wrapper stores nothing, so the current units
            // after a failed load are whatever the native object holds.
            return NativeMethods.J_DvmUnitsMan_LoadUnits(m_pUnitsMan, fileName);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool SaveUnits(string fileName)
        {
            // Saves the native units state to fileName, the same kind of file that LoadUnits
            // reads.
            return NativeMethods.J_DvmUnitsMan_SaveUnits(m_pUnitsMan, fileName);
        }

        /// <summary>
        /// A pipe size given in mm, as text in the current pipe-diameter unit.
        /// </summary>
        public string ToDisplayPipeDia(string strValue)
        {
            // Takes and returns text rather than a double, unlike the other conversions in this
            // class.
            return NativeMethods.J_DvmUnitsMan_ToDisplayPipeDia(m_pUnitsMan, strValue);
        }

        // Name of the current unit of each quantity
        public string GetCapacityString()
        {
            return NativeMethods.J_DvmUnitsMan_GetCapacityString(m_pUnitsMan);
        }
        public string GetWeightString()
        {
            return NativeMethods.J_DvmUnitsMan_GetWeightString(m_pUnitsMan);
        }
        public string GetLengthString()
        {
            return NativeMethods.J_DvmUnitsMan_GetLengthString(m_pUnitsMan);
        }
        public string GetPipeLengthString()
        {
            return NativeMethods.J_DvmUnitsMan_GetPipeLengthString(m_pUnitsMan);
        }
        public string GetPipeDiaString()
        {
            return NativeMethods.J_DvmUnitsMan_GetPipeDiaString(m_pUnitsMan);
        }
        public string GetSquareString()
        {
            return NativeMethods.J_DvmUnitsMan_GetSquareString(m_pUnitsMan);
        }
        public string GetCubicString()
        {
            return NativeMethods.J_DvmUnitsMan_GetCubicString(m_pUnitsMan);
        }
        public string GetAirVolumeString()
        {
            return NativeMethods.J_DvmUnitsMan_GetAirVolumeString(m_pUnitsMan);
        }
        public string GetTemperatureString()
        {
            return NativeMethods.J_DvmUnitsMan_GetTemperatureString(m_pUnitsMan);
        }
        public string GetStPressString()
        {
            return NativeMethods.J_DvmUnitsMan_GetStPressString(m_pUnitsMan);
        }
        public string GetFlowRateString()
        {
            return NativeMethods.J_DvmUnitsMan_GetFlowRateString(m_pUnitsMan);
        }
        public string GetWaterVolumeString()
        {
            return NativeMethods.J_DvmUnitsMan_GetWaterVolumeString(m_pUnitsMan);
        }
        public string GetEfficiencyString()
        {
            return NativeMethods.J_DvmUnitsMan_GetEfficiencyString(m_pUnitsMan);
        }

        #region IDisposable Members

        /// <summary>
        /// Frees the units object only when t is true.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool t)
        {
            if (t)
            {
                Destroy();
            }
        }

        /// <summary>
        /// Calls Dispose(true) and then suppresses finalization; repeat calls are harmless because
        /// Destroy checks the handle for null.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        } 

        #endregion


    }
}
