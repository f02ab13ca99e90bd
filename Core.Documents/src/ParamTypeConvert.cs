/*
 * Maps ParamTypes values to short names and back. The forward table is written out, and the
 * reverse table is built from it, so each short name round-trips. Parse also accepts full enum
 * names, and ToString falls back to them for values that have no short name.
 */
using System;
using System.Collections.Generic;

namespace Core.Documents
{
    public class ParamTypeConvert
    {
        private static Dictionary<string, ParamTypes> s_nameTable;

        private static Dictionary<ParamTypes, string> s_typeTable;

        static ParamTypeConvert()
        {
            // Keys are case-sensitive, and each ParamTypes value appears once, so the reverse
            // table gets exactly one name per listed value.
            s_nameTable = new Dictionary<string, ParamTypes>
            {
                { "N", ParamTypes.None},
                { "Len", ParamTypes.Length},
                { "LenArr", ParamTypes.LengthArray},
                { "Wgt", ParamTypes.Weight},
                { "WgtArr", ParamTypes.WeightArray},
                { "Area", ParamTypes.Area},
                { "AreaArr", ParamTypes.AreaArray},
                { "Ang", ParamTypes.Angle},
                { "AngArr", ParamTypes.AngleArray},

                { "Bool", ParamTypes.Boolean},
                { "BoolArr", ParamTypes.BooleanArray},
                { "Int", ParamTypes.Integer},
                { "IntArr", ParamTypes.IntegerArray},
                { "Dbl", ParamTypes.Double},
                { "DblArr", ParamTypes.DoubleArray},
                
                { "Loc2", ParamTypes.Location2},
                { "Loc2Arr", ParamTypes.Location2Array},
                { "Loc3", ParamTypes.Location3},
                { "Loc3Arr", ParamTypes.Location3Array},
                { "Rot3", ParamTypes.Rotation3},
                { "Rot3Arr", ParamTypes.Rotation3Array},
                { "Vec2", ParamTypes.Vector2},
                { "Vec2Arr", ParamTypes.Vector2Array},
                { "Vec3", ParamTypes.Vector3},
                { "Vec3Arr", ParamTypes.Vector3Array},
                { "Vec4", ParamTypes.Vector4},
                { "Vec4Arr", ParamTypes.Vector4Array},

                { "Clr", ParamTypes.Color},
                { "ClrArr", ParamTypes.ColorArray},
                { "Str", ParamTypes.String},
                

                { "Script", ParamTypes.Script},

                { "ERef", ParamTypes.ElementRef},
                { "ERefArr", ParamTypes.ElementRefArray},

                { "Dat", ParamTypes.Data},
                { "XVal", ParamTypes.XParamValue},
            };

            s_typeTable = new Dictionary<ParamTypes, string>();
            foreach (var pair in s_nameTable)
            {
                // Indexer assignment means that if two names shared a value, the later name would
                // win instead of throwing.
                s_typeTable[pair.Value] = pair.Key;
            }
        }

        public static ParamTypes Parse(string str)
        {
            // Example: "Len" gives Length from the table, while "Length" misses it and is parsed
            // by Enum.Parse, which also accepts numeric text. Null or empty input skips the table
            // and fails in Enum.Parse.
            if(!string.IsNullOrEmpty(str) && s_nameTable.ContainsKey(str))
                return s_nameTable[str];
            try
            {
                return (ParamTypes)Enum.Parse(typeof(ParamTypes), str);
            }
            catch(Exception exp)
            {
                // Unparseable text is logged, not rethrown, and reads as None.
                Commons.LogManager.WriteException(exp);
            }
            return ParamTypes.None;
        }

        public static string ToString(ParamTypes type)
        {
            // Values without a short name fall back to their enum text, which Parse reads back
            // through Enum.Parse.
            if (s_typeTable.ContainsKey(type))
                return s_typeTable[type];
            return type.ToString();
        }
    }
}
