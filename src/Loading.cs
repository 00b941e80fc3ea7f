using UnityEngine;

public class Loading : MonoBehaviour
{
    // Set while a scene load is under way: MainMenu clears it at Start and sets it before loading
    // the next scene.
    public static bool Loading1;
}
