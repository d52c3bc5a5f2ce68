using UnityEngine;
using System;

class GarbageCollectorManager : MonoBehaviour
{
    
    public int frameFreq = 30;

    // Update is called once per frame
    void Update()
    {
        if (Time.frameCount % frameFreq == 0)
        {
            System.GC.Collect();
        }
    }
}
