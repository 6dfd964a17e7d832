/*
 * Every frame, this activates the loading-screen object whose number equals the linked tip
 * script's TipChooser value. Only the values 1 to 18 have a matching object, so any other value
 * activates nothing. Objects are only switched on here, never off.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomLoadingImageScript : MonoBehaviour
{
    /// <summary>
    /// These are slots 1 to 18, picked by TipChooser. Any slot that a TipChooser value can reach
    /// must be assigned in the Inspector.
    /// </summary>
    public GameObject LoadingScreen1;
    public GameObject LoadingScreen2;
    public GameObject LoadingScreen3;
    public GameObject LoadingScreen4;
    public GameObject LoadingScreen5;
    public GameObject LoadingScreen6;
    public GameObject LoadingScreen7;
    public GameObject LoadingScreen8;
    public GameObject LoadingScreen9;
    public GameObject LoadingScreen10;
    public GameObject LoadingScreen11;
    public GameObject LoadingScreen12;
    public GameObject LoadingScreen13;
    public GameObject LoadingScreen14;
    public GameObject LoadingScreen15;
    public GameObject LoadingScreen16;
    public GameObject LoadingScreen17;
    public GameObject LoadingScreen18;

    /// <summary>
    /// This is read every frame, so it must be assigned before the first Update.
    /// </summary>
    public RandomTipTextScript tip;
    
    void Update()
    {
        {
			// For example, a TipChooser of 3 activates only LoadingScreen3. Activating an object
			// that is already active changes nothing.
			if (tip.TipChooser == 1)
				LoadingScreen1.SetActive(true);

			if (tip.TipChooser == 2)
				LoadingScreen2.SetActive(true);

			if (tip.TipChooser == 3)
				LoadingScreen3.SetActive(true); 
				
			if (tip.TipChooser == 4)
				LoadingScreen4.SetActive(true);

			if (tip.TipChooser == 5)
				LoadingScreen5.SetActive(true);

			if (tip.TipChooser == 6)
				LoadingScreen6.SetActive(true); 
				
			if (tip.TipChooser == 7)
				LoadingScreen7.SetActive(true);

			if (tip.TipChooser == 8)
				LoadingScreen8.SetActive(true);

			if (tip.TipChooser == 9)
				LoadingScreen9.SetActive(true); 
				
			if (tip.TipChooser == 10)
				LoadingScreen10.SetActive(true);

			if (tip.TipChooser == 11)
				LoadingScreen11.SetActive(true);

			if (tip.TipChooser == 12)
				LoadingScreen12.SetActive(true); 
				
			if (tip.TipChooser == 13)
				LoadingScreen13.SetActive(true);

			if (tip.TipChooser == 14)
				LoadingScreen14.SetActive(true);

			if (tip.TipChooser == 15)
				LoadingScreen15.SetActive(true); 
				
			if (tip.TipChooser == 16)
				LoadingScreen16.SetActive(true);

			if (tip.TipChooser == 17)
				LoadingScreen17.SetActive(true);

			if (tip.TipChooser == 18)
				LoadingScreen18.SetActive(true); 	
        }
    }
}
