using UnityEngine;

public class ShowWord : MonoBehaviour
{
    public Renderer r;
    public Animation ani;
    public tk2dSprite tk;
    // Use this for initialization

    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // Hides the renderer once its animation ends, so each setNumber call shows the word only
        // for one play.
        if (r.enabled == true)
        {
            if (ani.isPlaying == false)
            {
                r.enabled = false;
            }
        }
    }

    public void setNumber(int a, bool b)
    {
        ani.Play();
        r.enabled = true;
    }
}
