// Stand-in for the capacity revisions of the native calculation engine (DvmCapacityRevision and
// DvmCpctRevDoas): the rated capacities handed in are scaled by the plain factors of Derate.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DvmCoreWrapper
{
    internal sealed class RevIndoor
    {
        public int ObjID, IndoorID;
        public double Airflow, CTC, CSHC, HTC;
        public double RevCTC, RevCSHC, RevHTC, CDischarge, HDischarge;
    }

    /// <summary>
    /// Capacity revision of a system: every indoor's cooling capacity (total and sensible) is
    /// multiplied by the cooling factors of the indoor and outdoor air, the longest pipe, the
    /// height and the altitude, its heating capacity by the heating factors.
    /// </summary>
    internal sealed class CapacityRevisionEngine
    {
        double indoorWB = 19, indoorDB = 20, outdoorCoolingDB = 35, outdoorHeatingDB = 7, altitude;
        bool applyAltitude;
        public double PipeLength, Head;
        readonly List<RevIndoor> indoors = new List<RevIndoor>();

        public void SetIndoorTemp(double cWB, double hDB) { indoorWB = cWB; indoorDB = hDB; }
        public void SetOutdoorTemp(double cDB, double hDB) { outdoorCoolingDB = cDB; outdoorHeatingDB = hDB; }
        public void SetAltitude(bool apply, double value) { applyAltitude = apply; altitude = value; }
        public void ClearIndoor() { indoors.Clear(); }

        public void AddIndoor(int objID, int indoorID, double cTC, double cSHC, double hTC)
        {
            indoors.Add(new RevIndoor { ObjID = objID, IndoorID = indoorID, CTC = cTC, CSHC = cSHC, HTC = hTC });
        }

        public int Revise()
        {
            if (indoors.Count == 0) return Err.ERROR_UNSELECTED_INDOOR;
            if (PipeLength < 0) return Err.DVM_CAP_ERR_INVALID_ARG;
            double common = Derate.Piping(PipeLength) * Derate.Height(Head) * Derate.Altitude(applyAltitude, altitude);
            double fc = Derate.CoolingOutdoor(outdoorCoolingDB) * Derate.CoolingIndoor(indoorWB) * common;
            double fh = Derate.HeatingOutdoor(outdoorHeatingDB) * Derate.HeatingIndoor(indoorDB) * common;
            foreach (RevIndoor i in indoors)
            {
                i.RevCTC = i.CTC * fc;
                i.RevCSHC = Math.Min(i.CSHC * fc, i.RevCTC);
                i.RevHTC = i.HTC * fh;
            }
            return Err.CROK_NONAME;
        }

        public bool GetRevCapacity(int objID, ref double cTC, ref double cSHC, ref double hTC)
        {
            RevIndoor i = indoors.FirstOrDefault(o => o.ObjID == objID);
            if (i == null) return false;
            cTC = i.RevCTC; cSHC = i.RevCSHC; hTC = i.RevHTC;
            return true;
        }
    }

    /// <summary>
    /// DOAS (outdoor-air unit) revision. Each indoor's capacity is its rated capacity times the
    /// outdoor-air, piping and height factors, and times the outdoor unit's rated capacity over the
    /// indoors' sum where that is below 1. The sensible share of cooling is 1 - 0.5 RH/100 (all
    /// sensible for dry air, half for saturated air). The discharge air temperature is the design
    /// temperature less (cooling) or plus (heating) capacity / (1.206 kJ/m3K x airflow in m3/s),
    /// the airflow being in CMM; with no airflow it is the design temperature.
    /// </summary>
    internal sealed class DoasRevisionEngine
    {
        string dbFile;
        double coolingDB = 35, coolingRH = 50, heatingDB = 7, heatingRH = 50, length, head;
        int outdoorID = -1;
        double outdoorCTC, outdoorHTC;
        readonly List<RevIndoor> indoors = new List<RevIndoor>();

        public int SetDatabaseFile(string file)
        {
            dbFile = Db.Exists(file) ? file : null;
            return dbFile != null ? Err.OK : Err.DVM_CAP_ERR_READER;
        }

        public void SetCoolingDesign(double temp, double rh) { coolingDB = temp; coolingRH = rh; }
        public void SetHeatingDesign(double temp, double rh) { heatingDB = temp; heatingRH = rh; }
        public void SetLongPipeHead(double pipeLength, double pipeHead) { length = pipeLength; head = pipeHead; }
        public void ClearIndoor() { indoors.Clear(); }

        public void SetOutdoor(int objID, int dbID, string hvacTypeBCD, double cTC, double hTC)
        {
            outdoorID = dbID; outdoorCTC = cTC; outdoorHTC = hTC;
        }

        public void AddIndoor(int objID, int indoorID, double airflow, double cTC, double hTC)
        {
            indoors.Add(new RevIndoor { ObjID = objID, IndoorID = indoorID, Airflow = airflow, CTC = cTC, HTC = hTC });
        }

        public int Revise()
        {
            if (dbFile == null) return Err.DVM_CAP_ERR_READER;
            if (indoors.Count == 0) return Err.ERROR_UNSELECTED_INDOOR;
            if (length < 0) return Err.DVM_CAP_ERR_INVALID_ARG;
            if (Db.Query(dbFile, "SELECT outdoorID FROM OutdoorDVM WHERE outdoorID = @id", "@id", outdoorID).Rows.Count == 0)
                return Err.DVM_CAP_ERR_OUTDOOR;
            foreach (RevIndoor i in indoors)
                if (Db.Query(dbFile, "SELECT indoorID FROM IndoorDVM WHERE indoorID = @id", "@id", i.IndoorID).Rows.Count == 0)
                    return Err.DVM_CAP_ERR_INDOOR;

            double sumC = indoors.Sum(o => o.CTC), sumH = indoors.Sum(o => o.HTC);
            double fc = Derate.CoolingOutdoor(coolingDB) * Derate.Piping(length) * Derate.Height(head)
                        * (sumC > 0 ? Math.Min(1, outdoorCTC / sumC) : 1);
            double fh = Derate.HeatingOutdoor(heatingDB) * Derate.Piping(length) * Derate.Height(head)
                        * (sumH > 0 ? Math.Min(1, outdoorHTC / sumH) : 1);
            double shr = 1 - 0.5 * Math.Min(100, Math.Max(0, coolingRH)) / 100;
            foreach (RevIndoor i in indoors)
            {
                i.RevCTC = i.CTC * fc;
                i.RevCSHC = i.RevCTC * shr;
                i.RevHTC = i.HTC * fh;
                double airCapacity = 1.206 * i.Airflow / 60;
                i.CDischarge = airCapacity > 0 ? coolingDB - i.RevCSHC / airCapacity : coolingDB;
                i.HDischarge = airCapacity > 0 ? heatingDB + i.RevHTC / airCapacity : heatingDB;
            }
            return Err.CROK_NONAME;
        }

        RevIndoor Find(int objID) { return indoors.FirstOrDefault(o => o.ObjID == objID); }

        public bool GetRevCapacity(int objID, ref double cTC, ref double cSHC, ref double hTC)
        {
            RevIndoor i = Find(objID);
            if (i == null) return false;
            cTC = i.RevCTC; cSHC = i.RevCSHC; hTC = i.RevHTC;
            return true;
        }

        public bool GetDischargeAirTemp(int objID, ref double cTemp, ref double hTemp)
        {
            RevIndoor i = Find(objID);
            if (i == null) return false;
            cTemp = i.CDischarge; hTemp = i.HDischarge;
            return true;
        }
    }
}
