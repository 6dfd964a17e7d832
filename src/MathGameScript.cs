/*
 * Only holds the game controller, Baldi and a stored player position.
 */
using UnityEngine;

public class MathGameScript : MonoBehaviour
{
    public GameControllerScript gc;
    public BaldiScript baldiScript;
    public Vector3 playerPosition;
}
