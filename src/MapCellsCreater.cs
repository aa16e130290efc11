using UnityEngine;

/// <summary>
/// Holder of the battle map's cell grid in the scene; the cells themselves are in MapData.
/// </summary>
public class MapCellsCreater : MonoBehaviour
{
}
