/*
 * Turns arrow-key input into static flags for the head and leng objects and moves them 11 units
 * each frame while run is set. While Head.down is true, the keys move the head; otherwise up
 * lowers the leng and down raises it. Update checks the flags against the gap and position limits,
 * then moves and scales the stick.
 */
using UnityEngine;

public class Player : MonoBehaviour {

    public static bool run;
    public GameObject head;
    public GameObject leng;
    public GameObject stick;

    public static bool headUp;
    public static bool headDown;

    public static bool lengUp;
    public static bool lengDown;
    
    bool IsUpButtonDown;


    /// <summary>
    /// Applied once per frame without Time.deltaTime, so the move rate depends on frame rate.
    /// </summary>
    Vector3 speed = new Vector3(0, 11, 0);

    // Use this for initialization
    void Start()
    {
        GameEventManager.GameStart += GameStart;
        GameEventManager.GameOver += GameOver;
       
    }

    void OnDestroy()
    {
        GameEventManager.GameStart -= GameStart;
        GameEventManager.GameOver -= GameOver;
    }

    void GameStart()
    {
        // In local terms these start positions are 110 apart in y, the same figure as the minimum
        // gap Update keeps.
        head.transform.localPosition = new Vector3(-10, 10, 0);
        leng.transform.localPosition = new Vector3(0, -100, 0);
       
    }

    void GameOver()
    {

    }
    void upButtonDown()
    {
        // Remembered so that the head can resume rising once the leng is back at its lowest point.
        IsUpButtonDown = true;
        if (Head.down)
        {
            headUp = true;
        }
        else
        {
            lengDown = true;
        }
    }

    void upButtonUp()
    {
        IsUpButtonDown = false;
        headUp = false;
        headDown = false;
        lengUp = false;
        lengDown = false;
    }

    void downButtonDown()
    {
        if (Head.down)
        {
            headDown = true;
        }
        else
        {
            lengUp = true;
        }
    }

    void downButtonUp()
    {
        headUp = false;
        headDown = false;
        lengUp = false;
        lengDown = false;
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.S))
        {
            Time.timeScale = 0;
        }
        if (Input.GetKey(KeyCode.A))
        {
            Time.timeScale = 1;
        }
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            upButtonDown();
        }
        if (Input.GetKeyUp(KeyCode.UpArrow))
        {
            upButtonUp();
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            downButtonDown();
        }
        if (Input.GetKeyUp(KeyCode.DownArrow))
        {
            downButtonUp();
        }

        // A gap under 110 cancels the moves that would close it further.
        if (head.transform.position.y - leng.transform.position.y < 110)
        {
            lengUp = false;
            headDown = false;
        }
        // Local y -100 is the leng's lowest point. It stops there, and if up is still held, the
        // head takes over rising.
        if (leng.transform.localPosition.y <= -100)
        {
            lengDown = false;
            if (IsUpButtonDown)
            {
                headUp = true;
            }
        }
        if (leng.transform.localPosition.y > -100)
        {
            headUp = false;
        }
        if (head.transform.localPosition.y > 470)
        {
            headUp = false;
        }
        if (headUp && run)
        {
            head.transform.position = head.transform.position + speed;
        }
        if (headDown && run)
        {
            head.transform.position = head.transform.position - speed;
        }

        if (lengUp && run)
        {
            if (head.transform.position.y - leng.transform.position.y > 110)
            {
                leng.transform.position = leng.transform.position + speed;
            }
        }
        if (lengDown && run)
        {
            leng.transform.position = leng.transform.position - speed;
        }
        // Stick height follows the gap, so a gap of 200 gives a y scale of 1.
        stick.transform.localScale = new Vector3(1, 0.005f * (head.transform.position.y - leng.transform.position.y), 1);
    }
}
