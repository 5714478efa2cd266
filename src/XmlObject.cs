/*
 * Base class that gives derived types static helpers for pulling elements and text out of parsed
 * XML. The element and document lookups that use GetElementsByTagName search descendants at any
 * depth and return the first match in document order, or null when there is none.
 */
using System.Xml;
using Mobster.Utilities;

namespace Mobster
{
	public class XmlObject
	{
		public XmlObject()
		{
		}

		protected static XmlElement GetChild(XmlElement element, string name)
		{
			XmlNodeList list = element.GetElementsByTagName(name);
			// A nested element with the same name wins over a later direct child if it comes first
			// in document order.
			return list.Count>0 ? list[0] as XmlElement : null;
		}

		protected static XmlElement GetChild(XmlDocument doc, string name)
		{
			XmlNodeList list = doc.GetElementsByTagName(name);
			return list.Count>0 ? list[0] as XmlElement : null;
		}

		protected static string GetChildValue(XmlElement element, string name)
		{
			XmlElement child = GetChild(element, name);
			// Returns null for a missing element and an empty string for an element with no text,
			// so callers can tell the two apart.
			return child==null ? null : child.InnerText;
		}
		
		/// <summary>
		/// Reads only direct children of the root, so a track's value never stands in for the
		/// document's own.
		/// </summary>
		protected static string GetChildValue(XmlDocument doc, string name)
		{
			// Needs a document with a root element; the indexer returns the first direct child
			// element with this name.
			XmlElement child = doc.DocumentElement[name];
			return child==null ? null : child.InnerText;
		}

		protected static XmlNodeList GetChildren(XmlElement element, string name)
		{
			return element.GetElementsByTagName(name);
		}

		protected static XmlNodeList GetChildren(XmlDocument doc, string name)
		{
			return doc.GetElementsByTagName(name);
		}
	}
}
