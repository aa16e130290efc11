// Stand-in for the Facebook SDK's FBResult and Facebook.FacebookDelegate: the reply of a call.
using UnityEngine;

public class FBResult
{
    public FBResult(string text)
    {
        Text = text;
    }

    public string Text { get; private set; }

    /// <summary>
    /// Graph picture replies only; the local sign-in has no picture.
    /// </summary>
    public Texture2D Texture { get; private set; }
}

namespace Facebook
{
    public delegate void FacebookDelegate(FBResult result);
}
