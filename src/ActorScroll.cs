   /*
    * Drives a horizontal carousel of four character cards on the actor-selection screen. A
    * press-and-release swipe in myPress starts a repeating turnRight or turnLeft callback. That
    * callback slides every card over four 0.1-second ticks, then promotes the neighbouring card to
    * the enlarged, selected state. The static _index names the selected card and is passed to
    * LoginUIManager.changeActorInfo after each completed turn. Start must run before any swipe,
    * because it finds the card children and records the scales each turn restores.
    */
   using UnityEngine;

public class ActorScroll : ButtonParent
{
    private static int NODE_NUM = 4;
    /// <summary>
    /// Static, so shared by every instance; each entry wraps one child named card0 to card3 and is
    /// filled in Start.
    /// </summary>
    private static NodeObj[] _nodeCard = new NodeObj[NODE_NUM];
	
	/// <summary>
	/// Filled from login role rows keyed "1" to "4", here in Start and also in
	/// LoginManager.initSelectActorUIGameObj, which uses them to load card textures and
	/// descriptions.
	/// </summary>
	public static string[] _ID = new string[NODE_NUM];//actor ID
	public static string[] _HID = new string[NODE_NUM];//actor HID to load

    private float startx;
    private float endx;
    public static int _index = 0;//当前显示npc的索引
    /// <summary>
    /// Counts 0.1-second animation steps of the current turn; four steps finish one card move,
    /// after which it goes back to 0.
    /// </summary>
    private int _tick = 0;
    private Vector3 _moveOff = Vector3.right * 50;//移动偏移
    private Vector3 _scaleOff = new Vector3(0.1f, 0.1f, 0);//缩放偏移
    private Vector3 _big;
		
	private Vector3 _mid;
	
	/// <summary>
	/// Set by myPress and cleared when a turn finishes; each repeating callback does nothing while
	/// its flag is false, and a turn is not started while the other direction is running.
	/// </summary>
	private bool _startTurnRight = false;
    private bool _startTurnLeft = false;

    /// <summary>
    /// Mark that the repeating turnRight or turnLeft schedule has been started, so later swipes do
    /// not schedule it again.
    /// </summary>
    private bool _isFirstRight = false;
    private bool _isFirstLeft = false;

    void Start()
    {
		for(int i=0;i<NODE_NUM;i++)
		{
			_nodeCard[i] = new NodeObj();
			_nodeCard[i]._node = transform.FindChild("card"+i).gameObject;
			_ID[i] = StaticTableData.Get_LoginRoles_ForKey((i+1).ToString()).Get_StrValue_ForKey("RoleID");
			_HID[i] = StaticTableData.Get_LoginRoles_ForKey((i+1).ToString()).Get_StrValue_ForKey("PicID");
		}
        // _big and _mid come from card1 as laid out in the scene, so that card must start at the
        // enlarged size; after each turn every other card is set to 70% of it.
        _big = _nodeCard[1]._node.transform.localScale;//初始化最大的角色缩放系数
        _mid = _nodeCard[1]._node.transform.localScale * 0.7f;
        _index = 1;//初始化当前显示角色为2
    }

	public override void myPress(bool pressed)
	{
       
		if (pressed)
        {
            startx = Input.mousePosition.x;
        }
        else
        {
            endx = Input.mousePosition.x;

            
            // Releases within 20 pixels of the press are ignored, so a tap does not turn the
            // carousel.
            if (Mathf.Abs(endx - startx) > 20)
            {
                // A positive delta, a drag towards the right, moves the selection to the previous
                // card, index − 1.
                if ((endx - startx) > 0)
                {
                    if (!_isFirstRight)
                    {

                        InvokeRepeating("turnRight", 0.1f, 0.1f);

                    }
                    // At the first card there is no previous card, so the turn flag is not set.
                    if(_index == 0)
                    {
                        return;
                    }
                    _isFirstRight = true;
                    if (!_startTurnLeft)
                    {
                        _startTurnRight = true;
                    }

                }
                else
                {
                    if (!_isFirstLeft)
                    {
                        InvokeRepeating("turnLeft", 0.1f, 0.1f);

                     }

                    // At the last card, index 3, a left swipe likewise stops without setting the
                    // turn flag.
                    if (_index == (NODE_NUM - 1))
                    {
                        return;
                    }

                    if (!_startTurnRight)
                    {
                        _startTurnLeft = true;
                    }
                     

                  
                    _isFirstLeft = true;
                }
                endx = 0;
                startx = 0;
            }
        }
    }


   
    /// <summary>
    /// Runs every 0.1 s once scheduled; while _startTurnRight is set it animates one step, and on
    /// the fourth step commits the move, e.g. index 1 becomes 0, card0 is enlarged with its child
    /// "2" shown, and all others go to mid scale with "2" hidden.
    /// </summary>
    private void turnRight()
    {
        if (!_startTurnRight)
        {
            return;
        }
        _nodeCard[_index]._node.transform.localScale -= _scaleOff;
		for(int i=0;i<NODE_NUM;i++)
        	_nodeCard[i]._node.transform.localPosition += _moveOff;


        _tick++;
        // Four steps move every card 4 × 50 = 200 units and shrink the outgoing card by 0.4 on x
        // and y, before the scales are reset.
        if(_tick >= 4)
        {
            _tick = 0;

			for(int i=0;i<NODE_NUM;i++)
			{
				 _nodeCard[i]._node.transform.localScale = _mid;
           		 _nodeCard[i]._node.transform.FindChild("2").gameObject.SetActiveRecursively(false);
			}

            _index--;

            _nodeCard[_index]._node.transform.localScale = _big;
            _nodeCard[_index]._node.transform.FindChild("2").gameObject.SetActiveRecursively(true);
           
            _startTurnRight = false;
            updateIndex();

        }
    }
    /// <summary>
    /// Mirror of turnRight: cards slide left by 50 per step and the selection moves to index + 1,
    /// for example from 1 to 2.
    /// </summary>
    private void turnLeft()
    {
        if (!_startTurnLeft)
        {
            return;
        }

        _nodeCard[_index]._node.transform.localScale -= _scaleOff;
		for(int i=0;i<NODE_NUM;i++)
        	_nodeCard[i]._node.transform.localPosition -= _moveOff;

        _tick++;
        if (_tick == 4)
        {
            _tick = 0;

			for(int i=0;i<NODE_NUM;i++)
			{
				 _nodeCard[i]._node.transform.localScale = _mid;
           		 _nodeCard[i]._node.transform.FindChild("2").gameObject.SetActiveRecursively(false);
			}

            _index++;

            _nodeCard[_index]._node.transform.localScale = _big;
            _nodeCard[_index]._node.transform.FindChild("2").gameObject.SetActiveRecursively(true);

        
            _startTurnLeft = false;
            updateIndex();

        }

    }

    /// <summary>
    /// Wraps an out-of-range index, −1 to 3 and 4 to 0, before passing the new selection to
    /// LoginUIManager.changeActorInfo.
    /// </summary>
    private void updateIndex()
    {
        if (_index < 0)
        {
            _index = NODE_NUM - 1;
        }
        if (_index > (NODE_NUM - 1))
        {
            _index = 0;
        }
        LoginUIManager.changeActorInfo(_index);

       
    }
}
