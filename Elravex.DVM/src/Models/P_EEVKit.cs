/*
 * Represents an electronic expansion valve kit material. After a system check it takes its
 * database id and model from the layout caller's pipe material result, and it resets them when the
 * check result is cleared.
 */
using System;
using System.Windows ;
using Core.Documents;
using Elravex.DVM.Services;
using Elravex.DVM.Layouts;
using Elravex.DVM.Datas;

namespace Elravex.DVM.Models
{
    /// <summary>
    /// 전자팽창밸브배관키트 재료 클래스
    /// </summary>
    [XElement]
    public class P_EEVKit : P_Material
    {
        public override string Label { get { return StringService.TR("EEVKit"); } }

        int m_address;

        public int Address { get { return m_address; } set { m_address = value; } }

        public P_EEVKit()
            : base()
        { m_address = -1; }

        public override void UpdateAfterSystemCheck()
        {
            string result_val = "";
            // The result text is split on '/': the first part is parsed as the id and the second
            // is the model. For example, "12/AB" gives DbID 12 and Model "AB". If the call returns
            // false, both values are left unchanged.
            if (DvmLayoutCaller.GetPipeMaterialInfo((int)ID, ref result_val))
            {
                var vals = result_val.Split('/');
                int id = int.Parse(vals[0]);
                string model = vals[1];

                DbID = id;
                Model = model;
            }
        }

        public override void ClearAfterSystemCheck()
        {
            DbID = -1;
            Model = "";
        }
    }
}
