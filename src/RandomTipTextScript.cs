/*
 * Picks one of 18 loading-screen tips at Start and writes it into LoadingText on every Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomTipTextScript : MonoBehaviour
{
    public Text LoadingText;
    public float TipChooser;
    // Start is called before the first frame update
    void Start()
    {
        // Random.Range with int bounds excludes the maximum, so TipChooser gets a whole number
        // from 1 to 18, stored as a float. Whole numbers convert exactly, so the equality tests
        // below each match one value.
        TipChooser = Random.Range(1, 19);
    }

    // Update is called once per frame
    void Update()
    {
        // Every frame rewrites the same text, since Start sets TipChooser only once. Giving
        // TipChooser another value from 1 to 18 shows that tip on the next frame, and any other
        // value leaves the text as it is.
        if(TipChooser == 1){
            LoadingText.text = "Tip: Give baldi an apple and he'll chow down on it!";
        }
        else if(TipChooser == 2){
            LoadingText.text = "Tip: Frequently check on Phonty and wind him up. Or he'll emerge and hunt you down.";
        }
        else if(TipChooser == 3){
            LoadingText.text = "Tip: Don't Commit Sins Or Mr. Nice Guy Wont Be Nice...";
        }
        else if(TipChooser == 4){
            LoadingText.text = "Tip: Careful. Walking into Doug will cause him to clap, alerting Baldi.";
        }
        else if(TipChooser == 5){
            LoadingText.text = "Tip: Collect notebooks to prohibit Mr. Freeze from attacking";
        }
        else if(TipChooser == 6){
            LoadingText.text = "Tip: If you click on The Item Maker, he'll make you an item for you!";
        }
        else if(TipChooser == 7){
            LoadingText.text = "Tip: Don't know what the characters do or you don't know what a thing does? Check the loading screens!";
        }
        else if(TipChooser == 8){
            LoadingText.text = "Tip: T.EXE shows up at half the amount of notebooks collected!";
        }
        else if(TipChooser == 9){
            LoadingText.text = "Tip: Touching a golden box angers Jakc, so be cautious when you do so!";
        }
        else if(TipChooser == 10){
            LoadingText.text = "Tip: Giving the Tablet to Jakc when angered works like The Apple on Baldi!";
        }
        else if(TipChooser == 11){
            LoadingText.text = "Tip: Logan will sometimes pour water near Gotta Sweep to break him!";
        }
        else if(TipChooser == 12){
            LoadingText.text = "Tip: If you hear a BOO! somewhere, It's just Frank scaring the daylights out of you.";
        }
        else if(TipChooser == 13){
            LoadingText.text = "Tip: Playing with Playtime does not make Snippy Scissorson happy, and uses his sharp scissors to cut her jumprope!";
        }
        else if(TipChooser == 14){
            LoadingText.text = "Tip: Your map is gone? Wallace Garmen can come to save the day!";
        }
        else if(TipChooser == 15){
            LoadingText.text = "Tip: Throwing the Juice Bottle at Baldi causes him to stop, letting you run for some time!";
        }
        else if(TipChooser == 16){
            LoadingText.text = "Tip: Jasper guards the Super Faculty room, so don't enter when he's enabled!";
        }
        else if(TipChooser == 17){
            LoadingText.text = "Tip: Using the Pepper Spray on Jasper makes him stop guarding the Super Faculty Room.";
        }
        else if(TipChooser == 18){
            LoadingText.text = "Tip: The Super Faculty Room has very useful items, but beware of the alarm!";
        }
    }
}
