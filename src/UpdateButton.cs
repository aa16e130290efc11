/*
 * Declares a BaseButton subtype whose Awake and initDelegate have empty bodies.
 */
using System;
using UnityEngine;

public class UpdateButton : BaseButton
{
    void Awake()
    {

    }

    public void initDelegate(Action delegateAction)
    {

    }
}
