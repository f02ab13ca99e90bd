/*
 * Represents piping joints for XML: Dvm_P_TJoint carries a joint's index, database id and a model
 * name of up to two parts, and Dvm_P_ChillerJoint adds a row and column. Model0 and Model1 hold
 * the two parts; when Model0 is unset, both are split lazily from Model on '/', and WriteXml joins
 * them again with '/'. Both classes copy from the model joint in their constructors and back in
 * ApplyTo.
 */
using System;
using System.Xml.Linq;
using Elravex.DVM.Models.Piping;

namespace Elravex.DVM.Datas.PipingLayout
{
    //<joint index="0" dbid="1234" model="">
    public class Dvm_P_TJoint : DvmData
    {
        string m_model0;
        string m_model1;
        int dvm_joint_index;

        public Dvm_P_TJoint()
        {

        }

        public Dvm_P_TJoint(DvmData source)
        {
        }

        public Dvm_P_TJoint(Elravex.DVM.Models.P_TJoint tjoint)
        {
            this.DbID = tjoint.DbID;            
            this.Model = tjoint.Model;
            this.index = tjoint.Index;
            
            // Model0 takes the whole model name; unless that name is null, this stops the lazy
            // split from later overwriting Model1.
            this.Model0 = tjoint.Model;
            this.Model1 = tjoint.Model1;
        }

        [DvmProperty(Tag = "index")]
        public int index
        {
            get { return dvm_joint_index; }
            set { dvm_joint_index = value; }
        }

        public string Model0
        {
            get
            {
                // The split runs only while m_model0 is null and fills both parts, so it also
                // overwrites any Model1 set earlier. Example: Model "A / B" gives Model0 "A" and
                // Model1 "B"; "A" gives "A" and ""; parts after a second '/' are dropped.
                if (m_model0 == null)
                {
                    string[] temp = (Model ?? "").Split('/');
                    m_model0 = temp.Length > 0 ? temp[0].Trim() : "";
                    m_model1 = temp.Length > 1 ? temp[1].Trim() : "";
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
                // Reading Model0 forces the lazy split so m_model1 is filled before it is
                // returned.
                string temp = Model0;
                return m_model1;
            }
            set
            {
                m_model1 = value;
            }
        }

        public virtual void ApplyTo(Elravex.DVM.Models.P_TJoint tjoint)
        {
            tjoint.DbID = this.DbID;
            tjoint.Model = Model0;
            tjoint.Model1 = Model1;
        }

        public override XElement WriteXml(XNamespace dvm)
        {
            // Model1 is appended after a '/' only when not empty: Model0 "A" with Model1 "B"
            // writes model="A/B", while an empty Model1 writes "A".
            string model_str = Model0;
            if (!string.IsNullOrEmpty(Model1)) model_str += "/" + Model1;

            XElement e = new XElement(dvm + "joint",
                new XAttribute("index", this.index),
                new XAttribute("dbid", this.DbID),
                new XAttribute("model", model_str ?? ""));
            return e;
        }

    }

    public class Dvm_P_ChillerJoint : Dvm_P_TJoint
    {

        int dvm_column;
        int dvm_row;

        [DvmProperty(Tag = "column")]
        public int column
        {
            get { return dvm_column; }
            set { dvm_column = value; }
        }

        [DvmProperty(Tag = "row")]
        public int row
        {
            get { return dvm_row; }
            set { dvm_row = value; }
        }

        public Dvm_P_ChillerJoint()
        {

        }
        public Dvm_P_ChillerJoint(P_ChillerJoint chJoint)
        {
            this.DbID = chJoint.DbID;
            this.Model = chJoint.Model;
            this.index = chJoint.Index;

            this.Model0 = chJoint.Model;
            this.Model1 = chJoint.Model1;
            this.column = chJoint.Column;
            this.row = chJoint.Row;
        }

        public override void ApplyTo(Elravex.DVM.Models.P_TJoint tjoint)
        {
            // The base call copies database id and both model parts before the chiller-specific
            // row and column are set.
            base.ApplyTo(tjoint);
            
            Elravex.DVM.Models.Piping.P_ChillerJoint ch_joint = tjoint as Elravex.DVM.Models.Piping.P_ChillerJoint;

            ch_joint.Column = this.column;
            ch_joint.Row = this.row;

        }

        /// <summary>
        /// Unlike the base joint, this element also holds id, row and column besides index, dbid
        /// and model.
        /// </summary>
        public override XElement WriteXml(XNamespace dvm)
        {
            // The model string is built the same way as in the base WriteXml.
            string model_str = Model0;
            if (!string.IsNullOrEmpty(Model1)) model_str += "/" + Model1;

            XElement e = new XElement(dvm + "joint",
                new XAttribute("id", ID),
                new XAttribute("index", index),
                new XAttribute("dbid", this.DbID),
                new XAttribute("model", model_str ?? ""),
                new XAttribute("row", this.row),
                new XAttribute("column", this.column)
                );

            return e;
        }
    }
}
