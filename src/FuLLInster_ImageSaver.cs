using UnityEngine;

public class FuLLInster_ImageSaver : MonoBehaviour
{
    public static FuLLInster_ImageSaver instance;
    // True once a full-screen image is saved.
    public bool is_firstAvailable;

    void Awake()
    {
        instance = this;
    }
}
