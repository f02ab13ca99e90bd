/*
 * Presents wiring-diagram nodes with the fixed WiringService size and a block bound whose top-left
 * corner is at (X, Y), unlike the vertically centered piping bound. RowNumber and ColumnNumber are
 * plain storage set by other code.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Elravex.DVM.Models.Wiring;
using Core.Views.Presenters;
using Elravex.DVM.Services;

namespace Elravex.DVM.Presenters.Wiring
{
    /// <summary>
    /// Node Presenter
    /// </summary>
    [XElementPresenter]
    public class W_NodePresenter : NodePresenter
    {
        #region NODE(Dvm Specific Methods)
        private int m_rowNumber;
        private int m_columnNumber;

        public W_NodePresenter()
        {
            ZOrder = 10;
        }

        /// <summary>
        /// Hides the base property with a cast, which is null when the document presenter is not a
        /// WiringDocumentPresenter.
        /// </summary>
        internal WiringDocumentPresenter DocumentPresenter
        {
            get { return base.DocumentPresenter as WiringDocumentPresenter; }
        }

        public W_Node Node
        {
            get { return Element as W_Node; }
        }

        public override double Width
        {
            get { return WiringService.NODE_WIDTH; }
        }

        public override double Height
        {
            get { return WiringService.NODE_HEIGHT; }
        }

        internal int RowNumber { get => m_rowNumber; set => m_rowNumber = value; }
        internal int ColumnNumber { get => m_columnNumber; set => m_columnNumber = value; }

        #endregion
        #region UI(Visualized Representation)
        
        /// <summary>
        /// Virtual margins that default to the indoor values; subclasses can supply others.
        /// </summary>
        public virtual double WIRE_TOP_LFT_MARGIN
        {
            get { return WiringService.WIRE_INDOOR_TOP_LFT_MRGN; }
        }
        public virtual double PWLINE_TOP_RGT_MARGIN
        {
            get { return WiringService.PWLINE_INDOOR_TOP_RGT_MRGN; }
        }

        #region Visual Representation
        public override void Update()
        {
            base.Update();

            if (Node.Block != null)
            {
                m_block_bound = new Rect()
                {
                    X = X,
                    Y = Y,
                    Width = Width,
                    Height = Height,
                };
            }

        }
        #endregion
        #region Layout
        /// <summary>
        /// Only clears the cached region, so the next BoundingBox read rebuilds it from the current
        /// location.
        /// </summary>
        internal virtual void UpdateLayout()
        {
            m_region = Rect.Empty;
        }
        #endregion

        #endregion
    }
}
