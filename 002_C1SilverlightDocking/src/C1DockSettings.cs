/*
 * Converts a dock control's tree of groups, tab controls and tab items into an XML tree and
 * rebuilds such a tree from XML, keeping for each node a pair that links the object to its
 * element. Save walks the control's Items recursively and writes one element per item, with
 * attributes only for properties that hold a local value. Load walks the child elements, creates
 * new objects, sets their properties from the attributes and adds them to the given item
 * collections. The property list for each type is declared once in the Attributes overloads, and
 * that single list drives both AttributeWriter and AttributeReader.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using C1.Silverlight.Collections;

namespace C1.Silverlight.Docking
{
    /// <summary>
    /// This class stores layout info about <see cref="C1DockControl"/>.
    /// </summary>
    public class C1DockSettings
    {
        /// <summary>
        /// Backing store for Items; only Save and Load fill it, and the dock control's own entry
        /// always comes first.
        /// </summary>
        private readonly List<DockSettingsItem> _items = new List<DockSettingsItem>();

        /// <summary>
        /// Instances are created only through Save and Load, so Root and the root entry are always
        /// set.
        /// </summary>
        private C1DockSettings()
        {
            Items = new ReadOnlyCollection<DockSettingsItem>(_items);
        }

        /// <summary>
        /// Gets a sequence of docking settings items extracted from the dock control.
        /// </summary>
        public ReadOnlyCollection<DockSettingsItem> Items { get; private set; }

        /// <summary>
        /// Gets the node that represents the root of dock settings XML tree.
        /// </summary>
        public XElement Root { get; private set; }
        
        //--------------------------------------------------------------------
        #region XML

        const string XElementName_DockControl = "dockControl";
        const string XElementName_DockGroup = "dockGroup";
        const string XElementName_DockTabControl = "dockTabControl";
        const string XElementName_DockTabItem = "dockTabItem";

        // Serializes the specified dock control and returns an instance of C1DockSettings containing collected layout info.
        internal static C1DockSettings Save(C1DockControl dockControl)
        {
            var result = new C1DockSettings();
            result.Root = new XElement(XElementName_DockControl);
            result._items.Add(new DockSettingsItem { Object = dockControl, Element = result.Root });

            // Children are written under the root element; each item's entry is appended after the
            // entries of its descendants.
            result.SaveItems(dockControl.Items, result.Root);
            return result;
        }

        /// <summary>
        /// Any item that is neither a group nor a tab control is cast to C1DockTabItem, so an item
        /// of another type throws InvalidCastException.
        /// </summary>
        void SaveItems(ItemCollection items, XElement parent)
        {
            foreach (object item in items)
            {
                XElement elem;
                if (item is C1DockGroup)
                {
                    var group = (C1DockGroup)item;
                    elem = new XElement(XElementName_DockGroup);
                    // Writes the group's attributes before its children, so attributes come first
                    // and nested elements follow.
                    Attributes(new AttributeWriter<C1DockGroup>() { elem = elem, obj = group });
                    SaveItems(group.Items, elem);
                }
                else if (item is C1DockTabControl)
                {
                    var tabControl = (C1DockTabControl)item;
                    elem = new XElement(XElementName_DockTabControl);
                    Attributes(new AttributeWriter<C1DockTabControl>() { elem = elem, obj = tabControl });
                    SaveItems(tabControl.Items, elem);
                }
                else
                {
                    var tabItem = (C1DockTabItem)item;
                    elem = new XElement(XElementName_DockTabItem);
                    Attributes(new AttributeWriter<C1DockTabItem>() { elem = elem, obj = tabItem });
                }

                // The element is added to its parent only after its whole subtree is built, but
                // sibling order matches the order in the item collection.
                _items.Add(new DockSettingsItem { Object = item, Element = elem });
                parent.Add(elem);
            }
        }

        // Deserializes the specified dock control and returns an instance of C1DockSettings containing restored layout info.
        // Note that the specified dock control may content some items.
        internal static C1DockSettings Load(C1DockControl dockControl, XElement elem)
        {
            // The root element must be named dockControl, the same name Save gives it.
            Trace.Assert(elem.Name.LocalName == XElementName_DockControl);
            var result = new C1DockSettings();
            result.Root = elem;
            result._items.Add(new DockSettingsItem { Object = dockControl, Element = result.Root });
            // New items are appended after any items already in the collection; nothing is
            // removed.
            result.LoadItems(dockControl.Items, elem);
            return result;
        }

        void LoadItems(ItemCollection items, XElement parent)
        {
            // Elements with any other name are skipped by the continue below, together with their
            // whole subtree.
            foreach (var elem in parent.Elements())
            {
                object item;
                if (elem.Name.LocalName == XElementName_DockGroup)
                {
                    C1DockGroup group;
                    item = (group = new C1DockGroup());
                    Attributes(new AttributeReader<C1DockGroup>() { elem = elem, obj = group });
                    // The group's children are loaded before the group itself is added to the
                    // collection and to the entry list.
                    LoadItems(group.Items, elem);
                }
                else if (elem.Name.LocalName == XElementName_DockTabControl)
                {
                    C1DockTabControl tabControl;
                    item = (tabControl = new C1DockTabControl());
                    Attributes(new AttributeReader<C1DockTabControl>() { elem = elem, obj = tabControl });
                    LoadItems(tabControl.Items, elem);
                }
                else if (elem.Name.LocalName == XElementName_DockTabItem)
                {
                    C1DockTabItem tabItem;
                    item = (tabItem = new C1DockTabItem());
                    Attributes(new AttributeReader<C1DockTabItem>() { elem = elem, obj = tabItem });
                }
                else continue;

                // Adding to the live collection happens after the properties are set, so the item
                // enters the control already configured.
                items.Add(item);
                _items.Add(new DockSettingsItem { Object = item, Element = elem });
            }
        }

        /// <summary>
        /// This one list serves both saving and restoring; a property added here must have a public
        /// static field named with the property name plus "Property", and is restored only if its
        /// type is an enum, int, double or bool.
        /// </summary>
        static void Attributes(AttributeDeclarer<C1DockTabControl> d)
        {
            d.Declare(x => x.CanUserDock);
            d.Declare(x => x.CanUserFloat);
            d.Declare(x => x.CanUserHide);
            d.Declare(x => x.CanUserReorder);
            d.Declare(x => x.CanUserSlide);
            d.Declare(x => x.Dock);
            d.Declare(x => x.DockHeight);
            d.Declare(x => x.DockMinHeight);
            d.Declare(x => x.DockMinWidth);
            d.Declare(x => x.DockMode);
            d.Declare(x => x.DockWidth);
            d.Declare(x => x.HorizontalFill);
            d.Declare(x => x.SelectedIndex);
            d.Declare(x => x.ShowHeader);
            d.Declare(x => x.ShowMenu);
            d.Declare(x => x.ShowSingleTab);
            d.Declare(x => x.TabItemClose);
            d.Declare(x => x.TabItemShape);
            d.Declare(x => x.TabStripHorizontalAlignment);
            d.Declare(x => x.TabStripMenuVisibility);
            d.Declare(x => x.TabStripOverlapDirection);
            d.Declare(x => x.TabStripOverlap);
            d.Declare(x => x.TabStripPlacement);
            d.Declare(x => x.TabStripVerticalAlignment);
            d.Declare(x => x.VerticalFill);
        }

        static void Attributes(AttributeDeclarer<C1DockGroup> d)
        {
            d.Declare(x => x.Dock);
            d.Declare(x => x.DockMode);
        }

        static void Attributes(AttributeDeclarer<C1DockTabItem> d)
        {
            d.Declare(x => x.CanUserClose);
            d.Declare(x => x.IsSelectable);
            d.Declare(x => x.IsSelected);
        }

        /// <summary>
        /// Returns the final member name, e.g. x =&gt; x.DockWidth gives "DockWidth". A body that
        /// is neither a member access nor a conversion wrapping one throws InvalidCastException.
        /// </summary>
        static string GetMemberName<T, Y>(Expression<Func<T, Y>> expr)
        {
            // note: simplify lambda of following form: ".. => ..x.y.z ..": return ".z"
            // else simplify lambda of following form: ".. => (object)..x.y.z ..": return ".z"
            var body = expr.Body;
            var me = body as MemberExpression;
            if (me == null)
                me = (MemberExpression)((UnaryExpression)body).Operand;
            return me.Member.Name;
        }

        /// <summary>
        /// Callers set elem and obj before calling Declare; the same object-initializer pattern is
        /// used for writer and reader.
        /// </summary>
        abstract class AttributeDeclarer<TObj> where TObj : DependencyObject
        {
            public XElement elem;
            public TObj obj;
            
            // Declares the string representation of specified property if it has a value that differs from the inherited one.
            protected abstract void Declare(string propertyName, Type propertyType);
            
            /// <summary>
            /// TProp is inferred from the lambda, so the property's own type reaches the writer or
            /// reader without a cast.
            /// </summary>
            public void Declare<TProp>(Expression<Func<TObj, TProp>> expr)
            {
                var propname = GetMemberName(expr);
                Declare(propname, typeof(TProp));
            }
        }

        class AttributeWriter<TObj> : AttributeDeclarer<TObj> where TObj : DependencyObject
        {
            protected override void Declare(string propertyName, Type propertyType)
            {
                // FlattenHierarchy lets the static field be found when it is declared on a base
                // class; if no such field exists, GetField returns null and the call fails.
                var p = (DependencyProperty)typeof(TObj).GetField(propertyName+"Property", BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy).GetValue(null);
                // ReadLocalValue returns UnsetValue when no local value exists, so default or
                // inherited values produce no attribute.
                var v = obj.ReadLocalValue(p);
                if (v != DependencyProperty.UnsetValue)
                {
                    string value;
                    // Numbers and booleans use the invariant culture, so 0.5 is written as "0.5"
                    // in every culture; enums are written by name.
                    if (propertyType.IsEnum)
                        value = v.ToString();
                    else if (propertyType == typeof(int))
                        value = ((int)v).ToString(CultureInfo.InvariantCulture);
                    else if (propertyType == typeof(double))
                        value = ((double)v).ToString(CultureInfo.InvariantCulture);
                    else if (propertyType == typeof(bool))
                        value = ((bool)v).ToString(CultureInfo.InvariantCulture);
                    else
                        value = v.ToString();

                    // The attribute is named after the property, e.g. DockMode="Floating" for an
                    // enum value named Floating.
                    var attr = new XAttribute(propertyName, value);
                    elem.Add(attr);
                }
            }
        }

        class AttributeReader<TObj> : AttributeDeclarer<TObj> where TObj : DependencyObject
        {
            protected override void Declare(string propertyName, Type propertyType)
            {
                // A missing attribute leaves the newly created object's property untouched.
                var attr = elem.Attribute(propertyName);
                if (attr == null)
                    return;
                // The value is assigned through the public CLR property by reflection, not through
                // the dependency property field.
                var prop = obj.GetType().GetProperty(propertyName);
                object value;
                // Enum names are parsed ignoring case; types other than enum, int, double and bool
                // are skipped here even though the writer may have saved them.
                if (propertyType.IsEnum)
                    value = Enum.Parse(propertyType, attr.Value, true);
                else if (propertyType == typeof(int))
                    value = int.Parse(attr.Value, CultureInfo.InvariantCulture);
                else if (propertyType == typeof(double))
                    value = double.Parse(attr.Value, CultureInfo.InvariantCulture);
                else if (propertyType == typeof(bool))
                    value = bool.Parse(attr.Value);
                else
                    return;
                // Malformed text makes the parse above throw before this assignment, so no partial
                // value is set.
                prop.SetValue(obj, value, null);
            }
        }

        #endregion
    }

    /// <summary>
    /// This structure links an item (or a part of an item) from <see cref="C1DockControl"/>
    /// with the appropriate record in <see cref="C1DockSettings"/>.
    /// </summary>
    public struct DockSettingsItem
    {
        /// <summary>
        /// Gets the reference to an item from <see cref="C1DockControl"/>.
        /// </summary>
        public object Object { get; internal set; }

        /// <summary>
        /// Gets the element of XML representation which represents <see cref="C1DockControl"/>.
        /// </summary>
        public XElement Element { get; internal set; }
    }
}
