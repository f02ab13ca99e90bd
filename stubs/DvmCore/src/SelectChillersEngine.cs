// Stand-in for the chiller selection of the native calculation engine (DvmSelectChillers).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DvmCoreWrapper
{
    /// <summary>
    /// Candidates are the chillers of the chosen class 2, HVAC type and class 3 sold in the chosen
    /// nation (OutdoorDVM joined with DepartNation, sale state not '01'), each alone and in every
    /// ChillerCombi combination of it. Their rated capacities are scaled by the outdoor-air,
    /// leaving-water, antifreeze and altitude factors of Derate (heating also by defrost). A
    /// candidate meets the load when its capacity reaches the system load of each mode the
    /// operation mode asks for ("02" cooling only, "03" heating only, else both); the best list
    /// holds, per model, the smallest count that does, by ascending capacity.
    /// Water side: with the entering temperature given, flow [L/min] = load / (4.186 x |EWT - LWT|)
    /// x 60; with the flow given, the entering temperature is LWT -/+ load / (4.186 x flow / 60).
    /// The pressure drop (with the pump, code "01", the external static pressure it leaves: esp) is read
    /// from ChillerPressDrop at the flow per module (linear between rows),
    /// the power input [kW] is the rated power x count (the report divides capacity by it), and the
    /// heating outdoor wet bulb is the dry bulb less 1 K, as at the 7 degC DB / 6 degC WB rating point.
    /// </summary>
    internal sealed class SelectChillersEngine
    {
        internal sealed class Side
        {
            public double OutTemp, LWT, EWT, FlowRate, Load;
            public bool IsInputEWT;
        }

        internal sealed class Candidate
        {
            public int ModelID, Qty, PowerSpecID;
            public string Model;
            public double StdC, StdH, RevC, RevH, PowerC, PowerH;
        }

        public readonly Side Cooling = new Side { OutTemp = 35, LWT = 7 };
        public readonly Side Heating = new Side { OutTemp = 7, LWT = 45 };
        public bool Defrost;
        public List<Candidate> All = new List<Candidate>();
        public List<Candidate> Best = new List<Candidate>();

        string dbFile, class2, hvac, class3, opMode;
        int nationID, concentration;
        bool antifreeze, applyAltitude, pump;
        double altitude;

        public int SetDatabaseFile(string file)
        {
            dbFile = Db.Exists(file) ? file : null;
            return dbFile != null ? Err.OK : Err.DVM_CAP_ERR_READER;
        }

        public void SetBaseInfo(int nation, string class2BCD, string hvacTypeBCD, string class3BCD, string opModeBCD, string pumpInclBCD)
        {
            nationID = nation; class2 = class2BCD; hvac = hvacTypeBCD; class3 = class3BCD; opMode = opModeBCD;
            pump = pumpInclBCD == "01";
        }

        public void SetAntifreeze(bool apply, string glycolID, int percent) { antifreeze = apply; concentration = percent; }
        public void SetAltitude(bool apply, double value) { applyAltitude = apply; altitude = value; }

        public int Execute()
        {
            All.Clear();
            Best.Clear();
            if (dbFile == null) return Err.DVM_CAP_ERR_READER;

            DataTable models = Db.Query(dbFile,
                @"SELECT o.outdoorID, o.modelNM, o.powerSpecID, o.coolingCpct, o.heatingCpct, o.coolingPower, o.heatingPower
                  FROM OutdoorDVM o INNER JOIN DepartNation d ON o.outdoorID = d.equipID
                  WHERE d.equipTypeBCD = '02' AND d.nationID = @nation AND o.outdoorClass2BCD = @class2
                    AND o.hvacTypeBCD = @hvac AND o.outdoorClass3BCD = @class3 AND o.saleStateBCD <> '01'",
                "@nation", nationID, "@class2", class2 ?? "", "@hvac", hvac ?? "", "@class3", class3 ?? "");
            DataTable combis = Db.Query(dbFile, "SELECT singleOutdoorID, singleOutdoorCount, capacity FROM ChillerCombi");

            foreach (DataRow m in models.Rows)
            {
                int id = Convert.ToInt32(m["outdoorID"]);
                double c = Db.Num(m, "coolingCpct"), h = Db.Num(m, "heatingCpct");
                var single = new Candidate
                {
                    ModelID = id, Model = m["modelNM"].ToString(), Qty = 1,
                    PowerSpecID = m["powerSpecID"] is DBNull ? 0 : Convert.ToInt32(m["powerSpecID"]),
                    StdC = c, StdH = h, PowerC = Db.Num(m, "coolingPower"), PowerH = Db.Num(m, "heatingPower")
                };
                All.Add(single);
                foreach (DataRow r in combis.Rows.Cast<DataRow>().Where(r => Convert.ToInt32(r["singleOutdoorID"]) == id))
                {
                    int n = Convert.ToInt32(r["singleOutdoorCount"]);
                    double cap = Db.Num(r, "capacity");
                    All.Add(new Candidate
                    {
                        ModelID = id, Model = single.Model, Qty = n, PowerSpecID = single.PowerSpecID,
                        StdC = cap, StdH = c > 0 ? h * cap / c : h * n, PowerC = single.PowerC * n, PowerH = single.PowerH * n
                    });
                }
            }

            double common = Derate.Antifreeze(antifreeze, concentration) * Derate.Altitude(applyAltitude, altitude);
            double fc = Derate.CoolingOutdoor(Cooling.OutTemp) * Derate.ChilledWater(Cooling.LWT) * common;
            double fh = Derate.HeatingOutdoor(Heating.OutTemp) * Derate.HotWater(Heating.LWT) * common * (Defrost ? Derate.Defrost : 1);
            bool needC = opMode != "03", needH = opMode != "02";
            foreach (Candidate k in All)
            {
                k.RevC = k.StdC * fc;
                k.RevH = k.StdH * fh;
            }
            Best = All.Where(k => (!needC || k.RevC >= Cooling.Load) && (!needH || k.RevH >= Heating.Load))
                      .GroupBy(k => k.ModelID).Select(g => g.OrderBy(k => k.Qty).First())
                      .OrderBy(k => needC ? k.RevC : k.RevH).ToList();
            return Err.OK;
        }

        public bool GetBaseInfo(int index, ref int modelID, ref string modelName, ref int qty, ref int powerSpecID)
        {
            if (index < 0 || index >= Best.Count) return false;
            Candidate k = Best[index];
            modelID = k.ModelID; modelName = k.Model; qty = k.Qty; powerSpecID = k.PowerSpecID;
            return true;
        }

        public bool GetModeInfo(int index, bool cooling, ref double cpct, ref double sCpct, ref double cbRate,
            ref double ewt, ref double flowRate, ref double pressure, ref double spi, ref double wbTemp)
        {
            if (index < 0 || index >= Best.Count) return false;
            Candidate k = Best[index];
            Side s = cooling ? Cooling : Heating;
            cpct = cooling ? k.RevC : k.RevH;
            sCpct = cooling ? k.StdC : k.StdH;
            cbRate = cpct > 0 ? s.Load / cpct : 0;
            spi = cooling ? k.PowerC : k.PowerH;

            if (s.IsInputEWT)
            {
                double dt = Math.Abs(s.EWT - s.LWT);
                ewt = s.EWT;
                flowRate = dt > 0 ? s.Load / (4.186 * dt) * 60 : 0;
            }
            else
            {
                flowRate = s.FlowRate;
                double dt = flowRate > 0 ? s.Load / (4.186 * flowRate / 60) : 0;
                ewt = cooling ? s.LWT + dt : s.LWT - dt;
            }
            pressure = PressureDrop(k.ModelID, k.Qty > 0 ? flowRate / k.Qty : flowRate);
            wbTemp = cooling ? 0 : s.OutTemp - 1;
            return true;
        }

        double PressureDrop(int modelID, double flow)
        {
            var rows = Db.Query(dbFile, "SELECT flowRate, " + (pump ? "esp" : "pressDrop") + " AS p FROM ChillerPressDrop WHERE outdoorID = @id ORDER BY flowRate", "@id", modelID)
                         .Rows.Cast<DataRow>().Select(r => new { f = Db.Num(r, "flowRate"), p = Db.Num(r, "p") }).ToList();
            if (rows.Count == 0) return 0;
            if (flow <= rows[0].f) return rows[0].p;
            for (int i = 1; i < rows.Count; i++)
                if (flow <= rows[i].f)
                    return rows[i - 1].p + (rows[i].p - rows[i - 1].p) * (flow - rows[i - 1].f) / (rows[i].f - rows[i - 1].f);
            return rows[rows.Count - 1].p;
        }
    }
}
