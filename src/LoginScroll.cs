/*
 * Arranges three card nodes in a ring and places the chosen one in the middle, reacting to
 * horizontal swipes. Start finds the children "scard0" to "scard2", links each node to its
 * previous and next neighbour with wraparound, hands each card's "Level" label to
 * LoginUIManager._ActorLevelS and sets _index to 1. initCardScale positions and scales the centred
 * card and its two neighbours. myPress measures swipe distance between press and release and
 * starts a repeating turn call for that direction. The static nodeCard and _index are shared
 * state, so Start must run before initCardScale.
 */
using UnityEngine;

public class LoginScroll : ButtonParent 
{
	/// <summary>
	/// Static, so every LoginScroll shares it; it stays null until Start runs, which is why
	/// initCard checks it.
	/// </summary>
	public static NodeObj[] nodeCard;

	private float startx;
	private float endx;

	/// <summary>
	/// Slot in nodeCard of the centred card.
	/// </summary>
	public static int _index;
	private int _tick;
	private bool _startTurnRight;
	private bool _startTurnLeft;
	/// <summary>
	/// Set after the first swipe in that direction has started InvokeRepeating, so later swipes
	/// only raise the start flag instead of adding another repeating call.
	/// </summary>
	private bool _isFirstRight;
	private bool _isFirstLeft;
	private static Vector3 _cardsCaleBig = new Vector3(7000f,7000f,0f);
	private static Vector3 _cardsCaleSmall = new Vector3(7000f,7000f,0f);

	private Vector3[] _posRight = new Vector3[3];
	private Vector3[] _posRight1 = new Vector3[3];
	private Vector3[] _posRight2 = new Vector3[3];
	private Vector3[] _posLeft = new Vector3[3];
	private Vector3[] _posLeft1 = new Vector3[3];
	private Vector3[] _posLeft2 = new Vector3[3];
	private Vector3 _scaleBig = new Vector3(150f,225f,0f);
	private Vector3 _scaleSmall = new Vector3(150f,225f,0f);
	private Vector3 _moveOff = new Vector3(25f,25f,0f);
	private Vector3 _moveOff1 = new Vector3(1000f,1000f,0f);

	void Start () 
	{

		nodeCard = new NodeObj[3];
		int length = 3;
		for(int i = 0;i<length;i++){
			nodeCard[i] = new NodeObj();
			// FindChild returns null for a missing child, and reading .gameObject then throws, so
			// each "scardN" needs a "kamian" child.
			nodeCard[i]._node = transform.FindChild("scard"+i).gameObject;
			nodeCard[i]._cardNode = transform.FindChild("scard"+i).FindChild("kamian").gameObject;
			LoginUIManager._ActorLevelS[i] = nodeCard[i]._node.transform.FindChild ("Level").GetComponent<UILabel> ();
		}

		for (int i = 0; i < length; i++) {
			int index = i;
			// Example: for i = 0, --index gives -1, so the predecessor is node 2; for i = 2,
			// ++index gives 3, so the next node is node 0.
			nodeCard[i]._perNode = nodeCard[(--index)<0?(length-1):index];
			index = i;
			nodeCard[i]._nextNode = nodeCard[(++index)>(length-1)?0:index];
		}
		_index = 1;

		_posRight1 [0] = new Vector3 (190f,0f,0f);
		_posRight1 [1] = new Vector3 (260f,0f,0f);
		_posRight1 [2] = new Vector3 (300f,0f,0f);

		_posRight [0] = new Vector3 (-50f, 0f, 0f);
		_posRight [1] = new Vector3 (20f, 0f, 0f);
		_posRight [2] = new Vector3 (100f, 0f, -2f);

		_posRight2 [0] = new Vector3 (180,0f,0f);
		_posRight2 [1] = new Vector3 (65,0f,0f);
		_posRight2 [2] = new Vector3 (-100,0f,0f);

		_posLeft [0] = new Vector3 (65f, 0f, 0f);
		_posLeft [1] = new Vector3 (180f, 0f, 0f);
		_posLeft [2] = new Vector3 (300f, 0f, 0f);

		_posLeft1 [0] = new Vector3 (20f, 0f, 0f);
		_posLeft1 [1] = new Vector3 (-50f, 0f, 0f);
		_posLeft1 [2] = new Vector3 (-100f, 0f, 0f);

		_posLeft2 [0] = new Vector3 (260f, 0f, 0f);
		_posLeft2 [1] = new Vector3 (190f, 0f, 0f);
		_posLeft2 [2] = new Vector3 (100f, 0f, -2f);
	}

	public static void initCardScale(int index){
		_index = index;
		// Example: index 0 puts card 0 at x 100, its predecessor card 2 at -100 and its next card
		// 1 at 300.
		nodeCard[_index]._node.transform.localPosition = new Vector3 (100f,0f,0f);
		nodeCard[_index]._perNode._node.transform.localPosition = new Vector3 (-100f,0f,0f);
		nodeCard[_index]._nextNode._node.transform.localPosition = new Vector3 (300f,0f,0f);
		
		nodeCard[_index]._cardNode.transform.localScale = _cardsCaleBig;
		nodeCard[_index]._perNode._cardNode.transform.localScale = _cardsCaleSmall;
		nodeCard[_index]._nextNode._cardNode.transform.localScale = _cardsCaleSmall;
	}

	public override void myPress (bool pressed)
	{
		if (pressed) {
			startx = Input.mousePosition.x;
		} else {
			endx = Input.mousePosition.x;
			// Example: press at x 300 and release at 330 gives 30, a right swipe; release at 310
			// gives 10, which does nothing and leaves both positions unreset.
			if(Mathf.Abs(endx-startx)>20){
				if (endx - startx > 0) {
					if(!_isFirstRight){
						InvokeRepeating ("turnRight", 0.15f, 0.15f);
					}
					_isFirstRight = true;
					_startTurnRight = true;
				} else {
					if(!_isFirstLeft){
						InvokeRepeating ("turnLeft", 0.15f, 0.15f);
					}
					_startTurnLeft = true;
					_isFirstLeft = true;
				}
				endx = 0;
				startx = 0;
			}
		}
	}
	
	private void turnRight(){

	}

	private void turnLeft(){

	}

	/// <summary>
	/// Wraps -1 to 2 and 3 to 0 before telling LoginUIManager to change the actor.
	/// </summary>
	private void updateIndex(){
		if (_index < 0) 
			_index = 2;
		if (_index > 2)
			_index = 0;

		LoginUIManager.changeActor ();
		Debug.Log ("_index" + (_index+1));
	}

	public static void initCard(){
		if (nodeCard != null) {
			for(int i=0;i<3;i++){
				// Each card face gets the same texture; the as cast yields null if the resource is
				// not a Texture2D.
				nodeCard[i]._cardNode.renderer.material.mainTexture = Resources.Load("Data/PlayerCard/MenuEmpty")as Texture2D;
			}
		}
	}
}

public class NodeObj{
	public NodeObj _perNode;
	public NodeObj _nextNode;
	public GameObject _node;
	public GameObject _spriteNode;
	public GameObject _bottomNode;
	public GameObject _cardNode;
}
