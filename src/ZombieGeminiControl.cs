/*
 * Two shared static lists of GeminiComponent, grouped as A and B, open to all code.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombieGeminiControl
{
    public static List<GeminiComponent> GeminiAList = new List<GeminiComponent>();
    public static List<GeminiComponent> GeminiBList = new List<GeminiComponent>();
}
