/*
 * Awake stores the static instance and adds the XML resource controller, then adds the spawn pool
 * controller and initializes it with this controller, which by then holds the XML controller.
 */
using UnityEngine;

// The game's main controller, the one the scene starts.
public class BearMainController : MainController {
	public static BearMainController s_bearMainController;
	public SpawnPoolManagerController SpawnPoolManagerControllerMemory;

	void Awake()
	{
		s_bearMainController = this;
		XMLResourcesControllerMemory = gameObject.AddComponent<XMLResourcesController> ();
		SpawnPoolManagerControllerMemory = gameObject.AddComponent<SpawnPoolManagerController> ();
		SpawnPoolManagerControllerMemory.Initialization(this);
	}
}
