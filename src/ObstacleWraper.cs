using UnityEngine;

/// <summary>
/// The device being moved by the player, with its OK button (place it) and delete button (take
/// it off the map), run by ObstacleCreater's commands.
/// </summary>
public class ObstacleWraper : BaseMonoBehaviour
{
    public ObstacleCreater obstacleCreater;
    public Sprite obstacleSprite;
    public TouchableObject okButton;
    public TouchableObject deleteButton;
    /// <summary>
    /// True when the device was already on the map before it was picked up.
    /// </summary>
    [HideInInspector]
    public bool deviceExist;
    [HideInInspector]
    public Vector2 originalPosition;
    /// <summary>
    /// Offset from the arrow being dragged to the device.
    /// </summary>
    [HideInInspector]
    public Vector2 deltaPositon;

    void Awake()
    {
        // A device on taken cells is refused, as the arrows refuse a step onto them.
        okButton.SetClickEvent(() =>
        {
            ObstacleCreater.addCommand = obstacleCreater.cellBg.CheckCells();
        });
        deleteButton.SetClickEvent(() =>
        {
            ObstacleCreater.deleteCommand = true;
        });
    }

    /// <summary>
    /// Shows the device's image at position and its cells under it.
    /// </summary>
    public void initial(TextureRegion image, int sizeJ, Vector2 position)
    {
        obstacleSprite.SetImageRegion(image);
        originalPosition = position;
        Position = position;
        obstacleCreater.InitialCellSize(position);
    }

    public bool CheckIsPlaceAvailable()
    {
        return obstacleCreater.CheckCellsAvailable(Position + obstacleCreater.obstacle.bottomOffset);
    }
}
