/*
 * Scrolls queued messages across a label one at a time. The label moves left from the start anchor
 * at 0.25 units per second until it passes 3 units left of the end anchor. It then shows the next
 * queued message, or blanks the label, and jumps back to start. The queue is static and shared,
 * and is kept sorted by type in ascending order.
 */
using UnityEngine;
using System.Collections;

public class ScrollingMessage : MonoBehaviour
{

    private const float SCROLLING_SPEED = 0.25f;

    public UILabel label;

    public static ArrayList messageList = new ArrayList();

    //=========================================
    // Description : start and end anchor
    // of the scrolling message in UI
    //=========================================
    public Transform start;
    public Transform end;

    void Awake()
    {
    

        label.gameObject.transform.position = start.position;
    }

    void Update()
    {
       
        // This test compares world x positions, so start must lie to the right of end for the
        // label to move.
        if (label.gameObject.transform.position.x > end.position.x - 3)
        {
            label.gameObject.transform.Translate(-SCROLLING_SPEED * Time.deltaTime, 0, 0);
        }
        else
        {
            if (messageList.Count != 0)
            {
                MessMsg f = (MessMsg)messageList[0];
       
                label.text = f.content;
                // Removing the shown message means each message scrolls exactly once.
                messageList.RemoveAt(0);
               
            }
            else
            {
                label.text = string.Empty;
            }
            label.gameObject.transform.position = start.position;
        }
    }

    public static void addMessage(MessMsg msg)
    {
        int count = messageList.Count;
        // Each message goes before the first entry with a greater type, so equal types keep their
        // arrival order. For types [1,2,2,5], a new type 2 goes in at index 3, just before 5.
        for (int i = 0; i < count; i++)
        {
            if (((MessMsg)messageList[i]).type > msg.type)
            {
                messageList.Insert(i, msg);
                return;
               
            }
        }
		messageList.Add(msg);
    }
}
