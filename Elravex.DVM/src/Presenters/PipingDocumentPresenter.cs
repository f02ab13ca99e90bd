/*
 * Document presenter for the piping view that shows a floating preview of what is being dragged
 * and logs exceptions from updates and mouse handling. OnDragEnter picks images from the dragged
 * data: a list of indoor units, a material, or an existing material or indoor node. It places them
 * in a canvas on the foreground canvas. OnDragOver moves that canvas with the pointer, and
 * OnDragLeave and OnDrop remove it. Update and the overridden mouse handlers wrap their base calls
 * in try/catch and send any exception to LogService instead of letting it propagate.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Collections.Generic;

using Core.Documents;
using Core.Views.Presenters;
using CoreElement = Core.Documents.Element;

using Elravex.DVM.Models;
using Elravex.DVM.Datas;
using Elravex.DVM.Services;
using Elravex.DVM.Models.Piping;

namespace Elravex.DVM.Presenters
{
	public class PipingDocumentPresenter : DocumentPresenter
	{
		/// <summary>
		/// Holds the drag preview while a drag is over the view; it is null otherwise.
		/// </summary>
		private Canvas m_dragPanel;

		protected override void OnDragEnter(DragEventArgs e)
		{
			// Each recognised payload sets the effect to Move. Only the first one that supplies
			// images creates the preview, because AddDragImage ignores calls while a panel exists.
			var inDoor = e.Data.GetData(typeof(List<IDvmInDoor>)) as List<IDvmInDoor>;
			var dvmInDoors = inDoor != null ? inDoor.OfType<DvmInDoor>().ToList() : null;
			if (dvmInDoors != null)
			{
				AddDragImage(dvmInDoors.Select(o_ => o_.ImageSource).ToArray());
				e.Effects = DragDropEffects.Move;
			}
			var material = e.Data.GetData(typeof(DvmMaterial)) as DvmMaterial;
			if (material != null)
			{
				AddDragImage(material.ImageSource);
				e.Effects = DragDropEffects.Move;
			}

            // Every data format is scanned, and the first P_Material or P_InDoor found is used.
            var node = e.Data.GetFormats().Select(o=>e.Data.GetData(o)).Where(o_ => 
			o_ is P_Material || o_ is P_InDoor)
                .Cast<P_Node>().FirstOrDefault();
			if (node != null)
			{
				var nodePresenter = GetPresenter(node) as P_NodePresenter;
				AddDragImage(nodePresenter.IconImageSource);
				e.Effects = DragDropEffects.Move;
			}
			// The preview is placed at the pointer at once, in foreground canvas coordinates.
			var pos = e.GetPosition(View.ScreenArea.ForegroundCanvas);
			UpdateDragImage(pos);
			e.Handled = true;
			base.OnDragEnter(e);
		}

		protected override void OnDragLeave(DragEventArgs e)
		{
			RemoveDragImage();
			base.OnDragLeave(e);
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			var pos = e.GetPosition(View.ScreenArea.ForegroundCanvas);
			UpdateDragImage(pos);
			base.OnDragOver(e);
		}

		protected override void OnDrop(DragEventArgs e)
		{
			RemoveDragImage();
			base.OnDrop(e);
		}

		private void UpdateDragImage(Point pos)
		{
			if (m_dragPanel != null)
			{
                // Hit testing is turned off so the preview under the pointer does not take the
                // drag and mouse input meant for the view.
                m_dragPanel.IsHitTestVisible = false;
				m_dragPanel.RenderTransform = new TranslateTransform { X = pos.X, Y = pos.Y };
			}
		}
		private void RemoveDragImage()
		{
			if(m_dragPanel != null)
			{
				View.ScreenArea.ForegroundCanvas.Children.Remove(m_dragPanel);
				m_dragPanel = null;
			}
		}
		private void AddDragImage(params ImageSource[] imageSources)
		{
			// Does nothing when there are no images or when a preview already exists.
			if(imageSources != null && imageSources.Length > 0 && m_dragPanel == null)
			{
				m_dragPanel = new Canvas();
				View.ScreenArea.ForegroundCanvas.Children.Add(m_dragPanel);
                var len = 0;
				foreach (var item in imageSources)
				{
					var img = new Image
					{
						Width = 50,
						Height = 50
					};
					// Images are 50 px tall but stacked 30 px apart, so each overlaps the one
					// above; the third image has a top margin of 60.
					img.SetValue(Image.MarginProperty, new Thickness(0, len * 30, 0, 0));
					len++;
					img.Source = item;
					m_dragPanel.Children.Add(img);
				}
			}
		}

		public override void Update()
		{
            try
            {
                // BeforeUpdateLayout runs on every node presenter before the base update.
                var nodes = Presenters.Values
                    .Where(o_ => o_ is NodePresenter)
                    .Cast<NodePresenter>();
                foreach (var item in nodes)
                {
                    item.BeforeUpdateLayout();
                }
                base.Update();
            }
            catch(Exception ex)
            {
                LogService.WriteException(ex);
            }
		}

		protected override void OnMouseDown(MouseButtonEventArgs e)
		{
            try
            {
                // Exceptions from the base handler are logged and swallowed, so they do not leave
                // this handler.
                base.OnMouseDown(e);
            }
            catch(Exception ex)
            {
                LogService.WriteException(ex);
            }
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
            try
            {
                base.OnMouseMove(e);
            }
            catch(Exception ex)
            {
                LogService.WriteException(ex);
            }
		}
		
		protected override void OnMouseUp()
		{
            try
            {
                base.OnMouseUp();
            }
            catch(Exception ex)
            {
                LogService.WriteException(ex);
            }
		}
	}
}
