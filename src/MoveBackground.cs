/*
 * Scrolls the level by advancing the player along x at the shared scrollspeed and recycling five
 * background segments. Each segment that falls 15.5 units behind the player jumps 60 units ahead,
 * loses its children and gets a new level block prefab. The 22 prefabs are indexed 0 to 21 in
 * levelblocks; indices 0 to 2 form the pool used in menu mode and for every fifth block in a run.
 * Other scripts steer it through the static scrollspeed, run and pause fields, and outside menu
 * mode every seventh recycle also places a speed-up.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoveBackground : MonoBehaviour
{

    /// <summary>
    /// Shared across scripts: BlockTouch and MenuInGameControl change it, and Update reads it every
    /// frame.
    /// </summary>
    public static float scrollspeed = 5f;
    public Transform player;
    public Transform background1;
    public Transform background2;
    public Transform background3;
    public Transform background4;
    public Transform background5;
    public GameObject speedup;
    public static bool run;
    public static bool pause;
    public GameObject levelblock1;
    public GameObject levelblock2;
    public GameObject levelblock3;
    public GameObject levelblock4;
    public GameObject levelblock5;
    public GameObject levelblock6;
    public GameObject levelblock7;
    public GameObject levelblock8;
    public GameObject levelblock9;
    public GameObject levelblock10;
    public GameObject levelblock11;
    public GameObject levelblock12;
    public GameObject levelblock13;
    public GameObject levelblock14;
    public GameObject levelblock15;
    public GameObject levelblock16;
    public GameObject levelblock17;
    public GameObject levelblock18;
    public GameObject levelblock19;
    public GameObject levelblock20;
    public GameObject levelblock21;
    public GameObject levelblock22;
    /// <summary>
    /// Counts recycles outside menu mode; it is reset to 0 only when a speed-up is actually
    /// spawned.
    /// </summary>
    private int speedupCounter;
    /// <summary>
    /// Counts run-mode blocks so that every fifth one is drawn from indices 0 to 2.
    /// </summary>
    private int breathingCounter;

    private List<Transform> backgrounds = new List<Transform>();
    private List<GameObject> levelblocks = new List<GameObject>();

    /// <summary>
    /// Indices of the five most recent blocks, oldest first. A new index is accepted only if it
    /// matches none of them.
    /// </summary>
    private int[] lastFiveLevelparts = new int[5];


    void Start()
    {

        // Order matters: the positions here are the indices that InstantiateNewLevelblock and the
        // history array refer to.
        levelblocks.Add(levelblock1);
        levelblocks.Add(levelblock2);
        levelblocks.Add(levelblock3);
        levelblocks.Add(levelblock4);
        levelblocks.Add(levelblock5);
        levelblocks.Add(levelblock6);
        levelblocks.Add(levelblock7);
        levelblocks.Add(levelblock8);
        levelblocks.Add(levelblock9);
        levelblocks.Add(levelblock10);
        levelblocks.Add(levelblock11);
        levelblocks.Add(levelblock12);
        levelblocks.Add(levelblock13);
        levelblocks.Add(levelblock14);
        levelblocks.Add(levelblock15);
        levelblocks.Add(levelblock16);
        levelblocks.Add(levelblock17);
        levelblocks.Add(levelblock18);
        levelblocks.Add(levelblock19);
        levelblocks.Add(levelblock20);
        levelblocks.Add(levelblock21);
        levelblocks.Add(levelblock22);

        backgrounds.Add(background1);
        backgrounds.Add(background2);
        backgrounds.Add(background3);
        backgrounds.Add(background4);
        backgrounds.Add(background5);

        // The first five segments get the fixed pattern 0, 1, 2, 0, 1, which the history below
        // mirrors.
        InstantiateGameStartHack1(background1);
        InstantiateGameStartHack2(background2);
        InstantiateGameStartHack3(background3);
        InstantiateGameStartHack4(background4);
        InstantiateGameStartHack5(background5);
        

        lastFiveLevelparts[0] = 0;
        lastFiveLevelparts[1] = 1;
        lastFiveLevelparts[2] = 2;
        lastFiveLevelparts[3] = 0;
        lastFiveLevelparts[4] = 1;
    }

    private void InstantiateGameStartHack1(Transform background)
    {
        Vector3 pos = background.position;
        pos.z = 0;
        GameObject blockInstance = (GameObject)Instantiate(levelblocks[0], pos, background.transform.rotation);
        blockInstance.transform.parent = background.transform;
    }
    private void InstantiateGameStartHack2(Transform background)
    {
        Vector3 pos = background.position;
        pos.z = 0;
        GameObject blockInstance = (GameObject)Instantiate(levelblocks[1], pos, background.transform.rotation);
        blockInstance.transform.parent = background.transform;
    }
    private void InstantiateGameStartHack3(Transform background)
    {
        Vector3 pos = background.position;
        pos.z = 0;
        GameObject blockInstance = (GameObject)Instantiate(levelblocks[2], pos, background.transform.rotation);
        blockInstance.transform.parent = background.transform;
    }
    private void InstantiateGameStartHack4(Transform background)
    {
        Vector3 pos = background.position;
        pos.z = 0;
        GameObject blockInstance = (GameObject)Instantiate(levelblocks[0], pos, background.transform.rotation);
        blockInstance.transform.parent = background.transform;
    }
    private void InstantiateGameStartHack5(Transform background)
    {
        Vector3 pos = background.position;
        pos.z = 0;
        GameObject blockInstance = (GameObject)Instantiate(levelblocks[1], pos, background.transform.rotation);
        blockInstance.transform.parent = background.transform;
    }

    private void InstantiateNewLevelblock(Transform background)
    {
        if (MenuInGameControl.Instance.menuModeEnabled == true)
        {
            Vector3 pos = background.position;
            pos.z = 0;
            // Random.Range with int arguments excludes the upper bound, so this picks 0, 1 or 2
            // and leaves the history unchanged.
            GameObject blockInstance = (GameObject)Instantiate(levelblocks[Random.Range(0, 3)], pos, background.transform.rotation);
            blockInstance.transform.parent = background.transform;
        }
        else
        {
            breathingCounter++;

            int index = 0;
            int counter_check = 0;

            // Draws until an index differs from all five recent ones. At most five of the 22
            // indices are excluded, so a valid pick always exists.
            while (true)
            {
                counter_check = 0;
                // Only the first attempt after the fifth block is limited to 0 to 2, because the
                // counter is zeroed there; any retries draw from the full list.
                if (breathingCounter == 5)
                {
                    index = Random.Range(0, 3);
                    breathingCounter = 0;
                }
                else
                {
                    index = Random.Range(0, levelblocks.Count);
                }
                for (int i = 0; i < 5; i++)
                {
                    
                    if (lastFiveLevelparts[i] != index)
                    {
                        counter_check++;
                    }
                }
                if (counter_check == 5)
                {
                    // Shifts the history left and appends the accepted index, so [0,1,2,0,1] with
                    // 7 becomes [1,2,0,1,7].
                    for (int i = 0; i < 4; i++)
                    {
                        lastFiveLevelparts[i] = lastFiveLevelparts[i + 1];
                    }
                    lastFiveLevelparts[4] = index;
                    break;
                }
            }
            Vector3 pos = background.position;
            pos.z = 0;
            GameObject blockInstance = (GameObject)Instantiate(levelblocks[index], pos, background.transform.rotation);
            blockInstance.transform.parent = background.transform;
        }
    }

    void Update()
    {
        if (run == true)
        {
            Vector3 temp = player.position;
            temp.x = temp.x + (scrollspeed * Time.deltaTime);
            player.position = temp;

            foreach (Transform bg in backgrounds)
            {
                // Example: with the player at x = 20, a segment at x = 4 is recycled because 4.5 >
                // 4, and it moves to 64.
                if (temp.x - 15.5f > bg.position.x)
                {
                    Vector3 pos = bg.position;
                    pos.x += 60;
                    bg.position = pos;
                    // Removes the previous block, and anything else parented to the segment,
                    // before filling the segment again.
                    foreach (Transform child in bg)
                    {
                        Destroy(child.gameObject);
                    }
                    InstantiateNewLevelblock(bg);

                    if (MenuInGameControl.Instance.menuModeEnabled == false)
                    {
                        speedupCounter++;
                        if (speedupCounter == 7)
                        {
                            if (speedup != null)
                            {
                                // The speed-up keeps its prefab's y and z and takes the recycled
                                // segment's new x.
                                GameObject instance = (GameObject)Instantiate(speedup);
                                Vector3 pos2 = instance.transform.position;
                                pos2.x = bg.position.x;
                                instance.transform.position = pos2;
                                speedupCounter = 0;
                            }
                        }
                    }
                }

            }
        }
    }
}
