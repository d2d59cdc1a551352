/*
 * Marks its GameObject to survive scene loads once Start runs.
 */
using UnityEngine;

//[TIP]防止这个Object被Destroy 
//[BUG!]GameObject貌似没办法在Awake方法里面调用DontDesOnLoad
//[BUG!]可能Awke里面只保证一个Object内的Component顺序，而没有保证之间的Object的顺序
public class DontDestroy : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
}
