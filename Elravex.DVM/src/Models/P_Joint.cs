/*
 * A two-port piping joint drawn with the "YJOINT" block. After a system check it asks
 * DvmLayoutCaller for its port data. The first port's database id and model go into the inherited
 * DbID/Model, and the second port's into DbID1/Model1. ClearAfterSystemCheck puts all four back to
 * the "no port" values: -1 and an empty string.
 */
using Core.Documents;
using Elravex.DVM.CAD;
using Elravex.DVM.Datas.PipingLayout;
using Elravex.DVM.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Linq;

namespace Elravex.DVM.Models {
    [XElement]
    public class P_Joint : P_Material {
        public override string Label {
            get {
                return StringService.TR("Joint");
            }
        }

        public override int PortCount => 2;

        /// <summary>
        /// FirstOutput reads the first child pipe, while SecondOutput reads the second entry of
        /// OutputPipes, so the two come from different lists.
        /// </summary>
        public P_Pipe FirstOutput {
            get { return GetChildren<P_Pipe>().FirstOrDefault(); }
        }

        public P_Pipe SecondOutput {
            get {
                List<P_Pipe> output_pipes = OutputPipes;
                if (output_pipes.Count < 2) return null;
                else return output_pipes[1];
            }
        }

        /// <summary>
        /// The getter and setter must use the same parameter key. A joint whose key was never set
        /// reports -1.
        /// </summary>
        public int DbID1 {
            get {
                return Params.GetInteger("DdID1", -1);
            }
            set {
                Params.SetInteger("DdID1", value);
            }
        }

        public string Model1 {
            get {
                return Params.GetString("DvmModel1");
            }
            set {
                Params.SetString("DvmModel1", value);
            }
        }

        public override string Block {
            get {
                return "YJOINT";
            }
        }

        public override void UpdateAfterSystemCheck() {
            string info = "";

            // When GetJointInfo returns false, nothing is changed. Otherwise the text holds
            // '|'-separated entries of the form "id/model", and empty entries are dropped. For
            // example, "12/A|34/B|" gives DbID 12, Model "A", DbID1 34 and Model1 "B". Any entries
            // after the second are ignored.
            if (DvmLayoutCaller.GetJointInfo((int)ID, ref info)) {


                string item = info.Trim();

                var ports = item.Split('|').Where(o_ => !string.IsNullOrEmpty(o_)).ToList();

                for (int j = 0; j < ports.Count && j < 2; j++) {
                    var port = ports[j];
                    var colms = port.Split('/');
                    // A non-numeric id makes int.Parse throw. An entry without '/' makes colms[1]
                    // throw.
                    var cid = int.Parse(colms[0]);
                    var model = colms[1];

                    if (j == 0) {
                        DbID   = cid;
                        Model  = model;

                    } else {
                        DbID1  = cid;
                        Model1 = model;

                    }
                }

            }

        }

        /// <summary>
        /// These reset values match the getter default of -1 for DbID1, so a cleared joint looks
        /// like one that was never checked.
        /// </summary>
        public override void ClearAfterSystemCheck() {
            DbID = -1;
            Model = "";

            DbID1 = -1;
            Model1 = "";
        }
    }
}
