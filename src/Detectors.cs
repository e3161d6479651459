using UnityEngine;

// Added to the player's car by MyGameManager.Start: each crash of the car pays through GiveScore, so equal
// crashes in a row make its combo.
public class Detectors : MonoBehaviour
{
    void OnCollisionEnter()
    {
        FindObjectOfType<MyGameManager>().GiveScore(50);
    }
}
