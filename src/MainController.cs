/*
 * Base controller whose only state is the XML resource controller reference.
 */
using UnityEngine;

public class MainController : MonoBehaviour {
	public XMLResourcesController XMLResourcesControllerMemory;
}
