/*
 * When an object tagged "Player" enters this trigger, the trigger object's own name is stored as
 * the current area in CarsControl, PedsSpawner and CarsSpawner. Awake fills any reference left
 * empty in the inspector with the first one found in the scene.
 */
using UnityEngine;

public class CarsAmountTrigger : MonoBehaviour
{
    [SerializeField] CarsControl carsControl;
    [SerializeField] AI.Peds.PedsSpawner pedsSpawner;
    [SerializeField] AI.Cars.CarsSpawner carsSpawner;

    private void Awake()
    {
        FindObjectIfNull(ref carsControl);
        FindObjectIfNull(ref carsSpawner);
        FindObjectIfNull(ref pedsSpawner);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (carsControl != null)
            {
                // The GameObject name must equal an area string CarsControl compares, such as
                // "SilentArea", or the car counts keep their previous values.
                carsControl.CarsArea = gameObject.name;
            }

            if (pedsSpawner != null)
            {
                pedsSpawner.Area = gameObject.name;
            }

            if (carsSpawner != null)
            {
                carsSpawner.Area = gameObject.name;
            }
        }
    }

    /// <summary>
    /// If no object of type T is in the scene, the reference stays null, which is why
    /// OnTriggerEnter checks each one.
    /// </summary>
    void FindObjectIfNull<T>(ref T component) where T: Object
    {
        if (component == null)
        {
            component = FindObjectOfType<T>();
        }
    }
}
