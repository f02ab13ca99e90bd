/*
 * Routes DVM layout queries to a type chosen through DvmLayoutType or SetWrapper, and calls that
 * type's methods by name through reflection. Each public delegate property falls back to the
 * private method of matching name, and its setter can replace that method. checkSystem tears down
 * and recreates the shared instance in m_dvmLayout. The pipe info, equivalent length and
 * reviceCapacity methods use that shared instance, so they return false or do nothing until
 * CheckSystem has run for the current type. The other methods create a fresh instance per call.
 * By-ref arguments travel through an object array that is read back after Invoke.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Elravex.DVM.Services
{
    //! 외부 Dvm 배관경로 확인
    public static class DvmLayoutCaller
    {
        #region 대리자 정의
        //! 시스템 계산
        public delegate bool SystemCheckDelegate(string strXmlData, ref string resultList, ref string xmlReport);
        //! 배관재료 정보를 가져옴
        public delegate bool GetPipeMaterialInfoDelegate(int objId, ref string strInfo);
        //! 접합접관 정보를 가져옴
        public delegate bool GetJointInfoDelegate(int objId, ref string strInfo);
        //! 실외기 집합수배관 정보를 가져옴
        public delegate bool GetOutdoorJointInfoDelegate(int objId, ref List<string> infoList);
        //! 천정 매립 택입 시 가스관경 
        public delegate bool GetPipeInfoDelegate(int objId, ref string strInfo);
        //! 실외기 가스관경 
        public delegate bool GetOutdoorPipeInfoDelegate(int objId, ref List<string> infoList);
        //! 가스배관 상당길이
        public delegate bool GetEquipPipeLengthDelegate(int objId, ref string strEqLen);
        //! 실외기 가스배관 상당길이
        public delegate bool GetOutdoorEquipPipeLengthDelegate(int objId, ref List<string> eqLenList);
        //! 용량 보정
        public delegate void ReviceCapacityDelegate(int outdoorId, double maxPipeLen, double heightHead);
        //! 실외기 용량 보정계수
        public delegate void GetOutdoorReviceCapacityDelegate(int objId, ref double ctc, ref double htc);
        //! 실내기 용량 보정계수
        public delegate void GetIndoorReviceCapacityDelegate(int objId, ref double ctc, ref double cshc, ref double htc);
        //! 제어유닛 정보취득
        public delegate bool GetControlUnitsAllDelegate(ref string strXmlData);
        //! 기기에 연결된 제어유닛 취득
        public delegate bool GetControlUnitsDelegate(int unitId, string unitType, bool parentUnit, int portIndex, ref string strXmlData);
        //! 연결 확인
        public delegate bool CheckConnectionDelegate(int idFrom, int idTo, int fromPort, int toPort, bool bUpperConnection, ref string strTransLine, ref int nCore);
        //! 전송선 점퍼 연결 확인
        public delegate bool CheckJumpConnectionDelegate(int idFrom, int idTo, int fromPort, int toPort, string strTransLine);
        //! 제어유닛 계산
        public delegate bool ControlSystemCheckDelegate(string strLayout, ref string strResult);
        //! 기름배관 경로정보를 보여줌
        public delegate void ShowOilTrapGuideDelegate(int objId);
        //! WR연결관도통 가능여부
        public delegate bool CheckWRConnectableDelegate(int dbid, string wrclass);
        #endregion

        #region 필드
        /// <summary>
        /// Backing fields for the delegate properties. While a field is null, its getter installs
        /// the matching private reflection method, so setting a property to null restores the
        /// default on the next read.
        /// </summary>
        static SystemCheckDelegate m_checkSystem;
        static GetPipeMaterialInfoDelegate m_getPipeMaterialInfo;
        static GetJointInfoDelegate m_getJointInfo;
        static GetOutdoorJointInfoDelegate m_getOutdoorJointInfo;
        static GetPipeInfoDelegate m_getPipeInfo;
        static GetOutdoorPipeInfoDelegate m_getOutdoorPipeInfo;
        static GetEquipPipeLengthDelegate m_getEquipPipeLength;
        static GetOutdoorEquipPipeLengthDelegate m_getOutdoorEquipPipeLength;
        static ReviceCapacityDelegate m_reviceCapacity;
        static GetOutdoorReviceCapacityDelegate m_getOutdoorReviceCapacity;
        static GetIndoorReviceCapacityDelegate m_getIndoorReviceCapacity;
        static GetControlUnitsAllDelegate m_getControlUnitsAll;
        static GetControlUnitsDelegate m_getControlUnits;
        static CheckConnectionDelegate m_checkConnection;
        static CheckJumpConnectionDelegate m_checkJumpConnection;
        static ControlSystemCheckDelegate m_controlSystemCheck;
        static ShowOilTrapGuideDelegate m_oilTrapGuide;
        static CheckWRConnectableDelegate m_checkWRConnectable;
        #endregion

        #region 프로퍼티
        /// <summary>
        /// Every property below follows this pattern. The getter returns the assigned delegate or
        /// installs the private default, and the setter substitutes a caller-supplied
        /// implementation.
        /// </summary>
        public static SystemCheckDelegate CheckSystem
        {
            get
            {
                if (m_checkSystem == null)
                    m_checkSystem = checkSystem;
                return m_checkSystem;
            }
            set
            {
                m_checkSystem = value;
            }
        }
        public static GetPipeMaterialInfoDelegate GetPipeMaterialInfo
        {
            get
            {
                if (m_getPipeMaterialInfo == null)
                    m_getPipeMaterialInfo = getPipeMaterialInfo;
                return m_getPipeMaterialInfo;
            }
            set
            {
                m_getPipeMaterialInfo = value;
            }
        }
        public static GetJointInfoDelegate GetJointInfo
        {
            get
            {
                if (m_getJointInfo == null)
                    m_getJointInfo = getJointInfo;
                return m_getJointInfo;
            }
            set
            {
                m_getJointInfo = value;
            }
        }
        public static GetOutdoorJointInfoDelegate GetOutdoorJointInfo
        {
            get
            {
                if (m_getOutdoorJointInfo == null)
                    m_getOutdoorJointInfo = getOutdoorJointInfo;
                return m_getOutdoorJointInfo;
            }
            set
            {
                m_getOutdoorJointInfo = value;
            }
        }
        public static GetPipeInfoDelegate GetPipeInfo
        {
            get
            {
                if (m_getPipeInfo == null)
                    m_getPipeInfo = getPipeInfo;
                return m_getPipeInfo;
            }
            set
            {
                m_getPipeInfo = value;
            }
        }
        public static GetOutdoorPipeInfoDelegate GetOutdoorPipeInfo
        {
            get
            {
                if (m_getOutdoorPipeInfo == null)
                    m_getOutdoorPipeInfo = getOutdoorPipeInfo;
                return m_getOutdoorPipeInfo;
            }
            set
            {
                m_getOutdoorPipeInfo = value;
            }
        }
        public static GetEquipPipeLengthDelegate GetEquipPipeLength
        {
            get
            {
                if (m_getEquipPipeLength == null)
                    m_getEquipPipeLength = getEquipPipeLength;
                return m_getEquipPipeLength;
            }
            set
            {
                m_getEquipPipeLength = value;
            }
        }
        public static GetOutdoorEquipPipeLengthDelegate GetOutdoorEquipPipeLength
        {
            get
            {
                if (m_getOutdoorEquipPipeLength == null)
                    m_getOutdoorEquipPipeLength = getOutdoorEquipPipeLength;
                return m_getOutdoorEquipPipeLength;
            }
            set
            {
                m_getOutdoorEquipPipeLength = value;
            }
        }
        public static ReviceCapacityDelegate ReviceCapacity
        {
            get
            {
                if (m_reviceCapacity == null)
                    m_reviceCapacity = reviceCapacity;
                return m_reviceCapacity;
            }
            set
            {
                m_reviceCapacity = value;
            }
        }
        public static GetOutdoorReviceCapacityDelegate GetOutdoorReviceCapacity
        {
            get
            {
                if (m_getOutdoorReviceCapacity == null)
                    m_getOutdoorReviceCapacity = getOutdoorReviceCapacity;
                return m_getOutdoorReviceCapacity;
            }
            set
            {
                m_getOutdoorReviceCapacity = value;
            }
        }
        public static GetIndoorReviceCapacityDelegate GetIndoorReviceCapacity
        {
            get
            {
                if (m_getIndoorReviceCapacity == null)
                    m_getIndoorReviceCapacity = getIndoorReviceCapacity;
                return m_getIndoorReviceCapacity;
            }
            set
            {
                m_getIndoorReviceCapacity = value;
            }
        }
        public static GetControlUnitsAllDelegate GetControlUnitsAll
        {
            get
            {
                if (m_getControlUnitsAll == null)
                    m_getControlUnitsAll = getControlUnitsAll;
                return m_getControlUnitsAll;
            }
            set
            {
                m_getControlUnitsAll = value;
            }
        }
        public static GetControlUnitsDelegate GetControlUnits
        {
            get
            {
                if (m_getControlUnits == null)
                    m_getControlUnits = getControlUnits;
                return m_getControlUnits;
            }
            set
            {
                m_getControlUnits = value;
            }
        }
        public static ControlSystemCheckDelegate ControlSystemCheck
        {
            get
            {
                if (m_controlSystemCheck == null)
                    m_controlSystemCheck = controlSystemCheck;
                return m_controlSystemCheck;
            }
            set
            {
                m_controlSystemCheck = value;
            }
        }
        public static CheckConnectionDelegate CheckConnection
        {
            get
            {
                if (m_checkConnection == null)
                    m_checkConnection = checkConnection;
                return m_checkConnection;
            }
            set
            {
                m_checkConnection = value;
            }
        }

        public static CheckJumpConnectionDelegate CheckJumpConnection
        {
            get
            {
                if (m_checkJumpConnection == null)
                    m_checkJumpConnection = checkJumpConnection;
                return m_checkJumpConnection;
            }
            set
            {
                m_checkJumpConnection = value;
            }
        }
        public static ShowOilTrapGuideDelegate ShowOilTrapGuide
        {
            get
            {
                if (m_oilTrapGuide == null)
                    m_oilTrapGuide = showOilTrapGuide;
                return m_oilTrapGuide;
            }
            set
            {
                m_oilTrapGuide = value;
            }
        }
        public static CheckWRConnectableDelegate CheckWRConnectable
        {
            get
            {
                if (m_checkWRConnectable == null)
                    m_checkWRConnectable = checkWRConnectable;
                return m_checkWRConnectable;
            }
            set
            {
                m_checkWRConnectable = value;
            }
        }
        #endregion

        //! 호출하는 객체
        static object m_dvmLayout = null;
        //! 호출할 객체 형식
        static Type m_dvmLayoutType = null;
        /// <summary>
        /// Setting the type, even to the same type, disposes the shared instance if it implements
        /// IDisposable and clears it. Methods that rely on m_dvmLayout then return false until
        /// CheckSystem creates an instance of the new type.
        /// </summary>
        public static Type DvmLayoutType {
            get { return m_dvmLayoutType; }
            set {
                m_dvmLayoutType = value;
                if (m_dvmLayout is IDisposable)
                    (m_dvmLayout as IDisposable).Dispose();
                m_dvmLayout = null;
            }
        }

        /// <summary>
        /// Generic shortcut for DvmLayoutType. It has the same side effect of discarding the shared
        /// instance.
        /// </summary>
        public static void SetWrapper<T>()
        {
            DvmLayoutType = typeof(T);
        }

        /// <summary>
        /// Builds a new shared instance and runs the external system check on it. Every later
        /// per-object query reads from the instance this method leaves behind.
        /// </summary>
        static bool checkSystem(string strXmlData, ref string resultList, ref string xmlReport)
        {
            // Before replacing the shared instance, calls its parameterless uninitialize method if
            // the type has one. Failures are logged through LogService and do not stop the
            // rebuild.
            if (m_dvmLayout != null)
            {
                // 종료 호출..
                try {
                    MethodInfo minfo = m_dvmLayout.GetType().GetMethod("uninitialize");
                    if (minfo != null) {
                        minfo.Invoke(m_dvmLayout, null);
                    }
                }
                catch (Exception ex) {
                    LogService.WriteException(ex);
                }
            }

            // 바로 위 객체를 해제하여...Com 참조료를 깔끔하게 해제함...
            if (m_dvmLayout is IDisposable) {
                (m_dvmLayout as IDisposable).Dispose();
                // Only a disposable instance is cleared here. A non-disposable one stays in
                // m_dvmLayout until it is overwritten below, and is kept when no type is set.
                m_dvmLayout = null;
            }

            // With no type set, the method returns false and resultList and xmlReport are
            // unchanged.
            if (DvmLayoutType != null) {
                // A new instance is created on every check, so the per-object methods read from
                // the instance of the most recent check.
                m_dvmLayout = Activator.CreateInstance(DvmLayoutType);

                MethodInfo minfo = DvmLayoutType.GetMethod("checkSystem");
                // The target checkSystem may take two or three parameters, and the argument array
                // is sized to match because Invoke needs the exact count. With two parameters,
                // xmlReport is left as it was passed in.
                var parms = minfo.GetParameters();
                object[] prms = new object[] { strXmlData, resultList, xmlReport };
                if(parms.Length == 2) {
                    prms = new object[] { strXmlData, resultList };
                }
                // Invoke writes by-ref results back into the array, which is why resultList, and
                // xmlReport in the three-parameter case, are read from prms afterwards.
                bool result = (bool)minfo.Invoke(m_dvmLayout, prms);
                resultList = (string) prms[1];
                if (parms.Length == 3) 
                    xmlReport = (string) prms[2];
                return result;
            }

            return false;
        }
       
        /// <summary>
        /// Reads material information for one object from the instance left by the last
        /// CheckSystem.
        /// </summary>
        static bool getPipeMaterialInfo(int objId, ref string strInfo)
        {
            // Without a shared instance, returns false and leaves strInfo unchanged. Exceptions
            // from the call are not caught here; a throwing target reaches the caller wrapped by
            // Invoke.
            if (m_dvmLayout != null)
            {
                MethodInfo minfo = DvmLayoutType.GetMethod("getPipeMaterialInfo");
                object[] prms = new object[] { objId, strInfo };
                bool result = (bool)minfo.Invoke(m_dvmLayout, prms);
                // Index 1 holds the by-ref strInfo after Invoke.
                strInfo = (string)prms[1];
                return result;
            }

            return false;
        }
       
        /// <summary>
        /// Uses the same shared-instance pattern as getPipeMaterialInfo, with the target method
        /// getJointInfo.
        /// </summary>
        static bool  getJointInfo(int objId, ref string strInfo)
        {
            if (m_dvmLayout != null) {
                MethodInfo minfo = DvmLayoutType.GetMethod("getJointInfo");
                object[] prms = new object[] { objId, strInfo };
                bool result = (bool)minfo.Invoke(m_dvmLayout, prms);
                strInfo = (string)prms[1];
                return result;
            }

            return false;
        }
      
        /// <summary>
        /// Also needs the shared instance, and returns false without it.
        /// </summary>
        static bool getOutdoorJointInfo(int objId, ref List<string> infoList) 
        {
            if (m_dvmLayout != null) {
                MethodInfo minfo = DvmLayoutType.GetMethod("getOutdoorJointInfo");
                // The list is passed by reference, so the target may fill the given list or
                // replace it with another. Either way, the result reaches the caller through index
                // 1.
                object[] prms = new object[] { objId, infoList };
                bool result = (bool)minfo.Invoke(m_dvmLayout, prms);
                infoList = (List<string>) prms[1];
                return result;
            }

            return false;
        }
       
        /// <summary>
        /// Uses the shared-instance pattern with a single string result copied back from index 1.
        /// </summary>
        static bool getPipeInfo(int objId, ref string strInfo) 
        {
            if (m_dvmLayout != null) {
                MethodInfo minfo = DvmLayoutType.GetMethod("getPipeInfo");
                object[] prms = new object[] { objId, strInfo };
                bool result = (bool)minfo.Invoke(m_dvmLayout, prms);
                strInfo = (string)prms[1];
                return result;
            }

            return false;            
        }
       
        /// <summary>
        /// Handles lists the same way as getOutdoorJointInfo, but calls getOutdoorPipeInfo.
        /// </summary>
        static bool getOutdoorPipeInfo(int objId, ref List<string> infoList) 
        {
            if (m_dvmLayout != null) {
                MethodInfo minfo = DvmLayoutType.GetMethod("getOutdoorPipeInfo");
                object[] prms = new object[] { objId, infoList };
                bool result = (bool)minfo.Invoke(m_dvmLayout, prms);
                infoList = (List<string>) prms[1];
                return result;
            }

            return false;            
        }
       
        /// <summary>
        /// Uses the shared instance. The equivalent length comes back as a string that the target
        /// writes into index 1.
        /// </summary>
        static bool getEquipPipeLength(int objId, ref string strEqLen) 
        {
            if (m_dvmLayout != null) {
                MethodInfo minfo = DvmLayoutType.GetMethod("getEquipPipeLength");
                object[] prms = new object[] { objId, strEqLen };
                bool result = (bool)minfo.Invoke(m_dvmLayout, prms);
                strEqLen = (string)prms[1];
                return result;
            }

            return false;
        }
       
        /// <summary>
        /// Follows the list pattern of the other outdoor queries and returns false when CheckSystem
        /// has not run for the current type.
        /// </summary>
        static bool getOutdoorEquipPipeLength(int objId, ref List<string> eqLenList) 
        {
            if (m_dvmLayout != null) {
                MethodInfo minfo = DvmLayoutType.GetMethod("getOutdoorEquipPipeLength");
                object[] prms = new object[] { objId, eqLenList };
                bool result = (bool)minfo.Invoke(m_dvmLayout, prms);
                eqLenList = (List<string>)prms[1];
                return result;
            }

            return false;
        }
       
        /// <summary>
        /// Has no result. With no shared instance the call is skipped silently, so capacity is not
        /// revised unless CheckSystem has run for the current type.
        /// </summary>
        static void reviceCapacity(int outdoorId, double maxPipeLen, double heightHead) 
        {
            if (m_dvmLayout != null) {
                MethodInfo minfo = DvmLayoutType.GetMethod("reviceCapacity");
                object[] prms = new object[] { outdoorId, maxPipeLen, heightHead };
                minfo.Invoke(m_dvmLayout, prms);
            }
        }
        
        /// <summary>
        /// Unlike the pipe queries, creates its own instance instead of using the one from
        /// CheckSystem. It therefore does not depend on call order, but it needs DvmLayoutType set.
        /// Nothing here catches exceptions.
        /// </summary>
        static void getOutdoorReviceCapacity(int objId, ref double ctc, ref double htc) 
        {
            object dvmLayout = Activator.CreateInstance(DvmLayoutType);
            MethodInfo minfo = DvmLayoutType.GetMethod("getOutdoorReviceCapacity");
            // The doubles are boxed into the array and unboxed after Invoke; that is how the
            // revised ctc and htc reach the caller.
            object[] prms = new object[] { objId, ctc, htc};
            minfo.Invoke(dvmLayout, prms);
            ctc = (double)prms[1];
            htc = (double)prms[2];
        }
        
        /// <summary>
        /// Works like the outdoor version with a third factor. Array positions 1 to 3 map back to
        /// ctc, cshc and htc.
        /// </summary>
        static void getIndoorReviceCapacity(int objId, ref double ctc, ref double cshc, ref double htc) 
        {
            object dvmLayout = Activator.CreateInstance(DvmLayoutType);
            MethodInfo minfo = DvmLayoutType.GetMethod("getIndoorReviceCapacity");
            object[] prms = new object[] { objId, ctc, cshc, htc };
            minfo.Invoke(dvmLayout, prms);
            ctc = (double)prms[1];
            cshc = (double)prms[2];
            htc = (double)prms[3];
        }
       
        /// <summary>
        /// Uses a fresh instance per call, so no prior CheckSystem is needed.
        /// </summary>
        static bool getControlUnitsAll(ref string strXmlData) 
        {
            // Any failure, including an unset type or a missing target method, is logged through
            // DVMService and reported as false, with strXmlData left unchanged.
            try {
                object dvmLayout = Activator.CreateInstance(DvmLayoutType);
                MethodInfo minfo = DvmLayoutType.GetMethod("getControlUnitsAll");
                object[] prms = new object[] { strXmlData };
                bool result = (bool) minfo.Invoke(dvmLayout, prms);
                // The single argument is both input and output, so it is read back from index 0.
                strXmlData = (string) prms[0];
                return result;
            }
            catch (Exception ex) {
                DVMService.Instance.WriteException(ex);
                return false;
            }

        }
       
        /// <summary>
        /// Queries the control units attached to one unit and port, on a fresh instance.
        /// </summary>
        private static bool getControlUnits(int unitId, string unitType, bool parentUnit,
                                                    int portIndex, ref string strXmlData)
        {
            try {
                object dvmLayout = Activator.CreateInstance(DvmLayoutType);
                MethodInfo minfo = DvmLayoutType.GetMethod("getControlUnits");
                object[] prms = new object[] { unitId, unitType, parentUnit, portIndex, strXmlData };
                bool result = (bool) minfo.Invoke(dvmLayout, prms);
                // strXmlData sits at index 4 and is the only by-ref slot read back.
                strXmlData = (string) prms[4];
                return result;
            }
            catch (Exception ex) {
                DVMService.Instance.WriteException(ex);
                return false;
            }
        }
        
        /// <summary>
        /// Checks a connection between two units and ports on a fresh instance. Failures are logged
        /// and return false.
        /// </summary>
        private static bool checkConnection(int idFrom, int idTo, int fromPort, int toPort,
                                                    bool bUpperConnection, ref string strTransLine, ref int nCore) 
        {
            try {
                object dvmLayout = Activator.CreateInstance(DvmLayoutType);
                MethodInfo minfo = DvmLayoutType.GetMethod("checkConnection");
                object[] prms = new object[] { idFrom, idTo, fromPort, toPort, bUpperConnection, strTransLine, nCore };
                bool result = (bool)minfo.Invoke(dvmLayout, prms);
                // Indexes 5 and 6 hold the by-ref strTransLine and nCore. Both are copied back
                // only when Invoke returns without throwing, so on failure the caller's values are
                // untouched.
                strTransLine = (string)prms[5];
                nCore = (int)prms[6];
                return result;
            }
            catch (Exception ex) {
                DVMService.Instance.WriteException(ex);
                return false;
            }
        }

        /// <summary>
        /// Has no by-ref outputs; only the boolean result is passed on. Exceptions are logged and
        /// reported as false.
        /// </summary>
        private static bool checkJumpConnection(int idFrom, int idTo, int fromPort, int toPort, string strTransLine)
        {
            try {
                object dvmLayout = Activator.CreateInstance(DvmLayoutType);
                MethodInfo minfo = DvmLayoutType.GetMethod("checkJumpConnection");
                object[] prms = new object[] { idFrom, idTo, fromPort, toPort, strTransLine };
                return (bool)minfo.Invoke(dvmLayout, prms);
            }
            catch (Exception ex) {
                DVMService.Instance.WriteException(ex);
                return false;
            }
        }

        /// <summary>
        /// Runs the control-unit check on a fresh instance, independent of the shared system-check
        /// instance.
        /// </summary>
        static bool controlSystemCheck(string strLayout, ref string strResult)
        {
            try {
                object dvmLayout = Activator.CreateInstance(DvmLayoutType);
                MethodInfo minfo = DvmLayoutType.GetMethod("controlSystemCheck");
                object[] prms = new object[] { strLayout, strResult };
                bool result = (bool)minfo.Invoke(dvmLayout, prms);
                // strResult is the by-ref slot at index 1.
                strResult = (string) prms[1];
                return result;
            }
            catch (Exception ex) {
                DVMService.Instance.WriteException(ex);
                return false;
            }
        }
        
        /// <summary>
        /// Uses a fresh instance per call and returns nothing to the caller.
        /// </summary>
        static void showOilTrapGuide(int outdoorId)
        {
            try {
                object dvmLayout = Activator.CreateInstance(DvmLayoutType);
                MethodInfo minfo = DvmLayoutType.GetMethod("showOilTrapGuide");
                object[] prms = new object[] { outdoorId };
                // Any exception here, including an unset type, is swallowed without logging, so a
                // failure shows no error.
                minfo.Invoke(dvmLayout, prms);
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Asks a fresh instance whether the given item can take the given class.
        /// </summary>
        static bool checkWRConnectable(int dbid, string wrclass)
        {
            try
            {
                // Any exception, such as an unset type or a missing checkWRConnectable method,
                // falls through to the final return. A failure therefore reports true rather than
                // false.
                object dvmLayout = Activator.CreateInstance(DvmLayoutType);
                MethodInfo minfo = DvmLayoutType.GetMethod("checkWRConnectable");
                object[] prms = new object[] { dbid, wrclass };
                return (bool)minfo.Invoke(dvmLayout, prms);
            }
            catch (Exception)
            {

            }
            return true;
        }
    }
}
