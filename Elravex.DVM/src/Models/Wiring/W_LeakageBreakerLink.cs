/*
 * Breaker element that points at an indoor wiring element and edits that unit's breaker name,
 * capacity and driving current through its own property list. The property objects read and write
 * the linked W_InDoor directly, so edits land on the indoor element rather than on this one. Until
 * InDoor is assigned, no properties are offered.
 */
using Core.Documents;
using Elravex.DVM.Datas;
using Elravex.DVM.Services;
using System.Collections.Generic;
using System.Windows;

namespace Elravex.DVM.Models.Wiring
{    
    [XElement]
	public class W_LeakageBreakerLink : W_LeakageBreaker
	{
		/// <summary>
		/// Plain field with no change notification; assigning it only affects the next
		/// GetXProperties call.
		/// </summary>
		W_InDoor    m_inDoor;
		public W_InDoor InDoor
		{
			get => m_inDoor;
			set => m_inDoor = value;
		}

        /// <summary>
        /// Builds a new list instead of extending the base properties.
        /// </summary>
        public override List<XProperty> GetXProperties()
        {
            var props = new List<XProperty>();
            
            var indoor = this.InDoor;
            if (indoor == null)
                return props;

            // Source is the indoor element, so the property is bound to that object's cbrkName
            // rather than to this breaker.
            var prop_cbrk_name = new XStringProperty
            {
                Category = "Breaker",
                Source = indoor,
                SourceProperty = "cbrkName",
                Label = StringService.TR("breaker name"),
                GetValue = p_ => indoor.cbrkName,
                SetValue = (p_, v_) => indoor.cbrkName = v_,
            };
            var prop_cbrk = new XStringProperty
            {
                Category = "Breaker",
                Source = indoor,
                SourceProperty = "cbrk",
                Label = StringService.TR("breaker capacity"),
                GetValue = p_ => indoor.cbrk,
                SetValue = (p_, v_) => indoor.cbrk = v_,
            };
            var prop_mci = new XStringProperty
            {
                Category = "Breaker",
                Source = indoor,
                SourceProperty = "mci",
                Label = StringService.TR("driving current"),
                GetValue = p_ => indoor.mci,
                SetValue = (p_, v_) => indoor.mci = v_,
            };

            props.Add(prop_cbrk_name);
            props.Add(prop_cbrk);
            props.Add(prop_mci);

            return props;
        }
    }
}
