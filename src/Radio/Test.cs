/*
 * Switches scenes from the keyboard: Q loads "RadioTest" and E loads "RadioTutorial", with both
 * keys checked each frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Radio
{
    public class Test : MonoBehaviour
    {
        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Q))
            {
                SceneManager.LoadScene("RadioTest");
            }
            if(Input.GetKeyDown(KeyCode.E))
            {
                SceneManager.LoadScene("RadioTutorial");
            }
        }
    }
}
