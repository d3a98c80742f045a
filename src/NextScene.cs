using UnityEngine;

public class NextScene : MonoBehaviour
{
	
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{


        // GetKeyDown is true only on the frame the key is pressed, so each press of a bracket
        // steps one build index.
        if (Input.GetKeyDown(KeyCode.LeftBracket) && Application.loadedLevel > 0)
        {
            print("<");
            Application.LoadLevel(Application.loadedLevel - 1);
            return;
        }

        if (Input.GetKeyDown(KeyCode.RightBracket))
        {
            print(">");
            Application.LoadLevel(Application.loadedLevel + 1);
        }

    }
}
