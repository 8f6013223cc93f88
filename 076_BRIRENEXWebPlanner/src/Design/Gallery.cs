using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Xml;

namespace BRIRENEX.WebPlanner.Design
{
	/// <summary>
	/// The style gallery of the designer: a folder of style files (name.xml), each holding the appearance
	/// properties of a planner under an element of the planner's name. The folder is the registry value
	/// "Gallery" of the planner's key, else the Gallery folder beside the planner's assembly.
	/// </summary>
	internal class Gallery
	{
		private readonly string _location;

		public Gallery()
		{
			string location = WebPlannerUtil.GetRegistryValue("Gallery");
			if (string.IsNullOrEmpty(location))
				location = Path.Combine(Path.GetDirectoryName(typeof(Gallery).Assembly.Location), "Gallery");
			_location = location;
		}

		/// <summary>The folder of the style files.</summary>
		public string Location
		{
			get { return _location; }
		}

		/// <summary>The names of the styles, sorted.</summary>
		public string[] Styles
		{
			get
			{
				if (!Directory.Exists(_location)) return new string[0];
				string[] files = Directory.GetFiles(_location, "*.xml");
				string[] names = new string[files.Length];
				for (int i = 0; i < files.Length; i++)
					names[i] = Path.GetFileNameWithoutExtension(files[i]);
				Array.Sort(names, StringComparer.OrdinalIgnoreCase);
				return names;
			}
		}

		/// <summary>Sets the properties the style holds under <paramref name="elementName"/> on the component.</summary>
		public void ApplyStyle(string name, string elementName, object component)
		{
			XmlDocument document = new XmlDocument();
			document.Load(Path.Combine(_location, name + ".xml"));
			XmlNode element = document.SelectSingleNode("/Gallery/" + elementName);
			if (element == null) return;

			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(component);
			foreach (XmlNode node in element.ChildNodes)
			{
				if (node.NodeType != XmlNodeType.Element) continue;
				PropertyDescriptor property = properties[node.Name];
				if (property == null || property.IsReadOnly) continue;
				property.SetValue(component, property.Converter.ConvertFromString(null, CultureInfo.InvariantCulture, node.InnerText));
			}
		}

		/// <summary>Writes the component's appearance properties (those kept as text) as a style.</summary>
		public void SaveStyle(string name, string elementName, object component)
		{
			Directory.CreateDirectory(_location);
			XmlDocument document = new XmlDocument();
			XmlElement root = document.CreateElement("Gallery");
			document.AppendChild(root);
			XmlElement element = document.CreateElement(elementName);
			root.AppendChild(element);

			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(component))
			{
				if (property.IsReadOnly || !property.IsBrowsable || property.Category != "Appearance") continue;
				TypeConverter converter = property.Converter;
				if (!converter.CanConvertTo(typeof(string)) || !converter.CanConvertFrom(typeof(string))) continue;
				XmlElement value = document.CreateElement(property.Name);
				value.InnerText = converter.ConvertToString(null, CultureInfo.InvariantCulture, property.GetValue(component));
				element.AppendChild(value);
			}
			document.Save(Path.Combine(_location, name + ".xml"));
		}
	}
}
