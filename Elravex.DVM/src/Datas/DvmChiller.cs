/*
 * Adds two double values, sccap and shcap, to the outdoor unit data, each held in a private field
 * and exposed through a DvmProperty-tagged property whose Tag repeats its name.
 */
namespace Elravex.DVM.Datas
{
    public class DvmChiller : DvmOutDoor
    {
        #region Members
        private double m_sccap;
        private double m_shcap;
        #endregion

        #region Properties
        [DvmProperty(Tag = "sccap")]
        public double sccap
        {
            get { return m_sccap; }
            set { m_sccap = value; }
        }
        [DvmProperty(Tag = "shcap")]
        public double shcap
        {
            get { return m_shcap; }
            set { m_shcap = value; }
        } 
        #endregion
    }
}
