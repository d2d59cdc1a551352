/*
 * Shows up to four skill icons from a skill array, one in each tran slot.
 */
using UnityEngine;

public class Skill0 : MonoBehaviour
{
    public Transform[] tran = new Transform[4];
    public float[] xx = new float[] { 0, 100, 200, 300, 400, 500 };
    private Vector3 vv = new Vector3(0, 0);
    public bool pull = true;
    private float[] xxx = new float[] { -500, -400, -300, -200, -100, 0 };

    public void run()
    {
    }

    public void SetSkill(Skill[] skill)
    {
        // Slot i is hidden when the array has no entry i or that entry is null. Otherwise it is
        // shown, with the skill's ImageId as its sprite. tran must have four entries.
        for (int i = 0; i < 4; i++)
        {
            if (i >= skill.Length)
            {
                tran[i].gameObject.active = false;
            }
            else if (skill[i] != null)
            {
                tran[i].gameObject.active = true;
                tran[i].GetComponent<UISprite>().spriteName = skill[i].ImageId;
            }
            else
            {
                tran[i].gameObject.active = false;
            }
        }
    }
}
