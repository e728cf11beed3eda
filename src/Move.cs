/*
 * Scrolls an object left while the shared static run flag is set, and destroys it once it passes x
 * -2000 or when die is set.
 */
using UnityEngine;

public class Move : MonoBehaviour {

    public static bool run;
    public static bool die;
    public float MoveSpeed;
    
	// Use this for initialization
	void Start () {
        MoveSpeed = 300;
	}
	
	// Update is called once per frame
	void Update () {
        if (run)
        {
            transform.Translate(Vector3.left *MoveSpeed* Time.deltaTime);
        }
        if (transform.position.x < -2000 || die)
        {
            Destroy(gameObject);
        }
        // Speed follows the score, so a score of 200 gives 350. A score of exactly 150 matches no
        // tier and keeps the previous speed.
        if (ButtonScript.scoreNum < 150)
        {
            MoveSpeed = 300;
        }
        if (ButtonScript.scoreNum > 150 && ButtonScript.scoreNum <= 250)
        {
            MoveSpeed = 350;
        }
        if (ButtonScript.scoreNum > 250)
        {
            MoveSpeed = 400;
        }
	}
}
