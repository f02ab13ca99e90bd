// Stand-in for the native calculation engine (see NativeMethods.cs): result codes, the plain
// derating rules shared by the capacity revisions and the chiller selection, and SQLite access to
// the program's database.
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace DvmCoreWrapper
{
    /// <summary>Result codes; the numbers are those of DvmCoreWrapper's DvmCapRevErr.</summary>
    internal static class Err
    {
        public const int OK = 0;
        public const int CROK_NONAME = 1;
        public const int DVM_CAP_ERR_READER = -100;
        public const int DVM_CAP_ERR_INVALID_ARG = -101;
        public const int DVM_CAP_ERR_OUTDOOR = -201;
        public const int DVM_CAP_ERR_INDOOR = -203;
        public const int ERROR_UNSELECTED_INDOOR = -209;
    }

    /// <summary>
    /// Capacity factors, each 1 at the rating point and never below 0:
    /// cooling outdoor air -1 %/K above 35 degC DB; cooling indoor air +3 %/K above 19 degC WB;
    /// heating outdoor air +2 %/K above 7 degC DB; heating indoor air -1 %/K above 20 degC DB;
    /// chilled water +3 %/K above 7 degC leaving; hot water -1.5 %/K above 45 degC leaving;
    /// piping -0.1 %/m of (equivalent) length beyond 7.5 m; height -0.05 %/m of height difference;
    /// altitude: the air density ratio (1 - 2.25577e-5 h)^5.25588 of the standard atmosphere;
    /// antifreeze -0.2 % per % of glycol; defrost: heating times 0.9.
    /// </summary>
    internal static class Derate
    {
        static double F(double x) { return Math.Max(0, x); }

        public static double CoolingOutdoor(double dbTemp) { return F(1 - 0.01 * (dbTemp - 35)); }
        public static double CoolingIndoor(double wbTemp) { return F(1 + 0.03 * (wbTemp - 19)); }
        public static double HeatingOutdoor(double dbTemp) { return F(1 + 0.02 * (dbTemp - 7)); }
        public static double HeatingIndoor(double dbTemp) { return F(1 - 0.01 * (dbTemp - 20)); }
        public static double ChilledWater(double lwt) { return F(1 + 0.03 * (lwt - 7)); }
        public static double HotWater(double lwt) { return F(1 - 0.015 * (lwt - 45)); }
        public static double Piping(double length) { return F(1 - 0.001 * Math.Max(0, length - 7.5)); }
        public static double Height(double head) { return F(1 - 0.0005 * Math.Abs(head)); }
        public static double Altitude(bool apply, double altitude) { return apply ? Math.Pow(F(1 - 2.25577e-5 * altitude), 5.25588) : 1; }
        public static double Antifreeze(bool apply, int percent) { return apply ? F(1 - 0.002 * percent) : 1; }
        public const double Defrost = 0.9;
    }

    /// <summary>Reads the program's SQLite database; values go in as parameters.</summary>
    internal static class Db
    {
        public static bool Exists(string file)
        {
            return !string.IsNullOrEmpty(file) && File.Exists(file);
        }

        public static DataTable Query(string file, string sql, params object[] nameValues)
        {
            using (var con = new SQLiteConnection("Data Source=" + file + ";Read Only=True"))
            using (var cmd = new SQLiteCommand(sql, con))
            {
                for (int i = 0; i + 1 < nameValues.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
                var table = new DataTable();
                using (var adapter = new SQLiteDataAdapter(cmd))
                    adapter.Fill(table);
                return table;
            }
        }

        public static double Num(DataRow row, string column)
        {
            object v = row[column];
            return v is DBNull ? 0 : Convert.ToDouble(v);
        }
    }
}
