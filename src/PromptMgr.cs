/*
 * Shows one hint label at a time: ShowPrompt sets the text and starts a timed hide, cancelling any
 * earlier timer so each message gets its full duration.
 */
using UnityEngine;
using System.Collections;

public class PromptMgr : MonoBehaviour {

    private static PromptMgr _instance;

    public static PromptMgr Instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// When false, ShowPrompt does nothing.
    /// </summary>
    public bool isShowPrompt = true;
    private UILabel labelHint;

    void Awake()
    {
        _instance = this;
        labelHint = GameUtility.FindDeepChild<UILabel>(this.gameObject, "labelHint");
        
		// Hidden until the first prompt.
		labelHint.gameObject.SetActive (false);
    }

    public void ShowPrompt(string message, float showTime = 2f)
    {
        if (isShowPrompt)
        {
            labelHint.text = message;
            labelHint.gameObject.SetActive(true);
            StopAllCoroutines();//新的提示不被旧的计时隐藏
            StartCoroutine(_showPrompt(showTime));
        }
    }

    IEnumerator _showPrompt(float showTime = 2f)
    {
        yield return new WaitForSeconds(showTime);
        labelHint.gameObject.SetActive(false);
    }
}
