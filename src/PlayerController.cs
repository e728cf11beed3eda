/*
 * Moves the hero by dragging. While the first mouse button is held, each frame shifts the object
 * by how far the pointer moved in world space, and then clamps it inside four border transforms.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	//鼠标上一次的位置
	private Vector3 LastMousePostion = Vector3.zero;
	//主角速度
	public float HeroSpeed = 10;
	private bool isMouseDown;

	public Transform border_up;

	public Transform border_down;

	public Transform border_left;

	public Transform border_right;
	// Use this for initialization
	void Start () {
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
	}
	
	void GameOver()
	{
	}
	
	// Update is called once per frame
	void Update () {		
		if (Input.GetMouseButtonDown(0))
		{
            isMouseDown = true;
		}
		
		if (Input.GetMouseButtonUp(0))
		{		
			isMouseDown = false;
			LastMousePostion = Vector3.zero;			 
		} 
		if(isMouseDown)
		{
			// Vector3.zero stands for no previous point, so the first frame of a drag only records
			// the pointer and the hero does not jump to it.
			if (LastMousePostion != Vector3.zero )
			{
				Vector3 delta = Camera.main.ScreenToWorldPoint(Input.mousePosition)-LastMousePostion;
				this.transform.position = delta +this.transform.position;
			}
			
			LastMousePostion = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}

		CheckPosition ();
	}
	
	/// <summary>
	/// Keeps a 10-unit margin inside each border; with border_left at x = -100 the hero stops at
	/// -90. It also sets z to 0.
	/// </summary>
	void CheckPosition(){
		Vector3 po = this.transform.position;
		float posx = po.x;
		float posy = po.y;
		//左
		if (posx <= border_left.transform.position.x + 10.0f) {
						
			posx = border_left.transform.position.x + 10.0f;
				}
		//右
		if (posx > border_right.transform.position.x - 10.0f){
						
			posx = border_right.transform.position.x - 10.0f;
				}
		//下
		if (posy < border_down.transform.position.y + 10.0f){
						
			posy = border_down.transform.position.y + 10.0f;
				}
		//上
		if (posy > border_up.transform.position.y - 10.0f){
						
			posy = border_up.transform.position.y - 10.0f;
				}

		this.transform.position = new Vector3(posx,posy,0);
	}
}
