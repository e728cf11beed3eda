using UnityEngine;

/// <summary>
/// The scrolling background. It moves left while a run goes on, and steps back by one width
/// once it has scrolled that far, so that the background repeats.
/// </summary>
public class BGMove : MonoBehaviour {

    public static bool run;
    public float MoveSpeed;
    public float width;
    float startX;

	// Use this for initialization
	void Start () {
        startX = transform.localPosition.x;
	}
	
	// Update is called once per frame
	void Update () {
        if (run)
        {
            transform.Translate(Vector3.left * MoveSpeed * Time.deltaTime);
        }
        if (transform.localPosition.x <= startX - width)
        {
            transform.Translate(new Vector3(width, 0, 0));
        }
	}
}
