using UnityEngine;
using com.lantevan.gacha;
using Mogo.Model;
using Mogo.Game;
using com.lantevan.PatterGacha;

/// <summary>
/// An empty component with no behaviour.
/// </summary>
public class Shop : MonoBehaviour
{

}
