/*
 * Runs the device-placement stage of a level: it sets the starting refuel points, loads the level
 * map into MapData, and lets the player drag a selected device across a snapped grid. Touch move
 * and up callbacks, registered in Awake, move the wrapper and the cell highlight and check that
 * the footprint is free. Public static addCommand and deleteCommand flags are read once per frame
 * by Update, which places or removes the device, charges or refunds its cost and then resets the
 * selection through EventAfterDown. The points, flags and protectDevice are static, so Awake
 * resets them and OnDestroy clears the shared map instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PvZonline;

using UnityEngine;

public class ObstacleCreater : BaseMonoBehaviour
{
    /// <summary>
    /// Refuel points left to spend, shared by every instance; placements lower it and removals of a
    /// placed device refund it.
    /// </summary>
    static public int refulePoint = 0;
    /// <summary>
    /// Starting total after title bonuses, kept as the upper reference for refulePoint.
    /// </summary>
    static public int fullRefulePoint;
	
	/// <summary>
	/// One-shot requests consumed and cleared by Update on the next frame.
	/// </summary>
	static public bool addCommand;
	static public bool deleteCommand;
    static public Obstacle protectDevice;
	public GameObject testButton;
    public GameObject background;
    public GameObject downAnimation;
    public GameObject refuleWrapper;
    public NativeTextSprite refuleTex;
    
    [HideInInspector]
    public ZombieEvilMapEditor mapEditor;
    
    [HideInInspector]
    public Obstacle obstacle;
    
    [HideInInspector]
    public bool selected = false;
    
    public ObstacleWraper obstacleWrapper;
    public CellBottomCreater cellBg;//保存方格
    public GameObject effectRadius;
    public enum MoveState
    {
        Free,
        DirectX,//X方向水平移动
        DirectY //Y方向水平移动
    }
    
    public ButtonOnShowDevices devices;
    public MoveState moveState = MoveState.Free;
       
    /// <summary>
    /// Snapped bottom-centre of the dragged device in world units; CheckCellsAvailable overwrites
    /// it too, and Update uses its y to derive the placed device's depth.
    /// </summary>
    private Vector2 _currentPosition = Vector2.zero;
    /// <summary>
    /// False when the last checked footprint overlaps a used or off-map cell, which makes the up
    /// event send the device back.
    /// </summary>
    private bool _isEmpty;
    
    private MapData map;
    
    void Awake()
    {
        GamingUIControler.delegateOnStartGame += StartGame;

        protectDevice = null;
        moveState = MoveState.Free;
        // Base points plus a Researcher bonus of titlePassiveData[Researcher,0] +
        // titlePassiveData[Researcher,1]*(level-1), applied once each for the worn and the helper
        // title; with table values 10 and 5 at level 3 that adds 20.
        refulePoint = UserInformation.refulePoint;
        if(GameGlobal.usingTitle == TitleType.Researcher)
        {
            refulePoint += (int)(ConstantData.titlePassiveData[(int)TitleType.Researcher,0] + ConstantData.titlePassiveData[(int)TitleType.Researcher,1]*(GameGlobal.usingTitleLevel-1));
        }

        if(GameGlobal.helpTitle== TitleType.Researcher)
        {
            refulePoint += (int)(ConstantData.titlePassiveData[(int)TitleType.Researcher,0] + ConstantData.titlePassiveData[(int)TitleType.Researcher,1]*(GameGlobal.helpTitleLevel-1));
        }
        fullRefulePoint = refulePoint;

        addCommand = false;
        deleteCommand = false;

        downAnimation.transform.localScale = new Vector3(2,2,1);
        downAnimation.GetComponent<SpriteAnimation>().delegateSequenceEnd = (obj)=>{downAnimation.SetActive(false);};
        background = GameObject.FindGameObjectWithTag("ground");
        Camera2D camera = Camera2D.instance;
        float heightScale = camera.camera.orthographicSize*2/camera.height;

        if(GameGlobal.isTest)
            testButton.SetActive(true);
        
        // Tries the local level asset first and falls back to the external one only if it is
        // missing.
        var levelMap = PrefabAssetManager.Load("Local/GamingMap/Level_"+GameGlobal.currentTaskID,typeof(ZombieEvilMapEditor),false) as ZombieEvilMapEditor;
        if (levelMap == null)
        {
            levelMap = PrefabAssetManager.Load("External/GamingMap/Level_"+GameGlobal.currentTaskID,typeof(ZombieEvilMapEditor),true) as ZombieEvilMapEditor;
        }
        mapEditor = GameObject.Instantiate(levelMap.gameObject).GetComponent<ZombieEvilMapEditor>();
        mapEditor.transform.parent = background.transform;
        mapEditor.transform.position = new Vector3(0, 0, 100);
        GameObject map = mapEditor.mapObject;
        map.AddComponent<ScreenFit>();
        map.GetComponent<ScreenFit>().enableScaleFit = true;
        
        
        // heightScale converts the 480-unit design height to the camera's world height and is
        // reused by every y bound and offset below.
        this.map = MapData.instance.InitialData(mapEditor, heightScale);

        Sprite wrapperSprite = obstacleWrapper.obstacleSprite;
        _currentPosition = Vector2.zero;
        // Preset obstacles from the map are initialised, made untouchable and registered as
        // friendly cells, so later footprint checks treat them as occupied.
        for (int i = 0; i < mapEditor.obstacleList.Count; i++)
        {
            Obstacle obstacleItem = mapEditor.obstacleList[i];
            obstacleItem.initialData(0);
            obstacleItem.touchableObject.isTouchAble = false;

            this.map.AddObstacle(obstacleItem, CellStatus.Friend);
            obstacleItem.SetExactlyPosition(obstacleItem.Position,0,0);
        }
        
        touchableObject.SetClickEvent((wrapper) =>
            {
                
            });
         touchableObject.SetMoveEvent
            ((wrapper) =>
            {
            
                // Ignores drags outside the 854 by 480 design area, scaled vertically by
                // heightScale.
                if (wrapper.position.x > 427 || wrapper.position.x < -427
                    || wrapper.position.y > 240 * heightScale
                    || wrapper.position.y < -240 * heightScale)
                {
                    return;
                }
                
                if (selected)
                {
                    effectRadius.gameObject.SetActive(true);
                    _isEmpty = true;
                    if (wrapperSprite.meshWrapper.Color != new Color(1, 1, 1, 0.8f))
                        wrapperSprite.meshWrapper.Color = new Color(1, 1, 1, 0.8f);

                    Vector2 ij;
                    // In DirectX or DirectY mode one axis stays fixed at the wrapper's current
                    // position, so the device slides along a single line.
                    if (moveState == MoveState.Free)
                    {
                        ij = MapData.XYToIJ(wrapper.position + obstacle.bottomOffset);
                    }
                    else if(moveState == MoveState.DirectY)
                    {
                        ij = MapData.XYToIJ(new Vector2(obstacleWrapper.Position.x,wrapper.position.y) + obstacle.bottomOffset + obstacleWrapper.deltaPositon);
                    }
                    else
                    {
                        ij = MapData.XYToIJ(new Vector2(wrapper.position.x, obstacleWrapper.Position.y)+ obstacle.bottomOffset + obstacleWrapper.deltaPositon);
                    }
                    
                    // Snaps to the grid by converting to a cell and back; odd footprints get a
                    // half-cell shift (16*heightScale in y, 14 in x) so the cell highlight stays
                    // centred on the cells.
                    _currentPosition = MapData.IJToXY((int)ij.x, (int)ij.y);
                    if (obstacle.sizeI % 2 == 1) _currentPosition += new Vector2(0, 16 * heightScale);
                    if (obstacle.sizeJ % 2 == 1) _currentPosition += new Vector2(14, 0);

                    // The highlight sits at z -169 behind the wrapper at -170, and the radius one
                    // unit in front of the highlight.
                    cellBg.transform.position = new Vector3(_currentPosition.x, _currentPosition.y, -169);
                    obstacleWrapper.transform.position = new Vector3(_currentPosition.x - obstacle.bottomOffset.x, _currentPosition.y - obstacle.bottomOffset.y, -170);
                    effectRadius.transform.position = cellBg.transform.position + new Vector3(0,0,-1);
                    if (!CheckCellsAvailable(_currentPosition))
                    {
                        _isEmpty = false;
                        wrapperSprite.meshWrapper.Color = Color.red;
                        cellBg.SetCellState(false);
                    }
                    else
                    {
                        cellBg.SetCellState(true);
                    }

                }

            });
        
        
        touchableObject.SetUpEvent(
            (wrapper) =>
            {
                if (selected)
                {
                    if (!_isEmpty)
                    {
                        // A drop on a blocked spot returns the wrapper to its original position,
                        // which InitialCellSize then rechecks.
                        obstacleWrapper.Position = obstacleWrapper.originalPosition;
                    }

                    InitialCellSize(obstacleWrapper.Position);
                    wrapperSprite.meshWrapper.Color = Color.white;
                    effectRadius.gameObject.SetActive(false);
                    _isEmpty = true;

                    selected = false;
                }
                else if (wrapper.position.y < 80*heightScale && !obstacleWrapper.gameObject.activeSelf)
                {
                    devices.ShowOrHide();
                }
            });
        
    }
    
    /// <summary>
    /// Reports each distinct device id on the map once, and only when its research level is above
    /// zero; ids at level zero are never added, so they are checked again but never reported.
    /// </summary>
    void StartGame()
    {
        List<int> reported = new List<int>();
        for (int i = 0; i < mapEditor.obstacleList.Count; i++)
        {
            int id = mapEditor.obstacleList[i].obstacleData.id;
            if(reported.Contains(id)==false)
            {
                if(UserInformation.GetDeviceResearchLevel(id)>0)
                {
                    reported.Add(id);
                    DataAnalysis.UseDevice(id);
                }
            }
        }


    }
    /// <summary>
    /// Tests the footprint centred on p's cell, spanning offsets -size/2 to size-size/2-1 on each
    /// axis; for sizeI 3 at row 5 it checks rows 4, 5 and 6. Any off-map or non-zero cell returns
    /// false at once.
    /// </summary>
    public bool CheckCellsAvailable(Vector2 p)
    {
        _currentPosition = p;
        Vector2 ij = MapData.XYToIJ(p + obstacle.bottomOffset);
        for (int i = 0; i < obstacle.sizeI; i++)
        {
            for (int j = 0; j < obstacle.sizeJ; j++)
            {
                 if(ij.x+i - obstacle.sizeI/2>=0 && ij.y+j -obstacle.sizeJ/2>=0 && ij.x+i - obstacle.sizeI/2 < MapTool.MAP_ROW && ij.y+j - obstacle.sizeJ/2< MapTool.MAP_COL)
                 {
                     if (map.cells[(int)ij.x + i - obstacle.sizeI / 2, (int)ij.y + j - obstacle.sizeJ / 2] != 0)
                     {
                         return false;
                     }
                 }
                 else
                 {
                     return false;
                 }
            }
        }
        return true;
    }
    
    public void InitialCellSize(Vector2 pos)
    {
        cellBg.gameObject.SetActive(true);
        cellBg.SetSize(obstacle.sizeI, obstacle.sizeJ);
		// Scales the radius sprite from attackRegion; with an attackRegion of 117.5 the x scale is
		// 1, which suggests a 235 by 190 base sprite.
		effectRadius.transform.localScale = new Vector3(obstacle.attackRegion*2/235f,obstacle.attackRegion*2/190f,1);
        cellBg.transform.position = new Vector3(pos.x, pos.y, obstacleWrapper.transform.position.z + 1);
        // Colours the device red and marks the highlight blocked if the resting spot is occupied.
        if (!CheckCellsAvailable(pos))
        {
            _isEmpty = false;
            obstacleWrapper.obstacleSprite.meshWrapper.Color = Color.red;
            cellBg.SetCellState(false);
        }
        else
        {
            cellBg.SetCellState(true);
        }
        

    }
    
    /// <summary>
    /// Fades the cost label in, lifts it 40 units over 0.9 s, and starts fading it out after 0.5 s
    /// while the drop animation plays.
    /// </summary>
    IEnumerator ShowDownAnimation()
    {
        refuleWrapper.SetActive(true);
        downAnimation.SetActive(true);
        downAnimation.GetComponent<SpriteAnimation>().Play();
        StartCoroutine(AnimationForCoroutine.RectMeshFadeIn(refuleWrapper.transform,0f,0f,1f));
        iTween.MoveBy(refuleWrapper, iTween.Hash("y", 40, "time", 0.9f, "easetype", iTween.EaseType.easeOutQuint));
        
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(AnimationForCoroutine.RectMeshFadeOut(refuleWrapper.transform,0.5f,1f,0));
    }
    void Update()
    {
        if (addCommand)
        {
            int cost = obstacle.cost;
            // Moving a device that already exists first refunds its cost, so re-placing it costs
            // nothing overall and a move can never fail for lack of points.
            if (obstacleWrapper.deviceExist)
            {
                refulePoint += cost;
            }
            if (cost <= refulePoint)
            {
                Obstacle placed;
                // A new device is cloned from the template, while an existing one is reused and
                // shown again.
                if (!obstacleWrapper.deviceExist)
                {
                    placed = GameObject.Instantiate(obstacle.gameObject).GetComponent<Obstacle>();
                    placed.wrapper = obstacleWrapper;
                    placed.transform.parent = background.transform;
                }
                else
                {
                    placed = obstacle;
                    obstacle.gameObject.SetActive(true);
                }



                // Starts 10 units above its spot and tweens down 10 over 0.2 s for a bounce; z
                // comes from the bottom edge's y, so devices lower on screen get a smaller z.
                placed.transform.position = new Vector3(obstacleWrapper.Position.x,obstacleWrapper.Position.y + 10,
                 ( _currentPosition.y - placed.rectangle.Size.y/2)/10);

                iTween.MoveTo(placed.gameObject, iTween.Hash("y",placed.Position.y - 10,"time", 0.2f,"easetype",iTween.EaseType.easeOutElastic));

                // Devices with the listed names take trap cells, all others friendly cells.
                if (placed.obstacleData.name == "BurnTrap"||placed.obstacleData.name == ""||placed.obstacleData.name =="OilDiffuser")
                {
                    map.AddObstacle(placed, CellStatus.Trap);
                }
                else
                {
                    map.AddObstacle(placed, CellStatus.Friend);
                }
                refuleWrapper.transform.position = placed.transform.position + new Vector3(0, placed.rectangle.Size.y/2, -10);
                downAnimation.transform.position = placed.transform.position + new Vector3(0, -1 * placed.rectangle.Size.y/2, -10);
                refulePoint -= cost;
                // Clears the selection before the cost label and animation run, so the device list
                // comes back at once.
                EventAfterDown();
                
                refuleTex.text = "- "+cost;
                StartCoroutine(ShowDownAnimation());
            }
            else
            {
                // Without enough points nothing is placed, but the selection is still cleared.
                TipsWordsView.GetInstance().Show("Insufficient Refuel Points!", TipsColor.Red);
                EventAfterDown();
            }
            addCommand = false;
        }
        if (deleteCommand)
        {
            int cost = obstacle.cost;
            // Deleting a device already on the map refunds its cost; a fresh unplaced one costs
            // nothing to drop.
            if (obstacleWrapper.deviceExist)
            {
                refulePoint += cost;
            }
            EventAfterDown();
            deleteCommand = false;
            _currentPosition = Vector2.zero;
        }
    }

    /// <summary>
    /// Ends any placement: it drops the obstacle reference, hides the wrapper and highlight, and
    /// shows the device list again.
    /// </summary>
    void EventAfterDown()
    {
        obstacle = null;
        obstacleWrapper.deviceExist = false;
        cellBg.gameObject.SetActive(false);
        obstacleWrapper.gameObject.SetActive(false);
        selected = false;
        devices.Show();
        _currentPosition = Vector2.zero;
    }

    void OnDestroy()
    {
        // Unsubscribes and clears static state so that the next scene's Awake starts fresh.
        GamingUIControler.delegateOnStartGame -= StartGame;
        MapData.instance = null;
        protectDevice = null;
    }
    
   
}
