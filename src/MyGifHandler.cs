/*
 * Keeps a serializable list of gif strings, empty at the start, behind a static instance set in
 * Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class MyGifHandler : MonoBehaviour
{
    [System.Serializable]
    public class GifList
    {
        public List<string> allGifs = new List<string>();
    }

    public static MyGifHandler instance;
    public GifList Gifs = new GifList();

    void Awake()
    {
        instance = this;
    }
}
