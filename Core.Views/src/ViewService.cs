/*
 * Registry that maps a view type and an element type name to the ElementPresenter subclass to
 * create. Initialize reads a packaged XML resource once and collects the assembly name prefixes it
 * lists. LoadElementPresenters scans only assemblies whose full name starts with one of those
 * prefixes and records each attributed presenter class. DocumentPresenter then asks
 * GetElementPersenterType for a type, falling back to the "All" view type.
 */
using Core.XMath;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Core.Views
{
    public class ViewService
    {
        /// <summary>
        /// The outer key is the view type, with "All" for shared registrations; the inner key is
        /// the element type name.
        /// </summary>
        internal static Dictionary<string, Dictionary<string, System.Type>> ElementPresenterTypes = new Dictionary<string, Dictionary<string, Type>>();
        internal const string KEY_ALL = "All";

        static HashSet<string> s_allowedAssemblies = new HashSet<string>();

        static bool s_isInitialized = false;
        public static void Initialize()
        {
            if (s_isInitialized) return;
            // The flag is set before loading, so a failed read is not retried.
            s_isInitialized = true;
            var uri =
                             new System.Uri("/Core.View;component/Configure/Config.xml", System.UriKind.Relative);
            // Any error while reading or parsing is swallowed; prefixes added before the failure
            // remain.
            try
            {
                var resourceStream = System.Windows.Application.GetResourceStream
                    (uri);
                if (resourceStream != null)
                {
                    System.Xml.XmlReader reader =
                        System.Xml.XmlReader.Create(resourceStream.Stream);
                    var doc = System.Xml.Linq.XDocument.Load(reader);
                    foreach (System.Xml.Linq.XElement item in doc.Descendants("AllowedAssembly"))
                    {
                        s_allowedAssemblies.Add(item.Attribute("name").Value);
                    }
                }
            }
            catch
            {
            }
        }

        internal static System.Type GetElementPersenterType(string viewType, string elementType)
        {
            string key;
            // Checks the given view type first, then "All". Example: for ("Plan", "Wall") a Plan
            // registration for Wall wins over the All one; the result is null when neither exists.
            var keys = new[] { viewType, KEY_ALL };
            for (int i = 0; i < keys.Length; i++)
            {
                key = keys[i];
                if (ElementPresenterTypes.ContainsKey(key) && ElementPresenterTypes[key].ContainsKey(elementType))
                    return ElementPresenterTypes[key][elementType];
            }
            return null;
        }

        public static void LoadElementPresenters(Assembly assembly)
        {
            Initialize();
            bool allow = false;
            // An assembly is accepted when its full name starts with any allowed prefix; with no
            // prefixes loaded, nothing is registered.
            foreach (var item in s_allowedAssemblies)
            {
                allow = assembly.FullName.StartsWith(item);
                if (allow)
                {
                    break;
                }
            }
            if (!allow)
                return;
            foreach (var classType in assembly.GetTypes())
            {
                // IsSubclassOf includes indirect subclasses but not ElementPresenter itself.
                if (classType.IsSubclassOf(typeof(Views.Presenters.ElementPresenter)))
                {
                    var attr = System.Attribute.GetCustomAttribute(classType, typeof(Views.Presenters.XElementPresenterAttribute)) as Views.Presenters.XElementPresenterAttribute;

                    if (attr != null)
                    {
                        var viewType = attr.ViewType ?? KEY_ALL;
                        var elementType = attr.ElementType;
                        if (string.IsNullOrEmpty(elementType))
                        {
                            // Every occurrence of "Presenter" is removed, so WallPresenter
                            // registers as "Wall".
                            elementType = classType.Name.Replace("Presenter", "");
                        }
                        if (!ElementPresenterTypes.ContainsKey(viewType))
                            ElementPresenterTypes[viewType] = new Dictionary<string, System.Type>();
                        // A later registration for the same view type and element type replaces
                        // the earlier one.
                        ElementPresenterTypes[viewType][elementType] = classType;
                    }

                }
            }
        }

    }
}
