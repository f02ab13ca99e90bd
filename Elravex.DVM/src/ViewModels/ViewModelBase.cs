/*
 * Base view model that raises property change notifications, exposes display labels whose getters
 * call StringService.TR on every read, and builds an XML information request for a node. The
 * constructor subscribes to StringService.LanguageChanged so that each language switch re-raises
 * PropertyChanged for every public property whose name starts with "Str_", making bound labels
 * read their text again. It also hooks DVMService.Instance.AfterSetConnections to a virtual no-op
 * that subclasses can override. GetInfoString serializes node fields into a GetInformation element
 * and passes its text to PipingService's callback.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Elravex.DVM.Models;
using Elravex.DVM.Services;

namespace Elravex.DVM.ViewModels
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        #region Member

        #endregion

        #region Constructor

        public ViewModelBase()
        {
            // 가지고 있는 문자열 프로퍼티를 가져와 PropertyChanged 이벤트를 호출한다
            Action stringChangeCallback = () =>
            {
                // GetType() gives the runtime subclass, so Str_ properties declared in derived
                // view models are refreshed too; the name prefix is the only filter, so a label
                // renamed without "Str_" stops refreshing.
                foreach (PropertyInfo property in GetType().GetProperties().Where(o_ => o_.Name.StartsWith("Str_")))
                {
                    InvokePropertyChanged(property.Name);
                }
            };

            StringService.LanguageChanged += stringChangeCallback;
            DVMService.Instance.AfterSetConnections +=
                OnAfterSetConnections;
        }

        #endregion

        #region 언어 프로퍼티

        /// <summary>
        /// The getter translates on every read rather than caching, which is why raising
        /// PropertyChanged is enough for new language text to appear.
        /// </summary>
        public string Str_OutDoor { get { return StringService.TR("out door"); } }
        public string Str_Property { get { return StringService.TR("Property"); } }
        public string Str_Undo { get { return StringService.TR("Undo"); } }
        public string Str_Redo { get { return StringService.TR("Redo"); } }
        public string Str_ZoomIn { get { return StringService.TR("Zoom in"); } }
        public string Str_ZoomOut { get { return StringService.TR("Zoom out"); } }
        public string Str_ZoomExtend { get { return StringService.TR("Zoom Extend"); } }
        public string Str_Print { get { return StringService.TR("Print"); } }
        public string Str_SaveImage { get { return StringService.TR("Save Image"); } }
        public string Str_AutoPiping { get { return StringService.TR("Auto Piping"); } }
        public string Str_ManualPiping { get { return StringService.TR("Manual Piping"); } }
        public string Str_SystemCheck { get { return StringService.TR("System Check"); } }
        public string Str_Reset { get { return StringService.TR("Reset"); } }
        public string Str_ColumnCount { get { return StringService.TR("Column count"); } }
        public string Str_OutDoorLeakageBreaker { get { return StringService.TR("Outdoor LeakageBreaker"); } }
        public string Str_InDoorLeakageBreaker { get { return StringService.TR("Indoor LeakageBreaker"); } }
        public string Str_CKR_CheckItem { get { return StringService.TR("Check item"); } }
        public string Str_CKR_LimitValue { get { return StringService.TR("Limit value"); } }
        public string Str_CKR_ResultValue { get { return StringService.TR("Result value"); } }
        public string Str_CKR_Result { get { return StringService.TR("Result"); } }
        public string Str_Sys_CKR_Result { get { return StringService.TR("system check result"); } }
        public string Str_CKR_Description { get { return StringService.TR("Description"); } }
        public string Str_ReviceCapacity { get { return StringService.TR("Revise Capacity"); } }
        public string Str_InOutPowerConnect { get { return StringService.TR("connect in/out power line"); } }
        public string Str_ShowPowerCapacity { get { return StringService.TR("show power capacity"); } }

        #endregion

        #region Call Back

        /// <summary>
        /// Subscribed in the constructor for every instance; override to react after DVMService
        /// raises AfterSetConnections.
        /// </summary>
        protected virtual void OnAfterSetConnections()
        {
            // Do nothing.
        }

        #endregion Call Back

        #region Function

        internal static string GetInfoString(Node selectedNode)
        {
            // Returns null when the node, its DvmData or its DvmType is missing, so callers must
            // handle a null result.
            if (selectedNode == null || selectedNode.DvmData == null || selectedNode.DvmData.DvmType == null)
                return null;
            // A node whose DvmData.Name is null gets the literal text "null" in the name attribute
            // instead of losing the attribute.
            XElement element = new XElement("GetInformation",
           new XAttribute("type", selectedNode.DvmData.DvmType),
           new XAttribute("name", selectedNode.DvmData.Name ?? "null"),
           new XAttribute("id", selectedNode.ID),
           new XAttribute("dbid", selectedNode.DbID));

            // With no callback registered the result is null, the same as for incomplete node
            // data.
            if (PipingService.Instance.GetInfomationCallBack != null)
                return PipingService.Instance.GetInfomationCallBack(element.ToString());

            return null;
        }

        #endregion

        #region INotifyPropertyChanged implement

        public event PropertyChangedEventHandler PropertyChanged;
        public void InvokePropertyChanged(String name)
        {
            // Raises the event only when a handler is attached; the name should match a property
            // name for bindings to update.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        #endregion
    }
}
