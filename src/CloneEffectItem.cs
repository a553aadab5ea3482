/*
 * Returns a pooled particle effect to the spawn pool once its particle system stops, or once it
 * has been alive for more than five seconds; OnEnable resets its state each time the pooled object
 * is reused.
 */
using UnityEngine;

public class CloneEffectItem : MonoBehaviour
{
    private ParticleSystem ps;
    private bool isDes;
    private float timer;

    private void OnEnable()
    {
        // Pooled objects are re-enabled rather than recreated, so the flag and timer must be
        // cleared here.
        isDes = false;
        timer = 0;
    }

    private void OnDisable()
    {

    }

    // Use this for initialization
    private void Start()
    {
        ps = gameObject.GetComponent<ParticleSystem>();

    }

    // Update is called once per frame
    void Update()
    {
        if (!isDes)
        {
            if (ps.isStopped)
            {
                isDes = true;
                BearMainController.s_bearMainController.SpawnPoolManagerControllerMemory.DespawnObject(gameObject);
            }
            timer += Time.deltaTime;
            // Forces despawn after five seconds.
            if (timer > 5 && ps.IsAlive())
            {
                BearMainController.s_bearMainController.SpawnPoolManagerControllerMemory.DespawnObject(gameObject);
            }

        }

    }
}
