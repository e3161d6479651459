using UnityEngine;

public class Splash : MonoBehaviour
{
    // 0: the lock images show and no reward video is asked for.
    public static int openNum;
}
