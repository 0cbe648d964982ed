/*
 * Types a fixed prompt into the TextMesh on this GameObject one character per DelayTime, adds
 * trailing dots, holds, then starts over. Enabling the object starts the loop and disabling it
 * stops the loop.
 */
using UnityEngine;
using System.Collections;


public class EnptyLableControl : MonoBehaviour
{
    TextMesh EnptyLable;
    float DelayTime;

    void OnEnable()
    {
        // One cycle has nine waits of DelayTime plus a final wait of three, so 12 × 0.3 = 3.6 s
        // per cycle.
        DelayTime = 0.3f;
        if (EnptyLable == null)
        {
            EnptyLable = gameObject.GetComponent<TextMesh>();
        }
        FlashEnptyLableText();
    }

    void OnDisable()
    {
        // Stopping by name only finds coroutines that were started by name, which
        // FlashEnptyLableText does.
        this.StopCoroutine("Flash");
    }

    private void FlashEnptyLableText()
    {
        this.StartCoroutine("Flash");
    }

    IEnumerator Flash()
    {
        EnptyLable.text = string.Empty;
        yield return new WaitForSeconds(DelayTime);
        EnptyLable.text = "请";
        yield return new WaitForSeconds(DelayTime);
        EnptyLable.text = "请输";
        yield return new WaitForSeconds(DelayTime);
        EnptyLable.text = "请输入";
        yield return new WaitForSeconds(DelayTime);
        EnptyLable.text = "请输入兑";
        yield return new WaitForSeconds(DelayTime);
        EnptyLable.text = "请输入兑换";
        yield return new WaitForSeconds(DelayTime);
        EnptyLable.text = "请输入兑换码";
        yield return new WaitForSeconds(DelayTime);
        EnptyLable.text = "请输入兑换码。";
        yield return new WaitForSeconds(DelayTime);
        EnptyLable.text = "请输入兑换码。。";
        yield return new WaitForSeconds(DelayTime);
        EnptyLable.text = "请输入兑换码。。。";
        yield return new WaitForSeconds(DelayTime * 3);

        // Each cycle is a new coroutine started by name, so OnDisable can still stop it by the
        // same name.
        FlashEnptyLableText();
    }
}
