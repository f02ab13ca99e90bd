/*
 * Reads and writes named values under a Software\<name> key in either the current-user or the
 * local-machine hive, opening the key afresh on every call. The setters return false for a null
 * value and true otherwise, so a failed write surfaces as an exception rather than as false.
 */
using Microsoft.Win32;

namespace Updater.IO
{
    /// <summary>
    /// 레지스트리 입출력을 위한 클래스입니다.
    /// </summary>
    public class Registry
    {
        /// <summary>
        /// 현재 사용자레지스트리에 Value를 기록합니다.
        /// </summary>
        /// <param name="SoftwareNM">Software Name</param>
        /// <param name="Section">Section Name</param>
        /// <param name="Value">기록할 Value</param>
        public static bool SetValueInSoftwareOfCurrentUser(string SoftwareNM, string Section, object Value)
        {
            // A null value returns false before any key is opened or created, so nothing is
            // written.
            if (Value == null) return false;

            RegistryKey rKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(string.Format("Software\\{0}", SoftwareNM));
            rKey.SetValue(Section, Value);

            return true;
        }

        /// <summary>
        /// 현재 사용자레지스트리에서 특정 Section의 Value를 반환합니다.
        /// </summary>
        /// <param name="SoftwareNM">Software Name</param>
        /// <param name="Section">Section Name</param>
        public static object GetValueInSoftwareOfCurrentUser(string SoftwareNM, string Section)
        {
            // Reading also uses CreateSubKey, so asking for a name with no key creates an empty
            // key; GetValue then returns null for the absent section.
            RegistryKey rKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(string.Format("Software\\{0}", SoftwareNM));
            return rKey.GetValue(Section);
        }

        /// <summary>
        /// 로컬머신레지스트리에 Value를 기록합니다.
        /// </summary>
        /// <param name="SoftwareNM">Software Name</param>
        /// <param name="Section">Section Name</param>
        /// <param name="Value">기록할 Value</param>
        public static bool SetValueInSoftwareOfLocalMachine(string SoftwareNM, string Section, object Value)
        {
            if (Value == null) return false;

            RegistryKey rKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(string.Format("Software\\{0}", SoftwareNM));
            rKey.SetValue(Section, Value);

            return true;
        }

        /// <summary>
        /// 로컬머신레지스트리에서 특정 Section의 Value를 반환합니다.
        /// </summary>
        /// <param name="SoftwareNM">Software Name</param>
        /// <param name="Section">Section Name</param>
        public static object GetValueInSoftwareOfLocalMachine(string SoftwareNM, string Section)
        {
            // OpenSubKey creates nothing and returns null when the key is absent, which the next
            // line turns into a null result.
            RegistryKey rKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format("Software\\{0}", SoftwareNM));
            return rKey == null ? null : rKey.GetValue(Section);
        }
    }
}
