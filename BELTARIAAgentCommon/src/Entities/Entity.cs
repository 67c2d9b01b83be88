using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml;
using BELTARIA.Agent.Common.ORMapping;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// Base of every entity: tracks whether it is new and which properties were changed through
    /// UpdateProperty since the last load/save, so updates write only the changed columns.
    /// Derived setters pass the name of their private field; the change is recorded under the
    /// name of the public property that field backs.
    /// </summary>
    [Serializable]
    public abstract class Entity
    {
        private bool isNew = true;
        // Key: property name; value: whether the property is sensitive (not shown in change lists).
        private Dictionary<string, bool> modifiedProperties = new Dictionary<string, bool>();

        [NonPersist]
        public bool IsNew
        {
            get { return isNew; }
            set { isNew = value; }
        }

        [NonPersist]
        public bool IsDirty
        {
            get { return modifiedProperties.Count > 0; }
        }

        [NonPersist]
        public List<string> DirtyFields
        {
            get { return new List<string>(modifiedProperties.Keys); }
        }

        /// <summary>
        /// Changed property names, comma separated; sensitive ones are included by name only.
        /// </summary>
        public string GetDirtyFields()
        {
            return string.Join(",", modifiedProperties.Keys);
        }

        public void ResetDirty()
        {
            modifiedProperties.Clear();
        }

        protected void UpdateProperty<T>(string fieldName, T value)
        {
            SetField(fieldName, value, false);
        }

        protected void UpdateProperty<T>(string fieldName, IList<T> value)
        {
            SetField(fieldName, value, false);
        }

        protected void UpdateSensitiveProperty<T>(string fieldName, T value)
        {
            SetField(fieldName, value, true);
        }

        protected bool IsPropertyChanged(string propertyName)
        {
            foreach (string key in modifiedProperties.Keys)
            {
                if (string.Equals(key, propertyName, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        private void SetField(string fieldName, object value, bool sensitive)
        {
            FieldInfo field = FindField(GetType(), fieldName);
            if (field == null)
                throw new EntityException(string.Format("Field {0} not found in {1}", fieldName, GetType().FullName));
            field.SetValue(this, value);
            modifiedProperties[PropertyNameOf(GetType(), fieldName)] = sensitive;
        }

        private static FieldInfo FindField(Type type, string fieldName)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                FieldInfo field = t.GetField(fieldName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null)
                    return field;
            }
            return null;
        }

        /// <summary>
        /// The property whose name matches the field name ignoring case; else the closest name
        /// (field names with a slip such as "comapanyID"); else the field name itself.
        /// </summary>
        private static string PropertyNameOf(Type type, string fieldName)
        {
            string best = null;
            int bestDistance = 3;
            foreach (PropertyInfo prop in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (string.Equals(prop.Name, fieldName, StringComparison.OrdinalIgnoreCase))
                    return prop.Name;
                int d = Distance(prop.Name.ToLowerInvariant(), fieldName.ToLowerInvariant());
                if (d < bestDistance)
                {
                    bestDistance = d;
                    best = prop.Name;
                }
            }
            return best ?? fieldName;
        }

        private static int Distance(string a, string b)
        {
            int[,] d = new int[a.Length + 1, b.Length + 1];
            for (int i = 0; i <= a.Length; i++) d[i, 0] = i;
            for (int j = 0; j <= b.Length; j++) d[0, j] = j;
            for (int i = 1; i <= a.Length; i++)
                for (int j = 1; j <= b.Length; j++)
                    d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
            return d[a.Length, b.Length];
        }

        /// <summary>
        /// Writes the entity's public readable simple properties as attributes of an element named
        /// after the type; derived entities with their own XML shape override it.
        /// </summary>
        public virtual StringBuilder ToXml()
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement(GetType().Name);
                foreach (PropertyInfo prop in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    if (!prop.CanRead || !prop.CanWrite || prop.GetIndexParameters().Length > 0 || !IsSimple(prop.PropertyType))
                        continue;
                    object v = prop.GetValue(this, null);
                    if (v == null) continue;
                    writer.WriteAttributeString(prop.Name, v is DateTime ? ((DateTime)v).ToString("o") : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
            }
            return sb;
        }

        /// <summary>
        /// Reads back the attributes ToXml writes.
        /// </summary>
        public virtual void LoadFromXml(XmlNode xmlNode)
        {
            if (xmlNode == null || xmlNode.Attributes == null) return;
            foreach (XmlAttribute attribute in xmlNode.Attributes)
                SetSimpleProperty(attribute.Name, attribute.Value);
        }

        /// <summary>
        /// Sets the public simple property of that name (any case) from its text form; names
        /// that match no such property are ignored.
        /// </summary>
        protected void SetSimpleProperty(string name, string text)
        {
            PropertyInfo prop = GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
            if (prop == null || !prop.CanWrite || !IsSimple(prop.PropertyType)) return;
            Type t = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
            object v;
            if (t.IsEnum) v = Enum.Parse(t, text, true);
            else if (t == typeof(DateTime)) v = DateTime.Parse(text, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind);
            else if (t == typeof(bool) && (text == "0" || text == "1")) v = text == "1";
            else v = Convert.ChangeType(text, t, System.Globalization.CultureInfo.InvariantCulture);
            prop.SetValue(this, v, null);
        }

        private static bool IsSimple(Type type)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(DateTime) || t == typeof(decimal);
        }

        /// <summary>
        /// Deep copy through binary serialization.
        /// </summary>
        public static T Copy<T>(T entity)
        {
            if (entity == null) return default(T);
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, entity);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
