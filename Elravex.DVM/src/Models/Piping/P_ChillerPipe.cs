/*
 * Defines a chiller pipe node. Its size is looked up from the chiller layout's size table using
 * the number of pipes that feed through its From joint. It also reports its end positions as grid
 * row and column values and exposes no editable properties.
 */
using Core.Documents;
using Elravex.DVM.Datas;
using Elravex.DVM.Layouts;
using Elravex.DVM.Services;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Elravex.DVM.Models.Piping
{
    [XElement]
    public class P_ChillerPipe : P_OutPipe
    {
        /// <summary>
        /// The count comes from the From end when that is a P_ChillerJoint, and otherwise it is 1.
        /// </summary>
        public int TotalPipeCount
        {
            get
            {
                var i = 0;
                if (this.From is P_ChillerJoint)
                {
                    i = (this.From as P_ChillerJoint).TotalPipeCount;
                }
                else
                {
                    i = 1;
                }
                return i;
            }
        }

        public string PipeSize
        {
            get
            {
                int pipe_count = this.TotalPipeCount;

                var layout = this.PipeLayout as ChillerPipeLayout;

                // The entry chosen is the one with the smallest seq that is not below the pipe
                // count. For example, with seq values 1, 2 and 4 and a count of 3, the result is
                // the entry with seq 4.
                var size = (from o_ in layout.ChillerLayout.ChillerPipeSizes
                            where o_.seq >= pipe_count
                            orderby o_.seq - pipe_count
                            select o_).FirstOrDefault();

                // When every seq is below the pipe count, the size is "0".
                if (size != null)
                    return size.size;
                else
                    return "0";
            }
        }

        public override string Label
        {
            get
            {
                return StringService.TR("Chiller Pipe");
            }
        }

        public override List<XProperty> GetXProperties()
        {
            // An empty list means this pipe exposes no properties.
            return new List<XProperty>();
        }

        public int ToColumn
        {
            get
            {
                // A P_Chiller at the To end is reported as 1000 for both row and column, and any
                // other kind of end gives -1.
                if (this.To is IChillerCell)
                    return (this.To as IChillerCell).Column;
                else if(this.To is P_Chiller)
                    return 1000;
                return -1;
            }
        }
        public int ToRow
        {
            get
            {
                if (this.To is IChillerCell)
                    return (this.To as IChillerCell).Row;
                else if (this.To is P_Chiller)
                    return 1000;
                return -1;
            }
        }

        public int FromColumn
        {
            get
            {
                // The From end has no P_Chiller case, so it yields either a cell position or -1.
                if (this.From is IChillerCell)
                    return (this.From as IChillerCell).Column;
                return -1;
            }
        }
        public int FromRow
        {
            get
            {
                if (this.From is IChillerCell)
                    return (this.From as IChillerCell).Row;
                return -1;
            }
        }
    }
}
