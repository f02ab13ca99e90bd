/*
 * Hosts a View in a window for testing a drawing view. The constructor creates an empty document,
 * hands it to a new View and places that view in the window's root panel. The presenter update and
 * zoom-to-fit wait until the window has loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Core.Views;
using Core.Documents;
using Elravex.DVM.Views;
using Elravex.DVM;
using Elravex.DVM.Layouts;


namespace Elravex.DVM.CAD.Test.Panel
{
    /// <summary>
    /// Interaction logic for TestPanel.xaml
    /// </summary>
    public partial class TestPanel : Window
    {
        View m_view;

        private Document m_document;


        public TestPanel()
        {
            InitializeComponent();
            // Refreshing and fitting are deferred to Loaded because by then WPF has laid out the
            // window and the view has a real size to fit into.
            this.Loaded += new RoutedEventHandler(TestPanel_Loaded);
            Document = Core.Documents.DocumentService.NewDocument();
            View = new View();
            View.Document = Document;
        }

        private void TestPanel_Loaded(object sender, RoutedEventArgs e)
        {
            View.DocumentPresenter.Update();
            View.ZoomFit();
        }

        public Document Document
        {
            get { return m_document; }
            set { m_document = value; }
        }

        public View View
        {
            get
            {
                return m_view;
            }
            set
            {
                m_view = value;
                // NaN width and height let WPF size the view automatically, so it stretches to
                // fill LayoutRoot.
                m_view.Width = Double.NaN;
                m_view.Height = Double.NaN;
                // Each assignment adds another child to LayoutRoot, so this setter is meant to be
                // used once.
                LayoutRoot.Children.Add(m_view);
            }
        }


    }
}
