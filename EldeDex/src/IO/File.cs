using System;

namespace EldeDex.IO
{
	/// <summary>
	/// File에 대한 유용한 작업을 지원합니다.
	/// </summary>
	public class File
	{
		/// <summary>
		/// 파일의 확장자를 얻습니다.
		/// </summary>
		/// <param name="FilePath">파일명이 포함된 경로</param>
		/// <returns></returns>
		public static string GetExtension(string FilePath)
		{
			// Uses the last dot, so "a.tar.gz" gives ".gz". The dot is kept in the result. A null
			// path throws.
			int Index = FilePath.LastIndexOf(".");
			if(Index == -1) return ""; //not found
			else return FilePath.Substring(Index);
		}
	}
}
