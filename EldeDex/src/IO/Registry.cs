using Microsoft.Win32;

namespace EldeDex.IO
{
	/// <summary>
	/// 레지스트리 데이터를 입출력 합니다.
	/// </summary>
	public class Registry
	{
		/// <summary>
		/// Current_User의 소프트웨어 이름 하위에 키를 입력합니다.
		/// </summary>
		/// <param name="SoftwareNM">소프트웨어 이름</param>
		/// <param name="Section">키 이름</param>
		/// <param name="Value">입력할 데이터</param>
		/// <returns></returns>
		public static bool SetValueInSoftwareOfCurrentUser(string SoftwareNM, string Section, object Value)
		{
			// A null value is refused with false because RegistryKey.SetValue rejects null.
			if(Value == null) return false;
			// CreateSubKey opens the key or creates it if missing. The registry value kind follows
			// the .NET type of Value.
			RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(string.Format("Software\\{0}", SoftwareNM));
			rk.SetValue(Section, Value);
			return true;
		}
		/// <summary>
		/// Current_User의 소프트웨어 이름 하위에 있는 키의 데이터를 가져옵니다.
		/// </summary>
		/// <param name="SoftwareNM">소프트웨어 이름</param>
		/// <param name="Section">키 이름</param>
		public static object GetValueInSoftwareOfCurrentUser(string SoftwareNM, string Section)
		{
			// OpenSubKey opens read-only and returns null when the key does not exist. Both a
			// missing key and a missing value give null.
			RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(string.Format("Software\\{0}", SoftwareNM));
			if(rk != null)
			{
				return rk.GetValue(Section, null);
			}
			return null;
		}
		/// <summary>
		/// Local_Machine의 소프트웨어 이름 하위에 키를 입력합니다.
		/// </summary>
		/// <param name="SoftwareNM">소프트웨어 이름</param>
		/// <param name="Section">키 이름</param>
		/// <param name="Value">입력할 데이터</param>
		/// <returns></returns>
		public static bool SetValueInSoftwareOfLocalMachine(string SoftwareNM, string Section, object Value)
		{
			if(Value == null) return false;
			// Writing under LocalMachine usually needs administrator rights. Errors are not caught
			// and reach the caller.
			RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(string.Format("Software\\{0}", SoftwareNM));
			rk.SetValue(Section, Value);
			return true;
		}
		/// <summary>
		/// Local_Machine의 소프트웨어 이름 하위에 있는 키의 데이터를 가져옵니다.
		/// </summary>
		/// <param name="SoftwareNM">소프트웨어 이름</param>
		/// <param name="Section">키 이름</param>
		public static object GetValueInSoftwareOfLocalMachine(string SoftwareNM, string Section)
		{
			// A missing key yields null rather than an exception.
			RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format("Software\\{0}", SoftwareNM));
			if(rk != null)
			{
				return rk.GetValue(Section, null);
			}
			return null;
		}
	}
}
