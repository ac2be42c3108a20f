/*
 * Loads a scene by build index from the number keys: 0 loads scene 0, and keys 9 down to 5 load
 * scenes 1 to 5.
 */
using UnityEngine;

public class ReloadLvl : MonoBehaviour {

    void Update()

    {

        // Because of the else-if chain, only the first matching key in a frame loads a scene.
        if (Input.GetKeyDown("0"))
        {

            Application.LoadLevel(0);

        }

        else if (Input.GetKeyDown("9"))
        {

            Application.LoadLevel(1);

        }

        else if (Input.GetKeyDown("8"))
        {

            Application.LoadLevel(2);

        }

        else if (Input.GetKeyDown("7"))
        {

            Application.LoadLevel(3);

        }

        else if (Input.GetKeyDown("6"))
        {

            Application.LoadLevel(4);

        }

        else if (Input.GetKeyDown("5"))
        {

            Application.LoadLevel(5);

        }


    }

}
