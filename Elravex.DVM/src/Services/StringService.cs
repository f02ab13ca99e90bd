/*
 * Provides localized UI text through a two-level table: keys map to ids, and ids map to display
 * text. The static constructor loads an embedded Strings.xml and turns literal "\n" sequences into
 * newlines. The TR extension looks a key up in lower case. Unknown keys are added with a fresh id
 * and their fallback text, so the table grows as the program runs and GetStringsXml can export it.
 * ChangeLanguage swaps texts by id without touching keys, then raises LanguageChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Windows;
using Elravex.DVM;

namespace Elravex.DVM.Services
{
    public static class StringService
    {

        public static event Action LanguageChanged;

        /// <summary>
        /// Lookups lower-case the key, so keys loaded from XML must already be lower case to be
        /// found.
        /// </summary>
        static Dictionary<string, string> m_key_id_pairs = new Dictionary<string, string>();
        static Dictionary<string, string> m_id_value_pairs = new Dictionary<string, string>();

        static StringService()
        {
            Uri uri = new Uri("/Elravex.DVM;component/Services/Strings.xml", UriKind.Relative);
            try 
            {
                var rsi = Core.Commons.ComponentResource.Open(uri);
                if (rsi != null)
                {
                    XmlReader reader = XmlReader.Create(rsi);
                    XDocument doc = XDocument.Load(reader);
                    XNamespace dvm = "http://www.hvac-vendor.example";
                    foreach (var elem in doc.Descendants(dvm + "string"))
                    {
                        var id = elem.Attribute("id").Value;
                        var key = elem.Attribute("key").Value;
                        var value = elem.Attribute("value").Value;
                        value = value.Replace("\\n", "\n");
                        m_key_id_pairs[key] = id;
                        m_id_value_pairs[id] = value;
                    }
                }
            }
            catch (Exception ex)
            {
                // A load failure is logged, and the maps keep whatever entries were read before
                // it.
                DVMService.Instance.WriteException(ex);
            }

        }
        public static void ChangeLanguage(string xmlStrings)
        {
            // The copy is taken first so that a parse failure restores the previous texts. Ids
            // added before the failure are discarded with it. LanguageChanged fires either way.
            var org_id_value_pairs = new Dictionary<string,string>(m_id_value_pairs);
            try
            {
                XDocument doc = XDocument.Parse(xmlStrings);
                XNamespace dvm = "http://www.quavilor.com";
                foreach (var elem in doc.Descendants(dvm + "string"))
                {
                    var id = elem.Attribute("id").Value;
                    var value = elem.Attribute("value").Value;
                    value = value.Replace("\\n", "\n");
                    m_id_value_pairs[id] = value;
                }
            }
            catch (Exception ex)
            {
                DVMService.Instance.WriteException(ex);
                m_id_value_pairs = org_id_value_pairs;
            }
            if (LanguageChanged != null)
                LanguageChanged();
        }
        public static string GetStringsXml()
        {
            XNamespace dvm = "http://www.hvac-vendor.example";
            XDocument doc = new XDocument();
            XElement e = new XElement(dvm + "stringTable", new XAttribute(XNamespace.Xmlns + "dvm", "http://www.hvac-vendor.example"));
            doc.Add(e);
            // Ordered by id as a string, so "10" comes before "2". Only ids and texts are written;
            // keys are not.
            foreach (var pair in m_key_id_pairs.OrderBy(o_ => o_.Value))
            {
                var key = pair.Key;
                var id = pair.Value;
                var value = m_id_value_pairs[id];
                XElement e_string = new XElement(dvm + "string",
                    new XAttribute("id", id),
                    new XAttribute("value", value));
                e.Add(e_string);
            }
            return doc.ToString();
        }

        /// <summary>
        /// The key doubles as its fallback. An unknown "Save" returns "Save" and is stored under
        /// "save".
        /// </summary>
        public static string TR(this string key)
        {
            return key.TR(key);
        }

        public static string TR(this string key, string value)
        {
            key = key.ToLower();
            if (m_key_id_pairs.ContainsKey(key))
            {
                var i = m_key_id_pairs[key];
                if (m_id_value_pairs.ContainsKey(i))
                    return m_id_value_pairs[i];
            }

            // An unknown key gets the next id, taken as the largest numeric id plus one, or 1 when
            // the table is empty.
            string next_id;
            // Non-numeric ids count as 0. With ids "1", "7" and "abc", the max is 7 and the new id
            // is "8". A key whose id has no text also falls through to this point and is given a
            // new id.
            int next_id_i = m_id_value_pairs.Keys.Select(o_ => { int n_; return int.TryParse(o_, out n_) ? n_ : 0; }).DefaultIfEmpty(0).Max();
            next_id_i++;
            next_id = next_id_i.ToString();
            m_key_id_pairs[key] = next_id;
            m_id_value_pairs[next_id] = value;
            return value;
        }

    }
}
