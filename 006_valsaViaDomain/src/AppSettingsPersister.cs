/*
 * Maps the settings objects to XML by reflection and back. When writing, WriteObject walks each
 * readable public property and hands its value to WriteValue, which makes it an attribute, a list
 * element, a shape element or a nested object element and recurses into objects. When reading,
 * ReadObject mirrors this from the property types, using ReadList for lists and TryFromText for
 * attribute text. Enumerable collections that are not IList go through GetAddItem as an Items
 * list. Recursion stops past MaxDepth, and while writing a visited set compared by reference stops
 * cycles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Domain
{
    /// <summary>
    /// Writes the program settings to an XML file and reads them back. Every public property of
    /// the settings is stored under its name: values (numbers, text, enumerations and whatever a
    /// type converter turns into text, such as colours and sizes) as attributes, settings objects
    /// as elements holding their own properties, and lists as elements with one Item per entry.
    /// Reading fills the settings objects in place, so references held elsewhere stay valid;
    /// what the file lacks keeps its current value.
    /// </summary>
    internal static class AppSettingsPersister
    {
        /// <summary>
        /// ReadSettingsFromFile checks the root against this name, so a file with another root is
        /// not taken for settings.
        /// </summary>
        private const string RootNodeName = "AppSettings";
        /// <summary>
        /// Item is one entry of a list element, and Items is the list element of a non-IList
        /// collection. A property named Items also turns GetAddItem off, and Value holds a simple
        /// entry's text.
        /// </summary>
        private const string ItemNodeName = "Item";
        private const string ItemsNodeName = "Items";
        private const string ValueAttrName = "Value";
        /// <summary>
        /// The top object is depth 0 and each nested object or list entry adds one. Both
        /// WriteObject and ReadObject quietly leave out anything whose depth would be 17 or more.
        /// </summary>
        private const int MaxDepth = 16;

        public static void SaveSettingsToFile(string file, AppSettings settings)
        {
            XmlDocument xml = new XmlDocument();
            xml.AppendChild(xml.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = xml.CreateElement(RootNodeName);
            xml.AppendChild(root);
            // A fresh visited set for each save, so nothing carries over from an earlier save.
            WriteObject(root, settings, 0, new HashSet<object>(ReferenceEqualityComparer.Instance));
            // A bare file name gives an empty directory, so nothing is created and the file is
            // saved relative to the current directory.
            string dir = Path.GetDirectoryName(file);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            xml.Save(file);
        }

        /// <summary>
        /// Fills the settings from the file; false, reading nothing, when the file is no settings file.
        /// </summary>
        public static bool ReadSettingsFromFile(string file, AppSettings settings)
        {
            XmlDocument xml = new XmlDocument();
            // Load throws on a missing file or malformed XML. Nothing here catches it, so the
            // exception reaches the caller.
            xml.Load(file);
            if (xml.DocumentElement != null && xml.DocumentElement.Name == RootNodeName)
            {
                ReadObject(xml.DocumentElement, settings, 0);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes any settings object under a root element of the given name, as the settings are.
        /// </summary>
        public static void SaveObjectToFile(string file, string rootName, object obj)
        {
            XmlDocument xml = new XmlDocument();
            xml.AppendChild(xml.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = xml.CreateElement(rootName);
            xml.AppendChild(root);
            WriteObject(root, obj, 0, new HashSet<object>(ReferenceEqualityComparer.Instance));
            string dir = Path.GetDirectoryName(file);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            xml.Save(file);
        }

        /// <summary>
        /// Fills a settings object from a file written by SaveObjectToFile.
        /// </summary>
        public static void ReadObjectFromFile(string file, object obj)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(file);
            // Unlike ReadSettingsFromFile, the root name is not checked, so the properties are
            // read from whatever root the file has.
            if (xml.DocumentElement != null)
            {
                ReadObject(xml.DocumentElement, obj, 0);
            }
        }

        /// <summary>
        /// Writes the object's properties into the element (for persisters of lists of objects).
        /// </summary>
        public static void WriteObjectTo(XmlElement node, object obj)
        {
            // The assembly-qualified name lets CreateObjectFrom find the type again. It also ties
            // the stored data to the type's assembly identity.
            node.SetAttribute(TypeAttrName, obj.GetType().AssemblyQualifiedName);
            WriteObject(node, obj, 0, new HashSet<object>(ReferenceEqualityComparer.Instance));
        }

        /// <summary>
        /// A new object of the type named in the element, filled from it; null when the type is
        /// not known.
        /// </summary>
        public static object CreateObjectFrom(XmlElement node)
        {
            // With throwOnError false, an unknown name gives null. The constructor check is needed
            // because Activator.CreateInstance needs a parameterless constructor here.
            Type type = Type.GetType(node.GetAttribute(TypeAttrName), false);
            if (type == null || !HasDefaultConstructor(type))
            {
                return null;
            }
            object obj = Activator.CreateInstance(type);
            ReadObject(node, obj, 0);
            return obj;
        }

        private const string TypeAttrName = "Type";

        #region Writing

        private static void WriteObject(XmlElement node, object obj, int depth, HashSet<object> visited)
        {
            if (obj == null || depth > MaxDepth || !visited.Add(obj))
            {
                return;
            }
            foreach (PropertyInfo prop in GetProperties(obj.GetType()))
            {
                object value;
                try
                {
                    // Reflection wraps an exception thrown by the getter in
                    // TargetInvocationException.
                    value = prop.GetValue(obj, null);
                }
                catch (TargetInvocationException)
                {
                    // A property that cannot be read in the current state holds nothing to store.
                    continue;
                }
                WriteValue(node, prop.Name, value, depth, visited);
            }
            Type entryType;
            // Such a collection's entries are copied into a List of the entry type, so WriteValue
            // writes them as an ordinary Items list.
            if (GetAddItem(obj.GetType(), out entryType) != null)
            {
                IList entries = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(entryType));
                foreach (object entry in (IEnumerable)obj)
                {
                    entries.Add(entry);
                }
                WriteValue(node, ItemsNodeName, entries, depth, visited);
            }
            // Removing the object when leaving it makes the set track only the path. An object
            // reached through two properties is therefore written under both.
            visited.Remove(obj);
        }

        private static void WriteValue(XmlElement node, string name, object value, int depth, HashSet<object> visited)
        {
            // Null writes nothing. Reading leaves missing attributes and elements untouched, so a
            // null property keeps its current value on load instead of becoming null.
            if (value == null)
            {
                return;
            }
            Type type = value.GetType();
            if (IsSimple(type))
            {
                node.SetAttribute(name, ToText(value));
                return;
            }
            IList list = value as IList;
            if (list != null)
            {
                // GetItemType looks only for IList<T>, so a non-generic list yields null and is
                // not written at all.
                Type itemType = GetItemType(list.GetType());
                if (itemType == null || !(IsSimple(itemType) || IsPersistableObject(itemType)))
                {
                    return;
                }
                XmlElement listNode = AppendElement(node, name);
                foreach (object item in list)
                {
                    XmlElement itemNode = AppendElement(listNode, ItemNodeName);
                    // A null entry still gets an empty Item. Read back as a list of objects it
                    // becomes a new default instance, while for simple entries it is skipped,
                    // because it has no Value.
                    if (item == null)
                    {
                        continue;
                    }
                    if (IsSimple(item.GetType()))
                    {
                        itemNode.SetAttribute(ValueAttrName, ToText(item));
                    }
                    else
                    {
                        // List entries get no Type attribute, so a derived entry is read back as
                        // the list's declared item type.
                        WriteObject(itemNode, item, depth + 1, visited);
                    }
                }
                return;
            }
            // This test comes before IsPersistableObject, so a shape class of this program is
            // still written by ShapePersister.
            IShape shape = value as IShape;
            if (shape != null)
            {
                // A shape (a custom stamp's) is kept as shape files keep it: its own Type
                // attribute names its kind, which the class name would collide with.
                ShapePersister.SaveShape(AppendElement(node, name), shape);
                return;
            }
            if (IsPersistableObject(type))
            {
                XmlElement child = AppendElement(node, name);
                // ReadObject uses this attribute to pick the concrete type for interface or
                // abstract properties.
                child.SetAttribute(TypeAttrName, type.AssemblyQualifiedName);
                WriteObject(child, value, depth + 1, visited);
            }
        }

        private static XmlElement AppendElement(XmlElement parent, string name)
        {
            XmlElement child = parent.OwnerDocument.CreateElement(name);
            parent.AppendChild(child);
            return child;
        }

        #endregion

        #region Reading

        /// <summary>
        /// No visited set is needed here, because reading is driven by the finite XML rather than
        /// by object references.
        /// </summary>
        private static void ReadObject(XmlElement node, object obj, int depth)
        {
            if (obj == null || depth > MaxDepth)
            {
                return;
            }
            foreach (PropertyInfo prop in GetProperties(obj.GetType()))
            {
                Type type = prop.PropertyType;
                if (IsSimple(type))
                {
                    // A read-only simple property is skipped, and so is a property whose attribute
                    // is absent.
                    if (prop.CanWrite && node.HasAttribute(prop.Name))
                    {
                        object value;
                        // Text that does not parse leaves the current value in place.
                        if (TryFromText(node.GetAttribute(prop.Name), type, out value))
                        {
                            SetValue(prop, obj, value);
                        }
                    }
                    continue;
                }
                // The indexer returns the first child element with that name, or null.
                XmlElement child = node[prop.Name];
                if (child == null)
                {
                    continue;
                }
                object current;
                try
                {
                    current = prop.GetValue(obj, null);
                }
                catch (TargetInvocationException)
                {
                    continue;
                }
                // A writable, growable list is filled in place. Otherwise a new one is made when
                // there is a setter and a parameterless constructor. Arrays are fixed-size and
                // have no such constructor, so this path leaves them as they are.
                if (typeof(IList).IsAssignableFrom(type))
                {
                    IList list = current as IList;
                    if (list == null || list.IsReadOnly || list.IsFixedSize)
                    {
                        if (!prop.CanWrite || !HasDefaultConstructor(type))
                        {
                            continue;
                        }
                        list = (IList)Activator.CreateInstance(type);
                        SetValue(prop, obj, list);
                    }
                    ReadList(child, list, depth);
                    continue;
                }
                if (typeof(IShape).IsAssignableFrom(type))
                {
                    if (prop.CanWrite)
                    {
                        SetValue(prop, obj, ShapePersister.ReadShape(child));
                    }
                    continue;
                }
                if (type.IsInterface || type.IsAbstract)
                {
                    // The element names the type that was stored; a new one is made when the
                    // current object is of another type.
                    Type stored = Type.GetType(child.GetAttribute(TypeAttrName), false);
                    if (stored == null || !type.IsAssignableFrom(stored) || !IsPersistableObject(stored))
                    {
                        continue;
                    }
                    // An object already of the stored type is reused, so references to it held
                    // elsewhere stay valid.
                    if ((current == null || current.GetType() != stored) && prop.CanWrite && HasDefaultConstructor(stored))
                    {
                        current = Activator.CreateInstance(stored);
                        SetValue(prop, obj, current);
                    }
                    ReadObject(child, current, depth + 1);
                    continue;
                }
                // Classes outside this program with no string converter, and structs without one,
                // are not read.
                if (!IsPersistableObject(type))
                {
                    continue;
                }
                if (current == null)
                {
                    // A null nested object is created only when it can be set and constructed.
                    // Otherwise its element is ignored.
                    if (!prop.CanWrite || !HasDefaultConstructor(type))
                    {
                        continue;
                    }
                    current = Activator.CreateInstance(type);
                    SetValue(prop, obj, current);
                }
                ReadObject(child, current, depth + 1);
            }
            Type entryType;
            MethodInfo addItem = GetAddItem(obj.GetType(), out entryType);
            XmlElement entriesNode = node[ItemsNodeName];
            // Without an Items element the collection keeps its entries. An empty Items element
            // empties it.
            if (addItem != null && entriesNode != null)
            {
                IList entries = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(entryType));
                // The entries are read into a temporary list first, so the collection is cleared
                // only after the file has been read.
                ReadList(entriesNode, entries, depth);
                // GetAddItem returns non-null only when a public parameterless Clear exists, so
                // this lookup finds it.
                obj.GetType().GetMethod("Clear", Type.EmptyTypes).Invoke(obj, null);
                foreach (object entry in entries)
                {
                    addItem.Invoke(obj, new object[] { entry });
                }
            }
        }

        private static void ReadList(XmlElement node, IList list, int depth)
        {
            Type itemType = GetItemType(list.GetType());
            if (itemType == null)
            {
                return;
            }
            // Entries are gathered before the list is touched, and the list then holds exactly
            // what parsed. For example, int Items "1", "abc" and "3" leave the list as 1 and 3.
            List<object> items = new List<object>();
            foreach (XmlNode itemNode in node.ChildNodes)
            {
                XmlElement element = itemNode as XmlElement;
                if (element == null || element.Name != ItemNodeName)
                {
                    continue;
                }
                if (IsSimple(itemType))
                {
                    object value;
                    if (element.HasAttribute(ValueAttrName) && TryFromText(element.GetAttribute(ValueAttrName), itemType, out value))
                    {
                        items.Add(value);
                    }
                }
                else if (HasDefaultConstructor(itemType))
                {
                    object item = Activator.CreateInstance(itemType);
                    ReadObject(element, item, depth + 1);
                    items.Add(item);
                }
            }
            list.Clear();
            foreach (object item in items)
            {
                list.Add(item);
            }
        }

        private static void SetValue(PropertyInfo prop, object obj, object value)
        {
            try
            {
                // A setter's exception arrives wrapped in TargetInvocationException. A type
                // mismatch instead throws ArgumentException, which is not caught here.
                prop.SetValue(obj, value, null);
            }
            catch (TargetInvocationException)
            {
                // The setter refused the stored value (out of range for this version); the
                // current value stays.
            }
        }

        #endregion

        #region Types and values

        private static IEnumerable<PropertyInfo> GetProperties(Type type)
        {
            foreach (PropertyInfo prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Indexers are left out. GetGetMethod demands a public getter, because CanRead is
                // also true for a property with a non-public getter.
                if (prop.CanRead && prop.GetIndexParameters().Length == 0 && prop.GetGetMethod() != null)
                {
                    yield return prop;
                }
            }
        }

        /// <summary>
        /// Values stored as text: numbers, text, enumerations and types whose converter turns
        /// them into text and back (colours, sizes, points, fonts ...).
        /// </summary>
        private static bool IsSimple(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(Guid) || type == typeof(TimeSpan))
            {
                return true;
            }
            // Lists, interfaces and abstract types are ruled out before any converter is looked
            // up.
            if (typeof(IList).IsAssignableFrom(type) || type.IsInterface || type.IsAbstract)
            {
                return false;
            }
            TypeConverter converter = TypeDescriptor.GetConverter(type);
            // The base TypeConverter converts almost nothing useful. Types with collection or
            // expandable converters are kept as objects, so they are written as elements.
            return converter != null && converter.GetType() != typeof(TypeConverter)
                && !(converter is CollectionConverter) && !(converter is ExpandableObjectConverter)
                && converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string));
        }

        /// <summary>
        /// Settings objects: classes of this program that can be filled in place.
        /// </summary>
        private static bool IsPersistableObject(Type type)
        {
            // Only concrete classes in namespaces starting with valsaVia count, and delegates are
            // excluded.
            return type.IsClass && !type.IsAbstract && !typeof(Delegate).IsAssignableFrom(type)
                && type.Namespace != null && type.Namespace.StartsWith("valsaVia", StringComparison.Ordinal);
        }

        private static bool HasDefaultConstructor(Type type)
        {
            return type.GetConstructor(Type.EmptyTypes) != null;
        }

        /// <summary>
        /// Lists of this program that are no IList (paper sizes, display sizes, length units,
        /// external programs, hotkeys, line styles) keep their entries as an Items list: they are
        /// enumerated when written and given back through Clear and AddItem when read. Null for
        /// other types, and for those whose entries an Items property already keeps.
        /// </summary>
        private static MethodInfo GetAddItem(Type type, out Type itemType)
        {
            itemType = GetItemType(type, typeof(IEnumerable<>));
            // IList types go through the list path, and a type with an Items property already
            // stores its entries through that property. Without a Clear method the entries could
            // not be replaced.
            if (itemType == null || typeof(IList).IsAssignableFrom(type) || type.GetProperty(ItemsNodeName) != null
                || type.GetMethod("Clear", Type.EmptyTypes) == null)
            {
                return null;
            }
            // The method must take exactly the entry type. Otherwise this is null and the
            // collection's entries are neither written nor read.
            return type.GetMethod("AddItem", new Type[] { itemType });
        }

        private static Type GetItemType(Type listType, Type genericList = null)
        {
            foreach (Type i in listType.GetInterfaces())
            {
                // The first matching interface wins, so a type with two such interfaces uses
                // whichever GetInterfaces returns first.
                if (i.IsGenericType && i.GetGenericTypeDefinition() == (genericList ?? typeof(IList<>)))
                {
                    return i.GetGenericArguments()[0];
                }
            }
            return null;
        }

        private static string ToText(object value)
        {
            Type type = value.GetType();
            if (type.IsEnum)
            {
                // Enums are stored by name, and flag combinations come out comma-joined, which
                // Enum.Parse reads back.
                return value.ToString();
            }
            IConvertible convertible = value as IConvertible;
            // DateTime is IConvertible but is kept apart so it gets the round-trip "o" format.
            // Invariant culture makes 1.5 always "1.5" whatever the user's locale.
            if (convertible != null && !(value is DateTime))
            {
                return convertible.ToString(CultureInfo.InvariantCulture);
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            }
            // Other simple types, such as colours and sizes, go through their converter's
            // invariant text.
            return TypeDescriptor.GetConverter(type).ConvertToInvariantString(value);
        }

        private static bool TryFromText(string text, Type type, out object value)
        {
            value = null;
            try
            {
                if (type.IsEnum)
                {
                    // Enum.Parse is case-sensitive, and an unknown name throws ArgumentException,
                    // which makes the result false.
                    value = Enum.Parse(type, text);
                }
                else if (type == typeof(DateTime))
                {
                    value = DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                }
                else if (typeof(IConvertible).IsAssignableFrom(type))
                {
                    // String is IConvertible too, so text comes back unchanged.
                    value = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                }
                else
                {
                    value = TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
                }
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
            catch (NotSupportedException)
            {
                return false;
            }
        }

        /// <summary>
        /// Compares objects by reference, to notice an object met again while writing.
        /// </summary>
        private sealed class ReferenceEqualityComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceEqualityComparer Instance = new ReferenceEqualityComparer();

            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                // This hash ignores any overridden GetHashCode, which matches the ReferenceEquals
                // comparison above.
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }

        #endregion
    }
}
