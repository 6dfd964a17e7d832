/*
 * A pickup: when the object named TEXE enters its trigger without one attached, it attaches itself
 * through AttachDemonicDestablizer and is destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TheDemonicDestablizerScript : MonoBehaviour
{



	void Start()
	{
		
	}

	void Update()
	{
		
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.name == "TEXE" & TEXEScript.DemonicDestablizerAttached == false)
        {
			TEXEScript.AttachDemonicDestablizer();
			Destroy(gameObject);

		}
    }

	public TEXEScript TEXEScript;
}
