/*
 * Holds a joint's database ID, description and a model name in two parts, copied from and back to
 * a P_Joint and written as a joint element. When neither part has been set, the first read of
 * either one splits Model on '/' and stores both parts at once.
 */
using Elravex.DVM.Models;
using System;
using System.Xml.Linq;

namespace Elravex.DVM.Datas.PipingLayout
{
    public class Dvm_P_Joint : DvmData
    {
        public string Model0
        {
            get
            {
                // The split happens once: trimmed "A / B" gives "A" and "B", "A" gives "A" and "",
                // and a null Model gives "" for both. It also overwrites any Model1 set earlier.
                if (m_model0 == null)
                {
                    string[] splited = Model == null ? null : Model.Split(new char[] { '/' });
                    m_model0 = splited == null || splited.Length == 0 ? "" : splited[0].Trim();
                    m_model1 = splited == null || splited.Length <= 1 ? "" : splited[1].Trim();
                }
                return m_model0;
            }
            set
            {
                m_model0 = value;
            }
        }

        public string Model1
        {
            get
            {
                // Read only to trigger the split in Model0's getter.
                var m = Model0;
                return m_model1;
            }
            set
            {
                m_model1 = value;
            }
        }

        string m_model0;
        string m_model1;

        public Dvm_P_Joint() { }

        public Dvm_P_Joint(P_Joint joint)
        {
            DbID = joint.DbID;
            // If joint.Model is null, Model0 stays unset, so its first read splits this object's
            // own Model.
            Model0 = joint.Model;
            Model1 = joint.Model1;
            desc = joint.desc;
        }

        public void ApplyTo(P_Joint to)
        {
            to.DbID = DbID;
            to.Model = Model0;
            to.Model1 = Model1;
            to.desc = desc;
        }

        public override XElement WriteXml(XNamespace dvm)
        {
            string model = Model0;
            // The parts are joined only when Model1 has text: "A" and "B" give "A/B", while "A"
            // and "" give "A".
            if (!string.IsNullOrEmpty(Model1)) model += "/" + Model1;
            XElement e = new XElement(dvm + "joint", 
                new XAttribute("id", ID), 
                new XAttribute("dbid", DbID),
                new XAttribute("model", model == null ? "" : model));

            // The desc attribute is left out when empty.
            if (!string.IsNullOrEmpty(desc)) e.Add(new XAttribute("desc", desc));

            return e;
        }
    }
}
