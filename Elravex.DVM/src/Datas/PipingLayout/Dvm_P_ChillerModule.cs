/*
 * A chiller module record that adds a grid position (column, row) to DvmChillerModule. It can be
 * built from a plain module or from a piping-model chiller module, and ApplyTo copies its state
 * back onto such a model. WriteXml serializes it as one "chiller" element.
 */
using Elravex.DVM.Services;
using System.Xml.Linq;

namespace Elravex.DVM.Datas.PipingLayout {
    public class Dvm_P_ChillerModule : DvmChillerModule {
        [DvmProperty(Tag = "column")]
        public int column { get; set; }

        [DvmProperty(Tag = "row")]
        public int row { get; set; }

        public Dvm_P_ChillerModule() {
        }

        /// <summary>
        /// Copies only the identifiers and the cbrk/mci/cbrkName values. column and row keep their
        /// default of 0, because a plain module carries no grid position.
        /// </summary>
        public Dvm_P_ChillerModule(DvmChillerModule module) {
            DbID = module.DbID;
            cbrk = module.cbrk;
            mci = module.mci;
            cbrkName = module.cbrkName;
            idcbrk = module.idcbrk;
            idmci = module.idmci;
            idcbrkName = module.idcbrkName;
        }

        public Dvm_P_ChillerModule(Models.Piping.P_ChillerModule p_chiller_module) {
            // A null model leaves every property at its default instead of throwing.
            if (p_chiller_module == null) return;
            CopyFrom(p_chiller_module.DvmData);
            cbrk = p_chiller_module.cbrk;
            mci = p_chiller_module.mci;
            cbrkName = p_chiller_module.cbrkName;
            column = p_chiller_module.Column;
            row = p_chiller_module.Row;
        }

        /// <summary>
        /// Pushes back only the three text fields and the grid position. DbID and the other
        /// identifiers on the model are left as they were.
        /// </summary>
        public void ApplyTo(Models.Piping.P_ChillerModule p_chiller_module) {
            p_chiller_module.cbrk = cbrk;
            p_chiller_module.mci = mci;
            p_chiller_module.cbrkName = cbrkName;
            p_chiller_module.Column = column;
            p_chiller_module.Row = row;
        }

        /// <summary>
        /// Null strings are written as empty attributes, because XAttribute rejects a null value.
        /// Row and column are always written, so an unplaced module is saved with 0 and 0.
        /// </summary>
        public override XElement WriteXml(XNamespace dvm) {
            return new XElement(dvm + "chiller", 
                new XAttribute("id", ID),
                new XAttribute("dbid", DbID),
                new XAttribute("model", Model ?? ""),
                new XAttribute("cbrk", cbrk ?? ""),
                new XAttribute("mci", mci ?? ""),
                new XAttribute("cbrkName", cbrkName ?? ""),
                new XAttribute("row", row),
                new XAttribute("column", column)
            );
        }
    }
}
