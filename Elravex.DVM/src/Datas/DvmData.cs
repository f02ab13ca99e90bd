using Elravex.DVM.Layouts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace Elravex.DVM.Datas
{
    /// <summary>
    /// Base of every DVM data record. The properties marked with DvmProperty are read from the
    /// attributes of an XML element, the attribute name being the Tag, or the property name when
    /// the Tag is empty. The same marked properties are compared by IsSameWith and copied by
    /// CopyFrom.
    /// </summary>
    public class DvmData : INotifyPropertyChanged
    {
        public const string KEY_IS_USED = "IsUsed";
        public const string KEY_CAN_USE = "CanUse";

        static int s_lastHandle;

        // Kept as object so that the class does not name a WPF type in a field.
        object m_imageSource;

        public DvmData()
        {
            // Handles number the records of this process in creation order.
            Handle = ++s_lastHandle;
        }

        #region Properties

        [DvmProperty(Tag = "id")]
        public int ID { get; set; }

        [DvmProperty(Tag = "dbid")]
        public int DbID { get; set; }

        [DvmProperty(Tag = "model")]
        public string Model { get; set; }

        [DvmProperty(Tag = "desc")]
        public string desc { get; set; }

        [DvmProperty(Tag = "name")]
        public string Name { get; set; }

        [DvmProperty(Tag = "num")]
        public int Number { get; set; }

        [DvmProperty(Tag = "height")]
        public double Height { get; set; }

        [DvmProperty(Tag = "image")]
        public string Image { get; set; }

        [DvmProperty(Tag = "block")]
        public string Block { get; set; }

        /// <summary>
        /// Unique in the process; the layouts index their records by it.
        /// </summary>
        public int Handle { get; private set; }

        public OutDoorLayout OutDoorLayout { get; set; }

        /// <summary>
        /// The element name the record was read from ("outdoor", "indoor", "joint" ...); the
        /// layouts set it after reading.
        /// </summary>
        public virtual string DvmType { get; set; }

        public virtual string Label
        {
            get { return Name; }
        }

        #endregion

        #region Dvm properties

        static readonly Dictionary<Type, List<PropertyInfo>> s_dvmProperties = new Dictionary<Type, List<PropertyInfo>>();

        /// <summary>
        /// The readable and writable properties of the type that carry DvmProperty.
        /// </summary>
        protected static List<PropertyInfo> GetDvmProperties(Type type)
        {
            lock (s_dvmProperties)
            {
                List<PropertyInfo> list;
                if (!s_dvmProperties.TryGetValue(type, out list))
                {
                    list = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                        .Where(o_ => o_.CanRead && o_.CanWrite && o_.GetIndexParameters().Length == 0)
                        .Where(o_ => o_.GetCustomAttributes(typeof(DvmPropertyAttribute), true).Length > 0)
                        .ToList();
                    s_dvmProperties[type] = list;
                }
                return list;
            }
        }

        static string TagOf(PropertyInfo property)
        {
            var attr = (DvmPropertyAttribute)property.GetCustomAttributes(typeof(DvmPropertyAttribute), true).First();
            return string.IsNullOrEmpty(attr.Tag) ? property.Name : attr.Tag;
        }

        /// <summary>
        /// Parses attribute text as the given type. Numbers are read in the invariant culture,
        /// the form XAttribute writes, and then in the current culture.
        /// </summary>
        static bool TryParse(string str, Type type, out object value)
        {
            value = null;
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string)) { value = str; return true; }
            if (str == null) return false;
            str = str.Trim();
            if (type == typeof(int))
            {
                int i;
                if (int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) || int.TryParse(str, out i)) { value = i; return true; }
                return false;
            }
            if (type == typeof(double))
            {
                double d;
                if (double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out d) || double.TryParse(str, out d)) { value = d; return true; }
                return false;
            }
            if (type == typeof(bool))
            {
                bool b;
                if (bool.TryParse(str, out b)) { value = b; return true; }
                if (str == "1" || str == "0") { value = str == "1"; return true; }
                return false;
            }
            if (type.IsEnum)
            {
                try { value = Enum.Parse(type, str, true); return true; }
                catch { return false; }
            }
            return false;
        }

        /// <summary>
        /// Reads one attribute; a missing attribute or unparsable text gives defValue.
        /// </summary>
        public static T ReadProp<T>(XElement element, string name, T defValue)
        {
            var attr = element == null ? null : element.Attribute(name);
            if (attr == null) return defValue;
            object value;
            if (TryParse(attr.Value, typeof(T), out value)) return (T)value;
            return defValue;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets each marked property from the attribute of the same tag. Properties whose
        /// attribute is missing or does not parse keep their value.
        /// </summary>
        public virtual void ReadXml(XElement xElement)
        {
            foreach (var property in GetDvmProperties(GetType()))
            {
                var attr = xElement.Attribute(TagOf(property));
                if (attr == null) continue;
                object value;
                if (TryParse(attr.Value, property.PropertyType, out value))
                    property.SetValue(this, value, null);
            }
            m_imageSource = null;
        }

        /// <summary>
        /// Writes the marked properties that have a value as attributes of an element named by
        /// DvmType.
        /// </summary>
        public virtual XElement WriteXml(XNamespace dvm)
        {
            var element = new XElement(dvm + (DvmType ?? "data"));
            foreach (var property in GetDvmProperties(GetType()))
            {
                var tag = TagOf(property);
                var value = property.GetValue(this, null);
                if (value == null || element.Attribute(tag) != null) continue;
                element.Add(new XAttribute(tag, value));
            }
            return element;
        }

        /// <summary>
        /// True when other is of the same type and every marked property holds the same value.
        /// </summary>
        public bool IsSameWith(DvmData other)
        {
            if (other == null || other.GetType() != GetType()) return false;
            foreach (var property in GetDvmProperties(GetType()))
            {
                if (!Equals(property.GetValue(this, null), property.GetValue(other, null)))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the marked properties that other's type also has.
        /// </summary>
        public void CopyFrom(DvmData other)
        {
            if (other == null) return;
            foreach (var property in GetDvmProperties(GetType()))
            {
                if (!property.DeclaringType.IsInstanceOfType(other)) continue;
                property.SetValue(this, property.GetValue(other, null), null);
            }
            m_imageSource = null;
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        public void InvokePropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// An empty name tells bindings that every property may have changed.
        /// </summary>
        public virtual void InvokePropertyChangedAll()
        {
            InvokePropertyChanged(string.Empty);
        }

        #endregion

        /// <summary>
        /// The record's picture (ImageSourceObject).
        /// </summary>
        public ImageSource ImageSource
        {
            get { return ImageSourceObject as ImageSource; }
        }

        /// <summary>
        /// Loaded once from IMAGES_PATH plus Image, ".png" added when Image has no extension. A
        /// failed load is logged and gives null, and is tried again on the next read. Typed object,
        /// so that a record overriding it still loads where WPF is missing (Mono): an override
        /// whose signature names a WPF type stops the class from loading.
        /// </summary>
        protected virtual object ImageSourceObject
        {
            get
            {
                if (m_imageSource == null && !string.IsNullOrEmpty(Image))
                {
                    try
                    {
                        string imagePath = DVMService.IMAGES_PATH + Image;
                        if (string.IsNullOrEmpty(Path.GetExtension(imagePath)))
                            imagePath += ".png";
                        m_imageSource = new BitmapImage(new Uri(imagePath));
                    }
                    catch (Exception exc)
                    {
                        DVMService.Instance.WriteException(exc);
                    }
                }
                return m_imageSource;
            }
        }
    }
}
