/*
 * Fades a window in and out through its CanvasGroup alpha, blocking raycasts only while it is
 * fully shown. Each public call cancels any running fade first. ChangeWindow shows nextWindow and
 * fades this one out, and a nonzero endTime makes a shown window advance itself.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(CanvasGroup))]
public class Fade : Screen2
{
    private CanvasGroup cG;

    /// <summary>
    /// Starts hidden and click-through before any show is requested.
    /// </summary>
    private void Awake()
    {
        cG = GetComponent<CanvasGroup>();
        cG.alpha = 0;
        cG.blocksRaycasts = false;
        base.StartPai();
    }

    public override void StartPai()
    {

    }

    public override void ShowWindow()
    {
        StopAllCoroutines();

        if (cG != null)
        {
            cG.alpha = 0;
            cG.blocksRaycasts = false;
            StartCoroutine(ShowingWindow());
        }
    }

    public override void ChangeWindow()
    {
        StopAllCoroutines();

        if (nextWindow != null)
        {
            nextWindow.ShowWindow();
        }

        HideWindow();
    }

    public override void HideWindow()
    {
        StopAllCoroutines();
        StartCoroutine(HidingWindow());
    }

    protected override IEnumerator ShowingWindow()
    {
        while(true)
        {
            // Moves alpha a fixed fraction of the remaining gap each step: with timeToShow 1 the
            // fraction is 0.01, so from 0 it passes 0.95 after 299 steps.
            cG.alpha = Mathf.Lerp(cG.alpha, 1, (1 / timeToShow / 100));
            
            if (cG.alpha >= 0.95)
            {
                break;
            }
            yield return Screen2.WaitForRealSeconds(0.01f);
        }

        isShowing = true;
        cG.alpha = 1;
        cG.blocksRaycasts = true;
        hiding = false;
        if (endTime != 0)
        {
            Invoke("ChangeWindow", endTime);
        }

    }

    protected override IEnumerator HidingWindow()
    {
        while(true)
        {
            if (nextWindow != null)
            {
                // Holds alpha steady until the next window has finished its fade-in, then fades
                // this one out.
                if (nextWindow.isShowing)
                {
                    cG.alpha = Mathf.Lerp(cG.alpha, 0, (1 / timeToShow / 100));
                }
            }
            else
            {
                cG.alpha = Mathf.Lerp(cG.alpha, 0, (1 / timeToShow / 100));
            }

            if (cG.alpha <= 0.05f)
            {
                break;
            }
            yield return Screen2.WaitForRealSeconds(0.01f);
        }

        isShowing = false;
        cG.blocksRaycasts = false;
        cG.alpha = 0;
        hiding = true;
    }
}
