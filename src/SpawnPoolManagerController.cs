/*
 * Builds one PoolManager SpawnPool from an XML inventory and hands out and takes back pooled
 * instances by prefab name. Initialization must run first: it reads each "item" element of the XML
 * into a SpawnPoolObjectStruct, sizes the PrefabPool array to match, then adds a SpawnPool
 * component. Each struct then becomes a PrefabPool whose prefab is looked up by name, and that
 * pool is registered and created on the SpawnPool. The spawn and despawn methods all go through
 * that single SpawnPool, so they only work after initialization.
 */
using UnityEngine;
using System.Xml;
using PathologicalGames;


public class SpawnPoolManagerController : MonoBehaviour {
	
	internal MainController m_mainController;
	protected SpawnPool m_mainSpawnPoolManager;

	protected XmlDocument m_SpawnPoolManagerXMLDocument;
	protected SpawnPoolObjectStruct[] m_spawnPoolObjectStructArray;
	
	protected PrefabPool[] m_prefabPoolArray;

	#region ini
	internal void Initialization(MainController mainController)
	{
		m_mainController = mainController;
		// The XML is read first because the PrefabPool array below is sized from the number of
		// entries it yields, and IniMainSpawnPoolManager indexes both arrays with the same index.
		m_spawnPoolObjectStructArray = IniSpawnPoolXML ();
		m_prefabPoolArray = new PrefabPool[m_spawnPoolObjectStructArray.Length];
		IniMainSpawnPoolManager ();
	}
	internal SpawnPoolObjectStruct[] IniSpawnPoolXML()
	{
		// The XML document is fetched through the main controller, so m_mainController must
		// already be set.
		m_SpawnPoolManagerXMLDocument = m_mainController.XMLResourcesControllerMemory.GetXMLDocumentByType("SpawnPoolManagerInventory.xml",XMLResourcesController.XMLSrructType.diyStruct);		
		XmlNode rootNode = m_SpawnPoolManagerXMLDocument.SelectSingleNode("resources");
		XmlNode resourceFileNode =rootNode.SelectSingleNode ("ResourceFile");
		XmlNodeList spawnPoolXmlNodeList =resourceFileNode.SelectNodes ("item");

		m_spawnPoolObjectStructArray = new SpawnPoolObjectStruct[spawnPoolXmlNodeList.Count];
		XmlElement m_tempItemXmlElement = null;
		
		for (int i = 0; i < spawnPoolXmlNodeList.Count; i++)
		{
			// The struct is a value type, so this is a copy; it is filled in and written back to
			// the array at the end of the loop body.
			SpawnPoolObjectStruct m_tempSpawnPoolObjectStruct = m_spawnPoolObjectStructArray[i];
			m_tempItemXmlElement =(XmlElement) spawnPoolXmlNodeList[i];
			m_tempSpawnPoolObjectStruct.m_spawnPoolObjectName = m_tempItemXmlElement.GetAttribute("name");
			m_tempSpawnPoolObjectStruct.m_spawnPoolObjectParentXML = m_tempItemXmlElement.GetAttribute("parentXML");
			// int.Parse and bool.Parse throw if an attribute is not a valid number or
			// "true"/"false", which stops initialization.
			m_tempSpawnPoolObjectStruct.m_preloadAmount = int.Parse(m_tempItemXmlElement.GetAttribute("preloadAmount"));
			m_tempSpawnPoolObjectStruct.m_limitInstances = bool.Parse(m_tempItemXmlElement.GetAttribute("limitInstances"));
			m_tempSpawnPoolObjectStruct.m_limitFIFO = bool.Parse(m_tempItemXmlElement.GetAttribute("limitFIFO"));
			m_tempSpawnPoolObjectStruct.limitAmount = int.Parse(m_tempItemXmlElement.GetAttribute("limitAmount"));
			m_tempSpawnPoolObjectStruct.m_cullDespawned = bool.Parse(m_tempItemXmlElement.GetAttribute("cullDespawned"));
			m_tempSpawnPoolObjectStruct.m_cullAbove = int.Parse(m_tempItemXmlElement.GetAttribute("cullAbove"));
			m_tempSpawnPoolObjectStruct.m_cullDelay = int.Parse(m_tempItemXmlElement.GetAttribute("cullDelay"));
			m_tempSpawnPoolObjectStruct.m_cullMaxPerPass = int.Parse(m_tempItemXmlElement.GetAttribute("cullMaxPerPass"));
			m_spawnPoolObjectStructArray[i] = m_tempSpawnPoolObjectStruct;
		}
		return m_spawnPoolObjectStructArray;
	}
	
