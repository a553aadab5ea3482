using UnityEngine;
using System.IO;
using System.Xml;

public class XMLResourcesController : MonoBehaviour {
	public enum XMLSrructType
	{
		diyStruct
	}

	// Loads an XML file shipped with the game's data.
	internal XmlDocument GetXMLDocumentByType(string fileName, XMLSrructType type)
	{
		XmlDocument m_xmlDocument = new XmlDocument ();
		m_xmlDocument.Load(Path.Combine(Application.streamingAssetsPath, fileName));
		return m_xmlDocument;
	}

	// Null when no prefab has that name.
	internal GameObject GetPrefabResourceByName(string prefabName)
	{
		return Resources.Load<GameObject> (prefabName);
	}
}
