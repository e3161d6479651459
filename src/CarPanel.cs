/*
 * Holds car info texts and each frame makes the name text best-fit up to size 43.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarPanel : MonoBehaviour {

    public Text CarName;
    public Text CarPower;
    public Text CarSpeed;
    public Text CarBreaking;
    public GameObject CarNote;

	void Update () {
        CarName.resizeTextForBestFit = true;
        CarName.resizeTextMaxSize = 43;
    }
}
