/*
 * Every frame, enables TEXE in MainMode once spoop mode is on, its spawn chance is 6 or less and
 * notebooks reach RequiredToSpawn. In FreeRun, a chance above 6 keeps it disabled.
 */
using UnityEngine;

public class TEXEControllerScript : MonoBehaviour
{
	void Start()
	{

	}

	void Update()
	{
		if(CharacterController.TEXESpawnChance <= 6f)
        {
			if(gc.Gamemode == "MainMode")
            {
				if(gc.spoopMode == true)
                {
					if(gc.notebooks >= RequiredToSpawn && TEXE.activeSelf == false)
					{
						TEXE.SetActive(true);
					}
				}
            }
        }
        else if(CharacterController.TEXESpawnChance > 6f)
        {
			if(gc.Gamemode == "FreeRun")
            {
				TEXE.SetActive(false);
            }
        }
	}

	public GameObject TEXE;

	public GameControllerScript gc;

	public int RequiredToSpawn;

	public CharacterSpawnChanceScript CharacterController;
}
