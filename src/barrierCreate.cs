/*
 * Spawns obstacles on a timer between game start and game over or stop. GameStart starts the
 * Create coroutine, which picks one of nine prefabs at random. It instantiates that prefab under
 * parent at local position (1000, 660, -1), then waits six seconds before the next one. GameOver
 * and GameStop both stop it by name.
 */
using UnityEngine;
using System.Collections;

public class barrierCreate : MonoBehaviour
{
    public GameObject l1;
    public GameObject l2;
    public GameObject l3;
    public GameObject l4;
    public GameObject l5;
    public GameObject l6;
    public GameObject l7;
    public GameObject l8;
    public GameObject l9;

    public GameObject parent;

    int ran;

    // Use this for initialization
    void Start()
    {
        GameEventManager.GameStart += GameStart;
        GameEventManager.GameOver += GameOver;
        GameEventManager.GameStop += stop;
    }

    void OnDestroy()
    {
        GameEventManager.GameStart -= GameStart;
        GameEventManager.GameOver -= GameOver;
        GameEventManager.GameStop -= stop;
    }

    void GameStart()
    {
        // Stopping by name works because it is started by name. A second GameStart without a stop
        // would run two loops, and StopCoroutine by name ends both.
        StartCoroutine("Create");
    }

    void GameOver()
    {
        StopCoroutine("Create");
    }
    void stop()
    {
        StopCoroutine("Create");
    }
    IEnumerator Create()
    {
        while (true)
        {
            // Integer Random.Range excludes the maximum, so ran is 1 to 9 and every case of the
            // switch is reachable.
            ran = Random.Range(1, 10);

            GameObject temp = l1;

            switch (ran)
            {
                case 1:
                    temp = l1;
                    break;

                case 2:
                    temp = l2;
                    break;

                case 3:
                    temp = l3;
                    break;

                case 4:
                    temp = l4;
                    break;

                case 5:
                    temp = l5;
                    break;

                case 6:
                    temp = l6;
                    break;

                case 7:
                    temp = l7;
                    break;

                case 8:
                    temp = l8;
                    break;

                case 9:
                    temp = l9;
                    break;

            }


            // The first obstacle appears immediately because the wait comes after spawning.
            GameObject o = Instantiate(temp) as GameObject;

            o.transform.parent = parent.transform;
            o.transform.localPosition = new Vector3(1000, 660, -1);


            yield return new WaitForSeconds(6);

        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
