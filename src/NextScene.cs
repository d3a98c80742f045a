using UnityEngine;

public class NextScene : MonoBehaviour
{
	
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{


        // GetKey is true on every frame the key is held, so holding a bracket steps one build
        // index per frame.
        if (Input.GetKey(KeyCode.LeftBracket))
        {
            print("<");
            Application.LoadLevel(Application.loadedLevel - 1);
            return;
        }

        if (Input.GetKey(KeyCode.RightBracket))
        {
            print(">");
            Application.LoadLevel(Application.loadedLevel + 1);
        }

    }
}