	protected void IniMainSpawnPoolManager()
	{
		// The SpawnPool is added as a component on this controller's own game object.
		m_mainSpawnPoolManager = gameObject.AddComponent<SpawnPool> ();
		IniSpawnPool ();
		CreateSpawnPool ();
	}

	protected void IniSpawnPool()
	{
		for(int i = 0;i<m_prefabPoolArray.Length;i++)
		{
			PrefabPool m_tempPrefabPool = new PrefabPool ();
			SpawnPoolObjectStruct m_tempObject = m_spawnPoolObjectStructArray[i];
			// The item's name attribute is the key used both to load the prefab and, later, to
			// spawn it by name.
			m_tempPrefabPool.prefabGO = m_mainController.XMLResourcesControllerMemory.GetPrefabResourceByName(m_tempObject.m_spawnPoolObjectName);
			if(m_tempPrefabPool.prefabGO == null)
			{
				Debug.LogError("缓存池配置表中的预制物找不到了： "+ m_tempObject.m_spawnPoolObjectName);
				return;
			}
			m_tempPrefabPool.prefab = m_tempPrefabPool.prefabGO.transform;
			m_tempPrefabPool.preloadAmount = m_tempObject.m_preloadAmount;
			m_tempPrefabPool.limitInstances = m_tempObject.m_limitInstances;
			m_tempPrefabPool.limitFIFO = m_tempObject.m_limitFIFO;
			m_tempPrefabPool.limitAmount = m_tempObject.limitAmount;
			m_tempPrefabPool.cullDespawned = m_tempObject.m_cullDespawned;
			m_tempPrefabPool.cullAbove = m_tempObject.m_cullAbove;
			m_tempPrefabPool.cullDelay =m_tempObject.m_cullDelay;
			m_tempPrefabPool.cullMaxPerPass = m_tempObject.m_cullMaxPerPass;
			m_prefabPoolArray[i] = m_tempPrefabPool;
			// Registering the options here is what lets CreateSpawnPool find them, so IniSpawnPool
			// must run before CreateSpawnPool.
			m_mainSpawnPoolManager._perPrefabPoolOptions.Add(m_prefabPoolArray[i]);
		}
	}   

	protected void CreateSpawnPool()
	{
		// One prefab pool is created for each options entry registered in IniSpawnPool, in the
		// same order.
		for(int i = 0;i<m_mainSpawnPoolManager._perPrefabPoolOptions.Count;i++)
		{
			m_mainSpawnPoolManager.CreatePrefabPool(m_mainSpawnPoolManager._perPrefabPoolOptions[i]);
		}
	}

	internal GameObject SpawnGameObjectByName(string objectName)
	{
		Transform m_spawnTransform = m_mainSpawnPoolManager.Spawn (objectName);
		return m_spawnTransform.gameObject;
	}

	internal AudioSource SpawnAudioSourceByName(string audioName)
	{
		Transform m_spawnTransform = m_mainSpawnPoolManager.Spawn (audioName);
		// GetComponent returns null if the spawned object has no AudioSource.
		return m_spawnTransform.gameObject.GetComponent<AudioSource>();
	}

	internal ParticleSystem SpawnParticleSystemByName(string particleName)
	{
		Transform m_spawnTransform = m_mainSpawnPoolManager.Spawn (particleName);
		return m_spawnTransform.gameObject.GetComponent<ParticleSystem>();
	}

	internal void DespawnObject(GameObject obj)
	{
		// Returns the instance to the pool, passing this controller's transform as the parent
		// argument.
		m_mainSpawnPoolManager.Despawn(obj.transform,gameObject.transform);
	}
	
	internal void DespawnAllObject()
	{
		m_mainSpawnPoolManager.DespawnAll();
	}


	/// <summary>
	/// Holds one XML item's pool settings; IniSpawnPool copies each field into the matching
	/// PrefabPool option.
	/// </summary>
	public struct SpawnPoolObjectStruct
	{
		public string m_spawnPoolObjectName;
		public string m_spawnPoolObjectParentXML;
		public int m_preloadAmount;
		public bool m_limitInstances;
		public bool m_limitFIFO;
		public int limitAmount;
		public bool m_cullDespawned;
		public int m_cullAbove;
		public int m_cullDelay;
		public int m_cullMaxPerPass;
	}
	#endregion
}
