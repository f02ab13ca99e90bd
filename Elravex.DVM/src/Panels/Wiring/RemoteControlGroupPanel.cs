using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Core.Documents;

using Elravex.DVM.Models.Wiring;
using Elravex.DVM.Services;

namespace Elravex.DVM.Panels.Wiring
{
    /// <summary>
    /// Property row of a remote controller (W_Remote.GetXProperties): the indoor units of every
    /// wiring diagram, each with a box telling whether the controller's group holds it. Ticking
    /// a box adds the unit to the group (W_Remote.AddToGroup), clearing it takes the unit out
    /// (W_Remote.RemoveFromGroup), in one transaction of each document touched.
    /// </summary>
    public class RemoteControlGroupPanel : UserControl
    {
        W_Remote m_remote;
        readonly StackPanel m_list = new StackPanel();

        public RemoteControlGroupPanel()
        {
            Margin = new Thickness(2);
            var panel = new StackPanel();
            panel.Children.Add(new TextBlock { Text = StringService.TR("remote control group") + ":", Margin = new Thickness(2) });
            panel.Children.Add(m_list);
            Content = panel;
        }

        /// <summary>
        /// The controller whose group is edited; setting it fills the list.
        /// </summary>
        public W_Remote RemoteContrl
        {
            get { return m_remote; }
            set
            {
                m_remote = value;
                Fill();
            }
        }

        void Fill()
        {
            m_list.Children.Clear();
            if (m_remote == null || m_remote.InDoor == null)
                return;
            foreach (var layout in WiringService.Instance.LayoutList)
            {
                foreach (var inDoor in layout.Document.Elements.OfType<W_InDoor>())
                {
                    if (inDoor == m_remote.InDoor)
                        continue;
                    var box = new CheckBox
                    {
                        Content = inDoor.DvmData != null ? inDoor.DvmData.Name : inDoor.Label,
                        IsChecked = InGroup(inDoor),
                        Margin = new Thickness(8, 1, 2, 1),
                    };
                    var member = inDoor;
                    box.Click += (s_, e_) => SetMember(member, box.IsChecked == true);
                    m_list.Children.Add(box);
                }
            }
        }

        bool InGroup(W_InDoor inDoor)
        {
            return m_remote.wrgrp != null && (inDoor.wrgrp == m_remote.wrgrp || inDoor.wrgrp2 == m_remote.wrgrp);
        }

        void SetMember(W_InDoor inDoor, bool add)
        {
            if (InGroup(inDoor) == add)
                return;
            Document own = m_remote.Document;
            Document other = inDoor.Document != own ? inDoor.Document : null;
            own.BeginTransaction();
            if (other != null) other.BeginTransaction();
            if (add)
                m_remote.AddToGroup(inDoor);
            else
                m_remote.RemoveFromGroup(inDoor);
            if (other != null) other.EndTransaction();
            own.EndTransaction();
            Fill();
        }
    }
}
