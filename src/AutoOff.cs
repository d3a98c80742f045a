using UnityEngine;

public class AutoOff : MonoBehaviour {
    // Automatically turns the GameObject off for dependencies
    void Awake()
    {
        // Turn off...
        gameObject.SetActive(false);
    }
}
