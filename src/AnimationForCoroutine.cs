using System;
using System.Collections;
using System.Text;
using UnityEngine;

/// <summary>
/// Small UI animations run as coroutines by their callers, and the text wrapping of labels.
/// </summary>
public class AnimationForCoroutine
{
    /// <summary>
    /// Width of one character of label text, in local units.
    /// </summary>
    private const float CharWidth = 12f;

    public static IEnumerator RectMeshFadeIn(Transform target, float time, float from = 0, float to = 1)
    {
        return RectMeshFade(target, time, from, to);
    }

    public static IEnumerator RectMeshFadeOut(Transform target, float time, float from, float to)
    {
        return RectMeshFade(target, time, from, to);
    }

    /// <summary>
    /// Moves the alpha of every RectMesh under target from one value to the other over time.
    /// </summary>
    private static IEnumerator RectMeshFade(Transform target, float time, float from, float to)
    {
        RectMesh[] meshes = target.GetComponentsInChildren<RectMesh>();
        for (float t = 0; t < time; t += Time.deltaTime)
        {
            SetAlpha(meshes, Mathf.Lerp(from, to, t / time));
            yield return null;
        }
        SetAlpha(meshes, to);
    }

    private static void SetAlpha(RectMesh[] meshes, float alpha)
    {
        foreach (RectMesh mesh in meshes)
        {
            if (mesh == null)
                continue;
            Color c = mesh.Color;
            mesh.Color = new Color(c.r, c.g, c.b, alpha);
        }
    }

    public static void SetObjectColor(Transform target, Color color)
    {
        foreach (RectMesh mesh in target.GetComponentsInChildren<RectMesh>())
        {
            mesh.Color = color;
        }
    }

    /// <summary>
    /// Scales x and y from one value to the other over time.
    /// </summary>
    public static IEnumerator AnimationOnScaleTo(Transform target, float from, float to, float time)
    {
        for (float t = 0; t < time; t += Time.deltaTime)
        {
            float s = Mathf.Lerp(from, to, t / time);
            target.localScale = new Vector3(s, s, target.localScale.z);
            yield return null;
        }
        target.localScale = new Vector3(to, to, target.localScale.z);
    }

    /// <summary>
    /// A bouncing scale-in by iTween that runs while the game is paused; onEnd follows it.
    /// </summary>
    public static IEnumerator AnimationOnItweenScale(GameObject target, float from, float to, float time, Action onEnd = null)
    {
        target.transform.localScale = new Vector3(from, from, 1);
        iTween.ScaleTo(target, iTween.Hash("scale", new Vector3(to, to, 1), "time", time,
                                           "easetype", iTween.EaseType.easeOutBack, "ignoretimescale", true));
        float end = Time.realtimeSinceStartup + time;
        while (Time.realtimeSinceStartup < end)
        {
            yield return null;
        }
        if (onEnd != null)
            onEnd();
    }

    /// <summary>
    /// Turns a card over: it narrows to nothing, onTurn swaps its faces, and it widens again.
    /// </summary>
    public static IEnumerator CardChangeAnination(GameObject card, Action onTurn, Action onEnd = null)
    {
        Transform target = card.transform;
        const float half = 0.15f;
        for (float t = 0; t < 2 * half; t += Time.deltaTime)
        {
            if (t >= half && onTurn != null)
            {
                onTurn();
                onTurn = null;
            }
            target.localScale = new Vector3(Mathf.Abs(t - half) / half, target.localScale.y, target.localScale.z);
            yield return null;
        }
        if (onTurn != null)
            onTurn();
        target.localScale = new Vector3(1, target.localScale.y, target.localScale.z);
        if (onEnd != null)
            onEnd();
    }

    /// <summary>
    /// Blinks the object the given number of times, interval seconds each, and leaves it shown.
    /// </summary>
    public static IEnumerator StarFlashIn(GameObject target, int times, float interval)
    {
        for (int i = 0; i < times; i++)
        {
            target.SetActive(false);
            yield return new WaitForSeconds(interval / 2);
            target.SetActive(true);
            yield return new WaitForSeconds(interval / 2);
        }
    }

    /// <summary>
    /// Wraps the label's text in place at word breaks to fit the width; '&amp;' is a line break.
    /// </summary>
    public static string GetPlusString(NativeTextSprite label, float width)
    {
        int maxChars = Mathf.Max(1, (int)(width / CharWidth));
        StringBuilder result = new StringBuilder();
        string[] paragraphs = label.text.Replace('&', '\n').Split('\n');
        for (int p = 0; p < paragraphs.Length; p++)
        {
            if (p > 0)
                result.Append('\n');
            int lineLength = 0;
            foreach (string word in paragraphs[p].Split(' '))
            {
                if (lineLength > 0 && lineLength + 1 + word.Length > maxChars)
                {
                    result.Append('\n');
                    lineLength = 0;
                }
                else if (lineLength > 0)
                {
                    result.Append(' ');
                    lineLength++;
                }
                result.Append(word);
                lineLength += word.Length;
            }
        }
        label.text = result.ToString();
        return label.text;
    }
}
