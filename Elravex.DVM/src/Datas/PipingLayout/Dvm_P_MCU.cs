/*
 * Holds a piping-layout MCU as a flat record for saving and restoring. The constructor copies
 * values from a P_MCU model. ApplyTo writes a subset of them back to a model. WriteXml emits them
 * as the attributes of an "mcu" element. The properties carry DvmProperty tags that match the XML
 * attribute names.
 */
using System.Xml.Linq;
using System.Windows;

using Elravex.DVM.Models;
using Elravex.DVM.Models.Wiring;

namespace Elravex.DVM.Datas.PipingLayout
{
    public class Dvm_P_MCU : DvmData
    {        
        private int m_portCount;
        private bool m_eevkit;
        private int m_addr;
        private string m_name;
        private bool m_isHRC;
        [DvmProperty(Tag="portCnt")]
        public int PortCount
        {
            get => m_portCount;
            set => m_portCount = value;
        }
        [DvmProperty(Tag = "eevkit")]
        public bool eevkit
        {
            get => m_eevkit;
            set => m_eevkit = value;
        }
        [DvmProperty(Tag = "addr")]
        public int addr
        {
            get => m_addr;
            set => m_addr = value;
        }
        [DvmProperty(Tag = "name")]
        public string name
        {
            get => m_name;
            set => m_name = value;
        }
        [DvmProperty(Tag = "isHRC")]
        public bool isHRC
        {
            get => m_isHRC;
            set => m_isHRC = value;
        }
       

        public Dvm_P_MCU() { }
        /// <summary>
        /// A null p_mcu leaves every field at its default.
        /// </summary>
        public Dvm_P_MCU(P_MCU p_mcu)
        {
            if (p_mcu != null)
            {
                PortCount = p_mcu.PortCount;
                DbID = p_mcu.DbID;
                Model = p_mcu.Model;
                eevkit = p_mcu.DvmMaterial.EEVKit;
                name = p_mcu.MCUName;
                // The address is copied only when the wiring node is a W_Material; otherwise addr
                // stays 0.
                if( p_mcu.W_Node is W_Material )
                    addr = (p_mcu.W_Node as W_Material).Address;
                desc = p_mcu.desc;
                // The flag is true when the model's runtime type is P_HRC or derives from it.
                isHRC = p_mcu is P_HRC; 
            }
        }

        /// <summary>
        /// Only address, description and name go back to the model. Port count, EEV kit, model and
        /// the HRC flag are never written back here.
        /// </summary>
        public void ApplyTo(P_MCU p_mcu)
        {
            p_mcu.Address = addr;
            p_mcu.desc = desc;
            p_mcu.MCUName = name;
        }


        /// <summary>
        /// A null model or name is written as an empty string. The desc attribute is left out when
        /// desc is null or empty, so readers must treat a missing desc as empty.
        /// </summary>
        public override XElement WriteXml(XNamespace dvm)
        {
            XElement e = new XElement(
                dvm + "mcu",
                new XAttribute("id", ID),
                new XAttribute("dbid", DbID),
                new XAttribute("model", Model ?? ""),
                new XAttribute("name", name ?? ""),
                new XAttribute("eevkit", eevkit),
                new XAttribute("portCnt", PortCount),
                new XAttribute("addr", addr),
                new XAttribute("isHRC", isHRC)
                );
            if (!string.IsNullOrEmpty(desc))
                e.Add(new XAttribute("desc", desc));
            return e;
        }
    }
}
