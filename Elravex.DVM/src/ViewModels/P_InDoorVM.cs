/*
 * Wraps a P_InDoor model for WPF binding, exposing an icon image and a label taken from the
 * model's icon file name. Assigning InDoor moves the ParameterChanged subscription from the old
 * model to the new one, clears the cached image and notifies views to re-read Label and
 * ImageSource.
 */
using Elravex.DVM.Models;
using System;
using System.ComponentModel;
using System.Windows.Media;
using Core.Documents;
using System.Windows.Media.Imaging;
using System.IO;

namespace Elravex.DVM.ViewModels
{
    public class P_InDoorVM : INotifyPropertyChanged
    {
        private P_InDoor m_inDoor;
        private ImageSource m_iconImageSource;

        public PipingDiagramPanelVM PipingDiagramPanelVM { get; set; } = null;

        public P_InDoor InDoor
        {
            get
            {
                return m_inDoor;
            }
            set
            {
                // Returning early on the same instance keeps the handler from being attached
                // twice.
                if (m_inDoor == value)
                    return;

                if (m_inDoor != null)
                    m_inDoor.ParameterChanged -= OnParameterChanged;

                m_inDoor = value;

                // Clearing the cache makes the next ImageSource read load the new model's icon.
                m_iconImageSource = null;

                if (value != null)
                {
                    this.InvokePropertyChanged("Label");
                    this.InvokePropertyChanged("ImageSource");

                    m_inDoor.ParameterChanged += OnParameterChanged;
                }

            }
        }

        public ImageSource ImageSource
        {
            get
            {
                // The bitmap is built once per model; while IconFile is null the cache stays null.
                if (m_iconImageSource == null)
                {
                    if (InDoor.IconFile != null)
                    {
                        // The path must form an absolute URI, or the Uri constructor throws.
                        string path = DVMService.IMAGES_PATH + InDoor.IconFile;
                        m_iconImageSource = new BitmapImage(new Uri(path));
                    }
                }

                return m_iconImageSource;
            }
        }

        public string Label
        {
            get
            {
                // For example, "unit_a.png" gives "unit_a".
                return Path.GetFileNameWithoutExtension(InDoor.IconFile);
            }
        }

        private void OnParameterChanged(Parameter obj)
        {
            if (obj.Name == "Parent")
            {
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        public void InvokePropertyChanged(string name)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
