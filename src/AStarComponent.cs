/*
 * Moves a zombie cell by cell along an A* path over the shared map grid toward a randomly chosen
 * wall point, and keeps its walk animation and facing in step with the path. Init, ChangePath and
 * ChangeEndNode each get a path from ZombieSystemManager's aStar, pass it through
 * ZombieSystemManager.CheckPath and wrap it in a PathWrapper. Update then calls MoveByPath every
 * frame. MoveByPath takes nodes from the wrapper as the zombie reaches them, turns toward each new
 * node, replans when the node after it is not walkable, and raises delegateArrivedLastNode at the
 * end. Direction changes go through ArriveNodeBehaviour, which swaps the animation and mirrors the
 * sprite.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(Zombie))]
public class AStarComponent : MonoBehaviour
{

    /// <summary>
    /// Raised when the zombie reaches the final path node; MoveByPath marks the path over only if
    /// this event has a subscriber.
    /// </summary>
    public event Action delegateArrivedLastNode;  

    /// <summary>
    /// Grid directions: DOWN means the row falls by one, UP means it rises by one, and LEFT and
    /// RIGHT change the column; with DIRECTION_NA, Move does nothing.
    /// </summary>
    public const int DIRECTION_NA = 0;
    public const int DIRECTION_DOWN = 1;
    public const int DIRECTION_LEFT = 2;
    public const int DIRECTION_RIGHT = 3;
    public const int DIRECTION_UP = 4;

    /// <summary>
    /// Set on the final arrival and cleared by ChangeEndNode; read through IsArriveLastNode.
    /// </summary>
    private bool _isArriveLastNode = false;

    private int _currentDirection = DIRECTION_NA;

    /// <summary>
    /// Direction whose animation was last applied; resetting it to DIRECTION_NA makes the next
    /// ArriveNodeBehaviour replay the animation even if the direction is unchanged.
    /// </summary>
    private int _lastDirection = DIRECTION_NA;

    private string currentSequenceName = "Walk_front";

    /// <summary>
    /// Adds the component, destroys it when the zombie is deactivated, and plans the first path
    /// right away so that one exists before the first Update; rowNum and colNum are the start cell.
    /// </summary>
    public static AStarComponent AttachToZombie(Zombie zombie, int rowNum, int colNum ,int startDirection)
    {
        var ret = zombie.gameObject.AddComponent<AStarComponent>();
        zombie.delegateOnActiveFlase += () =>
        {
            Destroy(ret);
        };
        ret.Init(rowNum, colNum, startDirection);
        return ret;
    }

    private SpriteAnimation _spriteAnimation;

    private PathWrapper _pathWrapper;

    private PathNode _nextNode;
    private PathNode _currentNode;
    private Zombie _zombie;

    /// <summary>
    /// Row index into MapTool.WALL_POINT_GRID, whose column 0 holds the goal row and column 1 the
    /// goal column.
    /// </summary>
    private int _destinationIndex = 0;

    private void Init(int rowNum,int colNum ,int startDirection)
    {
        // The int overload of Random.Range excludes the upper bound, so with two columns per point
        // Length/2 is the row count and any point can be picked.
        _destinationIndex = UnityEngine.Random.Range(0, MapTool.WALL_POINT_GRID.Length/2);

        AStarPath aStarPath = ZombieSystemManager.instance.aStar.GetPathBetween(rowNum, colNum, 
                    MapTool.WALL_POINT_GRID[_destinationIndex,0] , MapTool.WALL_POINT_GRID[_destinationIndex,1],
                    zombie.sizeX, zombie.sizeY);

        
        aStarPath = ZombieSystemManager.instance.CheckPath(aStarPath, rowNum, colNum, zombie);

        _pathWrapper = new PathWrapper(aStarPath);
        // The first node taken by MoveByPath does not derive a direction, so this start direction
        // is used until the second node.
        _currentDirection = startDirection;

        // The side wall points 0 and 7 clear attackFront; every other point sets it.
        if(_destinationIndex == 0 || _destinationIndex == 7)
        {
            zombie.attackFront = false;
        }else
        {
            zombie.attackFront = true;
        }
    }

    public void CheckPath(AStarPath path)
    {
        if (path == null)
        { 
            return; 
        }
        
    }

    /// <summary>
    /// Looked up once and then cached.
    /// </summary>
    private Zombie zombie
    {
        get
        {
            if(_zombie == null)
            {
                _zombie = GetComponent<Zombie>();
            }
            return _zombie;
        }
    }

    private SpriteAnimation spriteAnimation
    {
        get
        {
            if(_spriteAnimation == null)
            {
                _spriteAnimation = GetComponent<SpriteAnimation>();
            }
            return _spriteAnimation;
        }
    }

    public PathNode GetCurrentNode()
    {
        return _currentNode;
    }

    public PathNode currentNode
    {
        set
        {
            _currentNode = value;
        }
        get
        {
            return _currentNode;
        }
    }

    private int currentDirection
    {
        set
        {
            _currentDirection = value;
        }
        get
        {
            return _currentDirection;
        }
    }

    /// <summary>
    /// currentNode stays null until MoveByPath takes the first node; ChangeEndNode does nothing
    /// before then.
    /// </summary>
    public bool CanChangePath()
    {
        if (currentNode == null) return false;
        return true;
    }

    public bool IsArriveLastNode()
    {
        return _isArriveLastNode;
    }

    public bool IsDirectionDown() {
        return currentDirection == DIRECTION_DOWN;
    }

    /// <summary>
    /// Replans from the current node to the given cell instead of a wall point, clears the arrival
    /// state, re-enables attacking and restarts the front walk loop.
    /// </summary>
    public void ChangeEndNode(int endRow,int endCol)
    {
        if(currentNode == null) { return; }
        _pathWrapper = null;
        _isArriveLastNode = false;
        AStarPath aStarPath = ZombieSystemManager.instance.aStar.GetPathBetween(currentNode.row, currentNode.column, endRow, endCol
            ,zombie.sizeX,zombie.sizeY);
         aStarPath = ZombieSystemManager.instance.CheckPath(aStarPath, currentNode.row, currentNode.column, zombie);
        _lastDirection = DIRECTION_NA;
        _pathWrapper = new PathWrapper(aStarPath);
        zombie.canAttack = true;
        spriteAnimation.Play("Walk_front" , SpriteAnimation.PlayMode.Loop);
    }

    #region move

    private void SetDirection(int direction)
    {
        if(_currentDirection == direction) { return; }
        _currentDirection = direction;
    }

    /// <summary>
    /// Example: DIRECTION_DOWN with moveSpeed 5 translates by (0, -5, -0.5); vertical steps also
    /// shift z by a tenth of the step.
    /// </summary>
    private void Move(float moveSpeed)
    {
        switch (_currentDirection)
        {
            case DIRECTION_DOWN:
                transform.Translate(0, -moveSpeed, -moveSpeed / 10);
                break;
            case DIRECTION_LEFT:
                transform.Translate(-moveSpeed, 0, 0);
                break;
            case DIRECTION_RIGHT:
                transform.Translate(moveSpeed, 0, 0);
                break;
            case DIRECTION_UP:
                transform.Translate(0, moveSpeed, moveSpeed / 10);
                break;
        }
    }

    /// <summary>
    /// Tests against _currentNode, the node just taken from the path, using half the Rectangle size
    /// as the leading edge; LEFT adds the map cell width times zombie.sizeX. Returns false with no
    /// node or with DIRECTION_NA.
    /// </summary>
    private bool IsArrivedNextNode() {
        if (_currentNode != null)
        {
            Vector2 nodePosition = MapData.IJToXY(_currentNode.row, _currentNode.column);
            switch (_currentDirection)
            {
                case DIRECTION_DOWN:
                    return transform.position.y <= nodePosition.y + GetComponent<Rectangle>().Size.y / 2;
                case DIRECTION_LEFT:
                    return transform.position.x + GetComponent<Rectangle>().Size.x / 2 <= nodePosition.x + (MapData.size.x * zombie.sizeX);
                case DIRECTION_RIGHT:
                    return transform.position.x - GetComponent<Rectangle>().Size.x / 2 >= nodePosition.x;
                case DIRECTION_UP:
                    return transform.position.y >= nodePosition[1];
                
            }
        }
        return false; 
    }

    /// <summary>
    /// Example: from (row 3, col 4) to (row 2, col 4) the row difference is -1, so DOWN. Nodes that
    /// are not adjacent leave the direction unchanged.
    /// </summary>
    private void SetDirectionByNextNode(PathNode currentNode, PathNode nextNode) {
        if(currentNode.column == nextNode.column) {
            if(nextNode.row - currentNode.row == -1) {
                SetDirection(DIRECTION_DOWN);
            }
            if(nextNode.row - currentNode.row == 1) {
                SetDirection(DIRECTION_UP);
            }
        }
        if(nextNode.row == currentNode.row) {
            if(nextNode.column - currentNode.column == 1) {
                SetDirection(DIRECTION_RIGHT);
            }
            if(currentNode.column - nextNode.column == 1) {
                SetDirection(DIRECTION_LEFT);
            }
        }
    }
    #endregion

    /// <summary>
    /// Picks a new random wall point and replans from the current node; callers must have a
    /// currentNode.
    /// </summary>
    public void ChangePath()
    {
        _pathWrapper = null;
        _destinationIndex = UnityEngine.Random.Range(0, MapTool.WALL_POINT_GRID.Length/2);

        // When isWalkNode rejects the zombie's own cell, that cell is written as 0 in the shared
        // map before planning.
        if (AStar.isWalkNode(ZombieSystemManager.instance.map.cells[currentNode.row, currentNode.column]) == false)
        {
            ZombieSystemManager.instance.map.cells[currentNode.row, currentNode.column] = 0;
        }

        AStarPath aStarPath = ZombieSystemManager.instance.aStar.GetPathBetween(currentNode.row, currentNode.column, MapTool.WALL_POINT_GRID[_destinationIndex,0], MapTool.WALL_POINT_GRID[_destinationIndex,1] ,zombie.sizeX,zombie.sizeY);

        aStarPath = ZombieSystemManager.instance.CheckPath(aStarPath, currentNode.row, currentNode.column, zombie);
        
        // Forces the next node's animation to replay.
        _lastDirection = DIRECTION_NA;
        
        _pathWrapper = new PathWrapper(aStarPath);
    }


    /// <summary>
    /// 检查下一个节点是否可用
    /// </summary>
    /// <param name="node"></param>
    private void CheckNextNode(PathNode node)
    {
        if(node == null)
        {
            return;
        }

        if (AStar.isWalkNode(ZombieSystemManager.instance.map.cells[node.row , node.column]) == false)
        {
            ChangePath();
        }
    }


    /// <summary>
    /// The first node is taken at once, middle nodes are taken only after IsArrivedNextNode
    /// succeeds, and the last node fires the arrival event once. Movement continues every frame
    /// until isOver is set.
    /// </summary>
    private void MoveByPath()
    {


        if (_pathWrapper != null)
        {
            if (_pathWrapper.IsFirstNode())
            {
                // _currentNode must be set before CheckNextNode, because ChangePath plans from
                // currentNode.
                _currentNode = _pathWrapper.GetNextNode();
                CheckNextNode(_pathWrapper.NodeInNext());
                ArriveNodeBehaviour(_currentDirection);
            } else if (_pathWrapper.IsLastNode())
            {
                // isOver guards against firing the event twice on later frames.
                if (IsArrivedNextNode() && _pathWrapper.isOver == false && delegateArrivedLastNode != null)
                {
                    delegateArrivedLastNode();
                    _pathWrapper.isOver = true;
                    _isArriveLastNode = true;
                }
            } else
            {
                if (IsArrivedNextNode())
                {
                    //进入下一个节点
                    _nextNode = _pathWrapper.GetNextNode();
                    // The direction is taken from the old node to the new one before _currentNode
                    // is overwritten.
                    SetDirectionByNextNode(_currentNode, _nextNode);
                    _currentNode = _nextNode;
                    CheckNextNode(_pathWrapper.NodeInNext());
                    ArriveNodeBehaviour(_currentDirection);
                }
            }

            // If CheckNextNode replanned above, this reads the new wrapper.
            if (_pathWrapper.isOver == false)
            {
                // Example: speed 0.5 at 0.02 s per frame gives a step of 1 unit.
                Move(zombie.speed * 100 * Time.deltaTime);
            }
        }
        
    }

    private void ArriveNodeBehaviour(int currentDirection)
    {
        // Skipping repeats keeps the looping animation from restarting at every node.
        if (_lastDirection == currentDirection) { return; } //no change;

        switch (currentDirection)
        {
            case DIRECTION_DOWN:
                currentSequenceName = "Walk_front";
                _lastDirection = DIRECTION_DOWN;
                break;
            case DIRECTION_LEFT:
                currentSequenceName = "Walk_side";
                zombie.localScaleChange = true;
                // LEFT mirrors the sprite through a negative x scale and RIGHT restores it; the
                // blood bar is adjusted to match in both cases.
                transform.localScale = new Vector3(-1, 1, 1);
                zombie.GetComponent<ZombieBlood>().ChangeBloodLocalscale();
                _lastDirection = DIRECTION_LEFT;
                break;
            case DIRECTION_RIGHT:
                currentSequenceName = "Walk_side";
                zombie.localScaleChange = false;
                transform.localScale = new Vector3(1, 1, 1); 
                zombie.GetComponent<ZombieBlood>().ChangeBloodLocalscale();
                _lastDirection = DIRECTION_RIGHT;
                break;
            case DIRECTION_UP:
                currentSequenceName = "Walk_front";
                _lastDirection = DIRECTION_UP;
                break;
        }
        // If changeSequence returns true, the walk animation is not played, but
        // currentSequenceName and _lastDirection are still updated.
        if(changeSequence == null)
        {
            spriteAnimation.Play(currentSequenceName, SpriteAnimation.PlayMode.Loop);
        }else
        {
            if(changeSequence() == false)
            {
                spriteAnimation.Play(currentSequenceName, SpriteAnimation.PlayMode.Loop);
            }
        }
    }

    /// <summary>
    /// Optional hook asked on each direction change; returning true keeps the default walk
    /// animation from playing.
    /// </summary>
    public Func<bool> changeSequence;

    private void Update()
    {
        //pathfindUpdate
        MoveByPath();
        

    }
}
