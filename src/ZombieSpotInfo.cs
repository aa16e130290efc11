/// <summary>
/// One spawn spot of the map: the cell units appear on, the way they enter (1 down, 2 left,
/// 3 right) and a pixel offset.
/// </summary>
public class ZombieSpotInfo
{
    public int zombieDirection;
    public int type;
    public int offSetX;
    public int offSetY;
    public int rowNum;
    public int colNum;
    public int index;
}
